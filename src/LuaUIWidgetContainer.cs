/*
 * Binds UIWidgetContainer to Lua. Register publishes a method table as mtUIWidgetContainer and a
 * proxy mtpUIWidgetContainer whose __index is that table. SetMtLink runs after Register and reads
 * the global mtpMonoBehaviour, so MonoBehaviour's registration must come first for the chain to
 * exist; it links the method table to that proxy and creates the UIWidgetContainer global.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaUIWidgetContainer {
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L) {
		IntPtr ptrnil = LuaDLL.lua_touserdata(L, 1);
		UIWidgetContainer _obj = null;
		object obj = null;

		// The key is the userdata's address; no entry, or a null entry, yields true.
		if(objs.TryGetValue(ptrnil.ToInt64(),out obj)){
			_obj = (UIWidgetContainer)obj;
		}

		if(_obj == null){				
			LuaDLL.lua_pushboolean(L, true);
		}else{
			LuaDLL.lua_pushboolean(L, false);
		}
		return 1;
	}

	public static void Register(IntPtr L) {

		LuaDLL.lua_newtable(L);	

		LuaDLL.lua_pushstdcallcfunction(L,get_isnil);
		LuaDLL.lua_setfield(L,-2,"get_isnil");


		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtUIWidgetContainer");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpUIWidgetContainer");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtUIWidgetContainer");
		LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
		// Makes the MonoBehaviour proxy the metatable of this method table, so names not found
		// here are looked up there.
		LuaDLL.lua_setmetatable (L, -2);

		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "UIWidgetContainer");	
		LuaDLL.lua_setfield(L, -2, "name");
		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
		LuaDLL.lua_setfield(L, -2, "__gc");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_getglobal(L, "createcstable");
		// Each pushvalue(-4) reaches one slot further down as the stack grows, so these three
		// lines copy the method table, the named table and the empty table, in that order, as
		// createcstable's three arguments.
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pcall(L, 3, 0, 0);
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "UIWidgetContainer");

		LuaDLL.lua_pop(L, 1);
	}
}
}
