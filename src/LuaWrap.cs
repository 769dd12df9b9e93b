/*
 * Exposes Unity AnimationState and Animator members to Lua as static C functions. Each function
 * reads its arguments off the Lua stack, forwards them to the Unity object and pushes any result
 * back. Every wrapper resolves argument 1 through Funcs.GetObj as the target object and raises a
 * Lua error when it is missing or of another type, so Lua calls these with method syntax. Register
 * builds one method table per type and publishes it as a global mtX, together with a global mtpX
 * whose __index points at mtX. SetMtLink must run after that Register and after the parent type's
 * Register: it chains mtX to the parent's mtp table and creates the global type table through the
 * Lua function createcstable.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Wraps UnityEngine.AnimationState with get_/set_ functions for its properties, getter-only
    /// access for length and clip, and the two mixing-transform methods. Each wrapper returns the
    /// number of Lua results it pushed: getters push one value and return 1, setters push nothing
    /// and return 0.
    /// </summary>
    public class LuaAnimationState
    {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, because Dictionary is a
        /// reference type; entries are keyed by a long, which LuaAnimator.get_isnil builds from a
        /// userdata pointer.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// MonoPInvokeCallback marks this static method so the AOT runtime can hand it to native
        /// Lua as a callback; every wrapper below carries it for the same reason. The `as` cast
        /// gives null both for a missing object and for one of another type, and both cases take
        /// the "nullobj call" path.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_enabled(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                // Passes the message to LuaStatic.traceback first and then raises the Lua error;
                // the same guard opens every wrapper in this file.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Pushes exactly one Lua boolean, matching the 1 returned below.
            LuaDLL.lua_pushboolean(L, l_go.enabled);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_enabled(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Lua truthiness applies: only nil and false read as false, so a missing argument
            // disables the state, while 0 or an empty string enables it.
            bool arg0 = LuaDLL.lua_toboolean(L, 2);
            l_go.enabled = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_weight(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The float weight is widened to a Lua number (a double) without loss.
            LuaDLL.lua_pushnumber(L, l_go.weight);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_weight(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_tonumber yields 0 for nil or a non-numeric value, so obj:set_weight() with no
            // value sets the weight to 0. The narrowing cast can round: 0.1 is stored as about
            // 0.100000001.
            float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
            l_go.weight = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_wrapMode(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The enum goes to Lua as its underlying integer, so Lua code compares wrap modes by
            // number.
            LuaDLL.lua_pushinteger(L, (int)l_go.wrapMode);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_wrapMode(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Any integer is cast straight to WrapMode with no range check, and a nil argument
            // becomes 0.
            WrapMode arg0 = (WrapMode)LuaDLL.lua_tointeger(L, 2);
            l_go.wrapMode = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_time(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, l_go.time);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_time(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Uses the same conversion as set_weight, so a call without a value sets time to 0.
            float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
            l_go.time = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_normalizedTime(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, l_go.normalizedTime);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_normalizedTime(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Uses the same conversion rules as set_time, applied to the normalized value.
            float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
            l_go.normalizedTime = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_speed(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, l_go.speed);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_speed(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
            l_go.speed = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_normalizedSpeed(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, l_go.normalizedSpeed);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_normalizedSpeed(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
            l_go.normalizedSpeed = arg0;
            return 0;
        }

        /// <summary>
        /// Only a getter is registered for length, so this table gives Lua no way to assign it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_length(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, l_go.length);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_layer(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, l_go.layer);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_layer(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_tointeger turns nil or a non-numeric value into 0, which moves the state to
            // layer 0.
            int arg0 = LuaDLL.lua_tointeger(L, 2);
            l_go.layer = arg0;
            return 0;
        }

        /// <summary>
        /// Always pushes exactly one value, whether or not a clip is present.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clip(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // UnityEngine.Object's overloaded == also treats a destroyed clip as null, so such a
            // clip takes the same branch as an absent one.
            if (l_go.clip == null)
            {
                // Passes null with an empty type name; what Lua then receives is decided by
                // addGameObject2Lua.
                LuaStatic.addGameObject2Lua(L , null, string.Empty);
                return 1;
            }

            // Passes the type name "AnimationClip" together with the clip object.
            LuaStatic.addGameObject2Lua(L, l_go.clip, "AnimationClip");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_name(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushstring(L, l_go.name);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_name(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The string read from argument 2 is assigned to the name as it is.
            string arg0 = LuaDLL.lua_tostring(L, 2);
            l_go.name = arg0;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_blendMode(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Pushes the enum as an integer, as get_wrapMode does.
            LuaDLL.lua_pushinteger(L, (int)l_go.blendMode);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_blendMode(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Casts the integer to AnimationBlendMode with no range check; nil becomes 0.
            AnimationBlendMode arg0 = (AnimationBlendMode)LuaDLL.lua_tointeger(L, 2);
            l_go.blendMode = arg0;
            return 0;
        }

        /// <summary>
        /// The Lua call shape is obj:AddMixingTransform(transform, recursive).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int AddMixingTransform(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Transform arg0 = default(Transform);
            {
                // nil maps to null explicitly. Any other value goes through Funcs.GetObj and a
                // hard cast, which throws InvalidCastException when the object is not a Transform,
                // unlike the `as` check on argument 1.
                if (!LuaDLL.lua_isnil(L, 2))
                {
                    arg0 = (Transform)Funcs.GetObj(L, 2);
                }
                else
                {
                    arg0 = null;
                }

            }
            bool arg1 = false;
            {
                // A missing third argument reads as false, so recursion stays off unless Lua
                // passes a truthy value.
                arg1 = LuaDLL.lua_toboolean(L, 3);
            }
            l_go.AddMixingTransform(arg0, arg1);
            return 0;
        }

        /// <summary>
        /// Resolves the transform argument exactly as AddMixingTransform does, but takes no
        /// recursion flag.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RemoveMixingTransform(IntPtr L)
        {
            AnimationState l_go = Funcs.GetObj(L, 1) as AnimationState;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Transform arg0 = default(Transform);
            {
                if (!LuaDLL.lua_isnil(L, 2))
                {
                    arg0 = (Transform)Funcs.GetObj(L, 2);
                }
                else
                {
                    arg0 = null;
                }

            }
            l_go.RemoveMixingTransform(arg0);
            return 0;
        }

        /// <summary>
        /// Each pushstdcallcfunction/setfield pair pushes a function, stores it in the table at -2
        /// under the given key and pops the function, so the new table stays on top throughout. The
        /// keys are the names scripts call, so renaming one changes the Lua-visible API.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstdcallcfunction(L, get_enabled);
            LuaDLL.lua_setfield(L, -2, "get_enabled");

            LuaDLL.lua_pushstdcallcfunction(L, set_enabled);
            LuaDLL.lua_setfield(L, -2, "set_enabled");

            LuaDLL.lua_pushstdcallcfunction(L, get_weight);
            LuaDLL.lua_setfield(L, -2, "get_weight");

            LuaDLL.lua_pushstdcallcfunction(L, set_weight);
            LuaDLL.lua_setfield(L, -2, "set_weight");

            LuaDLL.lua_pushstdcallcfunction(L, get_wrapMode);
            LuaDLL.lua_setfield(L, -2, "get_wrapMode");

            LuaDLL.lua_pushstdcallcfunction(L, set_wrapMode);
            LuaDLL.lua_setfield(L, -2, "set_wrapMode");

            LuaDLL.lua_pushstdcallcfunction(L, get_time);
            LuaDLL.lua_setfield(L, -2, "get_time");

            LuaDLL.lua_pushstdcallcfunction(L, set_time);
            LuaDLL.lua_setfield(L, -2, "set_time");

            LuaDLL.lua_pushstdcallcfunction(L, get_normalizedTime);
            LuaDLL.lua_setfield(L, -2, "get_normalizedTime");

            LuaDLL.lua_pushstdcallcfunction(L, set_normalizedTime);
            LuaDLL.lua_setfield(L, -2, "set_normalizedTime");

            LuaDLL.lua_pushstdcallcfunction(L, get_speed);
            LuaDLL.lua_setfield(L, -2, "get_speed");

            LuaDLL.lua_pushstdcallcfunction(L, set_speed);
            LuaDLL.lua_setfield(L, -2, "set_speed");

            LuaDLL.lua_pushstdcallcfunction(L, get_normalizedSpeed);
            LuaDLL.lua_setfield(L, -2, "get_normalizedSpeed");

            LuaDLL.lua_pushstdcallcfunction(L, set_normalizedSpeed);
            LuaDLL.lua_setfield(L, -2, "set_normalizedSpeed");

            LuaDLL.lua_pushstdcallcfunction(L, get_length);
            LuaDLL.lua_setfield(L, -2, "get_length");

            LuaDLL.lua_pushstdcallcfunction(L, get_layer);
            LuaDLL.lua_setfield(L, -2, "get_layer");

            LuaDLL.lua_pushstdcallcfunction(L, set_layer);
            LuaDLL.lua_setfield(L, -2, "set_layer");

            LuaDLL.lua_pushstdcallcfunction(L, get_clip);
            LuaDLL.lua_setfield(L, -2, "get_clip");

            LuaDLL.lua_pushstdcallcfunction(L, get_name);
            LuaDLL.lua_setfield(L, -2, "get_name");

            LuaDLL.lua_pushstdcallcfunction(L, set_name);
            LuaDLL.lua_setfield(L, -2, "set_name");

            LuaDLL.lua_pushstdcallcfunction(L, get_blendMode);
            LuaDLL.lua_setfield(L, -2, "get_blendMode");

            LuaDLL.lua_pushstdcallcfunction(L, set_blendMode);
            LuaDLL.lua_setfield(L, -2, "set_blendMode");

            LuaDLL.lua_pushstdcallcfunction(L, AddMixingTransform);
            LuaDLL.lua_setfield(L, -2, "AddMixingTransform");

            LuaDLL.lua_pushstdcallcfunction(L, RemoveMixingTransform);
            LuaDLL.lua_setfield(L, -2, "RemoveMixingTransform");

            // "unbind" maps to LuaStatic.removeGameObjectFrameCache, the same function the
            // Animator table uses.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // setglobal consumes the pushed copy, so the method table is still on the stack for
            // the next step while the global mtAnimationState refers to it.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtAnimationState");

            // The stack becomes [mt, proxy, mt]. setfield stores mt as proxy.__index and pops it,
            // then setglobal pops proxy into mtpAnimationState. A value whose metatable is
            // mtpAnimationState therefore resolves missing keys in mtAnimationState.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimationState");

            // Pops the method table and returns the stack to its depth on entry.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// This must run after this type's Register and after TrackedReference's Register. If
        /// mtpTrackedReference is not yet set, getglobal pushes nil and the method table gets no
        /// parent. With [mt, parentProxy] on the stack, setmetatable pops the proxy and makes it
        /// mt's metatable, so keys missing from mtAnimationState are looked up through the parent
        /// proxy's __index.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtAnimationState");
            LuaDLL.lua_getglobal(L, "mtpTrackedReference");
            LuaDLL.lua_setmetatable(L, -2);

            // Builds a second table holding name = "AnimationState" and __gc =
            // LuaStatic.GameObjectGC; the stack is now [mt, info].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "AnimationState");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            // After newtable and getglobal the stack is [mt, info, meta, f]. Each pushvalue(-4)
            // copies the slot three below the top, so the three pushes copy mt, info and meta in
            // that order. pcall then consumes f and its three arguments, asks for zero results,
            // and leaves [mt, info, meta].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // setmetatable(-2) pops meta and makes it info's metatable. setglobal then pops info
            // into the global AnimationState, leaving [mt].
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "AnimationState");
            
            // Pops mt, so the stack depth again matches entry.
            LuaDLL.lua_pop(L, 1);
        }
    }


    /// <summary>
    /// Wraps part of UnityEngine.Animator: parameter setters and getters addressed by parameter
    /// name, Play, and a liveness check. Parameter wrappers take the name as argument 2 and the
    /// value as argument 3, using the same Lua conversion rules as the AnimationState setters.
    /// </summary>
    public class LuaAnimator
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetBool(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            bool arg1 = false;
            {
                // Only nil and false give false, so calling SetBool without a value clears the
                // parameter.
                arg1 = LuaDLL.lua_toboolean(L, 3);
            }
            l_go.SetBool(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetFloat(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            System.Single arg1 = 0;
            {
                // A nil or non-numeric value becomes 0 before it is narrowed to float.
                arg1 = (float)LuaDLL.lua_tonumber(L, 3);
            }
            l_go.SetFloat(arg0, arg1);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetInteger(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            System.Int32 arg1 = 0;
            {
                // A nil or non-numeric value becomes 0.
                arg1 = LuaDLL.lua_tointeger(L, 3);
            }
            l_go.SetInteger(arg0, arg1);
            return 0;
        }


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetBool(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            // The Animator result is pushed as one boolean, and the function returns 1 to report
            // that single result.
            bool ret = l_go.GetBool(arg0);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetFloat(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            float ret = l_go.GetFloat(arg0);
            LuaDLL.lua_pushnumber(L, ret);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetInteger(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            int ret = l_go.GetInteger(arg0);
            LuaDLL.lua_pushinteger(L, ret);
            return 1;
        }

        /// <summary>
        /// The Lua call shape is obj:Play(stateName, layer, normalizedTime). Missing layer and time
        /// arguments both become 0, so obj:Play("Run") plays that state on layer 0 at normalized
        /// time 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play(IntPtr L)
        {
            Animator l_go = Funcs.GetObj(L, 1) as Animator;
            if (l_go == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            System.String arg0 = default(System.String);
            {
                arg0 = LuaDLL.lua_tostring(L, 2);
            }
            System.Int32 arg1 = 0;
            {
                arg1 = LuaDLL.lua_tointeger(L, 3);
            }
            System.Single arg2 = 0;
            {
                arg2 = (float)LuaDLL.lua_tonumber(L, 4);
            }
            l_go.Play(arg0, arg1, arg2);
            return 0;
        }

        /// <summary>
        /// Unlike the other wrappers, this skips Funcs.GetObj and looks up argument 1's userdata
        /// pointer in the shared objs dictionary. It pushes true when no entry exists for that
        /// pointer. Otherwise it pushes whether the stored Animator compares equal to null, which
        /// under UnityEngine.Object's overloaded == also holds for a destroyed Animator. It never
        /// raises the nullobj error, so Lua can test an object before calling wrappers that would.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The pointer value is widened to long to match the dictionary's key type.
            IntPtr o = LuaDLL.lua_touserdata(L, 1);
            Animator r = null;
            object val;
            if(objs.TryGetValue(o.ToInt64(), out val))
            {
                // The hard cast assumes the entry under this key is an Animator or null; an object
                // of another type throws InvalidCastException.
                r = (Animator)val;
                LuaDLL.lua_pushboolean(L, r == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs; get_isnil uses it even though
        /// this declaration comes later in the class.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Uses the same layout as LuaAnimationState.Register, producing the globals mtAnimator and
        /// mtpAnimator and leaving the stack as it found it.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstdcallcfunction(L, SetBool);
            LuaDLL.lua_setfield(L, -2, "SetBool");

            LuaDLL.lua_pushstdcallcfunction(L, SetFloat);
            LuaDLL.lua_setfield(L, -2, "SetFloat");

            LuaDLL.lua_pushstdcallcfunction(L, SetInteger);
            LuaDLL.lua_setfield(L, -2, "SetInteger");

            LuaDLL.lua_pushstdcallcfunction(L, GetBool);
            LuaDLL.lua_setfield(L, -2, "GetBool");

            LuaDLL.lua_pushstdcallcfunction(L, GetFloat);
            LuaDLL.lua_setfield(L, -2, "GetFloat");

            LuaDLL.lua_pushstdcallcfunction(L, GetInteger);
            LuaDLL.lua_setfield(L, -2, "GetInteger");

            LuaDLL.lua_pushstdcallcfunction(L, Play);
            LuaDLL.lua_setfield(L, -2, "Play");

            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");

            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtAnimator");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimator");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Chains mtAnimator to mtpBehaviour, so Behaviour's Register must have run first. The
        /// remaining steps build the global Animator table the same way LuaAnimationState.SetMtLink
        /// builds AnimationState, with name set to "Animator".
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtAnimator");
            LuaDLL.lua_getglobal(L, "mtpBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Animator");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "Animator");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
