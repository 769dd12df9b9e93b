/*
 * Binds UIOrthoCamera to Lua with only an isnil check and an unbind entry. Register builds the
 * global mtUIOrthoCamera and its __index proxy mtpUIOrthoCamera. SetMtLink, which needs Register
 * to have run, chains that table under mtpMonoBehaviour and publishes a global UIOrthoCamera table
 * carrying a name, a __gc handler and a metatable passed through createcstable.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaUIOrthoCamera
    {
        public LuaUIOrthoCamera() { }
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr addr = LuaDLL.lua_touserdata(L, 1);
            UIOrthoCamera obj = null;
            object _obj = null; ;
            // Pushes true for an unregistered address or a null entry and false otherwise; the
            // cast throws if the entry is not a UIOrthoCamera.
            if(objs.TryGetValue(addr.ToInt64(), out _obj))
            {
                obj = (UIOrthoCamera)_obj;
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);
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
            LuaDLL.lua_setglobal(L, "mtUIOrthoCamera");

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIOrthoCamera");

            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIOrthoCamera");
            // Members missing from mtUIOrthoCamera resolve through mtpMonoBehaviour, which must
            // already exist or the metatable is cleared.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "UIOrthoCamera");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);

            // The three pushvalue(-4) calls pass mtUIOrthoCamera, the named table and the empty
            // table to createcstable, which ignores its results.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIOrthoCamera");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
