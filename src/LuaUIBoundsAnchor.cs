/*
 * Exposes the fields of a bounds anchor component to Lua as paired get_/set_ callbacks. Each
 * callback reads the receiver from argument 1 and raises a Lua error when that value is not a
 * UIBoundsAnchor. Object fields are pushed through LuaStatic.addGameObject2Lua under a fixed type
 * name, enums cross as plain integers, and Vector2 fields go through the LuaStatic read and write
 * helpers. Register builds the method table and publishes mtUIBoundsAnchor and mtpUIBoundsAnchor.
 * SetMtLink, run afterwards, chains that table to the MonoBehaviour proxy and publishes the global
 * UIBoundsAnchor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using LuaInterface;
using ObjType = System.Int32;

namespace LuaInterface
{
	public class LuaUIBoundsAnchor
	{
		public LuaUIBoundsAnchor ()
		{
		}
		
		/// <summary>
		/// Refers to the same dictionary object as LuaStatic.objs, so this binding shares one
		/// address-keyed registry with every other binding that reads it.
		/// </summary>
		public readonly static Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_uiCamera(IntPtr L) { 
			// The as-cast turns a missing or wrongly typed receiver into null, which is reported
			// as a Lua error with a traceback instead of a C# exception.
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// An unset camera is pushed through the null path with an empty type name.
			if (self.@uiCamera == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				// The type name is fixed as "Camera" rather than taken from the runtime type.
				LuaStatic.addGameObject2Lua(L, self.@uiCamera, "Camera");
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_uiCamera(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Nil clears the field; any other value is cast explicitly, and that cast throws if
			// the object is not a Camera.
			if (!LuaDLL.lua_isnil(L, 2)) {
				self.@uiCamera = (UnityEngine.Camera)Funcs.GetObj(L, 2);
			} else {
				self.@uiCamera = null;
			}
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_container(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (self.@container == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				// The type name is fixed as "GameObject", whatever the stored object's runtime
				// type.
				LuaStatic.addGameObject2Lua(L, self.@container, "GameObject");
			}
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_container(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (!LuaDLL.lua_isnil(L, 2)) {
				// Same nil handling as set_uiCamera, but the cast requires a GameObject.
				self.@container = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
			} else {
				self.@container = null;
			}
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_side(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The enum reaches Lua as its underlying integer, so Lua code compares numbers, not
			// names.
			LuaDLL.lua_pushinteger(L, (int)self.@side);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_side(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The integer is cast to the enum without a range check, so any number is stored as
			// is, including 0 when the argument is missing or not numeric.
			self.@side = (UIBoundsAnchor.Side)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_boundsPivot(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int)self.@boundsPivot);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_boundsPivot(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same unchecked integer-to-enum cast, here into UIWidget.Pivot.
			self.@boundsPivot = (UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_runOnlyOnce(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.@runOnlyOnce);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_runOnlyOnce(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Lua truthiness applies: a missing argument, nil or false gives false, while 0 and an
			// empty string give true.
			self.@runOnlyOnce = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_relativeOffset(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The Vector2 is pushed by the shared LuaStatic writer; the callback returns 1, so the
			// caller receives one value.
			LuaStatic.WriteVector2ToLua(L, self.@relativeOffset);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_relativeOffset(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector2 v;
			v = new UnityEngine.Vector2();
			// Argument 2 is converted by LuaStatic.ReadVector2FromLua, and the whole Vector2 is
			// then assigned to the field.
			v = LuaStatic.ReadVector2FromLua(L, 2);
			self.@relativeOffset = v;
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_pixelOffset(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.WriteVector2ToLua(L, self.@pixelOffset);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_pixelOffset(IntPtr L) { 
			UIBoundsAnchor self = Funcs.GetObj(L, 1) as UIBoundsAnchor;
			if (self == null) {
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Uses the same conversion as set_relativeOffset, assigned directly without a local.
			self.@pixelOffset = LuaStatic.ReadVector2FromLua(L, 2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L) { 
			// Reads argument 1 as raw userdata, so this callback never raises the nullobj error,
			// even for a stale handle.
			System.IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
			UIBoundsAnchor obj = null;
			object temp;
			// Pushes true when the address is absent from objs or when the stored value compares
			// equal to null; an entry of another type makes the cast throw.
			if (objs.TryGetValue(ptr.ToInt64(), out temp) ) {
				obj = (UIBoundsAnchor)temp;
				LuaDLL.lua_pushboolean(L, (obj == null));
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}
		
		public static void Register(IntPtr L) {
			// Every accessor is stored in one method table under its Lua name, with the get_/set_
			// prefixes kept in the keys.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_uiCamera));
			LuaDLL.lua_setfield(L, -2, "get_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_uiCamera));
			LuaDLL.lua_setfield(L, -2, "set_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_container));
			LuaDLL.lua_setfield(L, -2, "get_container");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_container));
			LuaDLL.lua_setfield(L, -2, "set_container");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_side));
			LuaDLL.lua_setfield(L, -2, "get_side");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_side));
			LuaDLL.lua_setfield(L, -2, "set_side");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_boundsPivot));
			LuaDLL.lua_setfield(L, -2, "get_boundsPivot");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_boundsPivot));
			LuaDLL.lua_setfield(L, -2, "set_boundsPivot");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_runOnlyOnce));
			LuaDLL.lua_setfield(L, -2, "get_runOnlyOnce");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_runOnlyOnce));
			LuaDLL.lua_setfield(L, -2, "set_runOnlyOnce");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_relativeOffset));
			LuaDLL.lua_setfield(L, -2, "get_relativeOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_relativeOffset));
			LuaDLL.lua_setfield(L, -2, "set_relativeOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pixelOffset));
			LuaDLL.lua_setfield(L, -2, "get_pixelOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pixelOffset));
			LuaDLL.lua_setfield(L, -2, "set_pixelOffset");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// "unbind" is served by a shared LuaStatic callback, not by one defined in this class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");

			// S set current table to global 
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIBoundsAnchor");

			// s set current table to _Class.__index 
			LuaDLL.lua_newtable(L);
			// The proxy table's __index is set to the method table; after the proxy is popped into
			// its global, the last pop leaves the stack as it was on entry.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIBoundsAnchor");
			LuaDLL.lua_pop(L, 1);
		}
		
		public static void SetMtLink(IntPtr L) {
			// S set _Class parent to its droped class 
			LuaDLL.lua_getglobal(L, "mtUIBoundsAnchor");
			// Setting mtpMonoBehaviour as the metatable lets names missing from this table resolve
			// through the MonoBehaviour proxy.
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			// s create mt, that is metatable of userdata
			LuaDLL.lua_newtable(L);
			// This table becomes the userdata metatable, carrying the type name and a __gc hook
			// into LuaStatic.GameObjectGC.
			LuaDLL.lua_pushstring(L, "UIBoundsAnchor");
			LuaDLL.lua_setfield(L, -2, "name");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With the method table, userdata metatable and new table on the stack, each
            // pushvalue(-4) copies the next of the three, since every push moves the following one
            // to -4.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			// createcstable gets those three tables as arguments and is asked for no results.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The new table becomes the metatable of the userdata metatable, which is then
			// published as the global UIBoundsAnchor before the method table is popped.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIBoundsAnchor");
			LuaDLL.lua_pop(L, 1);

		}
	}
 }
