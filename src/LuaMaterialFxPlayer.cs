/*
 * Exposes MaterialFxPlayer methods to Lua. Each callback resolves its target from stack slot 1,
 * raises a Lua error if that is null, converts any further arguments and forwards the call.
 * Register builds the method table (global mtMaterialFxPlayer) and a proxy table
 * (mtpMaterialFxPlayer) whose __index is that table. SetMtLink reads globals that Register sets,
 * chains lookups to mtpMonoBehaviour and publishes the MaterialFxPlayer global. get_isnil checks
 * the shared object map.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	public class LuaMaterialFxPlayer
	{
		/// <summary>
		/// Same dictionary as LuaStatic.objs, keyed by a userdata address as Int64.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<Int64,object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetMaterialToOris(IntPtr L)
		{
			// Under Unity's overloaded ==, a destroyed component counts as null as well as a
			// missing one.
			MaterialFxPlayer obj = Funcs.GetObj(L, 1) as MaterialFxPlayer;
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");LuaDLL.lua_error(L);
           return 1;
			}
			System.Boolean arg0=false;
			// Lua treats only nil and false as false, so an omitted second argument passes false.
			arg0 = LuaDLL.lua_toboolean(L, 2);
			obj.SetMaterialToOris(arg0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Play(IntPtr L)
		{
			MaterialFxPlayer obj = Funcs.GetObj(L, 1) as MaterialFxPlayer;
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");LuaDLL.lua_error(L);
           return 1;
			}
			MaterialFxV2 arg0=null;
			// A Lua nil becomes a null effect, but a non-null object of another type makes the
			// cast throw.
			if(!LuaDLL.lua_isnil(L,2))
			{
				arg0=(MaterialFxV2)Funcs.GetObj(L, 2);
			}
			else
			{
				arg0=null;
			}
			obj.Play(arg0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Stop(IntPtr L)
		{
			MaterialFxPlayer obj = Funcs.GetObj(L, 1) as MaterialFxPlayer;
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");LuaDLL.lua_error(L);
           return 1;
			}
			MaterialFxV2 arg0=null;
			if(!LuaDLL.lua_isnil(L,2))
			{
				arg0=(MaterialFxV2)Funcs.GetObj(L, 2);
			}
			else
			{
				arg0=null;
			}
			obj.Stop(arg0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int OnModelChanged(IntPtr L)
		{
			MaterialFxPlayer obj = Funcs.GetObj(L, 1) as MaterialFxPlayer;
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");LuaDLL.lua_error(L);
           return 1;
			}
			obj.OnModelChanged();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr tempIntPtr = LuaDLL.lua_touserdata(L, 1);
			MaterialFxPlayer result = null;
			object o;
			// An address with no entry reports true, the same as nil.
			if (objs.TryGetValue(tempIntPtr.ToInt64 (), out o)) {
				result = (MaterialFxPlayer) o;
				LuaDLL.lua_pushboolean(L, result == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each push/setfield pair below stores one function into this table, which stays at
			// -2.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, SetMaterialToOris);
			LuaDLL.lua_setfield(L, -2, "SetMaterialToOris");
			LuaDLL.lua_pushstdcallcfunction(L, Play);
			LuaDLL.lua_setfield(L, -2, "Play");
			LuaDLL.lua_pushstdcallcfunction(L, Stop);
			LuaDLL.lua_setfield(L, -2, "Stop");
			LuaDLL.lua_pushstdcallcfunction(L, OnModelChanged);
			LuaDLL.lua_setfield(L, -2, "OnModelChanged");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// Copy the table so setglobal consumes the copy and the table stays on the stack for
			// __index.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtMaterialFxPlayer");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpMaterialFxPlayer");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtMaterialFxPlayer");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			// Names missing from mtMaterialFxPlayer then fall back through mtpMonoBehaviour.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "MaterialFxPlayer");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// The stack is T, M, N, createcstable. Each push shifts the indices, so these three
			// pushes pass T, M and N in that order.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// N becomes M's metatable, then M is stored as the MaterialFxPlayer global and the pop
			// removes T.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "MaterialFxPlayer");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
