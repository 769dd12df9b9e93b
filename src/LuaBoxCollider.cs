/*
 * Exposes a UnityEngine.BoxCollider's center and size, plus a nil check, to Lua as C functions
 * that find their target through the shared objs lookup. Register builds the method table, stores
 * it as the global mtBoxCollider, and wraps it in a proxy table mtpBoxCollider whose __index
 * points at it. SetMtLink then chains mtBoxCollider to mtpCollider so Collider methods are found
 * too, and publishes a global BoxCollider table. SetMtLink reads those globals, so Register must
 * run here first, and Collider's must run too.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaBoxCollider
{
	/// <summary>
	/// Read from LuaStatic.objs when the type initializes; keys are the userdata addresses returned
	/// by lua_touserdata, converted to Int64.
	/// </summary>
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_center(IntPtr L)
	{
		UnityEngine.BoxCollider o = Funcs.GetObj(L, 1) as UnityEngine.BoxCollider;
		// The as-cast yields null when slot 1 does not resolve to a BoxCollider, so a wrong type
		// and a missing object both end in the nullobj error.
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		// Returns 1 because one Vector3 value is left on the Lua stack; the setters return 0
		// because they push nothing.
		LuaStatic.WriteVector3ToLua(L, o.center);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_center(IntPtr L)
	{
		UnityEngine.BoxCollider o = Funcs.GetObj(L, 1) as UnityEngine.BoxCollider;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		UnityEngine.Vector3 v;
		v = new UnityEngine.Vector3();
		// Slot 2 holds the new value; slot 1 is the collider itself.
		v = LuaStatic.ReadVector3FromLua(L, 2);
		o.center = v;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_size(IntPtr L)
	{
		UnityEngine.BoxCollider o = Funcs.GetObj(L, 1) as UnityEngine.BoxCollider;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		LuaStatic.WriteVector3ToLua(L, o.size);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_size(IntPtr L)
	{
		UnityEngine.BoxCollider o = Funcs.GetObj(L, 1) as UnityEngine.BoxCollider;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		o.size = LuaStatic.ReadVector3FromLua(L, 2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		UnityEngine.BoxCollider o = null;
		System.Object oa = null;
		// Reports true when the key is absent, and also when Unity's overloaded equality treats
		// the stored collider as destroyed; the direct cast assumes any stored object is a
		// BoxCollider.
		if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
		{
			o = (UnityEngine.BoxCollider)oa;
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

		LuaDLL.lua_pushstdcallcfunction(L, LuaBoxCollider.get_center);
		LuaDLL.lua_setfield(L, -2, "get_center");

		LuaDLL.lua_pushstdcallcfunction(L, LuaBoxCollider.set_center);
		LuaDLL.lua_setfield(L, -2, "set_center");

		LuaDLL.lua_pushstdcallcfunction(L, LuaBoxCollider.get_size);
		LuaDLL.lua_setfield(L, -2, "get_size");

		LuaDLL.lua_pushstdcallcfunction(L, LuaBoxCollider.set_size);
		LuaDLL.lua_setfield(L, -2, "set_size");

		LuaDLL.lua_pushstdcallcfunction(L, LuaBoxCollider.get_isnil);
		LuaDLL.lua_setfield(L, -2, "get_isnil");

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		// The copy lets setglobal pop one reference while the method table stays on the stack for
		// the __index assignment below.
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtBoxCollider");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpBoxCollider");

		// Pops the method table, so Register leaves the stack as it found it.
		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtBoxCollider");
		LuaDLL.lua_getglobal(L, "mtpCollider");
		// Pops mtpCollider and makes it the metatable of mtBoxCollider, so keys missing here fall
		// through to Collider's methods; if Collider has not registered yet, this sets a nil
		// metatable.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "BoxCollider");
		LuaDLL.lua_setfield(L, -2, "name");
		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
		LuaDLL.lua_setfield(L, -2, "__gc");
		LuaDLL.lua_newtable(L);

		LuaDLL.lua_getglobal(L, "createcstable");
		// With the stack holding the method table, the name/__gc table, the empty table and
		// createcstable, each -4 copies one of the three tables in that order, so the call
		// receives (mtBoxCollider, info table, new table).
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pcall(L, 3, 0, 0);
		// After the call the stack is back to the three tables; the empty one becomes the
		// metatable of the name/__gc table, which is then published as the global BoxCollider.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "BoxCollider");
		// Pops the method table left by the first getglobal.
		LuaDLL.lua_pop(L, 1);
	}
}
}
