/*
 * Binds ECMonoEventBehavor to Lua with a SetCallBack method and an isnil check, using the same
 * Register-then-SetMtLink sequence as the other bound types. Register publishes the method table
 * as mtECMonoEventBehavor and mtpECMonoEventBehavor. SetMtLink additionally chains that method
 * table to mtpMonoBehaviour, so names missing here are resolved through the MonoBehaviour binding.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;

    public class LuaECMonoEventBehavor
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Looks up the userdata address directly in the shared objs dictionary instead of raising
        /// an error. It returns true when no entry exists or when the stored entry compares equal
        /// to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            ECMonoEventBehavor behavor = null;
            object obj2 = null;
            if (objs.TryGetValue(LuaDLL.lua_touserdata(L, 1).ToInt64(), out obj2))
            {
                behavor = (ECMonoEventBehavor)obj2;
                LuaDLL.lua_pushboolean(L, behavor == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetCallBack(System.IntPtr L)
        {
            ECMonoEventBehavor behavor = Funcs.GetObj(L, 1) as ECMonoEventBehavor;
            if (behavor == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Any argument 2 that is not a function, including nil or no argument, leaves
            // luacallback null and passes null to SetCallBack. For a function, luaL_ref pops
            // whatever is on top and returns a registry reference, so argument 2 is copied to the
            // top first; without that copy, an extra trailing argument would be stored instead.
            LUACALLBACKFUNC luacallback = null;
            if (LuaDLL.lua_isfunction(L, 2))
            {
                LuaDLL.lua_pushvalue(L, 2);
                luacallback = new LUACALLBACKFUNC(LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX));
            }
            behavor.SetCallBack(luacallback);
            return 0;
        }

        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMonoEventBehavor.SetCallBack));
            LuaDLL.lua_setfield(L, -2, "SetCallBack");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECMonoEventBehavor.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECMonoEventBehavor");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECMonoEventBehavor");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(System.IntPtr L)
        {
            // lua_setmetatable pops mtpMonoBehaviour into the metatable of mtECMonoEventBehavor,
            // so the MonoBehaviour binding must have set that global earlier. The remaining stack
            // steps mirror LuaECMallItem.SetMtLink.
            LuaDLL.lua_getglobal(L, "mtECMonoEventBehavor");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECMonoEventBehavor");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECMonoEventBehavor");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
