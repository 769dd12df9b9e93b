/*
 * Registers a Lua method table for DynamicObj the same way Component is registered, but it holds
 * only a liveness check and unbind. SetMtLink chains it to mtpMonoBehaviour, so other members
 * resolve through that table, and it publishes the global DynamicObj class table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
	public class LuaDynamicObj
	{
		/// <summary>
		/// Same dictionary instance as LuaStatic.objs, shared with the other wrapper classes.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Pushes true when the userdata at argument 1 is not in objs, or when its stored
		/// DynamicObj compares equal to null.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr pointer = LuaDLL.lua_touserdata(L, 1);
			DynamicObj value = null;
			object value2 = null;
			if (objs.TryGetValue(pointer, out value2))
			{
				value = (DynamicObj)value2;
				LuaDLL.lua_pushboolean(L, value == null);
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
			LuaDLL.lua_setglobal(L, "mtDynamicObj");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpDynamicObj");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Needs the globals mtpMonoBehaviour and createcstable to exist first. The stack steps
		/// match Component.SetMtLink and end with an empty stack.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtDynamicObj");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "DynamicObj");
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
			LuaDLL.lua_setglobal(L, "DynamicObj");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
