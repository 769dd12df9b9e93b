/*
 * Registers CGLuaEvent for Lua with only a nil check and unbind of its own; its other lookups go
 * through mtpWEvent, which SetMtLink sets as the metatable of mtCGLuaEvent. CGLuaEventPlayAni
 * chains to the mtpCGLuaEvent proxy created in Register, so this Register must run before that
 * SetMtLink.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaCGLuaEvent
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		CGLuaEvent o = null;
		System.Object oa = null;
		// Pushes true when no entry exists or the stored event compares equal to null; the direct
		// cast assumes any stored value is a CGLuaEvent.
		if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
		{
			o = (CGLuaEvent)oa;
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

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGLuaEvent.get_isnil);
		LuaDLL.lua_setfield(L, -2, "get_isnil");

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtCGLuaEvent");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpCGLuaEvent");

		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtCGLuaEvent");
		LuaDLL.lua_getglobal(L, "mtpWEvent");
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "CGLuaEvent");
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
		LuaDLL.lua_setglobal(L, "CGLuaEvent");
		LuaDLL.lua_pop(L, 1);
	}
}
}
