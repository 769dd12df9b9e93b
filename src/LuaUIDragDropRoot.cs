/*
 * Exposes UIDragDropRoot's static root Transform to Lua, plus get_isnil and unbind. Because root
 * belongs to the type, get_root and set_root take no instance argument. Register builds
 * mtUIDragDropRoot and its proxy; SetMtLink, run after Register, links that table to
 * mtpMonoBehaviour and creates the global UIDragDropRoot table.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUIDragDropRoot 
	{
		public LuaUIDragDropRoot()
		{
		}

		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_root(IntPtr L)
		{
			// Reads the static field, so this getter never looks up an object and has no nullobj
			// error path.
			if (UIDragDropRoot.root == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				LuaStatic.addGameObject2Lua(L, UIDragDropRoot.root, "Transform");
			}
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_root(IntPtr L)
		{
			// With no instance on the stack, the new value is argument 1: nil clears root, and any
			// other value must be a Transform or the direct cast throws.
			if (!LuaDLL.lua_isnil(L, 1)) {
				UIDragDropRoot.root = (UnityEngine.Transform)Funcs.GetObj(L, 1);
			} else {
				UIDragDropRoot.root = null;
			}
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UIDragDropRoot com = null;
			object obj = null;
			// Still keyed by the userdata address in argument 1, so this check is about a
			// component instance even though root is static.
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                com = (UIDragDropRoot)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUIDragDropRoot
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_root));
            LuaDLL.lua_setfield(L, -2, "get_root");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_root));
            LuaDLL.lua_setfield(L, -2, "set_root");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIDragDropRoot");
			
			LuaDLL.lua_newtable(L); // create mtp
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIDragDropRoot");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIDragDropRoot");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			// This table, given a name and __gc here, becomes the global UIDragDropRoot once its
			// metatable is set.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIDragDropRoot");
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
			
			LuaDLL.lua_setglobal(L, "UIDragDropRoot");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
