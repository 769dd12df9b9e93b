/*
 * Lets Lua scripts reach a UIPlayTween component: the static current reference, its tween
 * settings, its onFinished delegate list and Play(forward). Each instance accessor takes the
 * component from stack slot 1 and raises a Lua error when it is absent. The two accessors for
 * current read no self and work on the static field instead. Register stores every function in the
 * mtUIPlayTween method table and a proxy mtpUIPlayTween whose __index points at it. SetMtLink runs
 * once those globals and mtpMonoBehaviour exist; it chains the method table to the MonoBehaviour
 * one and publishes the UIPlayTween global.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
	public class LuaUIPlayTween
	{
		/// <summary>
		/// Shares one dictionary with LuaStatic.objs; it maps each userdata address to the C#
		/// object behind it.
		/// </summary>
		public static readonly Dictionary<Int64, System.Object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_current(IntPtr L)
		{

			// current is static, so no self is read from the stack. A null current still goes
			// through addGameObject2Lua, with an empty type name.
			if(UIPlayTween.current == null)
			{
				LuaStatic.addGameObject2Lua(L, null, String.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, UIPlayTween.current, "UIPlayTween");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_current(IntPtr L)
		{
			

			// With no self argument, the new value sits in slot 1 rather than slot 2. nil clears
			// current, and any other value is cast straight to UIPlayTween, which throws if it is
			// another type.
			if(!LuaDLL.lua_isnil(L,1))
			{
				UIPlayTween.current = (UIPlayTween)(Funcs.GetObj(L,1));
			}
			else
			{
				UIPlayTween.current = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_tweenTarget(IntPtr L)
		{
			// A missing or wrongly typed slot 1 becomes null through the as-cast, which leads to a
			// traceback and a Lua error. Because lua_error never returns, the following return
			// only keeps the compiler satisfied.
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			if(o.tweenTarget == null)
			{
				LuaStatic.addGameObject2Lua(L, null, String.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.tweenTarget, "GameObject");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_tweenTarget(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			

			// nil maps to null. Anything else is cast directly to GameObject, so a value of
			// another type throws InvalidCastException.
			if(!LuaDLL.lua_isnil(L,2))
			{
				o.tweenTarget = (GameObject)(Funcs.GetObj(L,2));
			}
			else
			{
				o.tweenTarget = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_tweenGroup(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushinteger(L,o.tweenGroup);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_tweenGroup(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.tweenGroup = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_trigger(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// The enum fields trigger, playDirection, ifDisabledOnPlay and disableWhenFinished all
			// cross to Lua as their underlying integers, in both directions.
			LuaDLL.lua_pushinteger(L,(int)(o.trigger));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_trigger(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// The integer is cast as it stands. lua_tointeger gives 0 for a non-number, so a
			// missing argument stores the enum value 0.
			o.trigger = (AnimationOrTween.Trigger)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_playDirection(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushinteger(L,(int)(o.playDirection));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_playDirection(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.playDirection = (AnimationOrTween.Direction)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_resetOnPlay(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushboolean(L,o.resetOnPlay);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_resetOnPlay(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// lua_toboolean follows Lua truthiness, where only nil and false are false. Passing 0
			// or an empty string therefore sets resetOnPlay to true.
			o.resetOnPlay = LuaDLL.lua_toboolean(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_resetIfDisabled(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushboolean(L,o.resetIfDisabled);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_resetIfDisabled(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.resetIfDisabled = LuaDLL.lua_toboolean(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_ifDisabledOnPlay(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushinteger(L,(int)(o.ifDisabledOnPlay));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_ifDisabledOnPlay(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.ifDisabledOnPlay = (AnimationOrTween.EnableCondition)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_disableWhenFinished(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushinteger(L,(int)(o.disableWhenFinished));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_disableWhenFinished(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.disableWhenFinished = (AnimationOrTween.DisableCondition)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_includeChildren(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushboolean(L,o.includeChildren);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_includeChildren(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.includeChildren = LuaDLL.lua_toboolean(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_onFinished(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// Builds a fresh 1-based Lua array. For each item the stack goes from T, v to T, v, n;
			// lua_insert(-2) reorders it to T, n, v, so lua_settable(-3) stores T[n] = v and pops
			// both. For example, the second delegate lands at T[2]. Edits to this table do not
			// reach o.onFinished.
			int count = 0;
			LuaDLL.lua_newtable(L);
			foreach(var it in o.onFinished)
			{
				if(it == null)
				{
					LuaStatic.addGameObject2Lua(L, null, String.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, it, "EventDelegate");
				}
				count ++;
				LuaDLL.lua_pushnumber(L, count);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_onFinished(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// A new list is assigned rather than the old one cleared, so anything still holding
			// the previous list keeps its old contents.
			o.onFinished = new List<EventDelegate>();
			// The length comes from lua_objlen on the table in slot 2. For example, {d1, d2, d3}
			// gives 3, and entries 1 to 3 are copied in order.
			int count = LuaDLL.lua_objlen(L,2);
			for(int i = 0; i < count; i ++)
			{
				EventDelegate tip = null;
				// The table must be in slot 2 with nothing above it. After the key is pushed, the
				// table is at -2; lua_gettable replaces the key with table[i+1], and the pop
				// restores the stack. A nil element becomes a null entry, so the list length still
				// equals count.
				LuaDLL.lua_pushinteger(L, i+1);
				LuaDLL.lua_gettable(L, -2);
				if(!LuaDLL.lua_isnil(L, -1))
				{
					tip = (EventDelegate)(Funcs.GetObj(L,-1));
				}
				else
				{
					tip = null;
				}
				LuaDLL.lua_pop(L, 1);
				o.onFinished.Add(tip);
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Play(IntPtr L)
		{
			UIPlayTween o = Funcs.GetObj(L,1) as UIPlayTween;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			Boolean forward = false;
			// A missing second argument reads as false, so calling Play with only self passes
			// forward = false.
			forward = LuaDLL.lua_toboolean(L,2);
			o.Play(forward);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			System.IntPtr ptr = LuaDLL.lua_touserdata(L,1);
			UIPlayTween o = null;
			object v = null;
			// Slot 1's userdata address is the lookup key. An absent entry or a null value both
			// give true.
			if( objs.TryGetValue(ptr.ToInt64(),out v))
			{
				o = (UIPlayTween)v;
				LuaDLL.lua_pushboolean(L, o == null );	
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true );	
			}

			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Every function is stored as a field of the new table at -2, which stays at the top
			// as each lua_setfield pops its function. unbind is served by
			// LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_current));
			LuaDLL.lua_setfield(L,-2,"get_current");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_current));
			LuaDLL.lua_setfield(L,-2,"set_current");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_tweenTarget));
			LuaDLL.lua_setfield(L,-2,"get_tweenTarget");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_tweenTarget));
			LuaDLL.lua_setfield(L,-2,"set_tweenTarget");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_tweenGroup));
			LuaDLL.lua_setfield(L,-2,"get_tweenGroup");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_tweenGroup));
			LuaDLL.lua_setfield(L,-2,"set_tweenGroup");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_trigger));
			LuaDLL.lua_setfield(L,-2,"get_trigger");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_trigger));
			LuaDLL.lua_setfield(L,-2,"set_trigger");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_playDirection));
			LuaDLL.lua_setfield(L,-2,"get_playDirection");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_playDirection));
			LuaDLL.lua_setfield(L,-2,"set_playDirection");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_resetOnPlay));
			LuaDLL.lua_setfield(L,-2,"get_resetOnPlay");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_resetOnPlay));
			LuaDLL.lua_setfield(L,-2,"set_resetOnPlay");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_resetIfDisabled));
			LuaDLL.lua_setfield(L,-2,"get_resetIfDisabled");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_resetIfDisabled));
			LuaDLL.lua_setfield(L,-2,"set_resetIfDisabled");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_ifDisabledOnPlay));
			LuaDLL.lua_setfield(L,-2,"get_ifDisabledOnPlay");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_ifDisabledOnPlay));
			LuaDLL.lua_setfield(L,-2,"set_ifDisabledOnPlay");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_disableWhenFinished));
			LuaDLL.lua_setfield(L,-2,"get_disableWhenFinished");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_disableWhenFinished));
			LuaDLL.lua_setfield(L,-2,"set_disableWhenFinished");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_includeChildren));
			LuaDLL.lua_setfield(L,-2,"get_includeChildren");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_includeChildren));
			LuaDLL.lua_setfield(L,-2,"set_includeChildren");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_onFinished));
			LuaDLL.lua_setfield(L,-2,"get_onFinished");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_onFinished));
			LuaDLL.lua_setfield(L,-2,"set_onFinished");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(Play));
			LuaDLL.lua_setfield(L,-2,"Play");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L,-2,"get_isnil");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L,-2,"unbind");

			// setglobal consumes the copy, so the original is still available for the proxy. A new
			// table gets __index set to the method table and becomes mtpUIPlayTween, then the
			// final pop leaves the stack as it was on entry.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtUIPlayTween");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIPlayTween");
			
			LuaDLL.lua_pop ( L, 1 );
		}

		public static void SetMtLink(IntPtr L)
		{
			
			// Needs Register on this class and on the MonoBehaviour binding to have run. Here
			// mtpMonoBehaviour becomes the metatable of mtUIPlayTween, so keys not found in this
			// method table resolve through its __index.
			LuaDLL.lua_getglobal(L,"mtUIPlayTween");
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");
			LuaDLL.lua_setmetatable( L ,-2 );
						
			// The next lines leave the stack as the method table M, a type table T with name and
			// __gc, an empty table E, and createcstable. Each pushvalue(-4) then copies M, T and E
			// in turn, because every push shifts the earlier slots down by one.
			LuaDLL.lua_newtable(L);					
			LuaDLL.lua_pushstring(L, "UIPlayTween");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal( L, "createcstable" );
			LuaDLL.lua_pushvalue( L, -4);
			LuaDLL.lua_pushvalue( L, -4);
			LuaDLL.lua_pushvalue( L, -4);
            // Calls createcstable in protected mode with three arguments and keeps no results.
            // After that, E becomes T's metatable, T becomes the global UIPlayTween, and popping M
            // restores the stack.
            LuaDLL.lua_pcall(L, 3, 0, 0);
			
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L,"UIPlayTween");
			LuaDLL.lua_pop(L, 1);
			
		}
	}
}
