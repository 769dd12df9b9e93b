/*
 * Exposes BMSymbol objects to Lua as a table of C callbacks: property getters and setters plus
 * MarkAsChanged and Validate, each taking the BMSymbol as its first Lua argument. Register builds
 * the method table and publishes it as the global mtBMSymbol, along with a proxy table mtpBMSymbol
 * whose __index points at it. SetMtLink later fetches mtBMSymbol and creates the global BMSymbol
 * table through the Lua function createcstable, so Register must run before SetMtLink. Each
 * callback's int result is the number of values it leaves on the Lua stack for the caller.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

	public class LuaBMSymbol
	{
		public LuaBMSymbol()
		{
		}
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, so this class and the other
		/// wrapper classes share one map.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sequence(IntPtr L)
		{
			// Argument 1 is the Lua-side self. The as-cast yields null when GetObj returns null or
			// an object that is not a BMSymbol, and either case raises a Lua error with a
			// traceback instead of touching the object.
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushstring(L, ths0.sequence);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sequence(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The new value is read from argument 2 as a string; setters push nothing, so they
			// report 0 results.
			ths0.sequence = LuaDLL.lua_tostring(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_spriteName(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushstring(L, ths0.spriteName);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_spriteName(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			ths0.spriteName = LuaDLL.lua_tostring(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_length(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// length, offsetX, offsetY, width, height and advance are registered with getters
			// only, so Lua can read them through this table but not assign them.
			LuaDLL.lua_pushinteger(L, ths0.length);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_offsetX(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, ths0.offsetX);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_offsetY(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, ths0.offsetY);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_width(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, ths0.width);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_height(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, ths0.height);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_advance(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, ths0.advance);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_uvRect(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The rect is marshalled by LuaStatic.WriteRectToLua, and the 1 returned counts on
			// that call leaving exactly one value on the stack.
			LuaStatic.WriteRectToLua(L, ths0.uvRect);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int MarkAsChanged(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			ths0.MarkAsChanged();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Validate(IntPtr L)
		{
			BMSymbol ths0 = Funcs.GetObj(L, 1) as BMSymbol;
			if (ths0 == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A nil second argument calls Validate with a null atlas. Any other value is cast
			// directly to UIAtlas from GetObj's result.
			UIAtlas atlas0 = null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				atlas0 = (UIAtlas)Funcs.GetObj(L, 2);
			}
			else
			{
				atlas0 = null;
			}
			Boolean ret0 = ths0.Validate(atlas0);
			// The boolean from BMSymbol.Validate is the single value returned to Lua.
			LuaDLL.lua_pushboolean(L, ret0);
			return 1;
		}

        /// <summary>
        /// Builds the method table, with one field per callback plus unbind, which is bound to
        /// LuaStatic.removeGameObjectFrameCache. A copy of the table becomes the global mtBMSymbol.
        /// A second new table gets __index set to the method table and becomes mtpBMSymbol, so any
        /// table that uses mtpBMSymbol as its metatable finds these methods. The final pop removes
        /// the method table, which leaves the stack as it was on entry.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_sequence);
            LuaDLL.lua_setfield(L, -2, "get_sequence");
            LuaDLL.lua_pushstdcallcfunction(L, set_sequence);
            LuaDLL.lua_setfield(L, -2, "set_sequence");
            LuaDLL.lua_pushstdcallcfunction(L, get_spriteName);
            LuaDLL.lua_setfield(L, -2, "get_spriteName");
            LuaDLL.lua_pushstdcallcfunction(L, set_spriteName);
            LuaDLL.lua_setfield(L, -2, "set_spriteName");
            LuaDLL.lua_pushstdcallcfunction(L, get_length);
            LuaDLL.lua_setfield(L, -2, "get_length");
            LuaDLL.lua_pushstdcallcfunction(L, get_offsetX);
            LuaDLL.lua_setfield(L, -2, "get_offsetX");
            LuaDLL.lua_pushstdcallcfunction(L, get_offsetY);
            LuaDLL.lua_setfield(L, -2, "get_offsetY");
            LuaDLL.lua_pushstdcallcfunction(L, get_width);
            LuaDLL.lua_setfield(L, -2, "get_width");
            LuaDLL.lua_pushstdcallcfunction(L, get_height);
            LuaDLL.lua_setfield(L, -2, "get_height");
            LuaDLL.lua_pushstdcallcfunction(L, get_advance);
            LuaDLL.lua_setfield(L, -2, "get_advance");
            LuaDLL.lua_pushstdcallcfunction(L, get_uvRect);
            LuaDLL.lua_setfield(L, -2, "get_uvRect");
            LuaDLL.lua_pushstdcallcfunction(L, MarkAsChanged);
            LuaDLL.lua_setfield(L, -2, "MarkAsChanged");
            LuaDLL.lua_pushstdcallcfunction(L, Validate);
            LuaDLL.lua_setfield(L, -2, "Validate");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtBMSymbol");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpBMSymbol");
            LuaDLL.lua_pop(L, 1);
        }
        /// <summary>
        /// Stack trace: [mt], then [mt, T1] with T1.name = "BMSymbol" and T1.__gc =
        /// LuaStatic.GameObjectGC, then [mt, T1, T2]. Next, createcstable(mt, T1, T2) runs under
        /// pcall with no results kept. T2 then becomes T1's metatable, T1 is stored as the global
        /// BMSymbol, and mt is popped. mtBMSymbol must already exist from Register.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtBMSymbol");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "BMSymbol");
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
            LuaDLL.lua_setglobal(L, "BMSymbol");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
