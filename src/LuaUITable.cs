/*
 * Exposes a UITable component's fields and its Reposition method to Lua as C callbacks that read
 * the component from stack index 1 and any new value from index 2. Flags and enums cross as
 * booleans or integers, padding as a Vector2 through LuaStatic's helpers, and children as a fresh
 * 1-based Lua array. Register publishes the callbacks as the method table mtUITable with a wrapper
 * mtpUITable whose __index points to it. SetMtLink, run later, puts mtUITable under mtpUILayout
 * and creates the global UITable. get_isnil checks handles against the dictionary shared with
 * LuaStatic.
 */
using UnityEngine;
using System.Collections.Generic;
namespace LuaInterface
{
	public class LuaUITable
	{

		public LuaUITable()
		{
		}

		/// <summary>
		/// Same instance as LuaStatic.objs, not a copy, so entries added or removed through
		/// LuaStatic are what get_isnil here sees.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long,object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_repositionNow(System.IntPtr L)
		{
			// `as` turns both a missing object and one of another type into null, which raises the
			// "nullobj call" error instead of touching a component.
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// This class registers only a write callback for repositionNow; Lua truthiness
			// applies, so 0 sets it to true.
			o.repositionNow = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_children(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Builds a new table on top of the stack and fills it in the order o.children
			// enumerates; with no children an empty table is returned.
			int cur_tab_cnt = 0;
			LuaDLL.lua_newtable(L);
			foreach(UnityEngine.Transform cur_e in o.children)
			{
				// A null child is still pushed and the counter still advances, so later children
				// keep their index.
				if(cur_e == null)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, cur_e, "Transform");
				}
				// Per child the stack is table, value; the key is pushed and lua_insert(-2) moves
				// it below the value, giving table, key, value, so settable(-3) stores table[key]
				// = value and pops both. For three children the keys are 1, 2 and 3.
				cur_tab_cnt++;
				LuaDLL.lua_pushnumber(L, cur_tab_cnt);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_columns(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaDLL.lua_pushinteger(L, o.columns);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_columns(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// The value is taken as an int without bounds, so a zero or negative column count is
			// passed through unchanged.
			o.columns = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_direction(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// The direction enum goes out as its integer value; set_direction casts any integer
			// back without a range check.
			LuaDLL.lua_pushinteger(L, (int)o.direction);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_direction(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			o.direction = (UITable.Direction)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sorting(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Sorting is mirrored the same way: integer out, plain cast in.
			LuaDLL.lua_pushinteger(L, (int)o.sorting);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sorting(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			o.sorting = (UITable.Sorting)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hideInactive(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaDLL.lua_pushboolean(L, o.hideInactive);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_hideInactive(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			o.hideInactive = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_keepWithinPanel(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaDLL.lua_pushboolean(L, o.keepWithinPanel);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_keepWithinPanel(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Lua truthiness again: only nil and false clear the flag.
			o.keepWithinPanel = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_padding(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// padding is written through LuaStatic's Vector2 helper rather than as a userdata
			// handle.
			LuaStatic.WriteVector2ToLua(L, o.padding);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_padding(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			UnityEngine.Vector2 arg0 =  new UnityEngine.Vector2();
			// The value read from index 2 replaces the default Vector2; as a struct it is copied
			// into the component.
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			o.padding = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_center(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaDLL.lua_pushboolean(L, o.center);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_center(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			o.center = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Reposition(System.IntPtr L)
		{
			UITable o = Funcs.GetObj(L, 1) as UITable;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Runs the component's own Reposition immediately and returns no values to Lua.
			o.Reposition();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(System.IntPtr L)
		{
			// Looks up the userdata address at index 1 in objs; no entry pushes true, and a found
			// entry pushes the result of comparing it with null.
			System.IntPtr args = LuaDLL.lua_touserdata(L, 1);
			UITable oo = null;
			object obj = null;
			if (objs.TryGetValue(args.ToInt64(), out obj))
			{
				oo = (UITable)obj;
				LuaDLL.lua_pushboolean(L, oo == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(System.IntPtr L)
		{
			// The method table stays at -1 and each setfield(-2) pops one pushed function into it
			// under its Lua name.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, set_repositionNow);
			LuaDLL.lua_setfield(L, -2, "set_repositionNow");
			LuaDLL.lua_pushstdcallcfunction(L, get_children);
			LuaDLL.lua_setfield(L, -2, "get_children");
			LuaDLL.lua_pushstdcallcfunction(L, get_columns);
			LuaDLL.lua_setfield(L, -2, "get_columns");
			LuaDLL.lua_pushstdcallcfunction(L, set_columns);
			LuaDLL.lua_setfield(L, -2, "set_columns");
			LuaDLL.lua_pushstdcallcfunction(L, get_direction);
			LuaDLL.lua_setfield(L, -2, "get_direction");
			LuaDLL.lua_pushstdcallcfunction(L, set_direction);
			LuaDLL.lua_setfield(L, -2, "set_direction");
			LuaDLL.lua_pushstdcallcfunction(L, get_sorting);
			LuaDLL.lua_setfield(L, -2, "get_sorting");
			LuaDLL.lua_pushstdcallcfunction(L, set_sorting);
			LuaDLL.lua_setfield(L, -2, "set_sorting");
			LuaDLL.lua_pushstdcallcfunction(L, get_hideInactive);
			LuaDLL.lua_setfield(L, -2, "get_hideInactive");
			LuaDLL.lua_pushstdcallcfunction(L, set_hideInactive);
			LuaDLL.lua_setfield(L, -2, "set_hideInactive");
			LuaDLL.lua_pushstdcallcfunction(L, get_keepWithinPanel);
			LuaDLL.lua_setfield(L, -2, "get_keepWithinPanel");
			LuaDLL.lua_pushstdcallcfunction(L, set_keepWithinPanel);
			LuaDLL.lua_setfield(L, -2, "set_keepWithinPanel");
			LuaDLL.lua_pushstdcallcfunction(L, get_padding);
			LuaDLL.lua_setfield(L, -2, "get_padding");
			LuaDLL.lua_pushstdcallcfunction(L, set_padding);
			LuaDLL.lua_setfield(L, -2, "set_padding");
			LuaDLL.lua_pushstdcallcfunction(L, get_center);
			LuaDLL.lua_setfield(L, -2, "get_center");
			LuaDLL.lua_pushstdcallcfunction(L, set_center);
			LuaDLL.lua_setfield(L, -2, "set_center");
			LuaDLL.lua_pushstdcallcfunction(L, Reposition);
			LuaDLL.lua_setfield(L, -2, "Reposition");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// "unbind" maps to LuaStatic.removeGameObjectFrameCache rather than to a callback of
			// this class.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// A copy is published as mtUITable so the table itself stays on the stack for the
			// wrapper.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUITable");
			// The wrapper gets __index set to the method table and is published as mtpUITable; the
			// final pop restores the stack.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUITable");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(System.IntPtr L)
		{
			// Sets mtpUILayout as the metatable of mtUITable, so keys missing from it resolve
			// through that table's __index; both globals must already exist.
			LuaDLL.lua_getglobal(L, "mtUITable");
			LuaDLL.lua_getglobal(L, "mtpUILayout");
			LuaDLL.lua_setmetatable(L, -2);
			// New table N carries the name "UITable" and LuaStatic.GameObjectGC as its __gc.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UITable");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// With the stack holding T, N, C and the createcstable function, each pushvalue(-4)
			// copies the next of T, N and C, so the call is createcstable(T, N, C) with no results
			// kept.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// After the call the stack is T, N, C: C becomes N's metatable, N is published as the
			// global UITable, and the last pop removes T.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UITable");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
