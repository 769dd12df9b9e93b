/*
 * Exposes UnityEngine.Behaviour to Lua through an enabled getter/setter pair and get_isnil, which
 * tells Lua whether the wrapped object is still alive. Register publishes the method table as
 * mtBehaviour and a forwarding proxy as mtpBehaviour. SetMtLink then chains mtBehaviour to
 * mtpComponent and creates the global Behaviour table through createcstable. Because of this,
 * mtBehaviour and mtpComponent must both exist before SetMtLink runs.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

	public class LuaBehaviour
	{
		public LuaBehaviour()
		{
		}
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_enabled(IntPtr L)
		{
			UnityEngine.Behaviour ths0 = Funcs.GetObj(L, 1) as UnityEngine.Behaviour;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, ths0.enabled);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_enabled(IntPtr L)
		{
			UnityEngine.Behaviour ths0 = Funcs.GetObj(L, 1) as UnityEngine.Behaviour;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness: nil and false disable the behaviour, and any
			// other value, including 0, enables it.
			ths0.enabled = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Unlike the accessors, this looks the userdata address up in objs directly instead of
            // going through Funcs.GetObj, and it never raises an error. An untracked userdata
            // reports true. For a tracked one, obj == null uses UnityEngine.Object's overloaded
            // equality, which also reports true for an object that has been destroyed while its C#
            // reference remains.
            IntPtr udata = LuaDLL.lua_touserdata(L, 1);
            UnityEngine.Behaviour obj = null;
            System.Object o = null;
            if (objs.TryGetValue(udata.ToInt64(), out o))
            {
                obj = (UnityEngine.Behaviour)o;
                LuaDLL.lua_pushboolean(L, obj == null);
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
            LuaDLL.lua_pushstdcallcfunction(L, get_enabled);
            LuaDLL.lua_setfield(L, -2, "get_enabled");
            LuaDLL.lua_pushstdcallcfunction(L, set_enabled);
            LuaDLL.lua_setfield(L, -2, "set_enabled");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtBehaviour");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpBehaviour");
            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            // Making mtpComponent the metatable of mtBehaviour means a key missing here, such as a
            // Component method, is looked up next through mtpComponent's __index.
            LuaDLL.lua_getglobal(L, "mtBehaviour");
            LuaDLL.lua_getglobal(L, "mtpComponent");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "Behaviour");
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
            LuaDLL.lua_setglobal(L, "Behaviour");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
