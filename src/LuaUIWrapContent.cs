/*
 * Lets Lua scripts read and write a UIWrapContent's itemSize and cullContent, and call its
 * SortBasedOnScrollMovement, SortAlphabetically and WrapContent methods. Every wrapper but
 * get_isnil takes the object as argument 1, resolves it through Funcs.GetObj, and raises a Lua
 * error when that yields nothing of this type. Register gathers the wrappers into the method table
 * mtUIWrapContent. SetMtLink later makes mtpMonoBehaviour that table's metatable and builds the
 * UIWrapContent global.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaUIWrapContent {
    /// <summary>
    /// Refers to the dictionary LuaStatic.objs held when this class was initialized, so get_isnil
    /// looks up the same entries as the other bindings.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_itemSize(IntPtr L) {
		// The as cast gives null both for a missing object and for an object of another type, so
		// both cases take the error path.
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			// lua_error raises the value on top of the stack and does not return in Lua's C API;
			// the return after it is there for the C# compiler.
			LuaDLL.lua_error(L);
			return 1;
		}

		// Getters return 1, the count of values pushed for Lua.
		LuaDLL.lua_pushinteger(L, _obj.itemSize);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_itemSize(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;
		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// lua_tointeger gives 0 for a value that is not a number, so passing nil sets itemSize to
		// 0.
		_obj.itemSize = LuaDLL.lua_tointeger(L, 2);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_cullContent(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		LuaDLL.lua_pushboolean(L, _obj.cullContent);

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_cullContent(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;
		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// Lua truthiness applies: only nil and false give false, so passing 0 sets cullContent to
		// true.
		_obj.cullContent = LuaDLL.lua_toboolean(L, 2);

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SortBasedOnScrollMovement(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// Arguments after the object are ignored, and returning 0 gives Lua no results.
		_obj.SortBasedOnScrollMovement();

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SortAlphabetically(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		_obj.SortAlphabetically();

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WrapContent(IntPtr L) {
		UIWrapContent _obj = Funcs.GetObj(L,1) as UIWrapContent;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		_obj.WrapContent();

		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L) {
		IntPtr ptrnil = LuaDLL.lua_touserdata(L, 1);
		UIWrapContent _obj = null;
		object obj = null;

		if(objs.TryGetValue(ptrnil.ToInt64(),out obj)){
			_obj = (UIWrapContent)obj;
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
		LuaDLL.lua_pushstdcallcfunction(L,get_itemSize);
		LuaDLL.lua_setfield(L,-2,"get_itemSize");	
		LuaDLL.lua_pushstdcallcfunction(L,set_itemSize);
		LuaDLL.lua_setfield(L,-2,"set_itemSize");	
		LuaDLL.lua_pushstdcallcfunction(L,get_cullContent);
		LuaDLL.lua_setfield(L,-2,"get_cullContent");	
		LuaDLL.lua_pushstdcallcfunction(L,set_cullContent);
		LuaDLL.lua_setfield(L,-2,"set_cullContent");	
		LuaDLL.lua_pushstdcallcfunction(L,SortBasedOnScrollMovement);
		LuaDLL.lua_setfield(L,-2,"SortBasedOnScrollMovement");	
		LuaDLL.lua_pushstdcallcfunction(L,SortAlphabetically);
		LuaDLL.lua_setfield(L,-2,"SortAlphabetically");	
		LuaDLL.lua_pushstdcallcfunction(L,WrapContent);
		LuaDLL.lua_setfield(L,-2,"WrapContent");

		LuaDLL.lua_pushstdcallcfunction(L,get_isnil);
		LuaDLL.lua_setfield(L,-2,"get_isnil");


		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		// Publishes the table globally while keeping a copy on the stack for the proxy built next;
		// the final pop removes that copy.
		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtUIWrapContent");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpUIWrapContent");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtUIWrapContent");
		LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
		LuaDLL.lua_setmetatable (L, -2);

		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "UIWrapContent");	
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
		LuaDLL.lua_setglobal(L, "UIWrapContent");

		LuaDLL.lua_pop(L, 1);
	}
}
}
