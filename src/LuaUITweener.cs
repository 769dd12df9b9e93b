/*
 * Binds the UITweener component to Lua as C-callable functions. Accessors cover its timing, curve,
 * grouping and progress fields, and wrappers cover its sampling and play-control methods, plus an
 * isnil check. Each function reads its target from stack index 1 and returns its count of pushed
 * results. Enum fields travel as integers, float fields as Lua numbers, flags as Lua booleans, and
 * the curve as an object wrapped by LuaStatic.addGameObject2Lua. Register must run before
 * SetMtLink, which reads the mtUITweener global that Register creates, links it to
 * mtpMonoBehaviour and publishes the UITweener class table.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{

    public class LuaUITweener
    {
        public LuaUITweener() { }

        /// <summary>
        /// Shares the dictionary object of LuaStatic.objs; get_isnil looks up userdata addresses in
        /// it to see whether a C# object is still recorded.
        /// </summary>
        public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

        /// <summary>
        /// Get/Set method
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_method(IntPtr L)
        {
            // Funcs.GetObj resolves index 1, and the as-cast yields null for anything that is not
            // a UITweener; every wrapper in this class turns that null into a "nullobj call"
            // traceback followed by a Lua error.
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The Method enum is pushed as its underlying integer, so Lua code compares it against
            // numbers, not member names.
            LuaDLL.lua_pushinteger(L, (int)obj.method);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_method(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Casting an integer to an enum in C# does no range check, so any number from Lua is
            // stored, including one that matches no declared Method member; lua_tointeger gives 0
            // for a non-numeric argument.
            obj.method = (UITweener.Method)LuaDLL.lua_tointeger(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set style
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_style(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Style is returned the same way as method, as its integer value.
            LuaDLL.lua_pushinteger(L, (int)obj.style);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_style(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Uses the same unchecked integer-to-enum conversion as set_method, so Lua must pass
            // the numeric value of the wanted Style.
            obj.style = (UITweener.Style)LuaDLL.lua_tointeger(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set animationCurve
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_animationCurve(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The getter still returns 1 when no curve is set, relying on addGameObject2Lua with a
            // null object and an empty type name to supply that result.
            if (obj.animationCurve == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                // "AnimationCurve" is the type name handed to addGameObject2Lua for the wrapped
                // curve object.
                LuaStatic.addGameObject2Lua(L, obj.animationCurve, "AnimationCurve");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_animationCurve(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // nil clears the curve; anything else is fetched by Funcs.GetObj and hard-cast, so a
            // value that is not an AnimationCurve throws InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.animationCurve = (UnityEngine.AnimationCurve)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.animationCurve = null;
            }

            return 0;
        }

        /// <summary>
        /// Get/Set ignoreTimeScale
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ignoreTimeScale(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The flag goes back to Lua as a boolean, one result.
            LuaDLL.lua_pushboolean(L, obj.ignoreTimeScale);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ignoreTimeScale(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Only nil and false count as false in Lua, so passing 0 here still sets
            // ignoreTimeScale to true.
            obj.ignoreTimeScale = LuaDLL.lua_toboolean(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set delay
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_delay(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The float delay is widened to a Lua number for the single result.
            LuaDLL.lua_pushnumber(L, obj.delay);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_delay(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A value Lua cannot read as a number gives 0, so a bad argument silently sets a zero
            // delay; the double is narrowed to float before assignment.
            obj.delay = (float)LuaDLL.lua_tonumber(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set duration
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_duration(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Duration is returned as a Lua number, with the same widening as get_delay.
            LuaDLL.lua_pushnumber(L, obj.duration);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_duration(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same conversion as set_delay: a numeric string such as "2" is coerced to 2 by
            // lua_tonumber, while nil or a table gives 0.
            obj.duration = (float)LuaDLL.lua_tonumber(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set steeperCurves
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_steeperCurves(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // steeperCurves is returned as a Lua boolean.
            LuaDLL.lua_pushboolean(L, obj.steeperCurves);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_steeperCurves(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua truthiness decides the flag: any value other than nil or false enables it.
            obj.steeperCurves = LuaDLL.lua_toboolean(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set tweenGroup
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tweenGroup(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // tweenGroup is an int field and goes out through lua_pushinteger, not as a float
            // number.
            LuaDLL.lua_pushinteger(L, obj.tweenGroup);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tweenGroup(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Read with lua_tointeger; a non-number argument gives 0, and the value is assigned to
            // the int field with no further range check.
            obj.tweenGroup = LuaDLL.lua_tointeger(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set amountPerDelta
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_amountPerDelta(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The field value is pushed unchanged as a Lua number.
            LuaDLL.lua_pushnumber(L, obj.amountPerDelta);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_amountPerDelta(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Written straight from the Lua number after narrowing to float; this wrapper adds no
            // validation of the value.
            obj.amountPerDelta = (float)LuaDLL.lua_tonumber(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set tweenFactor
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_tweenFactor(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // tweenFactor is returned as a Lua number; Sample below is another path that changes
            // it.
            LuaDLL.lua_pushnumber(L, obj.tweenFactor);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_tweenFactor(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The Lua number is narrowed to float and assigned directly; this wrapper does no
            // clamping.
            obj.tweenFactor = (float)LuaDLL.lua_tonumber(L, 2);

            return 0;
        }

        /// <summary>
        /// Get/Set direction
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_direction(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Direction has a getter only; Register adds no set_direction, so Lua cannot assign it
            // through this table, and the enum arrives as its integer value.
            LuaDLL.lua_pushinteger(L, (int)obj.direction);
            return 1;
        }

        /// <summary>
        /// Sets the tween factor based on the specified time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Sample(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            System.Single arg0 = 0;
            // Arguments start at index 2 because index 1 is the tweener; a missing time reads as 0
            // and a missing flag as false, so Sample(t) from Lua behaves as Sample(t, false) in
            // C#.
            arg0 = (System.Single)LuaDLL.lua_tonumber(L, 2);
            System.Boolean arg1 = false;
            arg1 = LuaDLL.lua_toboolean(L, 3);

            obj.Sample(arg0, arg1);

            return 0;
        }

        /// <summary>
        /// Starts the tweening operation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayEx(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Exposed as PlayEx because a Lua table holds one function per name: "Play" maps to
            // the parameterless overload and "PlayEx" to Play(bool); an omitted flag reads as
            // false.
            System.Boolean arg0 = false;
            arg0 = LuaDLL.lua_toboolean(L, 2);

            obj.Play(arg0);

            return 0;
        }

        /// <summary>
        /// Starts the tweening operation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Calls the parameterless UITweener.Play overload; any extra Lua arguments are
            // ignored.
            obj.Play();

            return 0;
        }

        /// <summary>
        /// Starts the tweening operation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayForward(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Forwards to UITweener.PlayForward on the component at index 1 and pushes nothing.
            obj.PlayForward();

            return 0;
        }

        /// <summary>
        /// Starts the tweening operation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayReverse(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Forwards to UITweener.PlayReverse; like the other play wrappers it returns 0
            // results.
            obj.PlayReverse();

            return 0;
        }

        /// <summary>
        /// Resets the tweener to the beginning.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ResetToBeginning(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Forwards to UITweener.ResetToBeginning with no arguments taken from Lua beyond the
            // target.
            obj.ResetToBeginning();

            return 0;
        }

        /// <summary>
        /// Calls UITweener.Toggle on the component at index 1 and pushes no result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Toggle(IntPtr L)
        {
            UITweener obj = Funcs.GetObj(L, 1) as UITweener;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.Toggle();

            return 0;
        }

        /// <summary>
        /// get_isnil(int)
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Returns true when the userdata at index 1 is not recorded in objs, so values that
            // were never stored there also report nil.
            IntPtr usrptr = LuaDLL.lua_touserdata(L, 1);
            UITweener obj = null;
            object tmpobj = null;

            if (objs.TryGetValue(usrptr.ToInt64(), out tmpobj))
            {
                // A stored entry of another type makes this cast throw; a stored null yields true.
                obj = (UITweener)tmpobj;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Builds one table with an entry per wrapper, plus "unbind" bound to
        /// LuaStatic.removeGameObjectFrameCache, and stores it as mtUITweener; the pop at the end
        /// leaves the stack balanced.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_method));
            LuaDLL.lua_setfield(L, -2, "get_method");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_method));
            LuaDLL.lua_setfield(L, -2, "set_method");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_style));
            LuaDLL.lua_setfield(L, -2, "get_style");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_style));
            LuaDLL.lua_setfield(L, -2, "set_style");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_animationCurve));
            LuaDLL.lua_setfield(L, -2, "get_animationCurve");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_animationCurve));
            LuaDLL.lua_setfield(L, -2, "set_animationCurve");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_ignoreTimeScale));
            LuaDLL.lua_setfield(L, -2, "get_ignoreTimeScale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_ignoreTimeScale));
            LuaDLL.lua_setfield(L, -2, "set_ignoreTimeScale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_delay));
            LuaDLL.lua_setfield(L, -2, "get_delay");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_delay));
            LuaDLL.lua_setfield(L, -2, "set_delay");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_duration));
            LuaDLL.lua_setfield(L, -2, "get_duration");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_duration));
            LuaDLL.lua_setfield(L, -2, "set_duration");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_steeperCurves));
            LuaDLL.lua_setfield(L, -2, "get_steeperCurves");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_steeperCurves));
            LuaDLL.lua_setfield(L, -2, "set_steeperCurves");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_tweenGroup));
            LuaDLL.lua_setfield(L, -2, "get_tweenGroup");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_tweenGroup));
            LuaDLL.lua_setfield(L, -2, "set_tweenGroup");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_amountPerDelta));
            LuaDLL.lua_setfield(L, -2, "get_amountPerDelta");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_amountPerDelta));
            LuaDLL.lua_setfield(L, -2, "set_amountPerDelta");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_tweenFactor));
            LuaDLL.lua_setfield(L, -2, "get_tweenFactor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.set_tweenFactor));
            LuaDLL.lua_setfield(L, -2, "set_tweenFactor");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_direction));
            LuaDLL.lua_setfield(L, -2, "get_direction");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.Sample));
            LuaDLL.lua_setfield(L, -2, "Sample");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.PlayEx));
            LuaDLL.lua_setfield(L, -2, "PlayEx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.Play));
            LuaDLL.lua_setfield(L, -2, "Play");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.PlayForward));
            LuaDLL.lua_setfield(L, -2, "PlayForward");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.PlayReverse));
            LuaDLL.lua_setfield(L, -2, "PlayReverse");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.ResetToBeginning));
            LuaDLL.lua_setfield(L, -2, "ResetToBeginning");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.Toggle));
            LuaDLL.lua_setfield(L, -2, "Toggle");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUITweener.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The table is duplicated before setglobal, which keeps the original on the stack for
            // the __index link below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUITweener");

            // mtpUITweener is a second table whose __index is mtUITweener, so tables that use it
            // as metatable resolve these functions by name.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUITweener");
            LuaDLL.lua_pop(L, 1);

        }
        /// <summary>
        /// Depends on the globals mtUITweener and mtpMonoBehaviour; if mtpMonoBehaviour is unset,
        /// getglobal pushes nil and setmetatable clears mtUITweener's metatable instead of chaining
        /// it.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUITweener");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            // The class table gets a "name" of "UITweener" and a __gc field set to
            // LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UITweener");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

            // The stack here is mtUITweener, class table, new table, createcstable; each of the
            // three pushvalue(-4) calls reaches past the copies already pushed, passing
            // (mtUITweener, class table, new table) in that order, and pcall discards any results.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The new table becomes the class table's metatable, the class table becomes the
            // global UITweener, and the pop drops mtUITweener.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UITweener");
            LuaDLL.lua_pop(L, 1);

        }
    }

}
