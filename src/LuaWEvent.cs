/*
 * Exposes WDE.WEvent to Lua with a Finish call and a nil test. Its proxy mtpWEvent is what
 * WEventMove's binding chains to, so LuaWEvent.Register must run before LuaWEventMove.SetMtLink.
 * Its own SetMtLink links mtWEvent onward to mtpMonoBehaviour.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaWEvent {
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Finish(IntPtr L) {
		WDE.WEvent _obj = Funcs.GetObj(L,1) as WDE.WEvent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// Finish receives no arguments from Lua; anything after the object is ignored, and nothing
		// is returned.
		_obj.Finish();

		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L) {
		IntPtr ptrnil = LuaDLL.lua_touserdata(L, 1);
		WDE.WEvent _obj = null;
		object obj = null;

		if(objs.TryGetValue(ptrnil.ToInt64(),out obj)){
			_obj = (WDE.WEvent)obj;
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
		LuaDLL.lua_pushstdcallcfunction(L,Finish);
		LuaDLL.lua_setfield(L,-2,"Finish");

		LuaDLL.lua_pushstdcallcfunction(L,get_isnil);
		LuaDLL.lua_setfield(L,-2,"get_isnil");


		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		// mtWEvent stays global so its methods can be reached from other bindings through
		// mtpWEvent.__index.
		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtWEvent");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpWEvent");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtWEvent");
		LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
		LuaDLL.lua_setmetatable (L, -2);

		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "WEvent");	
		LuaDLL.lua_setfield(L, -2, "name");
		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
		LuaDLL.lua_setfield(L, -2, "__gc");
		// After createcstable is called with it, this empty table becomes the metatable of the
		// table stored as WEvent.
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_getglobal(L, "createcstable");
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pcall(L, 3, 0, 0);
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "WEvent");

		LuaDLL.lua_pop(L, 1);
	}
}
}
