/*
 * Exposes NGUIMath.CalculateRelativeWidgetBounds to Lua through one wrapper. Register stores the
 * method table as mtNGUIMath with a proxy mtpNGUIMath. SetMtLink reads mtNGUIMath, so it must run
 * later, and it builds the global NGUIMath without chaining to any parent metatable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
namespace LuaInterface {
public class LuaNGUIMath {
	
	public LuaNGUIMath()
	{
	}
	
	public static readonly Dictionary<System.Int64, System.Object> objs = LuaStatic.objs;

[MonoPInvokeCallback(typeof(LuaCSFunction))]
public static int CalculateRelativeWidgetBounds2t1b(System.IntPtr L)
{
	Transform trans = null;
	// Both transforms are optional: nil leaves them null, and anything else is hard-cast to
	// Transform.
	if (!LuaDLL.lua_isnil(L, 1))
	{
		 trans = (Transform)Funcs.GetObj(L, 1);
	}
	else
	{
		trans = null;
	}
	Transform relativeTo = null;
	if (!LuaDLL.lua_isnil(L, 2))
	{
		 relativeTo = (Transform)Funcs.GetObj(L, 2);
	}
	else
	{
		relativeTo = null;
	}
	Boolean considerInactive = false;
	// A missing third argument reads as false.
	considerInactive = LuaDLL.lua_toboolean(L, 3);
	Bounds o  = NGUIMath.CalculateRelativeWidgetBounds(trans, relativeTo, considerInactive);
	// The wrapper's type name defaults to the struct's runtime name, Bounds; an optional string at
	// slot 4 overrides it, or a number, since lua_isstring also accepts numbers.
	string self_type_name = o.GetType().Name;
	if (LuaDLL.lua_isstring(L, 4))
	{
		self_type_name = LuaDLL.lua_tostring(L, 4);
	}
	LuaStatic.addGameObject2Lua(L, o, self_type_name);
	
	return 1;
}

public static void Register(System.IntPtr L)
{
	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushstdcallcfunction(L, CalculateRelativeWidgetBounds2t1b);
	LuaDLL.lua_setfield(L, -2, "CalculateRelativeWidgetBounds2t1b");
	LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
	LuaDLL.lua_setfield(L, -2, "unbind");
	LuaDLL.lua_pushvalue(L, -1);
	LuaDLL.lua_setglobal(L, "mtNGUIMath");

	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushvalue(L, -2);
	LuaDLL.lua_setfield(L, -2, "__index");
	LuaDLL.lua_setglobal(L, "mtpNGUIMath");

	LuaDLL.lua_pop(L, 1);
}

public static void SetMtLink(System.IntPtr L)
{
	LuaDLL.lua_getglobal(L, "mtNGUIMath");

	LuaDLL.lua_newtable(L);
	LuaDLL.lua_pushstring(L, "NGUIMath");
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
	LuaDLL.lua_setglobal(L, "NGUIMath");

	LuaDLL.lua_pop(L, 1);
}
}
}
