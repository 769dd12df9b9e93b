/*
 * Exposes UITextList members to Lua through static callbacks that take the widget from stack slot
 * 1. Each callback either pushes one value or writes the value from slot 2 into the widget.
 * Register collects the callbacks into one method table and publishes it as the global
 * mtUITextList, along with a proxy mtpUITextList whose __index is that table. SetMtLink must run
 * after Register and after the parent's registration, because it chains mtUITextList to
 * mtpMonoBehaviour and builds the global UITextList.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using Object = UnityEngine.Object;

namespace LuaInterface
{
	public class LuaUITextList
	{
		public LuaUITextList()
		{
		}

		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, keyed by userdata address, so
		/// get_isnil sees entries added anywhere through LuaStatic.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Lua getter that resolves the widget from slot 1 and raises a Lua error with a traceback
		/// when it cannot. Otherwise it pushes the label tagged "UILabel", or calls
		/// addGameObject2Lua with null and an empty type name when there is no label. The return
		/// value is the count of results left for Lua, which is 1 on every path.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_textLabel(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.textLabel == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.textLabel, "UILabel");
			return 1;

		}

		/// <summary>
		/// Lua setter where slot 1 is the widget and slot 2 the new label, and nil clears the
		/// field. It returns 0 because nothing is pushed back.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_textLabel(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// A non-nil value is cast directly rather than with as, so an object that is not a
			// UILabel throws InvalidCastException instead of being stored as null.
			if (!LuaDLL.lua_isnil(L, 2))
				obj.textLabel = (UILabel)Funcs.GetObj(L, 2);
			else
				obj.textLabel = null;
			return 0;

		}

		/// <summary>
		/// Same pattern as get_textLabel, with the result tagged "UIProgressBar".
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_scrollBar(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.scrollBar == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.scrollBar, "UIProgressBar");
			return 1;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_scrollBar(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Same nil-or-direct-cast rule as set_textLabel, here for UIProgressBar.
			if (!LuaDLL.lua_isnil(L, 2))
				obj.scrollBar = (UIProgressBar)Funcs.GetObj(L, 2);
			else
				obj.scrollBar = null;
			return 0;

		}

		/// <summary>
		/// Pushes the Style enum as its underlying integer, so Lua code compares style against
		/// numbers, not member names.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_style(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaDLL.lua_pushinteger(L, (int)obj.style);
							return 1;
		}


		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_style(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				// The integer is cast to Style without a range check, and C# accepts any int here,
				// so 7 becomes (Style)7 even if no member has that value.
				UITextList.Style arg0 = (UITextList.Style)LuaDLL.lua_tointeger(L, 2);
			{
				obj.style = arg0;
		}

			return 0;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_paragraphHistory(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaDLL.lua_pushinteger(L, obj.paragraphHistory);
							return 1;
		}


		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_paragraphHistory(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				// No bounds check is made here, so whatever integer slot 2 holds goes straight to
				// paragraphHistory.
				int arg0 = LuaDLL.lua_tointeger(L, 2);
			{
				obj.paragraphHistory = arg0;
		}

			return 0;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_scrollValue(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaDLL.lua_pushnumber(L, obj.scrollValue);
							return 1;
		}


		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_scrollValue(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				// lua_tonumber yields a double that is narrowed to float, so 0.1 reaches the
				// widget as about 0.100000001.
				float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
			{
				obj.scrollValue = arg0;
		}

			return 0;

		}

		/// <summary>
		/// Only a getter is registered for isValid, so Lua can read it but has no matching setter.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isValid(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null) 
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				LuaDLL.lua_pushboolean(L, obj.isValid);
							return 1;
		}


		}

		/// <summary>
		/// Method call from Lua that needs only the widget in slot 1 and pushes nothing.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Clear(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			{
				obj.Clear();
		}

			return 0;

		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Add(IntPtr L)
		{
			UITextList obj = Funcs.GetObj(L, 1) as UITextList;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				string arg0 = null;
				// Slot 2 is converted with lua_tostring and passed to Add unchanged.
				arg0 = LuaDLL.lua_tostring(L, 2);
			{
				obj.Add(arg0);
		}

			return 0;

		}

		/// <summary>
		/// Here p is the Lua state and L holds the userdata address read from slot 1, which serves
		/// as the key into objs. A found entry is cast to UITextList, so an entry of another type
		/// would throw InvalidCastException.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr p)
		{
			IntPtr L = LuaDLL.lua_touserdata(p, 1);
			UITextList obj = null;
			object o = null;
			if (objs.TryGetValue(L.ToInt64(), out o))
			{
				obj = (UITextList)o;
				// Under Unity's overloaded equality, a destroyed
				// widget still in objs reports true, as does a handle missing from objs.
				LuaDLL.lua_pushboolean(p, obj == null);
			}
			else
				LuaDLL.lua_pushboolean(p, true);
			return 1;
		}


		/// <summary>
		/// Builds the method table on the stack and stores each callback under its Lua name, with
		/// unbind mapped to LuaStatic.removeGameObjectFrameCache. It then sets global mtUITextList
		/// to that table and global mtpUITextList to a new table whose __index is it. The final pop
		/// leaves the stack as it was on entry.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_textLabel));
			LuaDLL.lua_setfield(L, -2, "get_textLabel");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_textLabel));
			LuaDLL.lua_setfield(L, -2, "set_textLabel");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_scrollBar));
			LuaDLL.lua_setfield(L, -2, "get_scrollBar");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_scrollBar));
			LuaDLL.lua_setfield(L, -2, "set_scrollBar");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_style));
			LuaDLL.lua_setfield(L, -2, "get_style");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_style));
			LuaDLL.lua_setfield(L, -2, "set_style");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_paragraphHistory));
			LuaDLL.lua_setfield(L, -2, "get_paragraphHistory");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_paragraphHistory));
			LuaDLL.lua_setfield(L, -2, "set_paragraphHistory");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_scrollValue));
			LuaDLL.lua_setfield(L, -2, "get_scrollValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_scrollValue));
			LuaDLL.lua_setfield(L, -2, "set_scrollValue");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isValid));
			LuaDLL.lua_setfield(L, -2, "get_isValid");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Clear));
			LuaDLL.lua_setfield(L, -2, "Clear");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Add));
			LuaDLL.lua_setfield(L, -2, "Add");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// Duplicates the method table so setglobal can consume the copy while the original
			// stays for the __index step.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUITextList");
			LuaDLL.lua_newtable(L);
			// Pushes the method table again; setfield pops it into the proxy's __index, leaving
			// the proxy on top for setglobal.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUITextList");
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Makes mtpMonoBehaviour the metatable of mtUITextList, so names missing here are looked
		/// up through MonoBehaviour's proxy, then publishes the global UITextList. If
		/// mtpMonoBehaviour is not yet defined, getglobal pushes nil and the method table gets no
		/// metatable.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUITextList");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);
			// Table M becomes the global UITextList and carries the type name plus
			// LuaStatic.GameObjectGC as its __gc handler.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UITextList");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			// With mtUITextList, M and the new table N on the stack, each pushvalue(-4) reaches
			// the next deeper slot as the stack grows. createcstable therefore receives
			// (mtUITextList, M, N) in that order, and pcall keeps no results.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// Sets N as M's metatable and pops N; setglobal then pops M, and the last pop removes
			// mtUITextList.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UITextList");

			LuaDLL.lua_pop(L, 1);

		}
	}
}
