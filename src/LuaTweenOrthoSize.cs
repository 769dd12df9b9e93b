/*
 * Exposes TweenOrthoSize to Lua as static callbacks that read and write its camera, size, value,
 * from and to fields and forward its Begin and SetStart/SetEnd calls. Each instance callback
 * resolves stack slot 1 with Funcs.GetObj and raises a Lua error with a traceback when that is not
 * a TweenOrthoSize; otherwise a getter pushes one result and a setter stores slot 2 and pushes
 * nothing. Register builds the method table and publishes it as mtTweenOrthoSize, with an __index
 * wrapper named mtpTweenOrthoSize. SetMtLink must run after Register and after mtpUITweener is
 * set, so that it can chain inherited lookups and create the global TweenOrthoSize table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace LuaInterface
{
	public class LuaTweenOrthoSize
	{
	    public LuaTweenOrthoSize()
	    { 
	    }
	    
	    /// <summary>
	    /// This is the same dictionary instance as LuaStatic.objs. It is keyed by a userdata
	    /// block's address as a long, and get_isnil reads it to decide whether a Lua handle still
	    /// maps to an object.
	    /// </summary>
	    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
	   
	    [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cachedCamera(IntPtr L)
		{
			// The as-cast turns both a missing object and an object of another type into null, so
			// both take the error path below instead of throwing.
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// A null camera goes through the same add call, but with an empty type name instead of
			// "Camera"; the callback reports one result either way.
			if(o.cachedCamera == null)
            {
                 LuaStatic.addGameObject2Lua(L, null, "");
            }
            else
            {
                 LuaStatic.addGameObject2Lua(L, o.cachedCamera, "Camera");
            }

			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_orthoSize(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaDLL.lua_pushnumber(L, o.orthoSize);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_orthoSize(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			// lua_tonumber yields 0 for a non-numeric argument, so passing nil stores 0. The
			// double is also narrowed to float, so 0.1 is stored as roughly 0.100000001.
			o.orthoSize = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaDLL.lua_pushnumber(L, o.value);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			o.value = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_from(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaDLL.lua_pushnumber(L, o.from);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_from(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			o.from = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_to(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			LuaDLL.lua_pushnumber(L, o.to);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_to(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

			o.to = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{
            // Begin takes no self object: slot 1 is a GameObject or nil, and slots 2 and 3 are
            // numbers. A nil slot 1 passes null on to TweenOrthoSize.Begin, but a non-GameObject
            // object resolved from slot 1 makes the explicit cast throw InvalidCastException.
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
			float arg2 = 0;
			arg2 = (float)LuaDLL.lua_tonumber(L, 3);					
			
			TweenOrthoSize o = TweenOrthoSize.Begin(arg0,(float)arg1,(float)arg2);
            // The handle name defaults to the runtime type name of the returned tween, for example
            // "TweenOrthoSize", and a string in slot 4 overrides it. lua_isstring also accepts
            // numbers, so passing 5 in slot 4 names the handle "5".
            string name = o != null ? o.GetType().Name : String.Empty;

            if(LuaDLL.lua_isstring(L,4))
            {				
                name = LuaDLL.lua_tostring(L, 4);				
            }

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
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

			if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            o.SetStartToCurrentValue();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetEndToCurrentValue(IntPtr L)
		{
			TweenOrthoSize o = Funcs.GetObj(L, 1) as TweenOrthoSize;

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
            // lua_touserdata gives the address of the userdata block in slot 1, and that address
            // widened to long is the key used in objs.
            IntPtr uptr = LuaDLL.lua_touserdata(L, 1);
            TweenOrthoSize self = null;
            object obj = null;

            // An address that is absent from objs reports true, so a handle whose entry was
            // removed reads as nil. A found entry is cast to TweenOrthoSize, which throws
            // InvalidCastException if another type is stored under that key. It is then compared
            // with null at that type, so any equality operator that TweenOrthoSize inherits
            // decides the result.
            if (objs.TryGetValue(uptr.ToInt64(), out obj))
            {
                 self = (TweenOrthoSize)obj; 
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
			// Each push-function/setfield(-2) pair adds one entry and pops the function, so the
			// new method table stays on top for the whole sequence.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cachedCamera));
			LuaDLL.lua_setfield(L, -2, "get_cachedCamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_orthoSize));
			LuaDLL.lua_setfield(L, -2, "get_orthoSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_orthoSize));
			LuaDLL.lua_setfield(L, -2, "set_orthoSize");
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
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Begin));
			LuaDLL.lua_setfield(L, -2, "Begin");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetStartToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetEndToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");		
 			// The table T is duplicated so that setglobal can publish it while a copy stays on the
 			// stack. The next table gets __index = T and becomes mtpTweenOrthoSize, and the final
 			// pop removes T, which leaves the stack as it was on entry.
 			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtTweenOrthoSize");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpTweenOrthoSize");
			LuaDLL.lua_pop(L, 1);
		}

        public static void SetMtLink(IntPtr L)
        {
            // The stack is now [M, U], with M = mtTweenOrthoSize and U = mtpUITweener.
            // setmetatable pops U and makes it M's metatable, so a key that is missing from M is
            // looked up through U's __index.
            LuaDLL.lua_getglobal(L, "mtTweenOrthoSize");
            LuaDLL.lua_getglobal(L, "mtpUITweener");            
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenOrthoSize");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Each pushvalue(-4) copies a different table because every push shifts the stack.
            // From [M, G, C, f], the three calls push M, then G, then C, so createcstable runs as
            // f(M, G, C) and its results are discarded.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // With the stack back at [M, G, C], this pops C and makes it G's metatable. setglobal
            // then publishes G as TweenOrthoSize, and the pop drops M.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenOrthoSize");
            LuaDLL.lua_pop(L, 1);
        }
	}
}
