/*
 * Exposes ActiveAnimation to Lua as C functions. Register builds the method table and an __index
 * proxy for it. SetMtLink links that table to the MonoBehaviour table and publishes the global
 * ActiveAnimation table. Each callback reads its arguments from the Lua stack, calls
 * ActiveAnimation and pushes the result. Instance callbacks find the target in slot 1 through
 * Funcs.GetObj and raise a Lua error when it is absent or of another type. Results go back through
 * LuaStatic.addGameObject2Lua with a type name, and get_isnil reads the objs dictionary shared
 * with LuaStatic. Register must run before SetMtLink, which reads the global that Register stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace LuaInterface
{
    public class LuaActiveAnimation
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by the userdata address as a long, so
        /// every binding class sees the same entries.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Getter for the static current animation, so nothing is read from the stack. It pushes
        /// either a null object with an empty name or the instance tagged "ActiveAnimation", and
        /// returns 1 as the count of Lua results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_current(IntPtr L)
        {
                if (ActiveAnimation.current == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else
                    LuaStatic.addGameObject2Lua(L, ActiveAnimation.current, "ActiveAnimation");


            return 1;
        }

        /// <summary>
        /// Static setter, so the new value is in slot 1 rather than after an instance. Nil clears
        /// current. Any other value is fetched with Funcs.GetObj and cast, which throws if it is
        /// not an ActiveAnimation. Returns 0 results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_current(IntPtr L)
        {
                if (!LuaDLL.lua_isnil(L, 1))
                {
                    ActiveAnimation.current = (ActiveAnimation) Funcs.GetObj(L, 1);
                }
                else
                    ActiveAnimation.current = null;


            return 0;
        }

        /// <summary>
        /// Slot 1 is the instance. The as-cast gives null both for a missing object and for one of
        /// another type, and either case raises a Lua error instead of pushing a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isPlaying(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as ActiveAnimation;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, obj.isPlaying);
            return 1;
        }

        /// <summary>
        /// Calls Finish on the instance in slot 1 and returns no results. A missing or mistyped
        /// instance raises the "nullobj call" Lua error first.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Finish(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as ActiveAnimation;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.Finish();
            return 0;
        }

        /// <summary>
        /// Same instance check as Finish, then resets the animation and returns no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Reset(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as ActiveAnimation;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.Reset();
            return 0;
        }

        /// <summary>
        /// Binds the five-argument Play overload that takes an Animation. Slot 1 is the Animation
        /// or nil, and slot 2 is the clip name. Slots 3 to 5 are the direction, enable and disable
        /// conditions as integers. An optional string in slot 6 replaces the type name attached to
        /// the pushed result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play2(IntPtr L)
        {
            Animation arg1 = default(Animation);


            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg1 = (Animation) Funcs.GetObj(L, 1);
            }
            else
                arg1 = null;

            string arg2 = null;
            // lua_tostring returns null when slot 2 is nil or absent. A number in the slot is
            // converted to its string form.
            arg2 = LuaDLL.lua_tostring(L, 2);

            // lua_tointeger gives 0 for a missing or non-numeric slot, so the value assigned on
            // this line is always replaced, and an omitted slot yields the enum value 0.
            AnimationOrTween.Direction arg3 = AnimationOrTween.Direction.Toggle;
            arg3 = (AnimationOrTween.Direction) LuaDLL.lua_tointeger(L, 3);

            AnimationOrTween.EnableCondition arg4 = AnimationOrTween.EnableCondition.DoNothing;
            arg4 = (AnimationOrTween.EnableCondition) LuaDLL.lua_tointeger(L, 4);

            AnimationOrTween.DisableCondition arg5 = AnimationOrTween.DisableCondition.DoNotDisable;
            arg5 = (AnimationOrTween.DisableCondition) LuaDLL.lua_tointeger(L, 5);

            ActiveAnimation result = ActiveAnimation.Play(arg1, arg2, arg3, arg4, arg5);


            {
                // The name defaults to the runtime type name, so a subclass is tagged with its own
                // name. lua_isstring is also true for numbers, so a number in slot 6 becomes the
                // name. For example, Play2(anim, "Open", 1, 0, 0, "Custom") pushes the result
                // under "Custom".
                var t = result != null ? result.GetType().Name : string.Empty;

                if (LuaDLL.lua_isstring(L, 6))
                    t = LuaDLL.lua_tostring(L, 6);

                // A null result is still pushed, with an empty name, so every call returns exactly
                // one value.
                if (result == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else
                    LuaStatic.addGameObject2Lua(L, result, t);
            }


            return 1;
        }

        /// <summary>
        /// Three-argument overload: Animation, clip name and direction in slots 1 to 3. The
        /// optional result type name moves up to slot 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play(IntPtr L)
        {
            Animation arg1 = default(Animation);


            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg1 = (Animation) Funcs.GetObj(L, 1);
            }
            else
                arg1 = null;

            string arg2 = null;
            arg2 = LuaDLL.lua_tostring(L, 2);

            AnimationOrTween.Direction arg3 = AnimationOrTween.Direction.Toggle;
            arg3 = (AnimationOrTween.Direction) LuaDLL.lua_tointeger(L, 3);

            ActiveAnimation result = ActiveAnimation.Play(arg1, arg2, arg3);


            {
                var t = result != null ? result.GetType().Name : string.Empty;

                if (LuaDLL.lua_isstring(L, 4))
                    t = LuaDLL.lua_tostring(L, 4);

                if (result == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else
                    LuaStatic.addGameObject2Lua(L, result, t);
            }


            return 1;
        }

        /// <summary>
        /// Overload without a clip name: slot 1 is the Animation, slot 2 the direction, and slot 3
        /// the optional type name for the result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play3(IntPtr L)
        {
            Animation arg1 = default(Animation);


            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg1 = (Animation) Funcs.GetObj(L, 1);
            }
            else
                arg1 = null;

            AnimationOrTween.Direction arg2 = AnimationOrTween.Direction.Toggle;
            arg2 = (AnimationOrTween.Direction) LuaDLL.lua_tointeger(L, 2);

            ActiveAnimation result = ActiveAnimation.Play(arg1, arg2);


            {
                var t = result != null ? result.GetType().Name : string.Empty;

                if (LuaDLL.lua_isstring(L, 3))
                    t = LuaDLL.lua_tostring(L, 3);

                if (result == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else
                    LuaStatic.addGameObject2Lua(L, result, t);
            }


            return 1;
        }

        /// <summary>
        /// Same slot layout as Play2, but slot 1 is cast to Animator, so the Animator overload of
        /// ActiveAnimation.Play is chosen. An Animation object in slot 1 throws on this cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play4(IntPtr L)
        {
            Animator arg1 = default(Animator);


            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg1 = (Animator) Funcs.GetObj(L, 1);
            }
            else
                arg1 = null;

            string arg2 = null;
            arg2 = LuaDLL.lua_tostring(L, 2);

            AnimationOrTween.Direction arg3 = AnimationOrTween.Direction.Toggle;
            arg3 = (AnimationOrTween.Direction) LuaDLL.lua_tointeger(L, 3);

            AnimationOrTween.EnableCondition arg4 = AnimationOrTween.EnableCondition.DoNothing;
            arg4 = (AnimationOrTween.EnableCondition) LuaDLL.lua_tointeger(L, 4);

            AnimationOrTween.DisableCondition arg5 = AnimationOrTween.DisableCondition.DoNotDisable;
            arg5 = (AnimationOrTween.DisableCondition) LuaDLL.lua_tointeger(L, 5);

            ActiveAnimation result = ActiveAnimation.Play(arg1, arg2, arg3, arg4, arg5);


            {
                var t = result != null ? result.GetType().Name : string.Empty;

                if (LuaDLL.lua_isstring(L, 6))
                    t = LuaDLL.lua_tostring(L, 6);

                if (result == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else
                    LuaStatic.addGameObject2Lua(L, result, t);
            }


            return 1;
        }


        /// <summary>
        /// Looks up the raw userdata address from slot 1 in objs instead of going through
        /// Funcs.GetObj. Pushes true when no entry exists or when the stored value compares equal
        /// to null. The cast throws if the entry holds another type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            var i1 = LuaDLL.lua_touserdata(L, 1);

            ActiveAnimation obj = null;
            object value;

            if (objs.TryGetValue(i1.ToInt64(), out value))
            {
                obj = (ActiveAnimation) value;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);

            return 1;
        }


        /// <summary>
        /// Builds the method table on the stack and stores it as global mtActiveAnimation. Then it
        /// creates a second table whose __index is the method table and stores that as
        /// mtpActiveAnimation. The final pop leaves the stack as it was on entry.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);


            LuaDLL.lua_pushstdcallcfunction(L, get_current);
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, set_current);
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, get_isPlaying);
            LuaDLL.lua_setfield(L, -2, "get_isPlaying");
            LuaDLL.lua_pushstdcallcfunction(L, Finish);
            LuaDLL.lua_setfield(L, -2, "Finish");
            LuaDLL.lua_pushstdcallcfunction(L, Reset);
            LuaDLL.lua_setfield(L, -2, "Reset");
            LuaDLL.lua_pushstdcallcfunction(L, Play2);
            LuaDLL.lua_setfield(L, -2, "Play2");
            LuaDLL.lua_pushstdcallcfunction(L, Play);
            LuaDLL.lua_setfield(L, -2, "Play");
            LuaDLL.lua_pushstdcallcfunction(L, Play3);
            LuaDLL.lua_setfield(L, -2, "Play3");
            LuaDLL.lua_pushstdcallcfunction(L, Play4);
            LuaDLL.lua_setfield(L, -2, "Play4");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates the table so setglobal consumes the copy while the method table stays on
            // the stack for the __index assignment below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtActiveAnimation");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpActiveAnimation");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Sets mtpMonoBehaviour as the metatable of mtActiveAnimation, linking the two method
        /// tables. It then builds the global ActiveAnimation table, whose metatable carries name
        /// and __gc, and leaves the stack balanced.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtActiveAnimation");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ActiveAnimation");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // The stack is now method table, meta table, new table, and after getglobal the
            // createcstable function. Each pushvalue(-4) reaches back past the values just pushed,
            // so createcstable receives the method table, meta table and new table in that order.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // pcall pops the function and its three arguments and keeps no results. The meta table
            // then becomes the new table's metatable, the new table is stored as global
            // ActiveAnimation, and the method table is popped.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ActiveAnimation");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
