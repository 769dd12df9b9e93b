/*
 * Exposes UnityEngine.WWW's static EscapeURL and UnEscapeURL to Lua. Unlike the instance bindings,
 * these wrappers take their input as argument 1 with no object before it. SetMtLink gives mtWWW no
 * parent metatable and builds the WWW global directly.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaWWW {
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int EscapeURL(IntPtr L) {
		System.String arg0 = null;
		// lua_tostring converts a number argument to text before escaping, and the result is
		// pushed as one string.
		arg0 = LuaDLL.lua_tostring(L, 1);
		var o = UnityEngine.WWW.EscapeURL(arg0);
		LuaDLL.lua_pushstring(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int UnEscapeURL(IntPtr L) {
		System.String arg0 = null;
		arg0 = LuaDLL.lua_tostring(L, 1);
		var o = UnityEngine.WWW.UnEscapeURL(arg0);
		LuaDLL.lua_pushstring(L, o);
		return 1;
	}


	public static void Register(IntPtr L) {

		LuaDLL.lua_newtable(L);	
		LuaDLL.lua_pushstdcallcfunction(L,EscapeURL);
		LuaDLL.lua_setfield(L,-2,"EscapeURL");	
		LuaDLL.lua_pushstdcallcfunction(L,UnEscapeURL);
		LuaDLL.lua_setfield(L,-2,"UnEscapeURL");


		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		// No get_isnil is registered here; the table holds only the two URL functions and unbind.
		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtWWW");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpWWW");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtWWW");
		// mtWWW is still passed to createcstable as its first argument, although no parent
		// metatable is attached to it.
		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "WWW");	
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
		LuaDLL.lua_setglobal(L, "WWW");

		LuaDLL.lua_pop(L, 1);
	}
}
}
