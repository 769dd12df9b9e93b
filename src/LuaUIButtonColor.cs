/*
 * Exposes a UIButtonColor component to Lua: every static function here is a Lua C function that
 * takes its target from stack slot 1 and any argument from slot 2 or 3. Properties are split into
 * get_ and set_ pairs, with wrappers that forward to ResetDefaultColor, SetState and UpdateColor,
 * and an existence check, get_isnil. Register must run first. It publishes the functions as the
 * global method table mtUIButtonColor, plus a proxy mtpUIButtonColor whose __index points at that
 * table. SetMtLink then chains the method table to mtpUIWidgetContainer and publishes the global
 * class table UIButtonColor through the Lua function createcstable.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface
{
	public class LuaUIButtonColor
	{
		/// <summary>
		/// This is the same dictionary instance as LuaStatic.objs, so lookups here see the shared
		/// registry's current contents; get_isnil keys it by userdata address converted with
		/// ToInt64.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Each wrapper returns how many values it leaves on the Lua stack: getters push one result
		/// and return 1, and setters push nothing and return 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_state(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			// If slot 1 is missing or is not a UIButtonColor, the as cast yields null. The wrapper
			// then reports "nullobj call" through LuaStatic.traceback and raises a Lua error
			// instead of touching the component. Every wrapper except get_isnil repeats this
			// guard.
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The enum crosses to Lua as its underlying integer, so Lua code compares against raw
			// numbers.
			LuaDLL.lua_pushinteger(L, (int)(obj.state));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_state(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The slot-2 integer is cast straight to the enum. Standard Lua reads a non-number as
			// 0, so set_state(obj, "x") stores (State)0.
			obj.state = (UIButtonColor.State)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_defaultColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.defaultColor, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_defaultColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Passing nil resets the colour rather than raising: new Color() is the zeroed struct
			// (0, 0, 0, 0). hover, pressed and disabledColor follow the same rule.
			if(!LuaDLL.lua_isnil(L, 2))
			{
				obj.defaultColor = (Color)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.defaultColor = new Color();
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_isEnabled(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, obj.isEnabled);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_isEnabled(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Lua truthiness applies: only nil and false give false, so passing 0 enables the
			// button.
			obj.isEnabled = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_tweenTarget(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A missing tweenTarget is still pushed, with an empty type name, so Lua receives one
			// result in either case.
			if (obj.tweenTarget == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, obj.tweenTarget, "GameObject");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_tweenTarget(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L, 2))
			{
				// A non-nil slot 2 must hold a GameObject, since the direct cast throws
				// InvalidCastException for any other object; nil clears the target.
				obj.tweenTarget = (GameObject)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.tweenTarget = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_hover(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.hover, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_hover(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L, 2))
			{
				obj.hover = (Color)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.hover = new Color();
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_pressed(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.pressed, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_pressed(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L, 2))
			{
				obj.pressed = (Color)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.pressed = new Color();
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_disabledColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.disabledColor, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_disabledColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if(!LuaDLL.lua_isnil(L, 2))
			{
				obj.disabledColor = (Color)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.disabledColor = new Color();
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_duration(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The float duration is widened to a Lua number and set_duration narrows it back, so a
			// value keeps only float precision; for example, 0.1 comes back as about 0.100000001.
			LuaDLL.lua_pushnumber(L, obj.duration);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_duration(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.duration = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int ResetDefaultColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.ResetDefaultColor();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int SetState(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Both defaults are overwritten at once. A missing slot 3 reads as false, so
			// SetState(obj, s) switches state without the instant flag.
			UIButtonColor.State _state = UIButtonColor.State.Normal;
			_state = (UIButtonColor.State)LuaDLL.lua_tointeger(L, 2);
			bool _instant = false;
			_instant = LuaDLL.lua_toboolean(L, 3);
			obj.SetState(_state, _instant);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int UpdateColor(IntPtr L)
		{
			UIButtonColor obj = Funcs.GetObj(L, 1) as UIButtonColor;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			bool _instant = false;
			_instant = LuaDLL.lua_toboolean(L, 2);
			obj.UpdateColor(_instant);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_isnil(IntPtr L)
		{
			// This needs no guard, because it does not resolve slot 1 through Funcs.GetObj. It
			// looks up the raw userdata address in objs and pushes true when there is no entry;
			// otherwise it pushes whether the stored object compares equal to null.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UIButtonColor obj = null;
			object o = null;
			if (objs.TryGetValue(p.ToInt64(), out o))
			{
				obj = (UIButtonColor)o;
				LuaDLL.lua_pushboolean(L, obj == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each setfield pops the function just pushed and stores it under its name in the
			// table at -2, leaving the table on top; unbind maps to
			// LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_state));
			LuaDLL.lua_setfield(L, -2, "get_state");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_state));
			LuaDLL.lua_setfield(L, -2, "set_state");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultColor));
			LuaDLL.lua_setfield(L, -2, "get_defaultColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultColor));
			LuaDLL.lua_setfield(L, -2, "set_defaultColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isEnabled));
			LuaDLL.lua_setfield(L, -2, "get_isEnabled");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_isEnabled));
			LuaDLL.lua_setfield(L, -2, "set_isEnabled");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_tweenTarget));
			LuaDLL.lua_setfield(L, -2, "get_tweenTarget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_tweenTarget));
			LuaDLL.lua_setfield(L, -2, "set_tweenTarget");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hover));
			LuaDLL.lua_setfield(L, -2, "get_hover");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hover));
			LuaDLL.lua_setfield(L, -2, "set_hover");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pressed));
			LuaDLL.lua_setfield(L, -2, "get_pressed");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pressed));
			LuaDLL.lua_setfield(L, -2, "set_pressed");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_disabledColor));
			LuaDLL.lua_setfield(L, -2, "get_disabledColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_disabledColor));
			LuaDLL.lua_setfield(L, -2, "set_disabledColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_duration));
			LuaDLL.lua_setfield(L, -2, "get_duration");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_duration));
			LuaDLL.lua_setfield(L, -2, "set_duration");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ResetDefaultColor));
			LuaDLL.lua_setfield(L, -2, "ResetDefaultColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetState));
			LuaDLL.lua_setfield(L, -2, "SetState");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UpdateColor));
			LuaDLL.lua_setfield(L, -2, "UpdateColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// setglobal consumes this copy, so the method table stays on the stack for the proxy
			// built next.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIButtonColor");
			LuaDLL.lua_newtable(L);
			// The stack is now method table, new table. The method table becomes the new table's
			// __index, and the new table is published as mtpUIButtonColor; the final pop then
			// removes the method table.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIButtonColor");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// Both this class's Register and the UIWidgetContainer binding must already have
			// published their globals. With mtpUIWidgetContainer as metatable, any name missing
			// from mtUIButtonColor resolves through that proxy's __index. If that global is nil,
			// lua_setmetatable clears the metatable instead.
			LuaDLL.lua_getglobal(L, "mtUIButtonColor");

			LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");

			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIButtonColor");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// The stack is method table, class table, empty table, createcstable. Each
			// pushvalue(-4) copies the next of those three because the previous push shifted them
			// down one place, so this calls createcstable(method table, class table, empty table)
			// and keeps no results.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The empty table passed to createcstable becomes the class table's metatable. The
			// class table is then stored as global UIButtonColor, and the last pop removes the
			// method table, leaving the stack balanced.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIButtonColor");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
