/*
 * Exposes a PropertyReference object to Lua as a table of C callbacks, each reading its arguments
 * from the Lua stack. Every instance callback takes the PropertyReference as argument 1 and raises
 * a Lua error with a traceback when that argument does not resolve to one. Register must run
 * first: it builds the method table and publishes it as the globals mtPropertyReference and
 * mtpPropertyReference. SetMtLink then reads mtPropertyReference back and wires it into a new
 * global PropertyReference table through createcstable. Objects go back to Lua through
 * LuaStatic.addGameObject2Lua, with a class-name string chosen per call.
 */
namespace LuaInterface
{
	
	using System;
    using System.Collections.Generic;
    using UnityEngine;
    
	
	public class LuaPropertyReference
	{
		
        
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, so entries added through
        /// either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_target(IntPtr L)
		{
			// Funcs.GetObj resolves stack slot 1, and the as-cast turns anything that is not a
			// PropertyReference into null; each callback here that takes a self object repeats
			// this guard before using it.
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			if(obj.target == null)
			{
				// A null target is passed with an empty class name rather than "Component".
				LuaStatic.addGameObject2Lua(L, null, string.Empty);

				return 1;
			}
			
			// The class name is always "Component", whatever concrete Component subtype the target
			// is.
			LuaStatic.addGameObject2Lua(L, obj.target, "Component");

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_target(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			// Nil in argument 2 clears the target; any other value is cast directly to Component,
			// so a non-Component object makes the cast throw InvalidCastException.
			Component target = LuaDLL.lua_isnil(L, 2) ? null : (Component)Funcs.GetObj(L, 2);
			
			obj.target = target;

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_name(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			LuaDLL.lua_pushstring(L, obj.name);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_name(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			// lua_tostring also accepts a number in argument 2 and converts it to its string form.
			string name = LuaDLL.lua_tostring(L, 2);
			
			obj.name = name;

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isValid(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			LuaDLL.lua_pushboolean(L, obj.isValid);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isEnabled(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			LuaDLL.lua_pushboolean(L, obj.isEnabled);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int GetPropertyType(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			Type ret = obj.GetPropertyType();

        	// The default name comes from the runtime class of the returned Type object itself,
        	// not from the property's type; a string in argument 2 replaces it.
        	string shortClassName = ret == null ? string.Empty : ret.GetType().Name;

        	// lua_isstring is also true for numbers, so a numeric argument 2 is used as the class
        	// name too.
        	if(LuaDLL.lua_isstring(L, 2))
        	{
        		shortClassName = LuaDLL.lua_tostring(L, 2);
        	}

        	if (ret == null) 
			{
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
	        } 
			else 
			{
	            LuaStatic.addGameObject2Lua(L, ret, shortClassName);
	        }

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Set(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			// Argument 2 is the component (nil allowed) and argument 3 the property name; both go
			// to obj.Set together.
			Component target  = LuaDLL.lua_isnil(L, 2) ? null : (Component)Funcs.GetObj(L, 2);
			string name;

		    name = LuaDLL.lua_tostring(L, 3);
			
			obj.Set(target, name);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Clear(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			obj.Clear();

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Reset(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			obj.Reset();

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Get(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			object ret = obj.Get();

        	// The default class name is the runtime type name of the value, for example "Single"
        	// for a float property, unless argument 2 supplies one.
        	string shortClassName = ret == null ? string.Empty : ret.GetType().Name;

        	if(LuaDLL.lua_isstring(L, 2))
        	{
        		shortClassName = LuaDLL.lua_tostring(L, 2);
        	}

        	if (ret == null) 
			{
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
	        } 
			else 
			{
	            LuaStatic.addGameObject2Lua(L, ret, shortClassName);
	        }

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Set_2(IntPtr L)
		{
			PropertyReference obj = Funcs.GetObj(L, 1) as PropertyReference;
			
			if(obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			
			// Unlike Set, argument 2 here is an arbitrary value rather than a Component; the bool
			// result of obj.Set is returned to Lua.
			object property  = LuaDLL.lua_isnil(L, 2) ? null : Funcs.GetObj(L, 2);
			
			bool ret = obj.Set(property);

			LuaDLL.lua_pushboolean(L, ret);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Convert(IntPtr L)
		{
			// This is static and takes no self, so argument 1 is the source Type and argument 2
			// the target Type, either of which may be nil.
			Type from  = LuaDLL.lua_isnil(L, 1) ? null : (Type)Funcs.GetObj(L, 1);
			Type to  = LuaDLL.lua_isnil(L, 2) ? null : (Type)Funcs.GetObj(L, 2);
			
			bool ret = PropertyReference.Convert(from, to);

			LuaDLL.lua_pushboolean(L, ret);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Convert_2(IntPtr L)
		{
			// Same as Convert, but argument 1 is a value rather than a Type.
			object from  = LuaDLL.lua_isnil(L, 1) ? null : Funcs.GetObj(L, 1);
			Type to  = LuaDLL.lua_isnil(L, 2) ? null : (Type)Funcs.GetObj(L, 2);
			
			bool ret = PropertyReference.Convert(from, to);

			LuaDLL.lua_pushboolean(L, ret);

			return 1;
		}
		
		/// <summary>
		/// Builds the method table on the stack, publishes it twice and pops it, leaving the stack
		/// as it was on entry.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_pushstdcallcfunction(L, get_target);
			LuaDLL.lua_setfield(L, -2, "get_target");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_target);
			LuaDLL.lua_setfield(L, -2, "set_target");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_name);
			LuaDLL.lua_setfield(L, -2, "get_name");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_name);
			LuaDLL.lua_setfield(L, -2, "set_name");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_isValid);
			LuaDLL.lua_setfield(L, -2, "get_isValid");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_isEnabled);
			LuaDLL.lua_setfield(L, -2, "get_isEnabled");
			
			LuaDLL.lua_pushstdcallcfunction(L, GetPropertyType);
			LuaDLL.lua_setfield(L, -2, "GetPropertyType");
			
			LuaDLL.lua_pushstdcallcfunction(L, Set);
			LuaDLL.lua_setfield(L, -2, "Set");
			
			LuaDLL.lua_pushstdcallcfunction(L, Clear);
			LuaDLL.lua_setfield(L, -2, "Clear");
			
			LuaDLL.lua_pushstdcallcfunction(L, Reset);
			LuaDLL.lua_setfield(L, -2, "Reset");
			
			LuaDLL.lua_pushstdcallcfunction(L, Get);
			LuaDLL.lua_setfield(L, -2, "Get");
			
			LuaDLL.lua_pushstdcallcfunction(L, Set_2);
			LuaDLL.lua_setfield(L, -2, "Set_2");
			
			LuaDLL.lua_pushstdcallcfunction(L, Convert);
			LuaDLL.lua_setfield(L, -2, "Convert");
			
			LuaDLL.lua_pushstdcallcfunction(L, Convert_2);
			LuaDLL.lua_setfield(L, -2, "Convert_2");
			
			
			// "unbind" maps to the shared cache-removal callback, not to a PropertyReference
			// member.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			
			// A copy is pushed because lua_setglobal pops the value, and the original must stay
			// for the __index step below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtPropertyReference");
			
			// mtpPropertyReference is a separate table whose __index points at the method table,
			// so it can serve as a metatable that forwards lookups.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpPropertyReference");

			LuaDLL.lua_pop(L, 1);
		}
		
		/// <summary>
		/// Stack trace: [M] after getglobal, then [M,T] after the new table T gets name and __gc,
		/// then [M,T,U] with a second new table U.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtPropertyReference");
			
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_pushstring(L, "PropertyReference");
			LuaDLL.lua_setfield(L, -2, "name");
			
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue -4 copies one of M, T and U in turn, because the stack grows by one
			// after each push, so createcstable receives (M, T, U).
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			
			// Pops U and makes it T's metatable; T is then stored as the global PropertyReference
			// and the final pop removes M.
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "PropertyReference");
			
			LuaDLL.lua_pop(L, 1);
		}
	}
}
