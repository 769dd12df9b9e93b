/*
 * Exposes TweenAlpha components to Lua through static C callbacks that read their arguments from
 * the Lua stack and push their results back onto it. Each instance callback resolves its target
 * from stack slot 1 through Funcs.GetObj. Register builds a method table and stores it as the
 * global mtTweenAlpha, plus a prototype table mtpTweenAlpha whose __index points at it. SetMtLink
 * must run after Register and after mtpUITweener and createcstable exist. It chains the method
 * table under the UITweener prototype and publishes the Lua-facing global TweenAlpha.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;

	public class LuaTweenAlpha
	{
		/// <summary>
		/// The same dictionary instance as LuaStatic.objs, keyed by a userdata address converted to
		/// Int64. Only get_isnil reads it directly.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cachedRect(IntPtr L)
		{
			// Every instance callback starts this way. `as` yields null both for nil and for an
			// object of another type, and either case raises a Lua error with the traceback text
			// "nullobj call" before any field is touched.
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A missing rect is still pushed through addGameObject2Lua, with an empty type label,
			// so Lua always receives exactly one result. A present rect is labelled "UIRect".
			if (TweenAlpha.cachedRect == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenAlpha.cachedRect, "UIRect");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_alpha(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The float field is widened to a Lua number, and the callback returns one result.
			LuaDLL.lua_pushnumber(L, TweenAlpha.alpha);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_alpha(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tonumber gives 0 for a value that is neither a number nor a numeric string, so
			// such an argument sets the field to 0. The double is narrowed to float, and returning
			// 0 tells Lua there are no results.
			TweenAlpha.alpha = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushnumber(L, TweenAlpha.value);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			TweenAlpha.value = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_from(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushnumber(L, TweenAlpha.from);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_from(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			TweenAlpha.from = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_to(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushnumber(L, TweenAlpha.to);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_to(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			TweenAlpha.to = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{
			GameObject obj;
			// Begin is called statically, so it has no self check. Nil in slot 1 passes a null
			// GameObject; any other value is cast to GameObject.
			if (LuaDLL.lua_isnil(L, 1))
			{
				obj = null;
			}
			else
			{
				obj = (GameObject)Funcs.GetObj(L, 1);
			}
			float startAlpha = 0f;
			// Slots 2 and 3 are read as numbers and forwarded, in that order, as the two float
			// arguments of TweenAlpha.Begin.
			startAlpha = (float)LuaDLL.lua_tonumber(L, 2);
			float endAlpha = 0f;
			endAlpha = (float)LuaDLL.lua_tonumber(L, 3);
			TweenAlpha TweenAlpha = TweenAlpha.Begin(obj, (float)startAlpha, (float)endAlpha);
			// The binding label defaults to the runtime type name of the returned component, and a
			// string in slot 4 overrides it. lua_isstring also accepts numbers, so a number in
			// slot 4 becomes its string form. For example, Begin(go, 0, 1, "Fader") binds the
			// result under "Fader".
			string str = (!(TweenAlpha != null)) ? string.Empty : TweenAlpha.GetType().Name;
			if (LuaDLL.lua_isstring(L, 4))
			{
				str = LuaDLL.lua_tostring(L, 4);
			}
			// A null result is pushed with an empty label, so Lua still gets one value back.
			if (TweenAlpha == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, TweenAlpha, str);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetStartToCurrentValue(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The component does the work; this callback only checks self and returns no results.
			TweenAlpha.SetStartToCurrentValue();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetEndToCurrentValue(IntPtr L)
		{
			TweenAlpha TweenAlpha = Funcs.GetObj(L, 1) as TweenAlpha;
			if (TweenAlpha == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			TweenAlpha.SetEndToCurrentValue();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// get_isnil skips Funcs.GetObj and uses the raw userdata address in slot 1 as the objs
			// key. An unregistered address reports true; a registered one reports whether the
			// stored reference compares equal to null.
			IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
			TweenAlpha TweenAlpha = null;
			object val = null;
			if (objs.TryGetValue(ptr.ToInt64(), out val))
			{
				TweenAlpha = (TweenAlpha)val;
				LuaDLL.lua_pushboolean(L, null == TweenAlpha);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each function is pushed and then stored into the table at index -2 under its
			// Lua-visible name. "unbind" reuses LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cachedRect));
			LuaDLL.lua_setfield(L, -2, "get_cachedRect");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_alpha));
			LuaDLL.lua_setfield(L, -2, "get_alpha");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_alpha));
			LuaDLL.lua_setfield(L, -2, "set_alpha");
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
			// Stack trace: [T] becomes [T,T], and setglobal sets mtTweenAlpha = T, leaving [T].
			// newtable gives [T,P], and pushvalue(-2) gives [T,P,T]. setfield sets P.__index = T,
			// leaving [T,P]. setglobal sets mtpTweenAlpha = P, leaving [T], and the final pop
			// leaves the stack as it was on entry.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtTweenAlpha");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpTweenAlpha");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// lua_setmetatable pops the mtpUITweener value and makes it the metatable of the
			// method table T, chaining TweenAlpha's methods under UITweener's.
			LuaDLL.lua_getglobal(L, "mtTweenAlpha");
			LuaDLL.lua_getglobal(L, "mtpUITweener");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "TweenAlpha");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// Stack trace: [T,M,C,f]. Each pushvalue(-4) copies the entry four below the top,
			// which is T, then M, then C in turn, giving the call f(T,M,C). The pcall asks for 0
			// results, so it pops f and its arguments, leaving [T,M,C]. setmetatable(-2) then
			// makes C the metatable of M, leaving [T,M]. setglobal sets TweenAlpha = M, and the
			// pop drops T.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "TweenAlpha");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
