/*
 * Exposes a UITooltip component and its static tooltip API to Lua as C-callable functions. Each
 * function reads its arguments from the Lua stack and returns how many results it pushed. Instance
 * accessors take the component as the first stack value and resolve it through Funcs.GetObj,
 * raising a Lua error when it is missing or of another type. Register builds the method table and
 * publishes it as the globals mtUITooltip and mtpUITooltip. SetMtLink reads mtUITooltip, so it
 * must run after Register; it also needs mtpMonoBehaviour already set, because it chains the
 * method table to it and then creates the global UITooltip class table.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{

    public class LuaUITooltip
    {
        public LuaUITooltip() { }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, keyed by a userdata address
        /// converted to Int64; get_isnil reads it to find the C# object behind a Lua value.
        /// </summary>
        public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

        /// <summary>
        /// Get/Set uiCamera
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(IntPtr L)
        {
            // Index 1 holds the target component; the as-cast turns a value of any other type into
            // null, so it reaches the error branch below instead of throwing InvalidCastException.
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;
            if (obj == null)
            {
                // A missing or mistyped target is reported through LuaStatic.traceback with the
                // "nullobj call" message and then raised as a Lua error by lua_error; the return
                // after it only ends the C# method.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (obj.uiCamera == null)
            {
                // The getter returns 1 in both branches, so even an unset camera goes through
                // addGameObject2Lua, here with a null object and an empty type name, to supply
                // that one result.
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                // The string passed alongside the object is the type name addGameObject2Lua
                // receives for the wrapped value, here "Camera".
                LuaStatic.addGameObject2Lua(L, obj.uiCamera, "Camera");
            }
            return 1;
        }
        /// <summary>
        /// Reads the target at index 1 and the new value at index 2; it pushes nothing, so it
        /// returns 0 to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua nil clears the field; any other value is fetched with Funcs.GetObj and
            // hard-cast, so a value that is not a Camera throws InvalidCastException rather than
            // being ignored.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.uiCamera = (UnityEngine.Camera)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.uiCamera = null;
            }

            return 0;
        }

        /// <summary>
        /// Get/Set text
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_text(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Same null handling as get_uiCamera, with "UILabel" as the type name for a set label.
            if (obj.text == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.text, "UILabel");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_text(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // As in set_uiCamera, nil clears the label and a value that is not a UILabel fails the
            // explicit cast.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.text = (UILabel)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.text = null;
            }

            return 0;
        }

        /// <summary>
        /// Get/Set background
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_background(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // An unset background still yields one result through the null branch; a set one is
            // wrapped with the type name "UISprite".
            if (obj.background == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.background, "UISprite");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_background(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears the sprite reference; any other value must cast to UISprite or the cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.background = (UISprite)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.background = null;
            }

            return 0;
        }

        /// <summary>
        /// Get/Set appearSpeed
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_appearSpeed(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The float field is widened to a Lua number and returned as the single result.
            LuaDLL.lua_pushnumber(L, obj.appearSpeed);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_appearSpeed(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber yields 0 for a value Lua cannot convert to a number, so a wrong
            // argument type sets the speed to 0 instead of raising an error; the double is then
            // narrowed to float.
            obj.appearSpeed = (float)LuaDLL.lua_tonumber(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set scalingTransitions
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_scalingTransitions(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Pushed as a Lua boolean, so Lua sees true or false, not a number.
            LuaDLL.lua_pushboolean(L, obj.scalingTransitions);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_scalingTransitions(IntPtr L)
        {
            UITooltip obj = Funcs.GetObj(L, 1) as UITooltip;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua truthiness applies here: only nil and false give false, so passing 0 or an empty
            // string turns scaling on.
            obj.scalingTransitions = LuaDLL.lua_toboolean(L, 2);

            return 0;
        }

        /// <summary>
        /// Get isVisible
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isVisible(IntPtr L)
        {
            // Reads the static UITooltip.isVisible, so no component argument is needed or checked,
            // and the call cannot fail with "nullobj call".
            LuaDLL.lua_pushboolean(L, UITooltip.isVisible);
            return 1;
        }

        /// <summary>
        /// ShowText(System.String)
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ShowText(IntPtr L)
        {
            string arg0 = null;

            // The text comes from index 1, not 2, because ShowText is static and has no target
            // object; Lua callers therefore pass the text as the first argument with no self value
            // in front.
            arg0 = LuaDLL.lua_tostring(L, 1);

            UITooltip.ShowText(arg0);

            return 0;
        }

        /// <summary>
        /// get_isnil(int)
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata address at index 1 is the lookup key into objs; a value that was never
            // stored there counts as nil, so the result is true.
            IntPtr usrptr = LuaDLL.lua_touserdata(L, 1);
            UITooltip obj = null;
            object tmpobj = null;

            if (objs.TryGetValue(usrptr.ToInt64(), out tmpobj))
            {
                // An entry of a different type would make this hard cast throw; a stored null
                // gives true.
                obj = (UITooltip)tmpobj;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Creates one table and fills it with a field per accessor and method, plus "unbind"
        /// mapped to LuaStatic.removeGameObjectFrameCache, then stores it as mtUITooltip; the stack
        /// is left as it was found.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_uiCamera));
            LuaDLL.lua_setfield(L, -2, "get_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.set_uiCamera));
            LuaDLL.lua_setfield(L, -2, "set_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_text));
            LuaDLL.lua_setfield(L, -2, "get_text");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.set_text));
            LuaDLL.lua_setfield(L, -2, "set_text");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_background));
            LuaDLL.lua_setfield(L, -2, "get_background");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.set_background));
            LuaDLL.lua_setfield(L, -2, "set_background");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_appearSpeed));
            LuaDLL.lua_setfield(L, -2, "get_appearSpeed");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.set_appearSpeed));
            LuaDLL.lua_setfield(L, -2, "set_appearSpeed");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_scalingTransitions));
            LuaDLL.lua_setfield(L, -2, "get_scalingTransitions");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.set_scalingTransitions));
            LuaDLL.lua_setfield(L, -2, "set_scalingTransitions");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_isVisible));
            LuaDLL.lua_setfield(L, -2, "get_isVisible");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.ShowText));
            LuaDLL.lua_setfield(L, -2, "ShowText");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITooltip.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy is consumed by setglobal, so the method table itself stays on top for
            // building mtpUITooltip.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUITooltip");

            // mtpUITooltip is a second table whose __index points at the method table, so any
            // table given it as metatable finds these functions by name; the final pop drops the
            // method table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUITooltip");
            LuaDLL.lua_pop(L, 1);

        }
        /// <summary>
        /// Sets mtpMonoBehaviour as the metatable of mtUITooltip, so names missing here are looked
        /// up through whatever __index that table carries; if that global is unset, nil is pushed
        /// and the metatable is cleared instead.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUITooltip");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            // The class table carries its type name and a __gc field pointing at
            // LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UITooltip");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

            // The stack is now method table, class table, new table, createcstable, and each
            // pushvalue(-4) reaches back past the copies already pushed, so createcstable is
            // called with (mtUITooltip, class table, new table) and its results are discarded.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The new table becomes the class table's metatable, the class table is published as
            // the global UITooltip, and the pop removes mtUITooltip.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UITooltip");
            LuaDLL.lua_pop(L, 1);

        }
    }

}
