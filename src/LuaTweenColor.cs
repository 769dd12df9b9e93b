/*
 * Exposes TweenColor components to Lua through static C callbacks that exchange values over the
 * Lua stack. Every instance callback resolves its target from stack slot 1. Color values travel as
 * bindings labelled "Color" rather than as plain numbers. Register creates the method table
 * mtTweenColor and a prototype mtpTweenColor whose __index points at it. SetMtLink, which depends
 * on Register having run, chains that table under mtpUITweener and publishes the global
 * TweenColor.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class LuaTweenColor
	{
		/// <summary>
		/// The same dictionary instance as LuaStatic.objs, keyed by userdata address as Int64.
		/// get_isnil looks up entries here.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_color(IntPtr L)
		{
			// `as` turns both nil and a non-TweenColor object into null, and either raises a Lua
			// error with the traceback text "nullobj call" instead of reading the field.
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The Color is passed to addGameObject2Lua with the label "Color", so Lua receives a
			// Color binding.
			LuaStatic.addGameObject2Lua(L, TweenColor.color, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_color(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Nil assigns default(Color), with all four components 0. Any other value is cast to
			// Color, so slot 2 must resolve to a Color. The callback returns no results.
			if (LuaDLL.lua_isnil(L, 2))
			{
				TweenColor.color = default(Color);
			}
			else
			{
				TweenColor.color = (Color)Funcs.GetObj(L, 2);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenColor.value, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Follows the same nil-to-default rule as set_color; set_from and set_to do the same.
			if (LuaDLL.lua_isnil(L, 2))
			{
				TweenColor.value = default(Color);
			}
			else
			{
				TweenColor.value = (Color)Funcs.GetObj(L, 2);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_from(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenColor.from, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_from(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (LuaDLL.lua_isnil(L, 2))
			{
				TweenColor.from = default(Color);
			}
			else
			{
				TweenColor.from = (Color)Funcs.GetObj(L, 2);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_to(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenColor.to, "Color");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_to(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (LuaDLL.lua_isnil(L, 2))
			{
				TweenColor.to = default(Color);
			}
			else
			{
				TweenColor.to = (Color)Funcs.GetObj(L, 2);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{
			GameObject obj;
			// Begin is called statically, so it has no self check. Nil in slot 1 passes a null
			// GameObject.
			if (LuaDLL.lua_isnil(L, 1))
			{
				obj = null;
			}
			else
			{
				obj = (GameObject)Funcs.GetObj(L, 1);
			}
			float duration = 0f;
			// lua_tonumber yields 0 for a non-numeric slot 2. A nil slot 3 becomes a zeroed Color
			// rather than an error.
			duration = (float)LuaDLL.lua_tonumber(L, 2);
			Color toColor;
			if (LuaDLL.lua_isnil(L, 3))
			{
				toColor = default(Color);
			}
			else
			{
				toColor = (Color)Funcs.GetObj(L, 3);
			}
			TweenColor TweenColor = TweenColor.Begin(obj, (float)duration, toColor);
			// The binding label defaults to the runtime type name of the result, and a string or
			// number in slot 4 overrides it.
			string str = (!(TweenColor != null)) ? string.Empty : TweenColor.GetType().Name;
			if (LuaDLL.lua_isstring(L, 4))
			{
				str = LuaDLL.lua_tostring(L, 4);
			}
			// A null result is still pushed, with an empty label, so Lua receives one value.
			if (TweenColor == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenColor, str);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetStartToCurrentValue(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Delegates to the component and pushes nothing.
			TweenColor.SetStartToCurrentValue();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetEndToCurrentValue(IntPtr L)
		{
			TweenColor TweenColor = Funcs.GetObj(L, 1) as TweenColor;
			if (TweenColor == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			TweenColor.SetEndToCurrentValue();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Uses the raw userdata address in slot 1 as the objs key. A missing key reports true;
			// a present one reports whether the stored reference compares equal to null.
			IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
			TweenColor TweenColor = null;
			object val = null;
			if (objs.TryGetValue(ptr.ToInt64(), out val))
			{
				TweenColor = (TweenColor)val;
				LuaDLL.lua_pushboolean(L, null == TweenColor);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each callback is pushed and stored into the table at index -2 under its Lua name.
			// "unbind" maps to LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_color));
			LuaDLL.lua_setfield(L, -2, "get_color");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_color));
			LuaDLL.lua_setfield(L, -2, "set_color");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_value));
			LuaDLL.lua_setfield(L, -2, "get_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_value));
			LuaDLL.lua_setfield(L, -2, "set_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_from));
			LuaDLL.lua_setfield(L, -2, "get_from");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_from));
			LuaDLL.lua_setfield(L, -2, "set_from");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_to));
			LuaDLL.lua_setfield(L, -2, "get_to");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_to));
			LuaDLL.lua_setfield(L, -2, "set_to");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Begin));
			LuaDLL.lua_setfield(L, -2, "Begin");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetStartToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetEndToCurrentValue));
			LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// Stack trace: [T] becomes [T,T], and setglobal sets mtTweenColor = T, leaving [T].
			// newtable and pushvalue(-2) give [T,P,T]. setfield sets P.__index = T, leaving [T,P].
			// setglobal sets mtpTweenColor = P, and the pop leaves the stack as it was.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtTweenColor");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpTweenColor");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// Requires Register to have set mtTweenColor. The mtpUITweener value is popped and
			// becomes the metatable of that method table.
			LuaDLL.lua_getglobal(L, "mtTweenColor");
			LuaDLL.lua_getglobal(L, "mtpUITweener");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "TweenColor");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// Stack trace: [T,M,C,f]. The three pushvalue(-4) calls copy T, M and C in turn, so
			// the pcall runs f(T,M,C) and, with 0 results, leaves [T,M,C]. setmetatable(-2) makes
			// C the metatable of M, setglobal sets TweenColor = M, and the pop drops T.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "TweenColor");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
