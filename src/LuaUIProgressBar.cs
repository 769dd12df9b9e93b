/*
 * Lets Lua scripts read and write a UIProgressBar's properties, reach its static current instance
 * and call AutoProgress and ForceUpdate, through C callbacks that take their arguments from the
 * Lua stack and push results back. Instance callbacks read the target object from argument 1 and
 * raise a Lua error when it is missing, so Lua passes the object first. Register collects the
 * callbacks into a name-to-function table and publishes it as the globals mtUIProgressBar and
 * mtpUIProgressBar. SetMtLink, which needs that table and mtpUIWidgetContainer to exist, links the
 * two and builds the global UIProgressBar. get_isnil checks whether an object is still alive
 * through the shared objs dictionary, which is keyed by userdata address.
 */
using System;
using UnityEngine;

namespace LuaInterface
{
    public class LuaUIProgressBar
    {
        /// <summary>
        /// Points at the same dictionary instance as LuaStatic.objs, keyed by a Lua userdata
        /// address widened to a 64-bit integer; only get_isnil reads it in this class.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Pattern shared by the instance getters: argument 1 is the receiver, and the int returned
        /// is the number of results left on the Lua stack, here one number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MinValue(IntPtr L)
        {
            // The as cast turns both a missing object and an object of another type into null, so
            // either case takes the error path instead of throwing InvalidCastException.
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                // Reporting through traceback and lua_error keeps the callback from going on to
                // dereference a null receiver below.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The float MinValue is widened to the double that lua_pushnumber takes.
            LuaDLL.lua_pushnumber(L, obj.MinValue);
            return 1;
        }

