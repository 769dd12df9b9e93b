/*
 * Exposes CGCameraMove to Lua: assigning a GameObject, starting movement along a named path with
 * an optional Lua callback, and a nil check. Register builds the mtCGCameraMove method table and
 * its mtpCGCameraMove proxy. SetMtLink chains the method table to mtpMonoBehaviour so
 * MonoBehaviour methods resolve through it, which requires that global to be set first.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaCGCameraMove
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetGameObject(IntPtr L)
	{
		CGCameraMove o = Funcs.GetObj(L, 1) as CGCameraMove;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		UnityEngine.GameObject go = null;
		// Lua nil clears the target; any other value must resolve to a GameObject, because the
		// direct cast throws otherwise.
		if (!LuaDLL.lua_isnil(L, 2))
		{
			go = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
		}
		else
		{
			go = null;
		}
		o.SetGameObject(go);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int MoveOnPath(IntPtr L)
	{
		CGCameraMove o = Funcs.GetObj(L, 1) as CGCameraMove;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		System.String path = null;
		// Slot 2 is read as the path string; slot 3 is the optional callback.
		path = LuaDLL.lua_tostring(L, 2);
		LUACALLBACKFUNC arg2 = null;
		if (LuaDLL.lua_isfunction(L, 3))
		{
			// luaL_ref pops the top value, so the function is copied first to keep slot 3 in
			// place; LUACALLBACKFUNC holds the returned registry reference, and a non-function
			// slot 3 leaves the callback null.
			LuaDLL.lua_pushvalue(L, 3);
			arg2 = new LUACALLBACKFUNC(LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX));
		}
		o.MoveOnPath(path, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		CGCameraMove o = null;
		System.Object oa = null;
		if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
		{
			o = (CGCameraMove)oa;
			// Pushes true for a stored value that compares equal to null, and also, in the else
			// branch, for a missing key.
			LuaDLL.lua_pushboolean(L, (o == null));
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

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGCameraMove.SetGameObject);
		LuaDLL.lua_setfield(L, -2, "SetGameObject");

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGCameraMove.MoveOnPath);
		LuaDLL.lua_setfield(L, -2, "MoveOnPath");

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGCameraMove.get_isnil);
		LuaDLL.lua_setfield(L, -2, "get_isnil");

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtCGCameraMove");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpCGCameraMove");

		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtCGCameraMove");
		LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
		// Keys missing from mtCGCameraMove are then looked up through mtpMonoBehaviour's __index
		// table.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "CGCameraMove");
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
		LuaDLL.lua_setglobal(L, "CGCameraMove");
		LuaDLL.lua_pop(L, 1);
	}
}
}
