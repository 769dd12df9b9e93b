/*
 * Exposes a UIButtonColorExt component to Lua with the same calling pattern as the UIButtonColor
 * binding. Each Lua C function takes the component from slot 1, guards against a null or
 * mismatched object, and reads any argument from slot 2. Besides colour and duration accessors, it
 * converts the tweenTargets list to and from a 1-based Lua array and forwards OnPress and OnHover.
 * Register publishes the method table mtUIButtonColorExt and proxy mtpUIButtonColorExt. SetMtLink,
 * which must run afterwards, chains the method table to mtpMonoBehaviour and publishes the class
 * table UIButtonColorExt.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface
{
	public class LuaUIButtonColorExt
	{
		/// <summary>
		/// This is the same dictionary instance as LuaStatic.objs; get_isnil looks up userdata
		/// addresses in it.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_defaultColor(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			// A slot-1 value that is not a UIButtonColorExt becomes null here, and the wrapper
			// raises a Lua error after tracing "nullobj call"; every wrapper except get_isnil does
			// the same.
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
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// nil stores the zeroed Color (0, 0, 0, 0) instead of raising; hover and pressed
			// behave the same.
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
		static public int get_tweenTargets(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// For each element the value is pushed first and then its index, and lua_insert swaps
			// them so settable(-3) stores table[index] = value and pops both, keeping the new
			// table on top. Two targets give {[1] = first, [2] = second}, and null entries go
			// through addGameObject2Lua with an empty type name.
			int _i = 0;
			LuaDLL.lua_newtable(L);
			foreach(GameObject _data in obj.tweenTargets)
			{
				if (_data == null)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, _data, "GameObject");
				}
				_i = _i + 1;
				LuaDLL.lua_pushnumber(L, _i);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_tweenTargets(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The old list is replaced rather than appended to. lua_objlen gives the array length
			// of the slot-2 table, and gettable(-2) reaches that table only because it sits at the
			// stack top when exactly two arguments are passed.
			obj.tweenTargets = new System.Collections.Generic.List<GameObject>();
			int _ic = LuaDLL.lua_objlen(L, 2);
			for (int i = 0; i < _ic; ++i)
			{
				GameObject _data = null;
				LuaDLL.lua_pushinteger(L, i + 1);
				LuaDLL.lua_gettable(L, -2);
				// A nil element becomes a null entry, so the list gets one entry for each index
				// from 1 to _ic; the pop restores the table to -2 for the next pass.
				if(!LuaDLL.lua_isnil(L, -1))
				{
					_data = (GameObject)Funcs.GetObj(L, -1);
				}
				else
				{
					_data = null;
				}
				LuaDLL.lua_pop(L, 1);
				obj.tweenTargets.Add(_data);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_hover(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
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
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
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
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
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
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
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
		static public int get_duration(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushnumber(L, obj.duration);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int set_duration(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The Lua number is narrowed to float, so precision beyond float is lost.
			obj.duration = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int OnPress(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			bool _isPress = false;
			// The flag follows Lua truthiness, and a missing slot 2 reads as false; OnHover does
			// the same with its flag.
			_isPress = LuaDLL.lua_toboolean(L, 2);
			obj.OnPress(_isPress);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int OnHover(IntPtr L)
		{
			UIButtonColorExt obj = Funcs.GetObj(L, 1) as UIButtonColorExt;
			if (obj == null){
                LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			bool _isOver = false;
			_isOver = LuaDLL.lua_toboolean(L, 2);
			obj.OnHover(_isOver);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static public int get_isnil(IntPtr L)
		{
			// Instead of using the guard, this pushes true when the userdata address has no entry
			// in objs; otherwise it pushes whether the stored object compares equal to null.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UIButtonColorExt obj = null;
			object o = null;
			if (objs.TryGetValue(p.ToInt64(), out o))
			{
				obj = (UIButtonColorExt)o;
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
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultColor));
			LuaDLL.lua_setfield(L, -2, "get_defaultColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultColor));
			LuaDLL.lua_setfield(L, -2, "set_defaultColor");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_tweenTargets));
			LuaDLL.lua_setfield(L, -2, "get_tweenTargets");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_tweenTargets));
			LuaDLL.lua_setfield(L, -2, "set_tweenTargets");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hover));
			LuaDLL.lua_setfield(L, -2, "get_hover");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hover));
			LuaDLL.lua_setfield(L, -2, "set_hover");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pressed));
			LuaDLL.lua_setfield(L, -2, "get_pressed");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pressed));
			LuaDLL.lua_setfield(L, -2, "set_pressed");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_duration));
			LuaDLL.lua_setfield(L, -2, "get_duration");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_duration));
			LuaDLL.lua_setfield(L, -2, "set_duration");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(OnPress));
			LuaDLL.lua_setfield(L, -2, "OnPress");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(OnHover));
			LuaDLL.lua_setfield(L, -2, "OnHover");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// setglobal consumes this copy, leaving the method table on the stack to become the
			// proxy's __index; the final pop then removes it.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIButtonColorExt");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIButtonColorExt");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIButtonColorExt");

			// Names missing from mtUIButtonColorExt resolve through mtpMonoBehaviour's __index, so
			// the MonoBehaviour binding's Register must already have run.
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");

			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIButtonColorExt");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// The three pushvalue(-4) calls copy the method table, class table and empty table in
			// order, so this calls createcstable with those three and keeps no results. The empty
			// table then becomes the class table's metatable.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIButtonColorExt");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