        /// <summary>
        /// Pattern shared by the setters: argument 1 is the receiver, argument 2 the new value, and
        /// returning 0 leaves no results for Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MinValue(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_tonumber yields 0 for an argument that is neither a number nor a numeric string,
            // so a missing value sets MinValue to 0; the double is then narrowed to float, so 0.1
            // is stored as the nearest float.
            obj.MinValue = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MaxValue(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.MaxValue);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MaxValue(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.MaxValue = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Read-only from Lua: Register adds no matching setter, as with cachedCamera and
        /// normalizedValue.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedTransform(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Null and non-null are handled apart so that only a real object is passed with the
            // type name Transform, and a null one is passed with an empty name.
            if (null == obj.cachedTransform)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cachedTransform, "Transform");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedCamera(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (null == obj.cachedCamera)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cachedCamera, "Camera");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_foregroundWidget(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (null == obj.foregroundWidget)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.foregroundWidget, "UIWidget");
            }
            return 1;
        }

        /// <summary>
        /// Nil clears the widget. Any other value goes through a direct cast, which throws
        /// InvalidCastException if argument 2 maps to an object that is not a UIWidget.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_foregroundWidget(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.foregroundWidget = (UIWidget)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.foregroundWidget = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_backgroundWidget(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (null == obj.backgroundWidget)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.backgroundWidget, "UIWidget");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_backgroundWidget(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.backgroundWidget = (UIWidget)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.backgroundWidget = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fillDirection(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The enum reaches Lua as its underlying integer, and set_fillDirection expects that
            // same integer back.
            LuaDLL.lua_pushinteger(L, (int)obj.fillDirection);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fillDirection(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The integer is cast straight to FillDirection with no range check, so a value
            // outside the defined members is stored as it is; a missing argument gives 0, the
            // enum's zero value.
            obj.fillDirection = (UIProgressBar.FillDirection)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.value);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.value = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_normalizedValue(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.normalizedValue);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alpha(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.alpha);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_alpha(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // As with the other float setters, calling without argument 2 sets alpha to 0, not to
            // an unchanged value.
            obj.alpha = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Static member: no receiver is read and so no null check applies; a null current is
        /// pushed the same way as any other absent object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
            if (null == UIProgressBar.current)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, UIProgressBar.current, "UIProgressBar");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_current(IntPtr L)
        {
            // The value comes from argument 1, not 2, because this setter has no receiver. Nil
            // clears the static field, and any other value is cast directly, which throws if it is
            // not a UIProgressBar.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                UIProgressBar.current = (UIProgressBar)Funcs.GetObj(L, 1);
            }
            else
            {
                UIProgressBar.current = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_thumb(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (null == obj.thumb)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.thumb, "Transform");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_thumb(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                // Any UnityEngine.Transform is accepted as the thumb; nil clears it.
                obj.thumb = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.thumb = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_numberOfSteps(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, obj.numberOfSteps);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_numberOfSteps(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The integer is assigned as given with no bounds applied here; lua_tointeger gives 0
            // for an argument that is not a number.
            obj.numberOfSteps = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_autoprogress(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, obj.autoprogress);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_autoprogress(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_toboolean follows Lua truthiness: only nil and false give false, so 0 or an
            // empty string sets autoprogress to true, and a missing argument sets it to false.
            obj.autoprogress = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Returns a new Lua array that holds each onChange entry at keys 1 to n in list order.
        /// Null entries are still pushed and still take a key, so the Lua indices stay aligned with
        /// the list positions.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_onChange(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            int index = 0;
            LuaDLL.lua_newtable(L);

            foreach (EventDelegate tp in obj.onChange)
            {
                if (null == tp)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, tp, "EventDelegate");
                }
                // The stack holds table, value. Pushing the key and inserting it under the value
                // gives table, key, value, and settable at -3 stores table[key] = value and pops
                // both, so the table is back on top for the next entry; for example, the first
                // delegate is stored at key 1.
                index++;
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }

        /// <summary>
        /// Replaces the whole onChange list with a new one built from the array in argument 2, so
        /// old entries are never kept or merged. Nil elements become null entries, and an empty
        /// table leaves an empty list.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_onChange(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.onChange = new System.Collections.Generic.List<EventDelegate>();
            // lua_objlen gives the table's length as Lua defines it, so for a table of three
            // delegates the loop reads keys 1 to 3.
            int count = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < count; i++)
            {
                EventDelegate val = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                // After the key is pushed, index -2 refers to the argument table only if that
                // table was on top of the stack when the callback began, so this setter expects
                // exactly the receiver and the table as arguments.
                LuaDLL.lua_gettable(L, -2);

                if (!LuaDLL.lua_isnil(L, -1))
                {
                    // A direct cast, so an element that maps to anything other than an
                    // EventDelegate throws InvalidCastException.
                    val = (EventDelegate)Funcs.GetObj(L, -1);
                }
                else
                {
                    val = null;
                }
                // Popping the fetched element puts the table back on top, so -2 points at it again
                // on the next pass.
                LuaDLL.lua_pop(L, 1);
                obj.onChange.Add(val);
            }

            return 0;
        }

        /// <summary>
        /// Forwards arguments 2 to 5 as one bool and three floats. A missing argument becomes false
        /// or 0 and raises no error, so the number of arguments Lua passes is never checked.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AutoProgress(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            bool param2 = false;
            param2 = LuaDLL.lua_toboolean(L, 2);

            float param3 = 0F;
            param3 = (float)LuaDLL.lua_tonumber(L, 3);

            float param4 = 0F;
            param4 = (float)LuaDLL.lua_tonumber(L, 4);

            float param5 = 0F;
            param5 = (float)LuaDLL.lua_tonumber(L, 5);

            obj.AutoProgress(param2, (float)param3, (float)param4, (float)param5);
            return 0;
        }

        /// <summary>
        /// Passes no arguments beyond the receiver and returns no results to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ForceUpdate(IntPtr L)
        {
            UIProgressBar obj = Funcs.GetObj(L, 1) as UIProgressBar;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.ForceUpdate();
            return 0;
        }

        /// <summary>
        /// Reports whether argument 1 no longer maps to a UIProgressBar: the userdata address is
        /// looked up in objs, and an address missing from the dictionary counts as nil. Unlike the
        /// other callbacks it never raises a Lua error for a missing object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIProgressBar obj = null;
            object o = null;
            if (objs.TryGetValue(p.ToInt64(), out o))
            {
                // A direct cast, so an entry stored for a different type throws
                // InvalidCastException rather than reporting true; a null entry reports true.
                obj = (UIProgressBar)o;
                LuaDLL.lua_pushboolean(L, null == obj);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Each callback is pushed and then stored under its name with setfield at -2, which pops
        /// the function and leaves the method table on top for the next pair.
        /// </summary>
        public static void Register(IntPtr L)
        {

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_MinValue);
            LuaDLL.lua_setfield(L, -2, "get_MinValue");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_MinValue);
            LuaDLL.lua_setfield(L, -2, "set_MinValue");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_MaxValue);
            LuaDLL.lua_setfield(L, -2, "get_MaxValue");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_MaxValue);
            LuaDLL.lua_setfield(L, -2, "set_MaxValue");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_cachedTransform);
            LuaDLL.lua_setfield(L, -2, "get_cachedTransform");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_cachedCamera);
            LuaDLL.lua_setfield(L, -2, "get_cachedCamera");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_foregroundWidget);
            LuaDLL.lua_setfield(L, -2, "get_foregroundWidget");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_foregroundWidget);
            LuaDLL.lua_setfield(L, -2, "set_foregroundWidget");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_backgroundWidget);
            LuaDLL.lua_setfield(L, -2, "get_backgroundWidget");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_backgroundWidget);
            LuaDLL.lua_setfield(L, -2, "set_backgroundWidget");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_fillDirection);
            LuaDLL.lua_setfield(L, -2, "get_fillDirection");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_fillDirection);
            LuaDLL.lua_setfield(L, -2, "set_fillDirection");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_value);
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_value);
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_normalizedValue);
            LuaDLL.lua_setfield(L, -2, "get_normalizedValue");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_alpha);
            LuaDLL.lua_setfield(L, -2, "get_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_alpha);
            LuaDLL.lua_setfield(L, -2, "set_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_thumb);
            LuaDLL.lua_setfield(L, -2, "get_thumb");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_thumb);
            LuaDLL.lua_setfield(L, -2, "set_thumb");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_numberOfSteps);
            LuaDLL.lua_setfield(L, -2, "get_numberOfSteps");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_numberOfSteps);
            LuaDLL.lua_setfield(L, -2, "set_numberOfSteps");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_autoprogress);
            LuaDLL.lua_setfield(L, -2, "get_autoprogress");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_autoprogress);
            LuaDLL.lua_setfield(L, -2, "set_autoprogress");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_onChange);
            LuaDLL.lua_setfield(L, -2, "get_onChange");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.set_onChange);
            LuaDLL.lua_setfield(L, -2, "set_onChange");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.AutoProgress);
            LuaDLL.lua_setfield(L, -2, "AutoProgress");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.ForceUpdate);
            LuaDLL.lua_setfield(L, -2, "ForceUpdate");
            LuaDLL.lua_pushstdcallcfunction(L, LuaUIProgressBar.get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The name unbind maps to LuaStatic.removeGameObjectFrameCache, not to a callback
            // defined in this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // setglobal uses up the copy, so the original method table stays on the stack for the
            // __index table built next.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIProgressBar");

            // Stack trace with method table T: newtable gives T, P; pushvalue gives T, P, T;
            // setfield stores P.__index = T and leaves T, P; setglobal publishes P as
            // mtpUIProgressBar and leaves T; the final pop removes T, so Register leaves the stack
            // as it found it.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIProgressBar");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Reads both globals, so it must run after Register for this class and after the one that
        /// defines mtpUIWidgetContainer. setmetatable pops mtpUIWidgetContainer and makes it the
        /// metatable of mtUIProgressBar, so a name missing from this class's table is looked up
        /// through that table's __index.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIProgressBar");
            LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");
            LuaDLL.lua_setmetatable(L, -2);
            // With mtUIProgressBar as M still on the stack, this new table N gets the type name
            // and the __gc handler LuaStatic.GameObjectGC, leaving M, N.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIProgressBar");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);
            // The stack becomes M, N, G, F. Each pushvalue at -4 reaches the next of the original
            // items, because the stack grows by one with every push, so createcstable receives M,
            // N and G in that order. pcall with 3 arguments and 0 results pops the function and
            // its arguments, leaving M, N, G.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // setmetatable pops G and makes it N's metatable, and setglobal publishes N as
            // UIProgressBar. The final pop removes M, so SetMtLink leaves the stack as it found
            // it.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIProgressBar");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
