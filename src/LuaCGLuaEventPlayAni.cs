/*
 * Adds SetEndTime and a nil check for CGLuaEventPlayAni to Lua. SetMtLink makes mtpCGLuaEvent the
 * metatable of mtCGLuaEventPlayAni, so lookups fall back to CGLuaEvent's table and from there to
 * mtpWEvent. This gives a three-level chain once both parents have been linked.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaCGLuaEventPlayAni
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetEndTime(IntPtr L)
	{
		CGLuaEventPlayAni o = Funcs.GetObj(L, 1) as CGLuaEventPlayAni;
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		float t = 0;
		// The Lua number arrives as a double and is narrowed to float, so 2.5 becomes 2.5f.
		t = (float)LuaDLL.lua_tonumber(L, 2);
		o.SetEndTime(t);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		CGLuaEventPlayAni o = null;
		System.Object oa = null;
		// Unlike SetEndTime, a missing object gives true here instead of a traced error.
		if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
		{
			o = (CGLuaEventPlayAni)oa;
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

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGLuaEventPlayAni.SetEndTime);
		LuaDLL.lua_setfield(L, -2, "SetEndTime");

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGLuaEventPlayAni.get_isnil);
		LuaDLL.lua_setfield(L, -2, "get_isnil");

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtCGLuaEventPlayAni");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpCGLuaEventPlayAni");

		LuaDLL.lua_pop(L, 1);
	}


	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtCGLuaEventPlayAni");
		// If CGLuaEvent's Register has not run yet, this global is nil and the method table ends
		// up with no metatable.
		LuaDLL.lua_getglobal(L, "mtpCGLuaEvent");
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "CGLuaEventPlayAni");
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
		LuaDLL.lua_setglobal(L, "CGLuaEventPlayAni");
		LuaDLL.lua_pop(L, 1);
	}
}
}
