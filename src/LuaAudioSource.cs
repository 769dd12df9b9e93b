/*
 * Exposes UnityEngine.AudioSource to Lua through static C callbacks that Lua calls with the
 * wrapped object at stack index 1. Each callback gets that object through Funcs.GetObj, turns a
 * missing or wrong-typed object into a Lua error, converts the remaining stack arguments to C#
 * types, then calls the Unity member and pushes any result back. Register gathers every callback
 * into one function table and publishes it as the global mtAudioSource, plus a proxy
 * mtpAudioSource whose __index points at it. SetMtLink must run afterwards, once mtpBehaviour also
 * exists, because it reads both globals to chain lookups and build the global AudioSource table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace LuaInterface
{
    /// <summary>
    /// Holds only static members, so it is never instantiated. Its callbacks are reachable from Lua
    /// only after Register has stored them in the mtAudioSource table.
    /// </summary>
    public class LuaAudioSource
    {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, because the static field
        /// copies the reference, not the contents. Entries are keyed by a userdata address widened
        /// to long, and get_isnil reads it that way.
        /// </summary>
        public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;
    
        /// <summary>
        /// Sets the pattern every instance callback here follows: stack index 1 holds the wrapped
        /// object, later indices hold arguments, and the int returned is how many values were
        /// pushed for Lua to receive. The attribute marks the static method as usable as a native
        /// LuaCSFunction callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bypassEffects(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                // Because the "as" cast yields null both for a missing object and for one of
                // another type, both cases end here; the "nullobj call" tag goes to
                // LuaStatic.traceback before lua_error raises the error inside Lua.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The C# bool becomes a real Lua boolean, so Lua code reads true or false, never 1 or
            // 0.
            LuaDLL.lua_pushboolean(L, self.bypassEffects);
            return 1;
        }
    
        /// <summary>
        /// Stack index 2 carries the new value; Lua truthiness decides it, not numeric value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_bypassEffects(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // lua_toboolean is false only for nil and false, so a Lua 0 or an empty string still
            // sets bypassEffects to true.
            self.bypassEffects = LuaDLL.lua_toboolean(L, 2);
            // Setters push nothing, so they report zero results to Lua.
            return 0;
        }
    
        /// <summary>
        /// Unlike the number and boolean getters, the clip is a Unity object and goes back to Lua
        /// as a wrapper made by LuaStatic.addGameObject2Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clip(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Unity overloads == on its objects, so a clip that has been destroyed also takes the
            // null branch here, not only an unset one.
            if (self.clip == null)
            { 
                // The null case still pushes one value, keeping the declared result count of 1
                // correct for Lua.
                LuaStatic.addGameObject2Lua(L, null, string.Empty); 
            } else 
            { 
                // The "AudioClip" type name goes along with the object so the wrapper can be
                // associated with the clip's Lua-side type.
                LuaStatic.addGameObject2Lua(L, self.clip, "AudioClip"); 
            } 
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_clip(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // 消除set的时候的值nil null判断 
            if (!LuaDLL.lua_isnil(L, 2))
            { 
                // The explicit cast needs index 2 to hold a wrapped AudioClip; any other wrapped
                // object type makes the cast throw instead of assigning.
                self.clip = (UnityEngine.AudioClip)Funcs.GetObj(L, 2);
            } else 
            { 
                // Lua nil clears the clip, giving Lua a way to detach it.
                self.clip = null;
            } 
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_dopplerLevel(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The float property widens to a Lua number without loss.
            LuaDLL.lua_pushnumber(L, self.dopplerLevel);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_dopplerLevel(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Lua numbers are doubles, so the value narrows to float; 0.1 from Lua, for example,
            // is stored as the nearest float, not exactly 0.1.
            self.dopplerLevel = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ignoreListenerPause(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Same bool-to-Lua-boolean path as bypassEffects.
            LuaDLL.lua_pushboolean(L, self.ignoreListenerPause);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ignoreListenerPause(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Lua truthiness applies here too: passing 0 sets ignoreListenerPause to true.
            self.ignoreListenerPause = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ignoreListenerVolume(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Pushes the property's current value as a Lua boolean.
            LuaDLL.lua_pushboolean(L, self.ignoreListenerVolume);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ignoreListenerVolume(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Only nil or false turn ignoreListenerVolume off; every other Lua value turns it on.
            self.ignoreListenerVolume = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
    
        /// <summary>
        /// Register files no set_isPlaying, so playback state changes from Lua only through Play,
        /// Pause, Stop and the scheduling calls.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isPlaying(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Reads Unity's current playing state at the moment of the call; Lua should not cache
            // it across frames.
            LuaDLL.lua_pushboolean(L, self.isPlaying);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_loop(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Pushes the loop flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L, self.loop);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_loop(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Lua 0 counts as true, so set_loop(0) turns looping on; use false or nil to turn it
            // off.
            self.loop = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maxDistance(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float distance to a Lua number.
            LuaDLL.lua_pushnumber(L, self.maxDistance);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_maxDistance(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The number narrows to float and goes to Unity unchanged; the bridge adds no range or
            // ordering check against minDistance.
            self.maxDistance = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_minDistance(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float distance to a Lua number.
            LuaDLL.lua_pushnumber(L, self.minDistance);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_minDistance(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Same double-to-float narrowing as set_maxDistance; the bridge does not compare the
            // two distances.
            self.minDistance = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mute(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Pushes the mute flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L, self.mute);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mute(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Any Lua value except nil and false mutes the source.
            self.mute = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pan(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float pan value to a Lua number.
            LuaDLL.lua_pushnumber(L, self.pan);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pan(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Narrowed to float; any range limits are left to Unity.
            self.pan = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_panLevel(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float value to a Lua number.
            LuaDLL.lua_pushnumber(L, self.panLevel);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_panLevel(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Narrowed from double to float before assignment.
            self.panLevel = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pitch(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float pitch to a Lua number.
            LuaDLL.lua_pushnumber(L, self.pitch);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pitch(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Non-number values read as 0 through lua_tonumber, so passing nil sets the pitch to
            // 0.
            self.pitch = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_playOnAwake(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Pushes the playOnAwake flag as a Lua boolean.
            LuaDLL.lua_pushboolean(L, self.playOnAwake);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_playOnAwake(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Lua truthiness applies, as in the other boolean setters.
            self.playOnAwake = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_priority(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // priority is an int property, so it travels as a Lua integer, not a float.
            LuaDLL.lua_pushinteger(L, self.priority);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_priority(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // lua_tointeger yields 0 for non-numbers, so nil sets the priority to 0.
            self.priority = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_rolloffMode(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The enum crosses to Lua as its underlying integer; Lua code compares against those
            // numbers, not names.
            LuaDLL.lua_pushinteger(L, (int)self.rolloffMode);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_rolloffMode(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The integer is cast straight to AudioRolloffMode, so Lua must use the same numbering
            // that get_rolloffMode pushes.
            self.rolloffMode = (UnityEngine.AudioRolloffMode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_spread(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float spread to a Lua number.
            LuaDLL.lua_pushnumber(L, self.spread);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_spread(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Narrowed from double to float before assignment.
            self.spread = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_time(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // time is a float playback position, widened to a Lua number here.
            LuaDLL.lua_pushnumber(L, self.time);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_time(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Narrowed to float, so very long positions lose fractional precision compared with
            // the Lua double.
            self.time = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_timeSamples(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // timeSamples is an int sample position, pushed as a Lua integer.
            LuaDLL.lua_pushinteger(L, self.timeSamples);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_timeSamples(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Reads index 2 as an integer; nil or a non-number moves the position to sample 0.
            self.timeSamples = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_velocityUpdateMode(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Pushes the enum's underlying integer, as get_rolloffMode does.
            LuaDLL.lua_pushinteger(L, (int)self.velocityUpdateMode);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_velocityUpdateMode(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Direct integer-to-enum cast, matching the numbering get_velocityUpdateMode produces.
            self.velocityUpdateMode = (UnityEngine.AudioVelocityUpdateMode)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_volume(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Get时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Widens the float volume to a Lua number.
            LuaDLL.lua_pushnumber(L, self.volume);
            return 1;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_volume(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除Set时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Narrowed from double to float; nil reads as 0 and so silences the source.
            self.volume = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
    
        /// <summary>
        /// Lua passes a table at index 2 whose length sets how many samples are requested, plus a
        /// channel index at index 3. The table's own values are ignored by Unity but decide its
        /// size; after the call the table holds the samples, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetOutputData(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The array is sized from the Lua table and is not allocated to a fixed length.
            float[] p2 = null;
            // 处理同类型的变长参数
            List<float> p2_vararg = new List<float>();
            // 循环处理每个变长参数
            for (int p2_len = LuaDLL.lua_objlen(L, 2), p2_i=0; p2_i<p2_len; ++p2_i)
            {
                // Each entry starts at 0, so a hole or non-number in the table contributes 0.
                float tempv = 0;
                // Lua arrays are 1-based, so C# index 0 reads Lua key 1.
                LuaDLL.lua_pushinteger(L, p2_i + 1);
                // lua_gettable pops the key and pushes t[key], leaving exactly one value on top.
                LuaDLL.lua_gettable(L, 2);
                // Reads the value just pushed at the top of the stack.
                tempv = (float)LuaDLL.lua_tonumber(L, -1);
                // Popping here keeps the stack balanced, so index 2 still names the table on the
                // next pass.
                LuaDLL.lua_pop(L, 1);
                p2_vararg.Add(tempv);
            }
            // For a table of length 4, this yields a float[4] whose four values are all
            // overwritten by Unity.
            p2 = p2_vararg.ToArray();
            int p3 = 0;
            // The channel index comes from index 3; nil reads as 0.
            p3 = LuaDLL.lua_tointeger(L, 3);
            // The array handed to Unity is the copy built above. Its values are written back into
            // the Lua table afterwards.
            self.GetOutputData(p2, p3);
            // Writes the results back over keys 1 to n, so the table keeps its length; Lua code
            // must read the table after the call.
            for (int p2_i = 0; p2_i < p2.Length; ++p2_i)
            {
                LuaDLL.lua_pushinteger(L, p2_i + 1);
                LuaDLL.lua_pushnumber(L, p2[p2_i]);
                // lua_settable pops both the key and the value, leaving the stack as it was before
                // each pass.
                LuaDLL.lua_settable(L, 2);
            }
            // Results go back only through the mutated table, so zero values are returned.
            return 0;
        }
    
        /// <summary>
        /// Follows the same table-in, table-out pattern as GetOutputData, with an extra FFT window
        /// argument at index 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetSpectrumData(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            float[] p2 = null;
            // 处理同类型的变长参数
            List<float> p2_vararg = new List<float>();
            // 循环处理每个变长参数
            for (int p2_len = LuaDLL.lua_objlen(L, 2), p2_i=0; p2_i<p2_len; ++p2_i)
            {
                float tempv = 0;
                LuaDLL.lua_pushinteger(L, p2_i + 1);
                LuaDLL.lua_gettable(L, 2);
                tempv = (float)LuaDLL.lua_tonumber(L, -1);
                LuaDLL.lua_pop(L, 1);
                p2_vararg.Add(tempv);
            }
            // The spectrum length equals the table's length, so the caller picks the resolution by
            // sizing the table.
            p2 = p2_vararg.ToArray();
            int p3 = 0;
            p3 = LuaDLL.lua_tointeger(L, 3);
            UnityEngine.FFTWindow p4 = 0;
            // The window type arrives as the enum's underlying integer and is cast directly.
            p4 = (UnityEngine.FFTWindow)LuaDLL.lua_tointeger(L, 4);
            // Unity fills the array in place; the loop below copies it into the Lua table.
            self.GetSpectrumData(p2, p3, p4);
            // Overwrites keys 1 to n with the spectrum values, in order.
            for (int p2_i = 0; p2_i < p2.Length; ++p2_i)
            {
                LuaDLL.lua_pushinteger(L, p2_i + 1);
                LuaDLL.lua_pushnumber(L, p2[p2_i]);
                LuaDLL.lua_settable(L, 2);
            }
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Pause(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Forwards straight to Unity; nothing is pushed.
            self.Pause();
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Starts playback of the current clip; Lua gets no result.
            self.Play();
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayDelayed(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // The delay arrives as a Lua number and narrows to float.
            float p2 = 0;
            // nil reads as 0, which requests no delay.
            p2 = (float)LuaDLL.lua_tonumber(L, 2);
            self.PlayDelayed(p2);
            return 0;
        }
    
        /// <summary>
        /// Plays a clip passed at index 2, with a volume scale at index 3, without replacing the
        /// source's clip.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayOneShot(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            UnityEngine.AudioClip p2 = null;
            // 消除lua是nil的情况
            if (!LuaDLL.lua_isnil(L, 2))
            { 
                // Same explicit AudioClip cast as set_clip, so a non-clip object makes the cast
                // throw.
                p2 = (UnityEngine.AudioClip)Funcs.GetObj(L, 2);
            } else 
            { 
                p2 = null;
            } 
            float p3 = 0;
            // A missing volume-scale argument reads as 0.
            p3 = (float)LuaDLL.lua_tonumber(L, 3);
            self.PlayOneShot(p2, p3);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayScheduled(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // This stays a double rather than narrowing to float, keeping the scheduling time's
            // full precision.
            double p2 = 0;
            p2 = (double)LuaDLL.lua_tonumber(L, 2);
            // Passes the double unchanged to Unity's scheduled playback.
            self.PlayScheduled(p2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetScheduledEndTime(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Kept as a double, as in PlayScheduled.
            double p2 = 0;
            p2 = (double)LuaDLL.lua_tonumber(L, 2);
            self.SetScheduledEndTime(p2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetScheduledStartTime(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Kept as a double, as in PlayScheduled.
            double p2 = 0;
            p2 = (double)LuaDLL.lua_tonumber(L, 2);
            self.SetScheduledStartTime(p2);
            return 0;
        }
    
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Stop(System.IntPtr L)
        {
            // UnityEngine.AudioSource
            UnityEngine.AudioSource self = Funcs.GetObj(L, 1) as UnityEngine.AudioSource;
            // 消除方法调用时候的obj空null判断 
            if (self == null)
            { 
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L); 
                return 1;
            } 
            // Stops playback; nothing is pushed.
            self.Stop();
            return 0;
        }
    
        /// <summary>
        /// This static wrapper takes no self, so the clip is at index 1 and the following indices
        /// shift down by one compared with the instance callbacks.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int PlayClipAtPoint(System.IntPtr L)
        { 
            UnityEngine.AudioClip p1 = null;
            // 消除lua是nil的情况
            if (!LuaDLL.lua_isnil(L, 1))
            { 
                // The explicit cast needs a wrapped AudioClip at index 1.
                p1 = (UnityEngine.AudioClip)Funcs.GetObj(L, 1);
            } else 
            { 
                p1 = null;
            } 
            Vector3 p2;
            // The position at index 2 is read through LuaStatic.ReadVector3FromLua, so it must be
            // in the shape that helper accepts.
            p2 = LuaStatic.ReadVector3FromLua(L, 2);
            float p3 = 0;
            // The volume at index 3 narrows to float; nil reads as 0.
            p3 = (float)LuaDLL.lua_tonumber(L, 3);
            // Unity's static call does the work; no wrapper is pushed back.
            UnityEngine.AudioSource.PlayClipAtPoint(p1, p2, p3);
            return 0;
        }
    
        // 是否loan缓存的游戏对象已经放弃了
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            // The userdata's raw address serves as the lookup key into objs.
            IntPtr p1 = LuaDLL.lua_touserdata(L, 1);
            // Holding the value as AudioSource makes the comparison below use Unity's overloaded
            // == on its objects.
            UnityEngine.AudioSource v = null;
            System.Object o = null;
            // A userdata with no entry in objs is reported as nil (true).
            if(objs.TryGetValue(p1.ToInt64(), out o))
            {
                // The cast assumes any entry under this key is an AudioSource; another type stored
                // there would make it throw.
                v = (UnityEngine.AudioSource)o; 
                // Unity's == also reports a destroyed component as null, so Lua sees true once the
                // underlying AudioSource is gone.
                LuaDLL.lua_pushboolean(L, (v == null));
            } else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
 
            // Returns exactly one boolean in every branch.
            return 1;
        }
    
        /// <summary>
        /// Builds the function table, leaves it as the global mtAudioSource, and builds
        /// mtpAudioSource as a table whose __index refers to it. The Lua stack ends as it began.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            //create mtAudioSource, mtpAudioSource
            //mtAudioSource: functions
            //mtpAudioSource: __index
            LuaDLL.lua_newtable(L);
            //add all functions here
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_bypassEffects);
            // Each pair pushes a C callback and stores it under its Lua name, with the target
            // table kept at -2 while the function sits on top.
            LuaDLL.lua_setfield(L, -2, "get_bypassEffects");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_bypassEffects);
            LuaDLL.lua_setfield(L, -2, "set_bypassEffects");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_clip);
            LuaDLL.lua_setfield(L, -2, "get_clip");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_clip);
            LuaDLL.lua_setfield(L, -2, "set_clip");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_dopplerLevel);
            LuaDLL.lua_setfield(L, -2, "get_dopplerLevel");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_dopplerLevel);
            LuaDLL.lua_setfield(L, -2, "set_dopplerLevel");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_ignoreListenerPause);
            LuaDLL.lua_setfield(L, -2, "get_ignoreListenerPause");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_ignoreListenerPause);
            LuaDLL.lua_setfield(L, -2, "set_ignoreListenerPause");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_ignoreListenerVolume);
            LuaDLL.lua_setfield(L, -2, "get_ignoreListenerVolume");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_ignoreListenerVolume);
            LuaDLL.lua_setfield(L, -2, "set_ignoreListenerVolume");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_isPlaying);
            LuaDLL.lua_setfield(L, -2, "get_isPlaying");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_loop);
            LuaDLL.lua_setfield(L, -2, "get_loop");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_loop);
            LuaDLL.lua_setfield(L, -2, "set_loop");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_maxDistance);
            LuaDLL.lua_setfield(L, -2, "get_maxDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_maxDistance);
            LuaDLL.lua_setfield(L, -2, "set_maxDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_minDistance);
            LuaDLL.lua_setfield(L, -2, "get_minDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_minDistance);
            LuaDLL.lua_setfield(L, -2, "set_minDistance");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_mute);
            LuaDLL.lua_setfield(L, -2, "get_mute");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_mute);
            LuaDLL.lua_setfield(L, -2, "set_mute");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_pan);
            LuaDLL.lua_setfield(L, -2, "get_pan");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_pan);
            LuaDLL.lua_setfield(L, -2, "set_pan");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_panLevel);
            LuaDLL.lua_setfield(L, -2, "get_panLevel");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_panLevel);
            LuaDLL.lua_setfield(L, -2, "set_panLevel");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_pitch);
            LuaDLL.lua_setfield(L, -2, "get_pitch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_pitch);
            LuaDLL.lua_setfield(L, -2, "set_pitch");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_playOnAwake);
            LuaDLL.lua_setfield(L, -2, "get_playOnAwake");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_playOnAwake);
            LuaDLL.lua_setfield(L, -2, "set_playOnAwake");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_priority);
            LuaDLL.lua_setfield(L, -2, "get_priority");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_priority);
            LuaDLL.lua_setfield(L, -2, "set_priority");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_rolloffMode);
            LuaDLL.lua_setfield(L, -2, "get_rolloffMode");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_rolloffMode);
            LuaDLL.lua_setfield(L, -2, "set_rolloffMode");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_spread);
            LuaDLL.lua_setfield(L, -2, "get_spread");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_spread);
            LuaDLL.lua_setfield(L, -2, "set_spread");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_time);
            LuaDLL.lua_setfield(L, -2, "get_time");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_time);
            LuaDLL.lua_setfield(L, -2, "set_time");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_timeSamples);
            LuaDLL.lua_setfield(L, -2, "get_timeSamples");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_timeSamples);
            LuaDLL.lua_setfield(L, -2, "set_timeSamples");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_velocityUpdateMode);
            LuaDLL.lua_setfield(L, -2, "get_velocityUpdateMode");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_velocityUpdateMode);
            LuaDLL.lua_setfield(L, -2, "set_velocityUpdateMode");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_volume);
            LuaDLL.lua_setfield(L, -2, "get_volume");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.set_volume);
            LuaDLL.lua_setfield(L, -2, "set_volume");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.GetOutputData);
            LuaDLL.lua_setfield(L, -2, "GetOutputData");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.GetSpectrumData);
            LuaDLL.lua_setfield(L, -2, "GetSpectrumData");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.Pause);
            LuaDLL.lua_setfield(L, -2, "Pause");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.Play);
            LuaDLL.lua_setfield(L, -2, "Play");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.PlayDelayed);
            LuaDLL.lua_setfield(L, -2, "PlayDelayed");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.PlayOneShot);
            LuaDLL.lua_setfield(L, -2, "PlayOneShot");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.PlayScheduled);
            LuaDLL.lua_setfield(L, -2, "PlayScheduled");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.SetScheduledEndTime);
            LuaDLL.lua_setfield(L, -2, "SetScheduledEndTime");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.SetScheduledStartTime);
            LuaDLL.lua_setfield(L, -2, "SetScheduledStartTime");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.Stop);
            LuaDLL.lua_setfield(L, -2, "Stop");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.PlayClipAtPoint);
            LuaDLL.lua_setfield(L, -2, "PlayClipAtPoint");
            LuaDLL.lua_pushstdcallcfunction(L, LuaAudioSource.get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind is LuaStatic.removeGameObjectFrameCache, not a member of this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicates the table so that setglobal can pop one copy while the other stays for
            // the proxy step.
            LuaDLL.lua_pushvalue(L, -1);
            // The stack now holds only the function table.
            LuaDLL.lua_setglobal(L, "mtAudioSource"); /***** lua <global> var *****/
    
            // Pushes the proxy table on top of the function table.
            LuaDLL.lua_newtable(L);
            // Copies the function table above the proxy so setfield can store it.
            LuaDLL.lua_pushvalue(L, -2);
            // proxy.__index = function table; a table whose metatable is mtpAudioSource then finds
            // these callbacks by name.
            LuaDLL.lua_setfield(L, -2, "__index");
            // Pops the proxy into the global, leaving the function table on top.
            LuaDLL.lua_setglobal(L, "mtpAudioSource"); /***** lua <global> var *****/
            // Pops the function table; it stays reachable through both globals.
            LuaDLL.lua_pop(L, 1);
        }
    
        /// <summary>
        /// Must run after Register for this class and after mtpBehaviour is defined, since both
        /// globals are read here. It links inheritance and creates the global AudioSource table.
        /// </summary>
        public static void SetMtLink(System.IntPtr L)
        {
            // Stack: [mtAudioSource].
            LuaDLL.lua_getglobal(L, "mtAudioSource");
            // 从Behaviour继承
            LuaDLL.lua_getglobal(L, "mtpBehaviour");
            // Sets mtpBehaviour as the metatable of mtAudioSource and pops it; names missing from
            // mtAudioSource are then looked up through mtpBehaviour's __index.
            LuaDLL.lua_setmetatable(L, -2);
            // create table
            LuaDLL.lua_newtable(L);
            // Stack: [mtAudioSource, newTable]; this stores the type name on the new table.
            LuaDLL.lua_pushstring(L, "AudioSource");
            LuaDLL.lua_setfield(L, -2, "name");
            // GameObjectGC goes in as the new table's __gc field.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack: [mtAudioSource, newTable, metaTable].
            LuaDLL.lua_newtable(L);
            // Stack: [mtAudioSource, newTable, metaTable, createcstable].
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each -4 lands on the next original table because every push moves the top by one.
            // The three pushes copy mtAudioSource, then newTable, then metaTable, in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with those three tables and asks for no results, leaving
            // [mtAudioSource, newTable, metaTable].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops metaTable and makes it the metatable of newTable.
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes newTable as the global AudioSource, leaving only mtAudioSource on the
            // stack.
            LuaDLL.lua_setglobal(L, "AudioSource");
            // Pops mtAudioSource so the stack is back to where the call began.
            LuaDLL.lua_pop(L, 1);
        }
    }    
}
