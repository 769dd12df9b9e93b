/*
 * Binds three UIDragDropItem fields for Lua: the restriction enum as an integer, cloneOnDrag as a
 * boolean, and pressAndHoldDelay as a number. Each callback takes the item as argument 1, and
 * setters read the new value from argument 2. Register collects them with get_isnil and unbind
 * into mtUIDragDropItem behind the proxy mtpUIDragDropItem. SetMtLink, called after Register,
 * links this table to mtpMonoBehaviour.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUIDragDropItem 
	{
		public LuaUIDragDropItem()
		{
		}

		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_restriction(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    // The enum goes to Lua as its underlying integer, so scripts compare against numbers
		    // rather than names.
		    LuaDLL.lua_pushinteger(L, (int)a.restriction);
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_restriction(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    // The integer is cast straight to UIDragDropItem.Restriction, so Lua must pass the
		    // enum's underlying values; a non-numeric argument reads as 0 and selects the value
		    // whose number is 0.
		    a.restriction = (UIDragDropItem.Restriction)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_cloneOnDrag(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    LuaDLL.lua_pushboolean(L, a.cloneOnDrag);
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_cloneOnDrag(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    // Uses Lua truthiness: only nil and false give false, so passing 0 or an empty string
		    // turns cloneOnDrag on, and omitting the argument turns it off.
		    a.cloneOnDrag = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_pressAndHoldDelay(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    LuaDLL.lua_pushnumber(L, a.pressAndHoldDelay);
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_pressAndHoldDelay(IntPtr L)
		{
            UIDragDropItem a = Funcs.GetObj(L, 1) as UIDragDropItem;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    // The Lua number is narrowed to float; 0.25 stays 0.25f, and a non-number yields 0.
		    a.pressAndHoldDelay = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UIDragDropItem com = null;
			object obj = null;
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                // The cast assumes the entry under this address is a UIDragDropItem.
                com = (UIDragDropItem)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUIDragDropItem
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_restriction));
            LuaDLL.lua_setfield(L, -2, "get_restriction");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_restriction));
            LuaDLL.lua_setfield(L, -2, "set_restriction");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cloneOnDrag));
            LuaDLL.lua_setfield(L, -2, "get_cloneOnDrag");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cloneOnDrag));
            LuaDLL.lua_setfield(L, -2, "set_cloneOnDrag");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pressAndHoldDelay));
            LuaDLL.lua_setfield(L, -2, "get_pressAndHoldDelay");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pressAndHoldDelay));
            LuaDLL.lua_setfield(L, -2, "set_pressAndHoldDelay");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// One copy of the function table goes to the global while the other stays for the
			// proxy and is popped at the end.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIDragDropItem");
			
			LuaDLL.lua_newtable(L); // create mtp
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIDragDropItem");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIDragDropItem");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIDragDropItem");
			LuaDLL.lua_setfield(L, -2, "name");
            // The __gc entry goes on the table that setglobal publishes as UIDragDropItem, not on
            // mtUIDragDropItem.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			// create static table
			LuaDLL.lua_pushvalue(L, -4);
			// Three arguments in, none kept: createcstable's return values are discarded.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "UIDragDropItem");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
