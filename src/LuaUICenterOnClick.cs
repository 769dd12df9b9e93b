/*
 * Registers UICenterOnClick for Lua with only get_isnil and unbind, so all other lookups fall
 * through mtpMonoBehaviour once SetMtLink has linked them; Register must run before SetMtLink.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUICenterOnClick 
	{
		public LuaUICenterOnClick()
		{
		}

		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UICenterOnClick com = null;
			object obj = null;
			// Unlike the Funcs.GetObj wrappers, this check reads the shared objs map directly, and
			// an address with no entry counts as nil.
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                com = (UICenterOnClick)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUICenterOnClick
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUICenterOnClick");
			
			LuaDLL.lua_newtable(L); // create mtp
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUICenterOnClick");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// A missing mtUICenterOnClick global would mean Register has not run yet, since that
			// is where it is set.
			LuaDLL.lua_getglobal(L, "mtUICenterOnClick");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UICenterOnClick");
			LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			// create static table
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "UICenterOnClick");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
