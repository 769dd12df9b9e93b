/*
 * Exposes LinearMotor to Lua with only an isnil check and the shared unbind function, leaving
 * other members to the inherited lookup chain. Register publishes the method table as
 * mtLinearMotor and an __index wrapper as mtpLinearMotor. SetMtLink, run after it, makes mtpMotor
 * the method table's metatable and builds the global LinearMotor table through createcstable.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using AOT;

namespace LuaInterface
{
    public class LuaLinearMotor
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            LinearMotor o = null;
            object temp = null;
            // The userdata address is the key; a missing key and a null entry both push true.
            if (objs.TryGetValue(p.ToInt64(), out temp))
            {
                o = (LinearMotor)temp;
                LuaDLL.lua_pushboolean(L, o == null);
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



            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtLinearMotor");


            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpLinearMotor");

            LuaDLL.lua_pop(L, 1);


        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtLinearMotor");

            // mtpMotor must already be registered; lookups missing from mtLinearMotor continue
            // through its __index.
            LuaDLL.lua_getglobal(L, "mtpMotor");
            LuaDLL.lua_setmetatable(L, -2);


            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "LinearMotor");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The three -4 copies pass, in order, the method table, the named table and the fresh
            // table to createcstable.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "LinearMotor");

            LuaDLL.lua_pop(L, 1);

        }

    }
}
