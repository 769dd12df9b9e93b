/*
 * Bridges TweenPosition to Lua using one shared callback shape: an instance callback resolves slot
 * 1 with Funcs.GetObj and raises a traced Lua error when it is not a TweenPosition. Otherwise it
 * pushes one result or writes slot 2 into the object. Vector3 fields cross the boundary through
 * LuaStatic.WriteVector3ToLua and ReadVector3FromLua, worldSpace crosses as a Lua boolean, and
 * cachedTransform as a handle object. Register creates the mtTweenPosition method table and its
 * __index wrapper mtpTweenPosition. SetMtLink, which must run after Register, points missing
 * lookups at mtpUITweener and creates the global TweenPosition table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace LuaInterface
{
	public class LuaTweenPosition
	{
	    public LuaTweenPosition()
	    { 
	    }
	    
	    /// <summary>
	    /// The field holds the dictionary instance LuaStatic.objs, keyed by userdata address;
	    /// get_isnil relies on this shared lookup.
	    /// </summary>
	    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
	   
	    [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cachedTransform(IntPtr L)
		{
			// A failed as-cast and an unresolved handle both give null here, so either one raises
			// the "nullobj call" error instead of an InvalidCastException.
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// A missing transform is still pushed, but with an empty type name rather than
			// "Transform", so Lua gets exactly one result either way.
			if(o.cachedTransform == null)
            {
                 LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                 LuaStatic.addGameObject2Lua(L, o.cachedTransform, "Transform");
            }

			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cachedTransform(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

 			// A nil slot 2 clears the field. Any other value is resolved with Funcs.GetObj and
 			// explicitly cast, so an object that is not a Transform throws InvalidCastException,
 			// while a value GetObj cannot resolve to an object stores null.
 			if(!LuaDLL.lua_isnil(L,2))
            {
                o.cachedTransform = (Transform)Funcs.GetObj(L, 2);
            }						
            else
            {
                o.cachedTransform = null;
            }					
			
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_position(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// The Vector3 is handed to WriteVector3ToLua, and the callback reports one result to
			// Lua.
			LuaStatic.WriteVector3ToLua(L, o.position);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_position(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

 			Vector3 arg0 = default(Vector3);
			// The default(Vector3) initializer is replaced at once by the value read from slot 2;
			// position is then assigned as a whole.
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);				
			o.position=arg0;
			
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// value goes through the same Vector3 conversion as position, from and to, so a Lua
			// script sees all four fields in one format.
			LuaStatic.WriteVector3ToLua(L, o.value);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

 			Vector3 arg0 = default(Vector3);
			// As in set_position, slot 2 is decoded by ReadVector3FromLua, and the result is
			// assigned to value before returning no results.
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);				
			o.value=arg0;
			
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_from(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaStatic.WriteVector3ToLua(L, o.from);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_from(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

 			Vector3 arg0 = default(Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);				
			o.from=arg0;
			
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_to(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaStatic.WriteVector3ToLua(L, o.to);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_to(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

 			Vector3 arg0 = default(Vector3);
			arg0 = LuaStatic.ReadVector3FromLua(L, 2);				
			// The target vector is overwritten directly; from and value are left untouched by this
			// callback.
			o.to=arg0;
			
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_worldSpace(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaDLL.lua_pushboolean(L, o.worldSpace);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_worldSpace(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// lua_toboolean follows Lua truthiness: only nil and false give false. Passing 0 or an
			// empty string therefore sets worldSpace to true.
			o.worldSpace = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{
            // Slot 1 is a GameObject or nil, slot 2 a number narrowed to float, and slot 3 a
            // Vector3. A resolved object that is not a GameObject makes the cast throw
            // InvalidCastException, and a nil slot 1 passes null to TweenPosition.Begin.
            GameObject arg0 = null;
            if(!LuaDLL.lua_isnil(L,1))
            {
                arg0 = (GameObject)Funcs.GetObj(L, 1);
            }						
            else
            {
                arg0 = null;
            }					
			float arg1 = 0;
			arg1 = (float)LuaDLL.lua_tonumber(L, 2);					
 			Vector3 arg2 = default(Vector3);
			arg2 = LuaStatic.ReadVector3FromLua(L, 3);				
			
			TweenPosition o = TweenPosition.Begin(arg0,(float)arg1,arg2);
            // The handle name starts as the runtime type name of the result, for example
            // "TweenPosition". A string in slot 4 replaces it, and because lua_isstring also
            // accepts numbers, passing 3 there names the handle "3".
            string name = o != null ? o.GetType().Name : String.Empty;

            if(LuaDLL.lua_isstring(L,4))
            {				
                name = LuaDLL.lua_tostring(L, 4);				
            }

            // A null result from Begin is still returned to Lua as one value, added with an empty
            // name.
            if (o == null)
            {
                LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o, name);
            }

			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetStartToCurrentValue(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Only slot 1 is read here; extra Lua arguments are ignored, and no results are
            // returned.
            o.SetStartToCurrentValue();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetEndToCurrentValue(IntPtr L)
		{
			TweenPosition o = Funcs.GetObj(L, 1) as TweenPosition;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            o.SetEndToCurrentValue();
			return 0;
		}
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
    	public static int get_isnil(IntPtr L)
        {
            // The userdata address in slot 1, widened to long, is the key used to look up the
            // shared objs dictionary.
            IntPtr uptr = LuaDLL.lua_touserdata(L, 1);
            TweenPosition self = null;
            object obj = null;

            // A key that is not present reports true, so a released handle reads as nil. A stored
            // entry is cast to TweenPosition, which throws InvalidCastException if another type
            // sits under that key, and is then compared with null at that type.
            if (objs.TryGetValue(uptr.ToInt64(), out obj))
            {
                 self = (TweenPosition)obj; 
                 LuaDLL.lua_pushboolean(L, self == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);            
            }		
            
            return 1;
        }
        		
		public static void Register(IntPtr L)
		{
			// The method table stays on top throughout, because each setfield(-2) stores the
			// function just pushed and pops it.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cachedTransform));
			LuaDLL.lua_setfield(L, -2, "get_cachedTransform");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cachedTransform));
			LuaDLL.lua_setfield(L, -2, "set_cachedTransform");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_position));
			LuaDLL.lua_setfield(L, -2, "get_position");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_position));
			LuaDLL.lua_setfield(L, -2, "set_position");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_value));
			LuaDLL.lua_setfield(L, -2, "get_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_value));
			LuaDLL.lua_setfield(L, -2, "set_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_from));
			LuaDLL.lua_setfield(L, -2, "get_from");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_from));
			LuaDLL.lua_setfield(L, -2, "set_from");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_to));
			LuaDLL.lua_setfield(L, -2, "get_to");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_to));
			LuaDLL.lua_setfield(L, -2, "set_to");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_worldSpace));
			LuaDLL.lua_setfield(L, -2, "get_worldSpace");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_worldSpace));
			LuaDLL.lua_setfield(L, -2, "set_worldSpace");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Begin));
			LuaDLL.lua_setfield(L, -2, "Begin");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetStartToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetEndToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
			// The "unbind" entry points at LuaStatic.removeGameObjectFrameCache, which is not a
			// callback from this class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");		
 			// The method table is copied so that one reference becomes the global mtTweenPosition.
 			// A second table gets __index set to that method table and is stored as
 			// mtpTweenPosition. The final pop removes the original method table, so Register
 			// leaves the stack as it found it.
 			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtTweenPosition");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpTweenPosition");
			LuaDLL.lua_pop(L, 1);
		}

        public static void SetMtLink(IntPtr L)
        {
            // mtpUITweener becomes the metatable of mtTweenPosition, so a key that is not defined
            // here resolves through the UITweener wrapper's __index.
            LuaDLL.lua_getglobal(L, "mtTweenPosition");
            LuaDLL.lua_getglobal(L, "mtpUITweener");            
            LuaDLL.lua_setmetatable(L, -2);
            // This new table becomes the global TweenPosition. It carries a name field and a __gc
            // entry pointing at LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenPosition");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // From [M, G, C, f], each pushvalue(-4) reaches one slot deeper because the previous
            // push shifted the stack, so createcstable receives M, G and C in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // After the call the stack is [M, G, C]. This pops C and makes it G's metatable;
            // setglobal then publishes G, and the pop removes M.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenPosition");
            LuaDLL.lua_pop(L, 1);
        }
	}
}
