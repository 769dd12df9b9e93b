/*
 * Publishes the static time and deltaTime values of RealTime to Lua as number getters that take no
 * instance argument. Register builds the method table mtRealTime and the proxy mtpRealTime whose
 * __index points at it; SetMtLink, called after it, chains mtRealTime under mtpMonoBehaviour and
 * publishes the global RealTime table with name "RealTime" and the shared __gc handler.
 */
namespace LuaInterface
{
    using Cls = RealTime;
    using System;
    using System.Collections.Generic;

    public class LuaRealTime
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_time(IntPtr L)
        {
            // Reads the static value on every call, so Lua sees the current time; nothing on the
            // stack is consulted.
            LuaDLL.lua_pushnumber(L, Cls.time);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deltaTime(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.deltaTime);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr val = LuaDLL.lua_touserdata(L, 1);
            Cls obj = null;
            object uobj = null;
            // lua_touserdata yields the block address used as the key; the cast to RealTime throws
            // if the stored object is of another type.
            if(objs.TryGetValue(val.ToInt64(), out uobj))
            {
                obj = (Cls)uobj;
                LuaDLL.lua_pushboolean(L, (null == obj));
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            
            return 1;
        }

        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            
            LuaDLL.lua_pushstring(L, "get_time");
            LuaDLL.lua_pushstdcallcfunction(L, get_time);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_deltaTime");
            LuaDLL.lua_pushstdcallcfunction(L, get_deltaTime);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_rawset(L, -3);
            
            // Publishing a duplicate leaves the original on the stack for the proxy's __index; the
            // closing pop removes it so the stack ends as it began.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtRealTime");

            LuaDLL.lua_newtable(L);                 // mtpRealTime
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpRealTime");

            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtRealTime");               // mtRealTime
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "RealTime");
                LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstring(L, "__gc");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_rawset(L, -3);

            LuaDLL.lua_newtable(L);

            // Called with (mtRealTime, the name/__gc table, a fresh table) and no results;
            // afterwards the fresh table is set as the name table's metatable and the name table
            // becomes global RealTime.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "RealTime");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
