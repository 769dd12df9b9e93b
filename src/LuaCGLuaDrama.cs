/*
 * Gives Lua a Stop call and a nil check for CGLuaDrama objects. Register publishes the method
 * table as mtCGLuaDrama with the proxy mtpCGLuaDrama. SetMtLink then sets mtpWDrama as that method
 * table's metatable, so WDrama methods resolve through it, and publishes the global CGLuaDrama
 * table.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaCGLuaDrama
{
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Stop(IntPtr L)
	{
		CGLuaDrama o = Funcs.GetObj(L, 1) as CGLuaDrama;
		// An object at slot 1 that is missing or not a CGLuaDrama stops here with a traced nullobj
		// error, before Stop is reached.
		if (o == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; };
		o.Stop();
		// Returns 0 because Stop pushes nothing back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L)
	{
		IntPtr KeyIntPtr = LuaDLL.lua_touserdata(L, 1);
		CGLuaDrama o = null;
		System.Object oa = null;
		// An absent key counts as nil, so a handle with no entry in objs reads as nil instead of
		// raising an error.
		if (objs.TryGetValue(KeyIntPtr.ToInt64(), out oa))
		{
			o = (CGLuaDrama)oa;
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

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGLuaDrama.Stop);
		LuaDLL.lua_setfield(L, -2, "Stop");

		LuaDLL.lua_pushstdcallcfunction(L, LuaCGLuaDrama.get_isnil);
		LuaDLL.lua_setfield(L, -2, "get_isnil");

		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L, -2, "unbind");

		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtCGLuaDrama");

		LuaDLL.lua_newtable(L);

		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpCGLuaDrama");

		LuaDLL.lua_pop(L, 1);
	}

	public static void SetMtLink(IntPtr L)
	{
		LuaDLL.lua_getglobal(L, "mtCGLuaDrama");
		LuaDLL.lua_getglobal(L, "mtpWDrama");
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "CGLuaDrama");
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
		LuaDLL.lua_setglobal(L, "CGLuaDrama");
		LuaDLL.lua_pop(L, 1);
	}
}
}
