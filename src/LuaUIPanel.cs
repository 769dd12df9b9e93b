/*
 * Exposes a UIPanel's properties and methods to Lua as static callbacks that read their arguments
 * from the Lua stack and push their results back onto it. Callbacks that act on a panel take it
 * from stack slot 1 through Funcs.GetObj and raise a Lua error when that value is not a UIPanel;
 * Find, FindEx, FindByLayer, CompareFunc and get_nextUnusedDepth use no receiver. Register gathers
 * the callbacks into one table, publishes it as the global mtUIPanel and sets it as the __index of
 * a second global, mtpUIPanel. SetMtLink must run after that, once mtpUIRect and createcstable
 * exist, to chain lookups to the UIRect table and build the global UIPanel table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    /// <summary>
    /// Holds no per-instance state: every member is static, and each callback receives only the
    /// native Lua state pointer and returns how many values it pushed.
    /// </summary>
    public class LuaUIPanel
    {
        public LuaUIPanel() { }
        /// <summary>
        /// Holds the dictionary instance that LuaStatic.objs refers to when this class is
        /// initialized; get_isnil looks up objects in it by the userdata pointer widened to a long.
        /// </summary>
        public static readonly Dictionary<long,object> objs = LuaStatic.objs;
		/// <summary>
		/// Marks the callback so native Lua code can call it through the LuaCSFunction delegate.
		/// Getters expect the panel in slot 1, push one value and return 1.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_showInPanelTool(IntPtr L)
		{
			// Using "as" turns a value of another type into null, so a nil receiver and a
			// wrong-typed receiver both take the same error path.
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				// Reports the call with the message "nullobj call" and then raises a Lua error.
				// Each callback that uses a receiver repeats this guard before it touches self.
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.showInPanelTool);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_showInPanelTool(IntPtr L)
		{
			// Setters read the receiver from slot 1 and the new value from slot 2, push nothing
			// and return 0.
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness: only nil and false give false. A missing
			// argument therefore clears the flag, and a Lua 0 sets it to true.
			self.showInPanelTool = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_generateNormals(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.generateNormals);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_generateNormals(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same truthiness rule as the other boolean setters: any value other than nil or false
			// sets the flag.
			self.generateNormals = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_widgetsAreStatic(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.widgetsAreStatic);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_widgetsAreStatic(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Assigns the flag on the panel directly; no other state in this class changes.
			self.widgetsAreStatic = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cullWhileDragging(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.cullWhileDragging);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cullWhileDragging(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// An absent slot 2 reads as nil, so the flag is cleared.
			self.cullWhileDragging = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alwaysOnScreen(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.alwaysOnScreen);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alwaysOnScreen(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same slot-2 boolean conversion as the other flag setters.
			self.alwaysOnScreen = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_anchorOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.anchorOffset);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_anchorOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// anchorOffset is bool-typed here, so it goes through lua_toboolean like the other
			// flags.
			self.anchorOffset = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_renderQueue(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The enum is pushed as its underlying integer, so Lua code compares it against plain
			// numbers.
			LuaDLL.lua_pushinteger(L, (int)self.renderQueue);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_renderQueue(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tointeger gives 0 for a value that is not a number, so a missing argument stores
			// enum value 0. The integer is cast straight to the enum without any lookup.
			self.renderQueue = (UIPanel.RenderQueue)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_startingRenderQueue(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pushed as a plain integer, with no enum conversion, unlike renderQueue above.
			LuaDLL.lua_pushinteger(L, self.startingRenderQueue);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_startingRenderQueue(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-numeric slot 2 reads as 0 and is stored as 0.
			self.startingRenderQueue = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_nextUnusedDepth(IntPtr L)
		{			
			// Reads a static member of UIPanel, so this getter needs no receiver and ignores
			// whatever arguments it is given.
			LuaDLL.lua_pushinteger(L, UIPanel.nextUnusedDepth);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_canBeAnchored(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only from Lua: Register adds no matching setter.
			LuaDLL.lua_pushboolean(L, self.canBeAnchored);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alpha(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The float is pushed as a Lua number (a double).
			LuaDLL.lua_pushnumber(L, self.alpha);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alpha(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tonumber returns a double, which is narrowed to float; a non-numeric argument
			// becomes 0.
			self.alpha = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_depth(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pushed as an integer; set_depth below reads it back with lua_tointeger.
			LuaDLL.lua_pushinteger(L, self.depth);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_depth(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A missing or non-numeric argument sets depth to 0.
			self.depth = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sortingOrder(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, self.sortingOrder);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sortingOrder(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same integer conversion as set_depth: a non-number stores 0.
			self.sortingOrder = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// width and height are read-only here and are pushed as Lua numbers.
			LuaDLL.lua_pushnumber(L, self.width);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushnumber(L, self.height);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_halfPixelOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only; the value comes from the panel each time it is asked for.
			LuaDLL.lua_pushboolean(L, self.halfPixelOffset);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_usedForUI(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.usedForUI);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_drawCallOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The callback reports one result, so the helper must leave exactly one value for the
			// Vector3 on the stack.
			LuaStatic.WriteVector3ToLua(L, self.drawCallOffset);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clipping(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Clipping mode is handed to Lua as its integer value, the same way renderQueue is.
			LuaDLL.lua_pushinteger(L, (int)self.clipping);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_clipping(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The integer from slot 2 is cast to UIDrawCall.Clipping; a non-number gives mode 0.
			self.clipping = (UIDrawCall.Clipping)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_parentPanel(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A null parent still pushes one value, made with an empty type name, so Lua always
			// gets exactly one result.
			if (self.parentPanel == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					// The type name is fixed as "UIPanel" here, while FindDrawCall and the Find
					// variants use the runtime type name.
					LuaStatic.addGameObject2Lua(L, self.parentPanel, "UIPanel");
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clipCount(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only count, pushed as an integer.
			LuaDLL.lua_pushinteger(L, self.clipCount);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasClipping(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.hasClipping);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hasCumulativeClipping(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only; no setter is registered for either clipping query.
			LuaDLL.lua_pushboolean(L, self.hasCumulativeClipping);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clipOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Vector2 values cross to Lua through the LuaStatic helpers; the matching setter reads
			// the same shape back from slot 2.
			LuaStatic.WriteVector2ToLua(L, self.clipOffset);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_clipOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// ReadVector2FromLua reads from slot 2, the same argument position each setter uses.
			self.clipOffset = LuaStatic.ReadVector2FromLua(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_baseClipRegion(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The region is a Vector4 and is written and read with the Vector4 helpers.
			LuaStatic.WriteVector4ToLua(L, self.baseClipRegion);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_baseClipRegion(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.baseClipRegion = LuaStatic.ReadVector4FromLua(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_finalClipRegion(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Read-only; only baseClipRegion can be set from Lua.
			LuaStatic.WriteVector4ToLua(L, self.finalClipRegion);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_clipSoftness(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.WriteVector2ToLua(L, self.clipSoftness);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_clipSoftness(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Replaces the whole softness vector in one assignment.
			self.clipSoftness = LuaStatic.ReadVector2FromLua(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_localCorners(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Builds a 1-based Lua array. For the first corner the stack goes [t, v], then [t, v,
			// 1], then lua_insert makes it [t, 1, v], and lua_settable stores t[1] = v and leaves
			// [t].
			int index = 0;
			LuaDLL.lua_newtable(L);
			foreach(Vector3 o in self.localCorners)
			{
				LuaStatic.WriteVector3ToLua(L, o);
				index++;
				// The index is incremented before it is pushed, so keys start at 1 as Lua arrays
				// expect.
				LuaDLL.lua_pushnumber(L, index);
				// lua_insert moves the key under the vector, so settable finds table, key and
				// value at -3, -2 and -1.
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);					
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldCorners(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int index = 0;
			// Same 1-based array construction as get_localCorners, with the table left alone on
			// the stack as the single result.
			LuaDLL.lua_newtable(L);
			foreach(Vector3 o in self.worldCorners)
			{
				LuaStatic.WriteVector3ToLua(L, o);
				index++;
				LuaDLL.lua_pushnumber(L, index);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);					
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_root(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A null root pushes the empty-type placeholder; otherwise the object is tagged with
			// the fixed type name "UIRoot".
			if (self.root == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					LuaStatic.addGameObject2Lua(L, self.root, "UIRoot");
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetSides(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Slot 2 is optional: nil gives a null relativeTo. A non-nil value is cast directly,
			// so an object of another type makes the cast throw instead of becoming null.
			Transform relativeTo = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				relativeTo = (Transform)Funcs.GetObj(L,2);
			}else{
				relativeTo = null;
			}
			// The returned array is copied element by element into a new 1-based Lua table below.
			Vector3[] ret = self.GetSides(relativeTo);
			int index = 0;
			LuaDLL.lua_newtable(L);
			foreach(Vector3 o in ret)
			{
				LuaStatic.WriteVector3ToLua(L, o);
				index++;
				LuaDLL.lua_pushnumber(L, index);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);					
			}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Invalidate(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean gives false for a missing argument, so Invalidate() from Lua behaves
			// like Invalidate(false).
			bool includeChildren = false;
			includeChildren = LuaDLL.lua_toboolean(L, 2);
			self.Invalidate(includeChildren);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateFinalAlpha(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int frameID = 0;
			// A non-numeric frame argument becomes 0 before it is passed on; the float result is
			// pushed as a Lua number.
			frameID = LuaDLL.lua_tointeger(L, 2);
			float ret = self.CalculateFinalAlpha(frameID);
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetRect(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Slots 2 to 5 hold x, y, width and height in that order; any missing one reads as 0.
			float x = 0;
			x = (float)LuaDLL.lua_tonumber(L, 2);
			float y = 0;
			y = (float)LuaDLL.lua_tonumber(L, 3);
			float width = 0;
			width = (float)LuaDLL.lua_tonumber(L, 4);
			float height = 0;
			height = (float)LuaDLL.lua_tonumber(L, 5);
			self.SetRect((float)x, (float)y, (float)width, (float)height);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int IsVisibleRect(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Lua dispatches by table key, so the four-point overload of IsVisible gets its own
			// name; the points come from slots 2 to 5.
			Vector3 a;
		    a = new Vector3();
			a = LuaStatic.ReadVector3FromLua(L, 2);
			Vector3 b;
		    b = new Vector3();
			b = LuaStatic.ReadVector3FromLua(L, 3);
			Vector3 c;
		    c = new Vector3();
			c = LuaStatic.ReadVector3FromLua(L, 4);
			Vector3 d;
		    d = new Vector3();
			d = LuaStatic.ReadVector3FromLua(L, 5);
			bool ret = self.IsVisible(a, b, c, d);
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int IsVisiblePoint(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Vector3 worldPos;
		    worldPos = new Vector3();
			// Single-point overload of IsVisible, registered as IsVisiblePoint.
			worldPos = LuaStatic.ReadVector3FromLua(L, 2);
			bool ret = self.IsVisible(worldPos);
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int IsVisibleWidget(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Widget overload of IsVisible. A nil slot 2 passes null, and a non-nil value is cast
			// directly to UIWidget.
			UIWidget w = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				w = (UIWidget)Funcs.GetObj(L,2);
			}else{
				w = null;
			}
			bool ret = self.IsVisible(w);
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Affects(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same optional-widget read as IsVisibleWidget; the boolean result is pushed as the
			// single return value.
			UIWidget w = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				w = (UIWidget)Funcs.GetObj(L,2);
			}else{
				w = null;
			}
			bool ret = self.Affects(w);
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetDirty(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Takes no arguments besides the receiver and pushes nothing.
			self.SetDirty();
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ParentHasChanged(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pass-through with no arguments; returns 0 results.
			self.ParentHasChanged();
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SortWidgets(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pass-through with no arguments; returns 0 results.
			self.SortWidgets();
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int FindDrawCall(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIWidget w = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				w = (UIWidget)Funcs.GetObj(L,2);
			}else{
				w = null;
			}
			UIDrawCall ret = self.FindDrawCall(w);
			// The default type tag is the draw call's runtime class name, or empty when nothing
			// was found.
			string type = ret == null ? string.Empty : ret.GetType().Name;
			// An optional slot 3 overrides the type tag. lua_isstring is also true for numbers, so
			// passing 5 makes the tag "5".
			if(LuaDLL.lua_isstring(L,3))
			{
				type = LuaDLL.lua_tostring(L,3);
			}
			// Exactly one value is pushed in both branches; a missing draw call becomes the
			// empty-type placeholder.
			if (ret == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					LuaStatic.addGameObject2Lua(L, ret, type);
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int AddWidget(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIWidget w = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				w = (UIWidget)Funcs.GetObj(L,2);
			}else{
				w = null;
			}
			// Pushes nothing; any result of the panel call is not returned to Lua.
			self.AddWidget(w);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveWidget(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UIWidget w = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				w = (UIWidget)Funcs.GetObj(L,2);
			}else{
				w = null;
			}
			// Mirrors AddWidget: slot 2 is the widget, and nil passes null through.
			self.RemoveWidget(w);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Refresh(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Pass-through with no arguments; returns 0 results.
			self.Refresh();
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CalculateConstrainOffset(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Arguments 2 and 3 are the min and max corners. Each read overwrites its
			// default value before it is used.
			Vector2 min;
		    min = new Vector2();
			min = LuaStatic.ReadVector2FromLua(L, 2);
			Vector2 max;
		    max = new Vector2();
			max = LuaStatic.ReadVector2FromLua(L, 3);
			// The Vector3 offset is pushed as the single result.
			Vector3 ret = self.CalculateConstrainOffset(min, max);
			LuaStatic.WriteVector3ToLua(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ConstrainTargetToBounds(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Slot 2 is the target transform, with nil passed through as null; slot 3 is the
			// immediate flag, false when absent.
			Transform target = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				target = (Transform)Funcs.GetObj(L,2);
			}else{
				target = null;
			}
			bool immediate = false;
			immediate = LuaDLL.lua_toboolean(L, 3);
			bool ret = self.ConstrainTargetToBounds(target, immediate);
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Find(IntPtr L)
		{
			// Static: slot 1 is the transform to search from, not a panel, so there is no receiver
			// guard.
			Transform trans = null;
			if(!LuaDLL.lua_isnil(L, 1))
			{
				trans = (Transform)Funcs.GetObj(L,1);
			}else{
				trans = null;
			}
			UIPanel ret = UIPanel.Find(trans);
			// Slot 2 may override the type tag for the returned panel, using the same lua_isstring
			// rule as FindDrawCall.
			string type = ret == null ? string.Empty : ret.GetType().Name;
			if(LuaDLL.lua_isstring(L,2))
			{
				type = LuaDLL.lua_tostring(L,2);
			}
			if (ret == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					LuaStatic.addGameObject2Lua(L, ret, type);
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int FindEx(IntPtr L)
		{
			Transform trans = null;
			if(!LuaDLL.lua_isnil(L, 1))
			{
				trans = (Transform)Funcs.GetObj(L,1);
			}else{
				trans = null;
			}
			bool createIfMissing = false;
			// FindEx adds createIfMissing in slot 2, so its optional type tag moves to slot 3.
			createIfMissing = LuaDLL.lua_toboolean(L, 2);
			UIPanel ret = UIPanel.Find(trans, createIfMissing);
			string type = ret == null ? string.Empty : ret.GetType().Name;
			if(LuaDLL.lua_isstring(L,3))
			{
				type = LuaDLL.lua_tostring(L,3);
			}
			if (ret == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					LuaStatic.addGameObject2Lua(L, ret, type);
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int FindByLayer(IntPtr L)
		{
			Transform trans = null;
			if(!LuaDLL.lua_isnil(L, 1))
			{
				trans = (Transform)Funcs.GetObj(L,1);
			}else{
				trans = null;
			}
			bool createIfMissing = false;
			createIfMissing = LuaDLL.lua_toboolean(L, 2);
			int layer = 0;
			// FindByLayer takes the layer from slot 3, which is 0 if it is missing, so its type
			// tag moves to slot 4.
			layer = LuaDLL.lua_tointeger(L, 3);
			UIPanel ret = UIPanel.Find(trans, createIfMissing, layer);
			string type = ret == null ? string.Empty : ret.GetType().Name;
			if(LuaDLL.lua_isstring(L,4))
			{
				type = LuaDLL.lua_tostring(L,4);
			}
			if (ret == null){
				    LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}else{
					LuaStatic.addGameObject2Lua(L, ret, type);
				}
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetViewSize(IntPtr L)
		{
			UIPanel self=Funcs.GetObj(L,1) as UIPanel;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The Vector2 size is pushed as the single result.
			Vector2 ret = self.GetViewSize();
			LuaStatic.WriteVector2ToLua(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CompareFunc(IntPtr L)
		{
			// Static comparison: both panels are optional, nil passes null, and the integer result
			// is pushed as is.
			UIPanel left = null;
			if(!LuaDLL.lua_isnil(L, 1))
			{
				left = (UIPanel)Funcs.GetObj(L,1);
			}else{
				left = null;
			}
			UIPanel right = null;
			if(!LuaDLL.lua_isnil(L, 2))
			{
				right = (UIPanel)Funcs.GetObj(L,2);
			}else{
				right = null;
			}
			int ret = UIPanel.CompareFunc(left, right);
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Uses the raw userdata address in slot 1 as the dictionary key, without going through
			// Funcs.GetObj.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UIPanel self = null;
			object o = null;
			// A found entry pushes whether the stored object compares equal to null. An address
			// with no entry pushes true, so an unknown handle reads as nil.
			if(objs.TryGetValue(p.ToInt64(), out o)){
				self=(UIPanel)o;
				LuaDLL.lua_pushboolean(L, self == null);
			}else{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}
		public static void Register(IntPtr L)
        {
            // Leaves the new method table on top of the stack. Each push and setfield pair below
            // adds one field and leaves the stack depth unchanged.
            LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_showInPanelTool));
			LuaDLL.lua_setfield(L, -2, "get_showInPanelTool");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_showInPanelTool));
			LuaDLL.lua_setfield(L, -2, "set_showInPanelTool");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_generateNormals));
			LuaDLL.lua_setfield(L, -2, "get_generateNormals");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_generateNormals));
			LuaDLL.lua_setfield(L, -2, "set_generateNormals");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_widgetsAreStatic));
			LuaDLL.lua_setfield(L, -2, "get_widgetsAreStatic");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_widgetsAreStatic));
			LuaDLL.lua_setfield(L, -2, "set_widgetsAreStatic");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cullWhileDragging));
			LuaDLL.lua_setfield(L, -2, "get_cullWhileDragging");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cullWhileDragging));
			LuaDLL.lua_setfield(L, -2, "set_cullWhileDragging");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_alwaysOnScreen));
			LuaDLL.lua_setfield(L, -2, "get_alwaysOnScreen");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_alwaysOnScreen));
			LuaDLL.lua_setfield(L, -2, "set_alwaysOnScreen");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_anchorOffset));
			LuaDLL.lua_setfield(L, -2, "get_anchorOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_anchorOffset));
			LuaDLL.lua_setfield(L, -2, "set_anchorOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_renderQueue));
			LuaDLL.lua_setfield(L, -2, "get_renderQueue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_renderQueue));
			LuaDLL.lua_setfield(L, -2, "set_renderQueue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_startingRenderQueue));
			LuaDLL.lua_setfield(L, -2, "get_startingRenderQueue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_startingRenderQueue));
			LuaDLL.lua_setfield(L, -2, "set_startingRenderQueue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_nextUnusedDepth));
			LuaDLL.lua_setfield(L, -2, "get_nextUnusedDepth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_canBeAnchored));
			LuaDLL.lua_setfield(L, -2, "get_canBeAnchored");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_alpha));
			LuaDLL.lua_setfield(L, -2, "get_alpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_alpha));
			LuaDLL.lua_setfield(L, -2, "set_alpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_depth));
			LuaDLL.lua_setfield(L, -2, "get_depth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_depth));
			LuaDLL.lua_setfield(L, -2, "set_depth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sortingOrder));
			LuaDLL.lua_setfield(L, -2, "get_sortingOrder");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_sortingOrder));
			LuaDLL.lua_setfield(L, -2, "set_sortingOrder");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
			LuaDLL.lua_setfield(L, -2, "get_width");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
			LuaDLL.lua_setfield(L, -2, "get_height");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_halfPixelOffset));
			LuaDLL.lua_setfield(L, -2, "get_halfPixelOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_usedForUI));
			LuaDLL.lua_setfield(L, -2, "get_usedForUI");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_drawCallOffset));
			LuaDLL.lua_setfield(L, -2, "get_drawCallOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clipping));
			LuaDLL.lua_setfield(L, -2, "get_clipping");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_clipping));
			LuaDLL.lua_setfield(L, -2, "set_clipping");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_parentPanel));
			LuaDLL.lua_setfield(L, -2, "get_parentPanel");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clipCount));
			LuaDLL.lua_setfield(L, -2, "get_clipCount");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasClipping));
			LuaDLL.lua_setfield(L, -2, "get_hasClipping");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hasCumulativeClipping));
			LuaDLL.lua_setfield(L, -2, "get_hasCumulativeClipping");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clipOffset));
			LuaDLL.lua_setfield(L, -2, "get_clipOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_clipOffset));
			LuaDLL.lua_setfield(L, -2, "set_clipOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_baseClipRegion));
			LuaDLL.lua_setfield(L, -2, "get_baseClipRegion");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_baseClipRegion));
			LuaDLL.lua_setfield(L, -2, "set_baseClipRegion");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_finalClipRegion));
			LuaDLL.lua_setfield(L, -2, "get_finalClipRegion");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clipSoftness));
			LuaDLL.lua_setfield(L, -2, "get_clipSoftness");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_clipSoftness));
			LuaDLL.lua_setfield(L, -2, "set_clipSoftness");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localCorners));
			LuaDLL.lua_setfield(L, -2, "get_localCorners");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_worldCorners));
			LuaDLL.lua_setfield(L, -2, "get_worldCorners");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_root));
			LuaDLL.lua_setfield(L, -2, "get_root");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetSides));
			LuaDLL.lua_setfield(L, -2, "GetSides");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Invalidate));
			LuaDLL.lua_setfield(L, -2, "Invalidate");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateFinalAlpha));
			LuaDLL.lua_setfield(L, -2, "CalculateFinalAlpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetRect));
			LuaDLL.lua_setfield(L, -2, "SetRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(IsVisibleRect));
			LuaDLL.lua_setfield(L, -2, "IsVisibleRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(IsVisiblePoint));
			LuaDLL.lua_setfield(L, -2, "IsVisiblePoint");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(IsVisibleWidget));
			LuaDLL.lua_setfield(L, -2, "IsVisibleWidget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Affects));
			LuaDLL.lua_setfield(L, -2, "Affects");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetDirty));
			LuaDLL.lua_setfield(L, -2, "SetDirty");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ParentHasChanged));
			LuaDLL.lua_setfield(L, -2, "ParentHasChanged");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SortWidgets));
			LuaDLL.lua_setfield(L, -2, "SortWidgets");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FindDrawCall));
			LuaDLL.lua_setfield(L, -2, "FindDrawCall");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddWidget));
			LuaDLL.lua_setfield(L, -2, "AddWidget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveWidget));
			LuaDLL.lua_setfield(L, -2, "RemoveWidget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Refresh));
			LuaDLL.lua_setfield(L, -2, "Refresh");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CalculateConstrainOffset));
			LuaDLL.lua_setfield(L, -2, "CalculateConstrainOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ConstrainTargetToBounds));
			LuaDLL.lua_setfield(L, -2, "ConstrainTargetToBounds");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Find));
			LuaDLL.lua_setfield(L, -2, "Find");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FindEx));
			LuaDLL.lua_setfield(L, -2, "FindEx");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FindByLayer));
			LuaDLL.lua_setfield(L, -2, "FindByLayer");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetViewSize));
			LuaDLL.lua_setfield(L, -2, "GetViewSize");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CompareFunc));
			LuaDLL.lua_setfield(L, -2, "CompareFunc");
			 // get_isnil is stored in the same table as the property accessors, so Lua looks it up
			 // by name like any other member.
			 LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
			// Maps the Lua name "unbind" to LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// Stack [T] becomes [T, T], and setglobal pops the copy, so mtUIPanel refers to the
			// method table while T stays on the stack.
			LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIPanel");
			// Stack goes [T, P], then [T, P, T]; setfield stores P.__index = T and leaves [T, P],
			// and setglobal pops P into mtpUIPanel.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIPanel");
			// Pops T, leaving the stack as it was before Register ran.
			LuaDLL.lua_pop(L,1);
        }
        public static void SetMtLink(IntPtr L)
        {
            // Stack [T, R]; lua_setmetatable pops R and makes it T's metatable, so names missing
            // from T are looked up through mtpUIRect. This needs Register to have set mtUIPanel
            // first.
            LuaDLL.lua_getglobal(L, "mtUIPanel");
            LuaDLL.lua_getglobal(L, "mtpUIRect");
            LuaDLL.lua_setmetatable(L, -2);
            // New table M gets name = "UIPanel" and __gc = LuaStatic.GameObjectGC; the stack is
            // now [T, M].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIPanel");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack becomes [T, M, N, f], where N is a new empty table and f is the global
            // createcstable.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue(-4) reaches three slots lower as the stack grows, copying T, then M,
            // then N, so the call receives f(T, M, N).
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // With 3 arguments and 0 results, a successful pcall pops f and its arguments, leaving
            // [T, M, N].
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops N and sets it as M's metatable, leaving [T, M].
            LuaDLL.lua_setmetatable(L, -2);
            // Publishes M as the global UIPanel and pops it, leaving [T].
            LuaDLL.lua_setglobal(L, "UIPanel");
            // Pops T, so a successful SetMtLink leaves the stack depth unchanged.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
