/*
 * Exposes the pic field of RTT objects to Lua through static callbacks and builds the tables that
 * route Lua lookups to them. Register must run first: it fills a method table, publishes it as
 * global mtRTT, and adds a proxy mtpRTT whose __index points at it. SetMtLink then reads mtRTT
 * back, chains it under mtpMonoBehaviour and publishes the global RTT table through createcstable.
 */
namespace LuaInterface
{
    using Cls = RTT;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaRTT
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pic(IntPtr L)
        {
            // Argument 1 is the instance; a value that is missing or not an RTT becomes null and
            // raises a Lua error after a traceback.
            Cls obj = Funcs.GetObj(L, 1) as Cls;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (null == obj.pic)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.pic, "RenderTexture");
            }
            
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pic(IntPtr L)
        {
            Cls obj = Funcs.GetObj(L, 1) as Cls;
            if (null == obj)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Argument 2 holds the new value because argument 1 is the instance; nil clears pic,
            // and anything else must unwrap to a RenderTexture or the cast throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                obj.pic = (RenderTexture)Funcs.GetObj(L, 2);
            }
            else
            {
                obj.pic = null;
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr val = LuaDLL.lua_touserdata(L, 1);
            Cls obj = null;
            object uobj = null;
            // The userdata address is the key; an unknown address counts as nil, and a found entry
            // is compared through an RTT-typed variable so any == overload on that type decides.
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
            
            LuaDLL.lua_pushstring(L, "get_pic");
            LuaDLL.lua_pushstdcallcfunction(L, get_pic);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_pic");
            LuaDLL.lua_pushstdcallcfunction(L, set_pic);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtRTT");

            LuaDLL.lua_newtable(L);                 // mtpRTT
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpRTT");

            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Register must already have set mtRTT and mtpMonoBehaviour must exist; keys missing
            // from mtRTT are then looked up through mtpMonoBehaviour's __index.
            LuaDLL.lua_getglobal(L, "mtRTT");               // mtRTT
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "RTT");
                LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstring(L, "__gc");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_rawset(L, -3);

            LuaDLL.lua_newtable(L);

            // Each pushvalue(-4) reaches one slot deeper because the stack grew by one, so
            // createcstable receives (mtRTT, name/__gc table, empty table); the empty table then
            // becomes the name table's metatable.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "RTT");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
