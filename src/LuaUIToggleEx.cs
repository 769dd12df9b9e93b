/*
 * Lets Lua scripts read and change UIToggleEx instances and their static list, current toggle and
 * active toggle per group. Each instance callback resolves the object at stack index 1 through the
 * dictionary it shares with LuaStatic, reads any new value at index 2, and returns how many
 * results it pushed. Register publishes the method table as mtUIToggleEx and an __index proxy for
 * it as mtpUIToggleEx. SetMtLink must run afterwards: it chains missing keys to
 * mtpUIWidgetContainer and publishes the global UIToggleEx table.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;

	public class LuaUIToggleEx
	{

		/// <summary>
		/// Points to the same dictionary instance as LuaStatic.objs, which is keyed by a userdata
		/// address as a 64-bit integer, so entries added through LuaStatic are visible here.
		/// </summary>
		public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

		/// <summary>
		/// Every instance accessor below follows this shape: index 1 must resolve to a UIToggleEx,
		/// or the message "nullobj call" goes to LuaStatic.traceback and a Lua error is raised.
		/// Getters push one value and return 1, and setters return 0.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_value(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				// In the Lua C API lua_error does not return, so the return that follows is only
				// there for the C# compiler.
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, obj.value);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_value(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// lua_toboolean follows Lua truthiness, where only nil and false give false, so 0 or
			// an empty string sets true and an omitted argument sets false.
			obj.value = LuaDLL.lua_toboolean(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isChecked(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, obj.isChecked);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_isChecked(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			obj.isChecked = LuaDLL.lua_toboolean(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_list(IntPtr L)
		{
			// This is a static property, so no self argument is read. It builds a fresh Lua array
			// from UIToggleEx.list with keys from 1, and a null entry still uses up its key, so
			// positions match the C# list.
			int num = 0;
			LuaDLL.lua_newtable(L);
			foreach (UIToggleEx o in UIToggleEx.list)
			{
				if (null == o)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, o, "UIToggleEx");
				}
				num++;
				// The stack holds the table and then the value. Pushing the key and inserting it
				// below the value gives table, key, value, so settable(-3) stores table[num] =
				// value and pops both; a two-item list ends as {[1]=a, [2]=b}.
				LuaDLL.lua_pushnumber(L, num);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_list(IntPtr L)
		{
			// The list is replaced before any element is read, so if a cast fails partway, the
			// list keeps only the entries read before it.
			UIToggleEx.list = new BetterList<UIToggleEx>();
			
			// The length comes from index 1, but each lookup uses -2 relative to the pushed key.
			// These are the same table only when it is the top of the stack, which means calling
			// with this single argument.
			int n = LuaDLL.lua_objlen(L, 1);

			for (int i = 0; i < n; i++)
			{
				UIToggleEx o = null;
				LuaDLL.lua_pushinteger(L, i + 1);
				LuaDLL.lua_gettable(L, -2);

				// A nil slot becomes a null entry. Any other value goes through an explicit cast,
				// which throws if it maps to a different type.
				if (!LuaDLL.lua_isnil(L, -1))
				{
					o = (UIToggleEx)Funcs.GetObj(L, -1);
				}
				else { o = null; }
				// Popping the fetched element puts the table back on top for the next lookup.
				LuaDLL.lua_pop(L, 1);
				UIToggleEx.list.Add(o);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_current(IntPtr L)
		{
			if (null == UIToggleEx.current)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, UIToggleEx.current, "UIToggleEx");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_current(IntPtr L)
		{
			// For this static setter the value is at index 1, not 2, and nil clears current.
			if (!LuaDLL.lua_isnil(L, 1))
			{
				UIToggleEx.current = (UIToggleEx)Funcs.GetObj(L, 1);
			}
			else
			{
				UIToggleEx.current = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_group(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushinteger(L, obj.group);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_group(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// lua_tointeger gives 0 for a value that is neither a number nor a numeric string.
			obj.group = LuaDLL.lua_tointeger(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_activeSprite(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (null == obj.activeSprite)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				// The object is wrapped under the declared field type name UIWidget, not its
				// runtime class name as GetActiveToggle uses.
				LuaStatic.addGameObject2Lua(L, obj.activeSprite, "UIWidget");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_activeSprite(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// nil clears the field; any other value is cast to UIWidget.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.activeSprite = (UIWidget)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.activeSprite = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_activeAnimation(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (null == obj.activeAnimation)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, obj.activeAnimation, "Animation");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_activeAnimation(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.activeAnimation = (UnityEngine.Animation)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.activeAnimation = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_inactiveSprite(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (null == obj.inactiveSprite)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, obj.inactiveSprite, "UIWidget");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_inactiveSprite(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.inactiveSprite = (UIWidget)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.inactiveSprite = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_inactiveAnimation(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (null == obj.inactiveAnimation)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, obj.inactiveAnimation, "Animation");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_inactiveAnimation(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.inactiveAnimation = (UnityEngine.Animation)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.inactiveAnimation = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_startsActive(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, obj.startsActive);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_startsActive(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			obj.startsActive = LuaDLL.lua_toboolean(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_instantTween(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, obj.instantTween);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_instantTween(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			obj.instantTween = LuaDLL.lua_toboolean(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_optionCanBeNone(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, obj.optionCanBeNone);

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_optionCanBeNone(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			obj.optionCanBeNone = LuaDLL.lua_toboolean(L, 2);

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_onChange(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// Lua receives a copy built the same way as in get_list, so changing the returned
			// table does not change obj.onChange.
			int num = 0;
			LuaDLL.lua_newtable(L);
			foreach (EventDelegate o in obj.onChange)
			{
				if (null == o)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, o, "EventDelegate");
				}
				num++;
				LuaDLL.lua_pushnumber(L, num);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_onChange(IntPtr L)
		{
			UIToggleEx obj = Funcs.GetObj(L, 1) as UIToggleEx;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The new list replaces the old one, so listeners are not merged: the Lua table
			// becomes the whole set, and an empty table clears it.
			obj.onChange = new System.Collections.Generic.List<EventDelegate>();

			// The same stack rule as set_list applies, with the table at index 2: pass exactly the
			// object and the table so that the table is on top.
			int n = LuaDLL.lua_objlen(L, 2);

			for (int i = 0; i < n; i++)
			{
				EventDelegate o = null;
				LuaDLL.lua_pushinteger(L, i + 1);
				LuaDLL.lua_gettable(L, -2);

				if (!LuaDLL.lua_isnil(L, -1))
				{
					o = (EventDelegate)Funcs.GetObj(L, -1);
				}
				else { o = null; }
				LuaDLL.lua_pop(L, 1);
				obj.onChange.Add(o);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetActiveToggle(IntPtr L)
		{
			// This is a static call. Index 1 is the group id, and an optional string at index 2
			// overrides the type name used for wrapping.
			int groupID = 0;
			groupID = LuaDLL.lua_tointeger(L, 1);

			UIToggleEx __cb_result = UIToggleEx.GetActiveToggle(groupID);

			// The default is the runtime class name. For example, GetActiveToggle(3) wraps the
			// result under its own class name, while GetActiveToggle(3, "UIWidget") wraps the same
			// object as UIWidget. lua_isstring also accepts numbers, which then become the name.
			string externTypeName = (__cb_result) == null ? string.Empty : __cb_result.GetType().Name;
			if (LuaDLL.lua_isstring(L, 2))
			{
				externTypeName = LuaDLL.lua_tostring(L, 2);
			}

			// A null result ignores any name passed and pushes the empty-name null wrapper.
			if (__cb_result == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, __cb_result, externTypeName);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// The answer comes from the shared dictionary alone. An unknown address gives true; a
			// known one gives whether the stored object equals null, compared through the
			// UIToggleEx type so that any equality operator it defines decides.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UIToggleEx so = null;
			object _o = null;
			
			if (objs.TryGetValue(p.ToInt64(), out _o))
			{
				so = (UIToggleEx)_o;
				LuaDLL.lua_pushboolean(L, null == so);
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
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_value));
			LuaDLL.lua_setfield(L, -2, "get_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_value));
			LuaDLL.lua_setfield(L, -2, "set_value");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isChecked));
			LuaDLL.lua_setfield(L, -2, "get_isChecked");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_isChecked));
			LuaDLL.lua_setfield(L, -2, "set_isChecked");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_list));
			LuaDLL.lua_setfield(L, -2, "get_list");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_list));
			LuaDLL.lua_setfield(L, -2, "set_list");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_current));
			LuaDLL.lua_setfield(L, -2, "get_current");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_current));
			LuaDLL.lua_setfield(L, -2, "set_current");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_group));
			LuaDLL.lua_setfield(L, -2, "get_group");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_group));
			LuaDLL.lua_setfield(L, -2, "set_group");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_activeSprite));
			LuaDLL.lua_setfield(L, -2, "get_activeSprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_activeSprite));
			LuaDLL.lua_setfield(L, -2, "set_activeSprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_activeAnimation));
			LuaDLL.lua_setfield(L, -2, "get_activeAnimation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_activeAnimation));
			LuaDLL.lua_setfield(L, -2, "set_activeAnimation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_inactiveSprite));
			LuaDLL.lua_setfield(L, -2, "get_inactiveSprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_inactiveSprite));
			LuaDLL.lua_setfield(L, -2, "set_inactiveSprite");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_inactiveAnimation));
			LuaDLL.lua_setfield(L, -2, "get_inactiveAnimation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_inactiveAnimation));
			LuaDLL.lua_setfield(L, -2, "set_inactiveAnimation");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_startsActive));
			LuaDLL.lua_setfield(L, -2, "get_startsActive");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_startsActive));
			LuaDLL.lua_setfield(L, -2, "set_startsActive");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_instantTween));
			LuaDLL.lua_setfield(L, -2, "get_instantTween");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_instantTween));
			LuaDLL.lua_setfield(L, -2, "set_instantTween");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_optionCanBeNone));
			LuaDLL.lua_setfield(L, -2, "get_optionCanBeNone");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_optionCanBeNone));
			LuaDLL.lua_setfield(L, -2, "set_optionCanBeNone");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_onChange));
			LuaDLL.lua_setfield(L, -2, "get_onChange");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_onChange));
			LuaDLL.lua_setfield(L, -2, "set_onChange");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetActiveToggle));
			LuaDLL.lua_setfield(L, -2, "GetActiveToggle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// unbind is served by LuaStatic.removeGameObjectFrameCache rather than by a callback
			// of this class.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The copy lets the method table become the global mtUIToggleEx while staying on the
			// stack. The next table gets __index set to it and becomes mtpUIToggleEx, so missing
			// keys route to these callbacks, and the final pop restores the stack as it was on
			// entry.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIToggleEx");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIToggleEx");
			LuaDLL.lua_pop(L, 1);			
		}
	
		public static void SetMtLink(IntPtr L)
		{
			// This needs Register to have run for this type and for UIWidgetContainer, since it
			// reads both globals. Making mtpUIWidgetContainer the metatable of mtUIToggleEx sends
			// keys not found here on to that type.
			LuaDLL.lua_getglobal(L, "mtUIToggleEx");
			LuaDLL.lua_getglobal(L, "mtpUIWidgetContainer");
			LuaDLL.lua_setmetatable(L, -2);
			// Above mtUIToggleEx, this table, called T here, gets a name field and an __gc field
			// set to LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIToggleEx");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// With the stack at mtUIToggleEx, T, a new table C and createcstable, each
			// pushvalue(-4) reaches past the values just pushed. The call therefore receives
			// mtUIToggleEx, T and C in that order and keeps no results.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// C is popped and becomes the metatable of T, T becomes the global UIToggleEx, and the
			// last pop drops mtUIToggleEx.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIToggleEx");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
