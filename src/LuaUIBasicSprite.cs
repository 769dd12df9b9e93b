/*
 * Exposes UIBasicSprite's properties to Lua as static C-callable functions. Each accessor takes
 * the sprite from stack slot 1 through Funcs.GetObj. If that is not a UIBasicSprite, it raises a
 * Lua error with a traceback; otherwise it pushes one value, or assigns the value in slot 2.
 * Register puts these functions into a table published as the global mtUIBasicSprite, plus a proxy
 * table mtpUIBasicSprite whose __index is that table. SetMtLink must run after Register: it chains
 * mtUIBasicSprite to the global mtpUIWidget and builds the global UIBasicSprite class table
 * through the Lua function createcstable.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
    public class LuaUIBasicSprite
    {
		public LuaUIBasicSprite(){}
		
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, keyed by a userdata address
		/// widened to long; get_isnil looks sprites up here directly instead of going through
		/// Funcs.GetObj.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs; //all instance object
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_type(IntPtr L)
	{
		// The as-cast gives null both when slot 1 resolves to nothing and when it resolves to an
		// object of another type, so either case takes the error path.
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			// In standard Lua, lua_error does not return; the return below only satisfies the int
			// signature.
			LuaDLL.lua_error(L);
			return 1;
		}
		// Enums cross to Lua as their underlying integers, so Lua code compares against numbers,
		// not member names.
		LuaDLL.lua_pushinteger(L, (int)self.type);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_type(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// lua_tointeger gives 0 for a non-numeric argument, so passing nil sets the member whose
		// value is 0; any integer is cast without a range check.
		self.type = (UIBasicSprite.Type)LuaDLL.lua_tointeger(L, 2);
		// Setters push nothing, so they report zero results to Lua.
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_flip(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.flip);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_flip(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.flip = (UIBasicSprite.Flip)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fillDirection(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.fillDirection);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_fillDirection(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.fillDirection = (UIBasicSprite.FillDirection)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_fillAmount(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// The float property is pushed as a Lua number, widened to double.
		LuaDLL.lua_pushnumber(L, self.fillAmount);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_fillAmount(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// A non-numeric argument reads as 0; the double is narrowed to float, so 0.25 stays exact
		// while 0.1 is rounded.
		self.fillAmount = (float)LuaDLL.lua_tonumber(L, 2);
		return 0;
	}
	
	/// <summary>
	/// minWidth and minHeight only have getters, and Register adds no setter for them, so they are
	/// read-only from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_minWidth(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, self.minWidth);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_minHeight(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, self.minHeight);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_invert(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushboolean(L, self.invert);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_invert(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// lua_toboolean follows Lua truthiness: only nil and false give false, so passing the
		// number 0 sets invert to true.
		self.invert = LuaDLL.lua_toboolean(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_hasBorder(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// hasBorder, premultipliedAlpha and pixelSize are likewise exposed read-only.
		LuaDLL.lua_pushboolean(L, self.hasBorder);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_premultipliedAlpha(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushboolean(L, self.premultipliedAlpha);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_pixelSize(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushnumber(L, self.pixelSize);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_centerType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.centerType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_centerType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		// centerType and the four edge setters all cast to the same AdvancedType enum, so one set
		// of integer codes serves all five.
		self.centerType = (UIBasicSprite.AdvancedType)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_leftType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.leftType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_leftType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.leftType = (UIBasicSprite.AdvancedType)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_rightType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.rightType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_rightType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.rightType = (UIBasicSprite.AdvancedType)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_bottomType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.bottomType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_bottomType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.bottomType = (UIBasicSprite.AdvancedType)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_topType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		LuaDLL.lua_pushinteger(L, (int)self.topType);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_topType(IntPtr L)
	{
		UIBasicSprite self = Funcs.GetObj(L, 1) as UIBasicSprite;
		if (self == null)
		{
			LuaStatic.traceback(L, "nullobj call");
			LuaDLL.lua_error(L);
			return 1;
		}
		self.topType = (UIBasicSprite.AdvancedType)LuaDLL.lua_tointeger(L, 2);
		return 0;
	}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Reads the raw userdata address in slot 1 rather than calling Funcs.GetObj, so a
            // missing object yields a boolean instead of a Lua error.
            var ptr = LuaDLL.lua_touserdata(L, 1);
            UIBasicSprite self = null;

            object v;
            // The address becomes the dictionary key; an address with no entry is reported as nil
            // (true).
            if (objs.TryGetValue(ptr.ToInt64(), out v))
            {
                // The explicit cast throws InvalidCastException if the entry holds a
                // non-UIBasicSprite object.
                self = (UIBasicSprite)v;
                // Pushes true when the stored entry compares equal to null, false otherwise.
                LuaDLL.lua_pushboolean(L, self == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }

            return 1;
        }

        //register class to lua
        public static void Register(IntPtr L)
        {
            // Method table; each pushstdcallcfunction/setfield pair below stores one callback
            // under its name and pops the function, leaving the table at -1.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_type);
            LuaDLL.lua_setfield(L, -2, "get_type");
            LuaDLL.lua_pushstdcallcfunction(L, set_type);
            LuaDLL.lua_setfield(L, -2, "set_type");
            LuaDLL.lua_pushstdcallcfunction(L, get_flip);
            LuaDLL.lua_setfield(L, -2, "get_flip");
            LuaDLL.lua_pushstdcallcfunction(L, set_flip);
            LuaDLL.lua_setfield(L, -2, "set_flip");
            LuaDLL.lua_pushstdcallcfunction(L, get_fillDirection);
            LuaDLL.lua_setfield(L, -2, "get_fillDirection");
            LuaDLL.lua_pushstdcallcfunction(L, set_fillDirection);
            LuaDLL.lua_setfield(L, -2, "set_fillDirection");
            LuaDLL.lua_pushstdcallcfunction(L, get_fillAmount);
            LuaDLL.lua_setfield(L, -2, "get_fillAmount");
            LuaDLL.lua_pushstdcallcfunction(L, set_fillAmount);
            LuaDLL.lua_setfield(L, -2, "set_fillAmount");
            LuaDLL.lua_pushstdcallcfunction(L, get_minWidth);
            LuaDLL.lua_setfield(L, -2, "get_minWidth");
            LuaDLL.lua_pushstdcallcfunction(L, get_minHeight);
            LuaDLL.lua_setfield(L, -2, "get_minHeight");
            LuaDLL.lua_pushstdcallcfunction(L, get_invert);
            LuaDLL.lua_setfield(L, -2, "get_invert");
            LuaDLL.lua_pushstdcallcfunction(L, set_invert);
            LuaDLL.lua_setfield(L, -2, "set_invert");
            LuaDLL.lua_pushstdcallcfunction(L, get_hasBorder);
            LuaDLL.lua_setfield(L, -2, "get_hasBorder");
            LuaDLL.lua_pushstdcallcfunction(L, get_premultipliedAlpha);
            LuaDLL.lua_setfield(L, -2, "get_premultipliedAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelSize);
            LuaDLL.lua_setfield(L, -2, "get_pixelSize");
            LuaDLL.lua_pushstdcallcfunction(L, get_centerType);
            LuaDLL.lua_setfield(L, -2, "get_centerType");
            LuaDLL.lua_pushstdcallcfunction(L, set_centerType);
            LuaDLL.lua_setfield(L, -2, "set_centerType");
            LuaDLL.lua_pushstdcallcfunction(L, get_leftType);
            LuaDLL.lua_setfield(L, -2, "get_leftType");
            LuaDLL.lua_pushstdcallcfunction(L, set_leftType);
            LuaDLL.lua_setfield(L, -2, "set_leftType");
            LuaDLL.lua_pushstdcallcfunction(L, get_rightType);
            LuaDLL.lua_setfield(L, -2, "get_rightType");
            LuaDLL.lua_pushstdcallcfunction(L, set_rightType);
            LuaDLL.lua_setfield(L, -2, "set_rightType");
            LuaDLL.lua_pushstdcallcfunction(L, get_bottomType);
            LuaDLL.lua_setfield(L, -2, "get_bottomType");
            LuaDLL.lua_pushstdcallcfunction(L, set_bottomType);
            LuaDLL.lua_setfield(L, -2, "set_bottomType");
            LuaDLL.lua_pushstdcallcfunction(L, get_topType);
            LuaDLL.lua_setfield(L, -2, "get_topType");
            LuaDLL.lua_pushstdcallcfunction(L, set_topType);
            LuaDLL.lua_setfield(L, -2, "set_topType");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // "unbind" maps to a shared LuaStatic helper, not to a method of this class.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Copies the table so setglobal consumes the copy and the original stays at -1 for the
            // proxy built next.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIBasicSprite");

            // Proxy table: pushvalue(-2) fetches the method table and stores it as __index;
            // setglobal then pops the proxy, leaving only the method table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIBasicSprite");

            // Pops the method table so the stack ends as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Stack becomes [mtUIBasicSprite, mtpUIWidget]; setmetatable pops mtpUIWidget and
            // attaches it, so names missing here are looked up through mtpUIWidget's __index. If
            // mtpUIWidget is not yet set, nil is passed and no chain is made.
            LuaDLL.lua_getglobal(L, "mtUIBasicSprite");
            LuaDLL.lua_getglobal(L, "mtpUIWidget"); //InheritMT
            LuaDLL.lua_setmetatable(L, -2);

            // Metatable for the class table, holding the type name and the __gc hook that
            // LuaStatic.GameObjectGC handles.
            LuaDLL.lua_newtable(L);
           
            LuaDLL.lua_pushstring(L, "UIBasicSprite");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC)); 
            LuaDLL.lua_setfield(L, -2, "__gc");

            // Empty class table; stack is now [mtUIBasicSprite, meta, class].
            LuaDLL.lua_newtable(L);

            // With createcstable pushed, each pushvalue(-4) reaches three slots back: first
            // mtUIBasicSprite, then meta, then class, so the call gets (mtUIBasicSprite, meta,
            // class) in that order.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Protected call with three arguments and no results; the status code it returns is
            // not read.
            LuaDLL.lua_pcall(L, 3, 0, 0);

            // Pops meta and sets it on the class table, leaving [mtUIBasicSprite, class];
            // setglobal then pops the class table as global UIBasicSprite.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIBasicSprite");

            // Pops mtUIBasicSprite, balancing the getglobal at the start.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
