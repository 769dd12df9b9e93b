/*
 * Exposes UnityEngine.AnimationClip to Lua as static callbacks that each receive the Lua state and
 * read the clip from stack slot 1 through Funcs.GetObj. Getters push one value and return 1, and
 * setters read the new value from slot 2 and return 0, because a Lua C function returns the count
 * of results it pushed. Register must run first: it builds the method table and stores it in the
 * global mtAnimationClip, and also under __index of a second table stored as mtpAnimationClip.
 * SetMtLink comes afterwards because it reads mtAnimationClip, and it expects the global mtpMotion
 * to already exist.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
	public class LuaAnimationClip
	{
		/// <summary>
		/// This holds the same dictionary instance as LuaStatic.objs, not a copy of it; get_isnil
		/// looks up clips here by the userdata address found in Lua slot 1.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long,object> objs = LuaStatic.objs;
		/// <summary>
		/// The attribute lets Unity's AOT builds marshal this static method as a native Lua
		/// callback, and every binding below carries it for the same reason.
		/// </summary>
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_frameRate(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			// The as cast yields null both for a missing object and for an object of another type,
			// so both cases raise the Lua error. In standard Lua, lua_error does not return, so
			// the return after it only satisfies the compiler.
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The float frameRate is widened to double for lua_pushnumber.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.frameRate);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_frameRate(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// lua_tonumber yields a double that is narrowed to float, so 29.97 is stored as the
			// nearest float, about 29.9699993. In standard Lua, a value that is not a number gives
			// 0.
			obj.frameRate = (float)LuaInterface.LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_length(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// length has a getter but no setter is registered, so Lua can only read it.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.length);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_localBounds(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// Bounds is a struct, so the value passed here is a boxed copy. Changes made to it
			// through Lua do not reach the clip unless they are written back with set_localBounds.
			LuaInterface.LuaStatic.addGameObject2Lua(L, obj.localBounds, "Bounds");
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_localBounds(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}

			// Passing nil resets the bounds to a default Bounds, with center and size both zero.
			// Any other value is unboxed from the object that Funcs.GetObj returns for slot 2.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				obj.localBounds = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
			}
			else
			{
				obj.localBounds = new UnityEngine.Bounds();
			}
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_wrapMode(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			// The enum crosses to Lua as its underlying integer, and set_wrapMode casts such an
			// integer back, so Lua scripts handle WrapMode as a number.
			LuaInterface.LuaDLL.lua_pushinteger(L, (int)obj.wrapMode);
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int set_wrapMode(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			obj.wrapMode = (UnityEngine.WrapMode)LuaInterface.LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int AddEvent(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}

			// Slot 2 holds the event; a nil value there is passed to AnimationClip.AddEvent as
			// null.
			UnityEngine.AnimationEvent evt = null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				evt = (UnityEngine.AnimationEvent)Funcs.GetObj(L, 2);
			}
			else
			{
				evt = null;
			}
			obj.AddEvent(evt);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int ClearCurves(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			obj.ClearCurves();
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int EnsureQuaternionContinuity(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}
			obj.EnsureQuaternionContinuity();
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int SetCurve(System.IntPtr L)
		{
			UnityEngine.AnimationClip obj = Funcs.GetObj(L, 1) as UnityEngine.AnimationClip;
			if (obj == null)
			{
				LuaInterface.LuaStatic.traceback(L, "nullobj call");
				LuaInterface.LuaDLL.lua_error(L);
				return 1;
			}

			// The Lua arguments are the relative path in slot 2, a System.Type in slot 3, the
			// property name in slot 4 and an AnimationCurve in slot 5. A nil in slot 3 or slot 5
			// becomes null.
			string relativePath = null;
			relativePath = LuaInterface.LuaDLL.lua_tostring(L, 2);
			System.Type type = null;
			if (!LuaDLL.lua_isnil(L, 3))
			{
				type = (System.Type)Funcs.GetObj(L, 3);
			}
			else
			{
				type = null;
			}

			string propertyName = null;
			propertyName = LuaInterface.LuaDLL.lua_tostring(L, 4);
			UnityEngine.AnimationCurve curve = null;
			if (!LuaDLL.lua_isnil(L, 5))
			{
				curve = (UnityEngine.AnimationCurve)Funcs.GetObj(L, 5);
			}
			else
			{
				curve = null;
			}
			obj.SetCurve(relativePath, type, propertyName, curve);
			return 0;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int AnimationClip(System.IntPtr L)
		{
			// The type name is fully qualified because inside this class the bare name
			// AnimationClip would resolve to this method. Each call creates a new clip and pushes
			// it under the type name AnimationClip.
			UnityEngine.AnimationClip gen_ret = new UnityEngine.AnimationClip();
			LuaInterface.LuaStatic.addGameObject2Lua(L, gen_ret, "AnimationClip");
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_isnil(System.IntPtr L)
		{
			// The lookup key is the userdata address converted to long, and an address with no
			// entry in objs counts as nil.
			System.IntPtr cppGameObject = LuaInterface.LuaDLL.lua_touserdata(L, 1);
			UnityEngine.AnimationClip obj = null;
			object udata = null;
			if (objs.TryGetValue(cppGameObject.ToInt64(), out udata))
			{
				obj = (UnityEngine.AnimationClip)udata;
				// UnityEngine.Object overloads ==, so a clip that has been destroyed but is still
				// in the dictionary also reports true.
				LuaInterface.LuaDLL.lua_pushboolean(L, obj == null);
			}
			else
			{
				LuaInterface.LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}
		static public void Register(System.IntPtr L)
		{
			// The stack ends as it began: the method table is pushed, filled, copied into two
			// globals, and popped at the end.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_frameRate));
			LuaDLL.lua_setfield(L, -2, "get_frameRate");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_frameRate));
			LuaDLL.lua_setfield(L, -2, "set_frameRate");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_length));
			LuaDLL.lua_setfield(L, -2, "get_length");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localBounds));
			LuaDLL.lua_setfield(L, -2, "get_localBounds");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_localBounds));
			LuaDLL.lua_setfield(L, -2, "set_localBounds");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_wrapMode));
			LuaDLL.lua_setfield(L, -2, "get_wrapMode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_wrapMode));
			LuaDLL.lua_setfield(L, -2, "set_wrapMode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AddEvent));
			LuaDLL.lua_setfield(L, -2, "AddEvent");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ClearCurves));
			LuaDLL.lua_setfield(L, -2, "ClearCurves");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(EnsureQuaternionContinuity));
			LuaDLL.lua_setfield(L, -2, "EnsureQuaternionContinuity");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetCurve));
			LuaDLL.lua_setfield(L, -2, "SetCurve");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(AnimationClip));
			LuaDLL.lua_setfield(L, -2, "AnimationClip");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// The Lua name unbind is bound to the shared function
			// LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// lua_setglobal consumes this copy, which leaves the method table on the stack for the
			// __index step.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtAnimationClip");
			// mtpAnimationClip is a table whose __index is the method table, so any value that has
			// mtpAnimationClip as its metatable can find get_frameRate and the other functions by
			// name.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpAnimationClip");
			LuaDLL.lua_pop(L, 1);
		}
		public static void SetMtLink(System.IntPtr L)
		{
			// This makes mtpMotion the metatable of mtAnimationClip, so a name missing from the
			// clip's own functions is looked up through whatever __index mtpMotion carries.
			LuaDLL.lua_getglobal(L, "mtAnimationClip");
			LuaDLL.lua_getglobal(L, "mtpMotion");
			LuaDLL.lua_setmetatable(L, -2);
			// This new table gets the field name, set to "AnimationClip", and a __gc handler that
			// points to LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "AnimationClip");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// At this point the stack is method table, named table, empty table, createcstable.
			// Each pushvalue(-4) copies one of the three tables in order, so the call receives
			// (method table, named table, empty table).
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// With zero results, pcall leaves the three tables on the stack. The empty table
			// becomes the metatable of the named table, the named table becomes the global
			// AnimationClip, and the final pop removes the method table.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "AnimationClip");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
