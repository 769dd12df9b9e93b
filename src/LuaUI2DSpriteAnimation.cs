/*
 * Gives Lua scripts a handle type for UI2DSpriteAnimation that offers only a liveness check and an
 * unbind entry. Register builds the method table and publishes it both as the global
 * mtUI2DSpriteAnimation and as the __index of mtpUI2DSpriteAnimation. SetMtLink has to run after
 * Register, because it reads mtUI2DSpriteAnimation back, chains it to mtpMonoBehaviour and passes
 * it to the Lua function createcstable to build the global UI2DSpriteAnimation table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
    public class LuaUI2DSpriteAnimation
    {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, keyed by each Lua userdata's
        /// address, so entries added through LuaStatic are visible here.
        /// </summary>
        public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Answers true when the userdata at argument 1 has no entry in objs, and also when its
            // entry compares equal to null.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UI2DSpriteAnimation o = null;
            if (objs.TryGetValue(p.ToInt64(), out object obj))
            {
                o = (UI2DSpriteAnimation)obj;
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
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUI2DSpriteAnimation");
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpUI2DSpriteAnimation");

            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUI2DSpriteAnimation");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UI2DSpriteAnimation");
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
            LuaDLL.lua_setglobal(L, "UI2DSpriteAnimation");
            LuaDLL.lua_pop(L, 1);
        }
    } 

} 
