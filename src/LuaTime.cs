/*
 * Exposes Unity's static Time properties to Lua as get_ and set_ callbacks. None of them takes a
 * receiver, so each setter reads its value from slot 1 and each getter pushes one value. Register
 * collects the callbacks in a table published as the global mtTime and as the __index of mtpTime.
 * SetMtLink must run after Register: it builds the global Time table and lets createcstable fill
 * its metatable. Unlike the Texture2D binding, it gives mtTime no parent metatable.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using AOT;


namespace LuaInterface
{
    public  class LuaTime
    {
        /// <summary>
        /// The class is used only through its static callbacks; an instance holds no state.
        /// </summary>
        public LuaTime()
        {
        }

        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs. No callback in this class
        /// reads it.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_time(System.IntPtr L)
        {
            // Unity's float value is widened to a Lua number, so Lua sees the same seconds value.
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.time);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_timeSinceLevelLoad(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.timeSinceLevelLoad);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deltaTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.deltaTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fixedTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.fixedTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_unscaledTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.unscaledTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_unscaledDeltaTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.unscaledDeltaTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fixedDeltaTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.fixedDeltaTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fixedDeltaTime(System.IntPtr L)
        {
            // lua_tonumber returns 0 for a missing or non-numeric argument, so calling this setter
            // with no value sets fixedDeltaTime to 0.
            UnityEngine.Time.fixedDeltaTime = (float)LuaDLL.lua_tonumber(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maximumDeltaTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.maximumDeltaTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_maximumDeltaTime(System.IntPtr L)
        {
            // As with the other setters, a missing or non-numeric argument writes 0 rather than
            // raising an error.
            UnityEngine.Time.maximumDeltaTime = (float)LuaDLL.lua_tonumber(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_smoothDeltaTime(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.smoothDeltaTime);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_timeScale(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.timeScale);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_timeScale(System.IntPtr L)
        {
            // A missing or non-numeric argument sets timeScale to 0, which stops time-scaled
            // updates. For example, set_timeScale(0.5) halves the rate at which Time.time
            // advances.
            UnityEngine.Time.timeScale = (float)LuaDLL.lua_tonumber(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_frameCount(System.IntPtr L)
        {
            // Frame counters are ints, so they are pushed with lua_pushinteger rather than as
            // floating-point numbers.
            LuaDLL.lua_pushinteger(L, UnityEngine.Time.frameCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_renderedFrameCount(System.IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, UnityEngine.Time.renderedFrameCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_realtimeSinceStartup(System.IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, UnityEngine.Time.realtimeSinceStartup);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_captureFramerate(System.IntPtr L)
        {
            LuaDLL.lua_pushinteger(L, UnityEngine.Time.captureFramerate);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_captureFramerate(System.IntPtr L)
        {
            // lua_tointeger yields 0 for a missing or non-numeric argument, so an empty call sets
            // captureFramerate to 0.
            UnityEngine.Time.captureFramerate = LuaDLL.lua_tointeger(L, 1);
            return 0;
        }

        /// <summary>
        /// Must run before SetMtLink, which reads the global mtTime. The stack is left as it was
        /// found.
        /// </summary>
        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_time));
            LuaDLL.lua_setfield(L, -2, "get_time");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_timeSinceLevelLoad));
            LuaDLL.lua_setfield(L, -2, "get_timeSinceLevelLoad");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_deltaTime));
            LuaDLL.lua_setfield(L, -2, "get_deltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_fixedTime));
            LuaDLL.lua_setfield(L, -2, "get_fixedTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_unscaledTime));
            LuaDLL.lua_setfield(L, -2, "get_unscaledTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_unscaledDeltaTime));
            LuaDLL.lua_setfield(L, -2, "get_unscaledDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_fixedDeltaTime));
            LuaDLL.lua_setfield(L, -2, "get_fixedDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.set_fixedDeltaTime));
            LuaDLL.lua_setfield(L, -2, "set_fixedDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_maximumDeltaTime));
            LuaDLL.lua_setfield(L, -2, "get_maximumDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.set_maximumDeltaTime));
            LuaDLL.lua_setfield(L, -2, "set_maximumDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_smoothDeltaTime));
            LuaDLL.lua_setfield(L, -2, "get_smoothDeltaTime");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_timeScale));
            LuaDLL.lua_setfield(L, -2, "get_timeScale");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.set_timeScale));
            LuaDLL.lua_setfield(L, -2, "set_timeScale");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_frameCount));
            LuaDLL.lua_setfield(L, -2, "get_frameCount");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_renderedFrameCount));
            LuaDLL.lua_setfield(L, -2, "get_renderedFrameCount");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_realtimeSinceStartup));
            LuaDLL.lua_setfield(L, -2, "get_realtimeSinceStartup");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.get_captureFramerate));
            LuaDLL.lua_setfield(L, -2, "get_captureFramerate");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTime.set_captureFramerate));
            LuaDLL.lua_setfield(L, -2, "set_captureFramerate");
            // unbind maps to LuaStatic.removeGameObjectFrameCache, the same entry the other
            // bindings register, even though Time has no instances.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Stack trace: [mt] becomes [mt, mt], and setglobal stores the copy as mtTime. A new
            // table p receives mt as __index and is stored as mtpTime, and the pop removes mt.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTime");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTime");
            LuaDLL.lua_pop(L, 1);
        }



        public static void SetMtLink(System.IntPtr L)
        {
            // Only mtTime is fetched, with no setmetatable to a parent, so a key missing from
            // mtTime has no further fallback.
            LuaDLL.lua_getglobal(L, "mtTime");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Time");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack is [mt, info, meta, createcstable]. The three pushvalue -4 calls copy mt,
            // info and meta in that order, and pcall runs createcstable(mt, info, meta) with no
            // results kept.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // meta becomes info's metatable, info becomes the global Time, and the pop removes
            // mtTime, which leaves the stack unchanged.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "Time");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
