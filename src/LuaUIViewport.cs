/*
 * Exposes a UIViewport's sourceCamera, topLeft, bottomRight and fullSize fields to Lua as getter
 * and setter callbacks, plus a get_isnil check. Each accessor takes its receiver from stack slot 1
 * and its new value, for setters, from slot 2. Register collects the callbacks into a table,
 * stored globally as mtUIViewport, and also stores a proxy mtpUIViewport whose __index points at
 * that table. SetMtLink must run after Register and after mtpMonoBehaviour exists: it chains the
 * two and builds the global UIViewport table.
 */
using System;
using UnityEngine;
namespace LuaInterface{
	public class LuaUIViewport{
		public LuaUIViewport(){
		}
		/// <summary>
		/// Same dictionary as LuaStatic.objs, keyed by userdata address; get_isnil reads it.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long,object> objs=LuaStatic.objs;
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sourceCamera(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			// Every accessor repeats this check: if slot 1 is not a UIViewport, it records a
			// traceback and raises a Lua error.
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The Unity == overload also treats a destroyed Camera as null, so that case takes the
			// empty-type-name branch too.
			if(null==recv.sourceCamera){
				LuaStatic.addGameObject2Lua(L,null,string.Empty);
			}
			else{
				LuaStatic.addGameObject2Lua(L,recv.sourceCamera,"Camera");
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sourceCamera(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Lua nil clears the field; any other value is cast directly, so a non-Camera object
			// throws InvalidCastException.
			if(!LuaDLL.lua_isnil(L,2)){
				recv.sourceCamera=(UnityEngine.Camera)Funcs.GetObj(L,2);
			}
			else{
				recv.sourceCamera=null;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_topLeft(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(null==recv.topLeft){
				LuaStatic.addGameObject2Lua(L,null,string.Empty);
			}
			else{
				LuaStatic.addGameObject2Lua(L,recv.topLeft,"Transform");
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_topLeft(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L,2)){
				recv.topLeft=(UnityEngine.Transform)Funcs.GetObj(L,2);
			}
			else{
				recv.topLeft=null;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bottomRight(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(null==recv.bottomRight){
				LuaStatic.addGameObject2Lua(L,null,string.Empty);
			}
			else{
				LuaStatic.addGameObject2Lua(L,recv.bottomRight,"Transform");
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_bottomRight(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L,2)){
				recv.bottomRight=(UnityEngine.Transform)Funcs.GetObj(L,2);
			}
			else{
				recv.bottomRight=null;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_fullSize(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The float field is widened to a Lua number.
			LuaDLL.lua_pushnumber(L,recv.fullSize);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_fullSize(IntPtr L){
			UIViewport recv = Funcs.GetObj(L, 1) as UIViewport;
			if(recv == null){
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tonumber yields 0 for a value that cannot convert, so for example "abc" sets
			// fullSize to 0.
			recv.fullSize=(float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L){
			// Looks up the userdata's address in objs; an address with no entry reports true, as
			// does a stored null.
			IntPtr p=LuaDLL.lua_touserdata(L,1);
			UIViewport recv=null;
			object inqobj=null;
			if(objs.TryGetValue(p.ToInt64(),out inqobj)){
				recv = (UIViewport)inqobj;
				LuaDLL.lua_pushboolean(L,null==recv);
			}
			else{
				LuaDLL.lua_pushboolean(L,true);
			}
			return 1;
		}

		public static void Register(IntPtr L){
			// Stack: the method table T stays on top while each callback is pushed and popped into
			// a field of T.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_sourceCamera));
			LuaDLL.lua_setfield(L,-2,"get_sourceCamera");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_sourceCamera));
			LuaDLL.lua_setfield(L,-2,"set_sourceCamera");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_topLeft));
			LuaDLL.lua_setfield(L,-2,"get_topLeft");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_topLeft));
			LuaDLL.lua_setfield(L,-2,"set_topLeft");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_bottomRight));
			LuaDLL.lua_setfield(L,-2,"get_bottomRight");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_bottomRight));
			LuaDLL.lua_setfield(L,-2,"set_bottomRight");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_fullSize));
			LuaDLL.lua_setfield(L,-2,"get_fullSize");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_fullSize));
			LuaDLL.lua_setfield(L,-2,"set_fullSize");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L,-2,"get_isnil");
			// unbind releases the cached object through LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L,-2,"unbind");

			// The copy of T is popped into mtUIViewport, then the new proxy P gets __index = T and
			// is popped into mtpUIViewport; the final pop removes T.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtUIViewport");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L,-2,"__index");
			LuaDLL.lua_setglobal(L,"mtpUIViewport");
			LuaDLL.lua_pop(L,1);
		}
		public static void SetMtLink(IntPtr L){
			// Makes mtUIViewport's metatable mtpMonoBehaviour, so lookups missing from it go on to
			// that table.
			LuaDLL.lua_getglobal(L,"mtUIViewport");
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L,-2);
			// M is the class table carrying the type name and the __gc handler.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"UIViewport");
			LuaDLL.lua_setfield(L,-2,"name");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L,-2,"__gc");

			// With stack [mtUIViewport, M, N, createcstable], each pushvalue -4 copies the next of
			// the three. pcall then consumes them, leaving [mtUIViewport, M, N].
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pcall(L,3,0,0);
			// Pops N as M's metatable; M then becomes global UIViewport, and the last pop removes
			// mtUIViewport.
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_setglobal(L,"UIViewport");
			LuaDLL.lua_pop(L,1);
		}
	}
}
