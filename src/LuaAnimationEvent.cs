/*
 * Exposes UnityEngine.AnimationEvent to Lua as static callbacks, each taking the event from stack
 * slot 1. Getters push one value and return 1, and setters read slot 2 and return 0. Register
 * builds the method table and stores it in the global mtAnimationEvent, and stores a table that
 * points to it through __index as mtpAnimationEvent. SetMtLink must run after Register, and it
 * links no parent table to mtAnimationEvent, so lookups reach only the functions registered here.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
	public class LuaAnimationEvent
	{
		/// <summary>
		/// This holds the same dictionary instance as LuaStatic.objs, not a copy of it.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long,object> objs = LuaStatic.objs;
		/// <summary>
		/// The attribute lets Unity's AOT builds marshal the method as a native Lua callback, and
		/// every binding in this class carries it for the same reason.
		/// </summary>
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_animationState(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			// The as cast turns both a missing object and an object of another type into null, so
			// either one raises the "nullobj call" error in Lua. In standard Lua, lua_error does
			// not return, so the return after it only satisfies the compiler.
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// animationState is read-only from Lua because no setter is registered. A null value
			// is passed to addGameObject2Lua with no type name, and that function decides what Lua
			// receives in that case.
			if (obj.animationState == null)
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, obj.animationState, "AnimationState");
			}
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_floatParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The float is widened to double for Lua.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.floatParameter);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_floatParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The double from lua_tonumber is narrowed to float, so 0.1 is stored as roughly
			// 0.100000001. In standard Lua, a value that is not a number gives 0.
			obj.floatParameter = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_functionName(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The C# string is passed to lua_pushstring as it is.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.functionName);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_functionName(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The value comes from lua_tostring, so under standard Lua conversion a number in slot
			// 2 arrives as its text form.
			obj.functionName = LuaInterface.LuaDLL.lua_tostring(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_intParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The int is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.intParameter);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_intParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The result of lua_tointeger is assigned to the int field without a cast, which the
			// compiler only allows because the wrapper returns int or a narrower type.
			obj.intParameter = LuaInterface.LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_messageOptions(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// SendMessageOptions crosses to Lua as its underlying integer, and set_messageOptions
			// casts such an integer back, so Lua handles the option as a number.
			LuaInterface.LuaDLL.lua_pushinteger(L, (int)obj.messageOptions);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_messageOptions(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The integer is cast straight to the enum.
			obj.messageOptions = (UnityEngine.SendMessageOptions)LuaInterface.LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_objectReferenceParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// Because UnityEngine.Object overloads ==, a destroyed object also takes the null
			// branch. A live object is pushed under the base type name Object, not under its
			// runtime type.
			if (obj.objectReferenceParameter == null)
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, obj.objectReferenceParameter, "Object");
			}
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_objectReferenceParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}

			// Passing nil clears the reference. Any other value must be a UnityEngine.Object,
			// because the result of Funcs.GetObj is cast to that type.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.objectReferenceParameter = (UnityEngine.Object)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.objectReferenceParameter = null;
			}
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_stringParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The string is pushed exactly as stored in the event.
			LuaInterface.LuaDLL.lua_pushstring(L, obj.stringParameter);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_stringParameter(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The text comes from lua_tostring, so under standard Lua conversion a number in slot
			// 2 is stored as its text form.
			obj.stringParameter = LuaInterface.LuaDLL.lua_tostring(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_time(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// time is a float, widened to double for Lua.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.time);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_time(System.IntPtr L)
		{
			UnityEngine.AnimationEvent obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationEvent;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// As in the other float setters, the double is narrowed to float before it is stored.
			obj.time = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int AnimationEvent(System.IntPtr L)
		{
			// Each call creates a new event and pushes it under the type name AnimationEvent, so
			// Lua can fill it in and pass it to the clip's AddEvent.
			UnityEngine.AnimationEvent gen_ret = new UnityEngine.AnimationEvent();
			LuaInterface.LuaStatic.addGameObject2Lua(L, gen_ret, "AnimationEvent");
			return 1;
		}
		static public void Register(System.IntPtr L)
		{
			// The method table stays on the stack until the final pop, so the stack ends as it
			// began.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_animationState));
			LuaDLL.lua_setfield(L, -2, "get_animationState");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_floatParameter));
			LuaDLL.lua_setfield(L, -2, "get_floatParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_floatParameter));
			LuaDLL.lua_setfield(L, -2, "set_floatParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_functionName));
			LuaDLL.lua_setfield(L, -2, "get_functionName");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_functionName));
			LuaDLL.lua_setfield(L, -2, "set_functionName");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_intParameter));
			LuaDLL.lua_setfield(L, -2, "get_intParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_intParameter));
			LuaDLL.lua_setfield(L, -2, "set_intParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_messageOptions));
			LuaDLL.lua_setfield(L, -2, "get_messageOptions");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_messageOptions));
			LuaDLL.lua_setfield(L, -2, "set_messageOptions");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_objectReferenceParameter));
			LuaDLL.lua_setfield(L, -2, "get_objectReferenceParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_objectReferenceParameter));
			LuaDLL.lua_setfield(L, -2, "set_objectReferenceParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_stringParameter));
			LuaDLL.lua_setfield(L, -2, "get_stringParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_stringParameter));
			LuaDLL.lua_setfield(L, -2, "set_stringParameter");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_time));
			LuaDLL.lua_setfield(L, -2, "get_time");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_time));
			LuaDLL.lua_setfield(L, -2, "set_time");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AnimationEvent));
			LuaDLL.lua_setfield(L, -2, "AnimationEvent");
			// The Lua name unbind is bound to the shared function
			// LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// lua_setglobal consumes this copy, which leaves the method table on the stack for the
			// __index step.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtAnimationEvent");
			// mtpAnimationEvent gets the method table as its __index, so any value that uses it as
			// a metatable finds the accessors by name.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpAnimationEvent");
			LuaDLL.lua_pop(L, 1);
		}
		public static void SetMtLink(System.IntPtr L)
		{
			// No parent metatable is set on mtAnimationEvent here, so the method table is the only
			// value on the stack before the named table is built.
			LuaDLL.lua_getglobal(L, "mtAnimationEvent");
			// This new table gets the field name, set to "AnimationEvent", and a __gc handler that
			// points to LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "AnimationEvent");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// At this point the stack is method table, named table, empty table, createcstable.
			// Each pushvalue(-4) copies one of the three tables in order, and they become the
			// three arguments of the call.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The empty table becomes the metatable of the named table, the named table becomes
			// the global AnimationEvent, and the final pop removes the method table.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "AnimationEvent");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
