/*
 * Gives Lua access to the reparentTarget Transform of a UIDragDropContainer, read and written
 * through callbacks that take the container as argument 1. Register places these and get_isnil in
 * the global mtUIDragDropContainer, exposed through the proxy mtpUIDragDropContainer. SetMtLink
 * then makes mtpMonoBehaviour its metatable and publishes UIDragDropContainer.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUIDragDropContainer 
	{
		public LuaUIDragDropContainer()
		{
		}

		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_reparentTarget(IntPtr L)
		{
            UIDragDropContainer a = Funcs.GetObj(L, 1) as UIDragDropContainer;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}
			if (a.reparentTarget == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				// Non-null targets go to Lua tagged "Transform"; a null or destroyed target is
				// pushed through the empty-tag branch.
				LuaStatic.addGameObject2Lua(L, a.reparentTarget, "Transform");
			}
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_reparentTarget(IntPtr L)
		{
            UIDragDropContainer a = Funcs.GetObj(L, 1) as UIDragDropContainer;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

			if (!LuaDLL.lua_isnil(L, 2)) {
				// Argument 2 must be nil or a Transform; nil clears the target, and any other
				// object type makes the direct cast throw.
				a.reparentTarget = (UnityEngine.Transform)Funcs.GetObj(L, 2);
			} else {
				a.reparentTarget = null;
			}
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UIDragDropContainer com = null;
			object obj = null;
			// Returns true both for an address never stored in objs and for a stored container
			// that now compares equal to null.
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                com = (UIDragDropContainer)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUIDragDropContainer
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_reparentTarget));
            LuaDLL.lua_setfield(L, -2, "get_reparentTarget");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_reparentTarget));
            LuaDLL.lua_setfield(L, -2, "set_reparentTarget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIDragDropContainer");
			
			LuaDLL.lua_newtable(L); // create mtp
			// The proxy's __index is the function table, so indexing through
			// mtpUIDragDropContainer reaches the callbacks stored above.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIDragDropContainer");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIDragDropContainer");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIDragDropContainer");
			LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			// create static table
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			// The top table, filled by createcstable, becomes the metatable of the name table,
			// which setglobal then publishes as UIDragDropContainer.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "UIDragDropContainer");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
