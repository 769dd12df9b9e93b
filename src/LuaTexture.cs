/*
 * Exposes Unity's Texture properties and one static method to Lua as C callbacks. Each property
 * accessor takes the Texture from Lua stack slot 1 and raises a Lua error if it is not one. A
 * getter then pushes the value and returns 1 result; a setter reads slot 2, assigns it and returns
 * 0. Register publishes the callbacks as the global table mtTexture, plus a table mtpTexture that
 * reads through to it. SetMtLink must run after Register and once the global mtpObject exists,
 * because it reads both globals to build the global Texture table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace LuaInterface
{
	public class LuaTexture
	{
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, keyed by a userdata's address
		/// as a long; get_isnil reads it.
		/// </summary>
		public static readonly Dictionary<long,object> objs = LuaStatic.objs;
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_anisoLevel(IntPtr L)
		{
			// The "as" cast yields null when slot 1 holds something other than a Texture, and
			// Unity's overloaded == also treats a destroyed Texture as null, so both cases reach
			// the error branch.
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				// In the Lua C API, lua_error does not return normally, so the return that follows
				// only satisfies the C# compiler.
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L,obj.anisoLevel);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_anisoLevel(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The new value comes from slot 2; in Lua a value that is not a number converts to 0
			// here.
			obj.anisoLevel = LuaDLL.lua_tointeger(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_filterMode(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Enums cross into Lua as their integer value, for example FilterMode.Bilinear is
			// pushed as 1, and set_filterMode casts the integer back.
			LuaDLL.lua_pushinteger(L,(int)obj.filterMode);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_filterMode(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.filterMode = (FilterMode)LuaDLL.lua_tointeger(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_width(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L,obj.width);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_width(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.width = LuaDLL.lua_tointeger(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_height(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L,obj.height);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_height(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.height = LuaDLL.lua_tointeger(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_mipMapBias(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The float widens to a Lua number here, and set_mipMapBias narrows it back to float.
			LuaDLL.lua_pushnumber(L,obj.mipMapBias);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_mipMapBias(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.mipMapBias = (float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_wrapMode(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L,(int)obj.wrapMode);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_wrapMode(IntPtr L)
		{
			Texture obj = Funcs.GetObj(L,1) as Texture;
			if(obj == null)
			{
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.wrapMode = (TextureWrapMode)LuaDLL.lua_tointeger(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetGlobalAnisotropicFilteringLimits(IntPtr L)
		{
			// Static call with no object in slot 1, so both integer arguments come from slots 1
			// and 2 and the values go to Unity unchanged.
			int arg0 = 0;
			arg0 = LuaDLL.lua_tointeger(L,1);
			int arg1 = 0;
			arg1 = LuaDLL.lua_tointeger(L,2);
			Texture.SetGlobalAnisotropicFilteringLimits(arg0,arg1);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr ud = LuaDLL.lua_touserdata(L,1);
			Texture obj = null;
			object o;
			// Reports true when the userdata's address has no entry in objs, or when the stored
			// Texture has been destroyed.
			if(objs.TryGetValue(ud.ToInt64(),out o))
			{
				obj = (Texture)o;
				LuaDLL.lua_pushboolean(L,obj == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L,true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each push and setfield pair below stores one callback in this new table under its
			// Lua name, and the table stays at the top of the stack.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_anisoLevel));
			LuaDLL.lua_setfield(L,-2,"get_anisoLevel");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_anisoLevel));
			LuaDLL.lua_setfield(L,-2,"set_anisoLevel");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_filterMode));
			LuaDLL.lua_setfield(L,-2,"get_filterMode");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_filterMode));
			LuaDLL.lua_setfield(L,-2,"set_filterMode");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_width));
			LuaDLL.lua_setfield(L,-2,"get_width");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_width));
			LuaDLL.lua_setfield(L,-2,"set_width");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_height));
			LuaDLL.lua_setfield(L,-2,"get_height");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_height));
			LuaDLL.lua_setfield(L,-2,"set_height");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_mipMapBias));
			LuaDLL.lua_setfield(L,-2,"get_mipMapBias");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_mipMapBias));
			LuaDLL.lua_setfield(L,-2,"set_mipMapBias");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_wrapMode));
			LuaDLL.lua_setfield(L,-2,"get_wrapMode");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_wrapMode));
			LuaDLL.lua_setfield(L,-2,"set_wrapMode");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(SetGlobalAnisotropicFilteringLimits));
			LuaDLL.lua_setfield(L,-2,"SetGlobalAnisotropicFilteringLimits");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L,-2,"get_isnil");
			// The name "unbind" maps to a shared LuaStatic callback rather than to a Texture
			// accessor.
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L,-2,"unbind");
			// The table is copied because setglobal pops its argument, and the original must stay
			// on the stack to become __index below.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtTexture");
			// The new table gets __index = mtTexture and is popped into the global mtpTexture, so
			// keys it lacks are looked up in mtTexture.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L,-2,"__index");
			LuaDLL.lua_setglobal(L,"mtpTexture");
			// Pops the original mtTexture, leaving the stack as it was on entry.
			LuaDLL.lua_pop(L,1);
		}

		// set LuaObject metatable as script metatable
		public static void SetMtLink(IntPtr L)
		{
			// The pushed mtpObject is popped as mtTexture's metatable, chaining Texture lookups to
			// it.
			LuaDLL.lua_getglobal(L, "mtTexture");
			LuaDLL.lua_getglobal(L, "mtpObject");
			LuaDLL.lua_setmetatable(L, -2);
			// Builds a table with a name and a __gc handler; it becomes the global Texture.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"Texture");
			LuaDLL.lua_setfield(L,-2,"name");
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L,-2,"__gc");
			// Stack becomes mtTexture, named table, empty table, createcstable. Each pushvalue -4
			// then copies one of the first three, so the call receives them in that order.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// Pops the empty table and makes it the metatable of the named table, which setglobal
			// then stores as Texture. The last pop removes mtTexture, balancing the stack.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L,"Texture");
			LuaDLL.lua_pop(L,1);
		}
	}
}
