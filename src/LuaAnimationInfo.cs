/*
 * Exposes the clip and weight of the AnimationInfo struct to Lua as read-only getters. Slot 1 is
 * checked with an is test because the struct cannot be the target of an as cast. Register builds
 * mtAnimationInfo and mtpAnimationInfo, and SetMtLink then chains mtAnimationInfo to the global
 * mtpValueType and publishes the global AnimationInfo.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
	public class LuaAnimationInfo
	{
		public static readonly System.Collections.Generic.Dictionary<long,object> objs = LuaStatic.objs;
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_clip(System.IntPtr L)
		{
			// A missing or wrong-typed object raises the Lua "nullobj call" error, like the other
			// bindings.
			object o = Funcs.GetObj(L, 1);
			// The is test also rejects null. Unlike the bindings for reference types, this path
			// pushes the message directly and raises it without calling traceback.
			if (!(o is UnityEngine.AnimationInfo))
			{
				LuaDLL.lua_pushstring(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 0;
			}
			// Unboxing copies the struct, so the getter reads the value as it was when it was
			// boxed.
			UnityEngine.AnimationInfo obj = (UnityEngine.AnimationInfo)o;
			// Unity's overloaded == makes a destroyed clip compare equal to null, so it also takes
			// the null branch.
			if (obj.clip == null)
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaInterface.LuaStatic.addGameObject2Lua(L, obj.clip, "AnimationClip");
			}
			return 1;
		}
		[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
		static public int get_weight(System.IntPtr L)
		{
			object o = Funcs.GetObj(L, 1);
			if (!(o is UnityEngine.AnimationInfo))
			{
				LuaDLL.lua_pushstring(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 0;
			}
			UnityEngine.AnimationInfo obj = (UnityEngine.AnimationInfo)o;
			// weight is a float, widened to double for Lua.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.weight);
			return 1;
		}
		static public void Register(System.IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_clip));
			LuaDLL.lua_setfield(L, -2, "get_clip");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_weight));
			LuaDLL.lua_setfield(L, -2, "get_weight");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtAnimationInfo");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpAnimationInfo");
			LuaDLL.lua_pop(L, 1);
		}
		public static void SetMtLink(System.IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtAnimationInfo");
			// The only difference from the other bindings' SetMtLink is the parent table: lookups
			// missing from mtAnimationInfo continue through mtpValueType.
			LuaDLL.lua_getglobal(L, "mtpValueType");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "AnimationInfo");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "AnimationInfo");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
