/*
 * Exposes a grid component to Lua as a set of static callbacks. Each callback reads its receiver
 * and arguments off the Lua stack, forwards them to the matching instance member and pushes at
 * most one result. Every callback resolves argument 1 through Funcs.GetObj and raises a Lua error
 * with a traceback when that value is not a UIBetterGrid. Register builds the method table and
 * publishes it as the globals mtUIBetterGrid and mtpUIBetterGrid. SetMtLink looks up
 * mtUIBetterGrid and the MonoBehaviour proxy table by name, so it depends on both Register calls
 * having already run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using LuaInterface;
using ObjType = System.Int32;

namespace LuaInterface
{
	public class LuaUIBetterGrid
	{
		public LuaUIBetterGrid ()
		{
		}
		
		/// <summary>
		/// Holds the same dictionary instance as LuaStatic.objs, keyed by userdata address, so
		/// lookups here see every object registered through LuaStatic.
		/// </summary>
		public readonly static Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cullContent(IntPtr L) { 
			// A receiver that is missing or of another type gives null from the as-cast, so the
			// call is reported as a Lua error with a traceback rather than a C# exception.
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Returns 1 because exactly one boolean is pushed.
			LuaDLL.lua_pushboolean(L, self.@cullContent);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cullContent(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness: only nil and false give false, so a missing
			// argument clears the flag while 0 sets it.
			self.@cullContent = LuaDLL.lua_toboolean(L, 2);
			// Returning 0 tells Lua that the setter pushes no results.
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Remove(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform t;
			// Lua nil maps to a null Transform; any other value goes through an explicit cast,
			// which throws if the stored object is not a Transform.
			if (!LuaDLL.lua_isnil(L, 2)) {
				t = (UnityEngine.Transform)Funcs.GetObj(L, 2);
			} else {
				t = null;
			}
			self.Remove(t);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveAt(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int index = 0;
			// lua_tointeger gives 0 for a missing or non-numeric argument, so RemoveAt(grid) acts
			// on index 0; the number is passed through with no shift from Lua's 1-based
			// convention.
			index = LuaDLL.lua_tointeger(L, 2);
			self.RemoveAt(index);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveAll(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.RemoveAll();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AddChild(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform t;
			if (!LuaDLL.lua_isnil(L, 2)) {
				t = (UnityEngine.Transform)Funcs.GetObj(L, 2);
			} else {
				t = null;
			}
			bool topAdd = false;
			// A missing third argument reads as false, so AddChild(grid, t) behaves like
			// AddChild(grid, t, false).
			topAdd = LuaDLL.lua_toboolean(L, 3);
			self.AddChild(t, topAdd);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int InsertChild(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform t;
			if (!LuaDLL.lua_isnil(L, 2)) {
				t = (UnityEngine.Transform)Funcs.GetObj(L, 2);
			} else {
				t = null;
			}
			int index = 0;
			// Same integer rules as RemoveAt: no 1-based adjustment, and 0 when the argument is
			// absent.
			index = LuaDLL.lua_tointeger(L, 3);
			self.InsertChild(t, index);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AddChildList(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform[] list;
			List<UnityEngine.Transform> __cs_temp1 = new List<UnityEngine.Transform>();
			// The length comes from lua_objlen, so only the sequence keys from 1 upward are read
			// and any other keys are ignored.
			int __cs_len1 = LuaDLL.lua_objlen(L, 2);
			for (int __cs_i = 0; __cs_i < __cs_len1; __cs_i++)
			{
				UnityEngine.Transform __cs_temp2 = null;
				
				// Relative index -2 reaches the table only when the table is the top stack slot,
				// which holds when the call passes exactly the grid and the table; the pushed key
				// then sits at -1.
				LuaDLL.lua_pushinteger(L, __cs_i+1);
				LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    __cs_temp2 = (UnityEngine.Transform)Funcs.GetObj(L, -1);
                }
                else
                {
                    // Nil elements become null entries instead of being skipped, so the array
                    // length always equals __cs_len1.
                    __cs_temp2 = null;
                }
				// Popping the fetched value puts the table back on top, so the next -2 lookup
				// still finds it; for {a, b} the loop fetches keys 1 and 2 and builds [a, b].
				LuaDLL.lua_pop(L, 1);
				__cs_temp1.Add(__cs_temp2);
			}
			list = __cs_temp1.ToArray();
			
			self.AddChildList(list);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetChild(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int i = 0;
			i = LuaDLL.lua_tointeger(L, 2);
			UnityEngine.Transform ret = self.GetChild(i);
			// The Lua type name defaults to the runtime type of the returned Transform, so a
			// subclass keeps its own name.
			string typename = (ret != null) ? ret.GetType().Name : string.Empty;
			// An optional string third argument overrides that name; lua_isstring also accepts
			// numbers, which are then read back as their string form.
			if (LuaDLL.lua_isstring(L, 3)) {
				typename = LuaDLL.lua_tostring(L, 3);
			}
			if (ret == null) {
				// A null child goes through the null path with an empty type name, with no
				// typename override applied.
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				LuaStatic.addGameObject2Lua(L, ret, typename);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetChildListCount(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int ret = self.GetChildListCount();
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetIndex(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Transform t;
			if (!LuaDLL.lua_isnil(L, 2)) {
				t = (UnityEngine.Transform)Funcs.GetObj(L, 2);
			} else {
				t = null;
			}
			int ret = self.GetIndex(t);
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetChildList(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			BetterList<UnityEngine.Transform> ret = self.GetChildList();
			int t_count = 0;
			// Builds a fresh 1-based Lua array: each element is pushed first, then its index, and
			// lua_insert moves the index below the value so settable at -3 stores table[index] =
			// value.
			LuaDLL.lua_newtable(L);
			foreach (UnityEngine.Transform temp in ret)
			{
				if (temp == null) {
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				} else {
					// Elements are always typed as "Transform" here, unlike GetChild, which uses
					// the runtime type name.
					LuaStatic.addGameObject2Lua(L, temp, "Transform");
				}
				// The counter rises for every element, null ones included, so three children give
				// keys 1, 2 and 3 with no holes skipped.
				t_count = t_count + 1;
				LuaDLL.lua_pushnumber(L, t_count);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int DragToMakeVisible(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int childIndex = 0;
			childIndex = LuaDLL.lua_tointeger(L, 2);
			float pad = 0;
			// A missing pad reads as 0, and the Lua double is narrowed to float.
			pad = (float)LuaDLL.lua_tonumber(L, 3);
			self.DragToMakeVisible(childIndex, (float)pad);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Reposition(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.Reposition();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AutoScrollDown(IntPtr L) { 
			UIBetterGrid self = Funcs.GetObj(L, 1) as UIBetterGrid;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.AutoScrollDown();
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L) { 
			// Reads argument 1 as raw userdata instead of using Funcs.GetObj, so this callback
			// never raises the nullobj error.
			System.IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
			UIBetterGrid obj = null;
			object temp;
			// Pushes true both when the address has no entry in objs and when the stored value
			// compares equal to null; a stored entry of another type makes the cast throw.
			if (objs.TryGetValue(ptr.ToInt64(), out temp) ) {
				obj = (UIBetterGrid)temp;
				LuaDLL.lua_pushboolean(L, (obj == null));
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}
		
		public static void Register(IntPtr L) {
			// Each callback is stored in one method table under its Lua name, and property
			// accessors keep their get_/set_ prefixes as plain keys.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cullContent));
			LuaDLL.lua_setfield(L, -2, "get_cullContent");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cullContent));
			LuaDLL.lua_setfield(L, -2, "set_cullContent");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Remove));
			LuaDLL.lua_setfield(L, -2, "Remove");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveAt));
			LuaDLL.lua_setfield(L, -2, "RemoveAt");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveAll));
			LuaDLL.lua_setfield(L, -2, "RemoveAll");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddChild));
			LuaDLL.lua_setfield(L, -2, "AddChild");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(InsertChild));
			LuaDLL.lua_setfield(L, -2, "InsertChild");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddChildList));
			LuaDLL.lua_setfield(L, -2, "AddChildList");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChild));
			LuaDLL.lua_setfield(L, -2, "GetChild");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChildListCount));
			LuaDLL.lua_setfield(L, -2, "GetChildListCount");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetIndex));
			LuaDLL.lua_setfield(L, -2, "GetIndex");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetChildList));
			LuaDLL.lua_setfield(L, -2, "GetChildList");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(DragToMakeVisible));
			LuaDLL.lua_setfield(L, -2, "DragToMakeVisible");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Reposition));
			LuaDLL.lua_setfield(L, -2, "Reposition");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AutoScrollDown));
			LuaDLL.lua_setfield(L, -2, "AutoScrollDown");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// "unbind" maps to a shared LuaStatic callback rather than to one defined in this
			// class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");

			// S set current table to global 
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIBetterGrid");

			// s set current table to _Class.__index 
			LuaDLL.lua_newtable(L);
			// Copies the method table so that the new proxy table's __index points at it;
			// setglobal pops the proxy and the final pop removes the method table, leaving the
			// stack as it was on entry.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIBetterGrid");
			LuaDLL.lua_pop(L, 1);
		}
		
		public static void SetMtLink(IntPtr L) {
			// S set _Class parent to its droped class 
			LuaDLL.lua_getglobal(L, "mtUIBetterGrid");
			// Making mtpMonoBehaviour the metatable of mtUIBetterGrid lets lookups missing from
			// this method table fall through to the MonoBehaviour proxy's __index.
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			// s create mt, that is metatable of userdata
			LuaDLL.lua_newtable(L);
			// This table becomes the userdata metatable: "name" records the C# type name, and __gc
			// routes collection through LuaStatic.GameObjectGC.
			LuaDLL.lua_pushstring(L, "UIBetterGrid");
			LuaDLL.lua_setfield(L, -2, "name");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack holds the method table, the userdata metatable and a new empty table; each
            // pushvalue(-4) copies the next of these three, because every push shifts the
            // following one into the -4 slot.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			// createcstable is called in protected mode with (method table, userdata metatable,
			// new table) and asked for no results.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The new table becomes the metatable of the userdata metatable, which is published as
			// the global UIBetterGrid; the closing pop discards the method table so the stack ends
			// where it started.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIBetterGrid");
			LuaDLL.lua_pop(L, 1);

		}
	}
 }
