/*
 * Exposes the two Transform references of WDE.WEventMove, mTarget and mDriver, to Lua as getter
 * and setter pairs. Getters hand the Transform to LuaStatic.addGameObject2Lua, and setters accept
 * either nil or a bound object. SetMtLink chains mtWEventMove to mtpWEvent rather than
 * mtpMonoBehaviour, so lookups of Finish and of whatever mtWEvent inherits fall through to
 * WEvent's table. This needs LuaWEvent.Register to have run first.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface {
public class LuaWEventMove {
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_mTarget(IntPtr L) {
		WDE.WEventMove _obj = Funcs.GetObj(L,1) as WDE.WEventMove;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// A missing target still goes through addGameObject2Lua, but with an empty type name
		// instead of "Transform".
		if(_obj.mTarget == null){
			LuaStatic.addGameObject2Lua(L,null,String.Empty);
		}else{
			LuaStatic.addGameObject2Lua(L,_obj.mTarget,"Transform");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_mTarget(IntPtr L) {
		WDE.WEventMove _obj = Funcs.GetObj(L,1) as WDE.WEventMove;
		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// An explicit nil clears the field; any other value is resolved with Funcs.GetObj.
		if(!(LuaDLL.lua_isnil(L, 2))) {
			// Unlike the as cast on argument 1, this direct cast throws InvalidCastException when
			// the resolved object is not a Transform, while a null result is stored as null.
			_obj.mTarget = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		} else {
			_obj.mTarget = null;
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_mDriver(IntPtr L) {
		WDE.WEventMove _obj = Funcs.GetObj(L,1) as WDE.WEventMove;		

		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		if(_obj.mDriver == null){
			LuaStatic.addGameObject2Lua(L,null,String.Empty);
		}else{
			LuaStatic.addGameObject2Lua(L,_obj.mDriver,"Transform");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_mDriver(IntPtr L) {
		WDE.WEventMove _obj = Funcs.GetObj(L,1) as WDE.WEventMove;
		if(_obj == null){
			LuaStatic.traceback(L, "nullobj call");	
			LuaDLL.lua_error(L);
			return 1;
		}

		// Same rules as set_mTarget: nil clears mDriver, and otherwise the argument must resolve
		// to a Transform.
		if(!(LuaDLL.lua_isnil(L, 2))) {
			_obj.mDriver = (UnityEngine.Transform)Funcs.GetObj(L, 2);
		} else {
			_obj.mDriver = null;
		}

		return 0;
	}


	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_isnil(IntPtr L) {
		IntPtr ptrnil = LuaDLL.lua_touserdata(L, 1);
		WDE.WEventMove _obj = null;
		object obj = null;

		if(objs.TryGetValue(ptrnil.ToInt64(),out obj)){
			_obj = (WDE.WEventMove)obj;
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
		LuaDLL.lua_pushstdcallcfunction(L,get_mTarget);
		// The Lua-side names keep the C# field names, with get_ and set_ prefixes.
		LuaDLL.lua_setfield(L,-2,"get_mTarget");	
		LuaDLL.lua_pushstdcallcfunction(L,set_mTarget);
		LuaDLL.lua_setfield(L,-2,"set_mTarget");	
		LuaDLL.lua_pushstdcallcfunction(L,get_mDriver);
		LuaDLL.lua_setfield(L,-2,"get_mDriver");	
		LuaDLL.lua_pushstdcallcfunction(L,set_mDriver);
		LuaDLL.lua_setfield(L,-2,"set_mDriver");

		LuaDLL.lua_pushstdcallcfunction(L,get_isnil);
		LuaDLL.lua_setfield(L,-2,"get_isnil");


		LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.removeGameObjectFrameCache);
		LuaDLL.lua_setfield(L,-2,"unbind");


		LuaDLL.lua_pushvalue (L, -1);
		LuaDLL.lua_setglobal (L, "mtWEventMove");

		LuaDLL.lua_newtable (L);
		LuaDLL.lua_pushvalue (L, -2);
		LuaDLL.lua_setfield (L, -2, "__index");

		LuaDLL.lua_setglobal (L, "mtpWEventMove");


		LuaDLL.lua_pop (L, 1);
	}

	public static void SetMtLink(IntPtr L) {
		LuaDLL.lua_getglobal(L, "mtWEventMove");
		// Links to the WEvent proxy, giving the chain mtWEventMove, then mtWEvent, then
		// mtpMonoBehaviour's lookup once WEvent's SetMtLink has run.
		LuaDLL.lua_getglobal(L, "mtpWEvent");
		LuaDLL.lua_setmetatable (L, -2);

		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_pushstring(L, "WEventMove");	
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
		LuaDLL.lua_setglobal(L, "WEventMove");

		LuaDLL.lua_pop(L, 1);
	}
}
}
