/*
 * Exposes WDE.WDrama to Lua through a string property identity, a ReleaseResource call and a nil
 * test. Register fills mtWDrama with these and the shared unbind entry. SetMtLink chains mtWDrama
 * to mtpMonoBehaviour and sets the WDrama global, so MonoBehaviour's tables must be registered
 * first.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaWDrama {
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_identity(IntPtr L) {
		WDE.WDrama _obj = Funcs.GetObj(L,1) as WDE.WDrama;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		LuaDLL.lua_pushstring(L, _obj.identity);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_identity(IntPtr L) {
		WDE.WDrama _obj = Funcs.GetObj(L,1) as WDE.WDrama;
		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// lua_tostring turns a number argument into its text form before it is stored.
		_obj.identity = LuaDLL.lua_tostring(L, 2);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ReleaseResource(IntPtr L) {
		WDE.WDrama _obj = Funcs.GetObj(L,1) as WDE.WDrama;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		_obj.ReleaseResource();

		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L) {
		// Unlike the other wrappers, this does not go through Funcs.GetObj, so it never raises; it
		// answers from the objs dictionary alone.
		IntPtr ptrnil = LuaDLL.lua_touserdata(L, 1);
		WDE.WDrama _obj = null;
		object obj = null;

		if(objs.TryGetValue(ptrnil.ToInt64(),out obj)){
			_obj = (WDE.WDrama)obj;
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
		LuaDLL.lua_pushstdcallcfunction(L,get_identity);
		LuaDLL.lua_setfield(L,-2,"get_identity");	
		LuaDLL.lua_pushstdcallcfunction(L,set_identity);
		LuaDLL.lua_setfield(L,-2,"set_identity");	
		LuaDLL.lua_pushstdcallcfunction(L,ReleaseResource);
		LuaDLL.lua_setfield(L,-2,"ReleaseResource");

		LuaDLL.lua_pushstdcallcfunction(L,get_isnil);
		LuaDLL.lua_setfield(L,-2,"get_isnil");


		// The unbind entry is LuaStatic.removeGameObjectFrameCache, the same function each of
		// these bindings registers under that name.
		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtWDrama");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpWDrama");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtWDrama");
		LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
		LuaDLL.lua_setmetatable (L, -2);

		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "WDrama");	
		LuaDLL.lua_setfield(L, -2, "name");
		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
		LuaDLL.lua_setfield(L, -2, "__gc");
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_getglobal(L, "createcstable");
		// The three copies placed here become createcstable's arguments; the call consumes them
		// and the function, leaving the method table, named table and empty table.
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pushvalue(L, -4);
		LuaDLL.lua_pcall(L, 3, 0, 0);
		// Makes the empty table the metatable of the named table, then stores the named table,
		// which carries name and __gc, as the WDrama global.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "WDrama");

		LuaDLL.lua_pop(L, 1);
	}
}
}
