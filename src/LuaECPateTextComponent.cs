/*
 * Lets Lua read and write ECPateTextComponent's per-instance visibility flag and its static game
 * camera, UI camera, HUD root and offset through C callbacks named get_/set_. Each callback takes
 * its arguments from the Lua stack of L and returns how many values it pushed. Register builds a
 * table of these callbacks and stores it as the global mtECPateTextComponent. It also stores
 * mtpECPateTextComponent, whose __index is that table. SetMtLink runs after Register and needs the
 * global mtpMonoBehaviour to exist, because it chains the callback table to it and then creates
 * the ECPateTextComponent global.
 */
namespace LuaInterface {
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaECPateTextComponent {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by a userdata address widened to long;
        /// get_isnil looks objects up here.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
	
        /*
         *判断是否可见
         *bool _isVisible
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get__isVisible(IntPtr L)
        {
			// For the instance property, index 1 holds the component itself and index 2 holds the
			// new value.
			ECPateTextComponent gameObj = Funcs.GetObj(L, 1) as ECPateTextComponent;
			if (gameObj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, gameObj._isVisible);
            return 1;
        }
        /*
         *判断是否可见
         *bool _isVisible
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set__isVisible(IntPtr L)
        {
			ECPateTextComponent gameObj = Funcs.GetObj(L, 1) as ECPateTextComponent;
			if (gameObj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Lua truthiness applies: nil and false give false, and every other value, including
			// 0, gives true.
			gameObj._isVisible = LuaDLL.lua_toboolean(L, 2);
			return 0;
        }
        /*
         *游戏相机，可被复写
         *Camera gameCamera
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_gameCamera(IntPtr L)
        {
			if (ECPateTextComponent.gameCamera == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, ECPateTextComponent.gameCamera, "Camera");
			}
			return 1;
        }
        /*
         *游戏相机，可被复写
         *Camera gameCamera
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_gameCamera(IntPtr L)
        {
			if (!LuaDLL.lua_isnil(L, 1))
			{
				// The static setters receive no instance, so the value sits at index 1. A non-nil
				// value that is not a Camera makes this cast throw InvalidCastException.
				ECPateTextComponent.gameCamera = (Camera)Funcs.GetObj(L, 1);
			}
			else
			{
				ECPateTextComponent.gameCamera = null;
			}
			return 0;
        }
        /*
         *界面相机，可被复写
         *Camera uiCamera
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(IntPtr L)
        {
			if (ECPateTextComponent.uiCamera == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, ECPateTextComponent.uiCamera, "Camera");
			}
			return 1;
        }
        /*
         *界面相机，可被复写
         *Camera uiCamera
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(IntPtr L)
        {
			if (!LuaDLL.lua_isnil(L, 1))
			{
				ECPateTextComponent.uiCamera = (Camera)Funcs.GetObj(L, 1);
			}
			else
			{
				ECPateTextComponent.uiCamera = null;
			}
			return 0;
        }
        /*
         *HUD根节点，可被复写
         *Transform hudRoot
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_hudRoot(IntPtr L)
        {
			if (ECPateTextComponent.hudRoot == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, ECPateTextComponent.hudRoot, "Transform");
			}
			return 1;
        }
        /*
         *HUD根节点，可被复写
         *Transform hudRoot
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_hudRoot(IntPtr L)
        {
			if (!LuaDLL.lua_isnil(L, 1))
			{
				// Any non-nil value other than a Transform makes this cast throw
				// InvalidCastException.
				ECPateTextComponent.hudRoot = (Transform)Funcs.GetObj(L, 1);
			}
			else
			{
				ECPateTextComponent.hudRoot = null;
			}
			return 0;
        }
        /*
         *偏移
         *Vector3 delatPos
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_delatPos(IntPtr L)
        {
			LuaStatic.WriteVector3ToLua(L, ECPateTextComponent.delatPos);
			return 1;
        }
        /*
         *偏移
         *Vector3 delatPos
         */
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_delatPos(IntPtr L)
        {
			Vector3 p0, p0Def = default(Vector3);
			p0 = p0Def;
			// The new offset is read from index 1, so the default assigned above is always
			// replaced.
			p0 = LuaStatic.ReadVector3FromLua(L, 1);
			ECPateTextComponent.delatPos = (p0);
			return 0;
        }

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Pushes true when the userdata address is not in objs, or when the stored value
			// compares equal to null; otherwise it pushes false.
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			ECPateTextComponent obj = null;
			object value = null;
			if (objs.TryGetValue(p.ToInt64(), out value))
			{
				obj = (ECPateTextComponent)value;
				LuaDLL.lua_pushboolean(L, obj == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

        public static void Register(IntPtr L) {
			// Stack goes from empty to [methods]; each setfield below stores into that table at -2
			// and pops the function.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get__isVisible);
			LuaDLL.lua_setfield(L, -2, "get__isVisible");
			LuaDLL.lua_pushstdcallcfunction(L, set__isVisible);
			LuaDLL.lua_setfield(L, -2, "set__isVisible");
			LuaDLL.lua_pushstdcallcfunction(L, get_gameCamera);
			LuaDLL.lua_setfield(L, -2, "get_gameCamera");
			LuaDLL.lua_pushstdcallcfunction(L, set_gameCamera);
			LuaDLL.lua_setfield(L, -2, "set_gameCamera");
			LuaDLL.lua_pushstdcallcfunction(L, get_uiCamera);
			LuaDLL.lua_setfield(L, -2, "get_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, set_uiCamera);
			LuaDLL.lua_setfield(L, -2, "set_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, get_hudRoot);
			LuaDLL.lua_setfield(L, -2, "get_hudRoot");
			LuaDLL.lua_pushstdcallcfunction(L, set_hudRoot);
			LuaDLL.lua_setfield(L, -2, "set_hudRoot");
			LuaDLL.lua_pushstdcallcfunction(L, get_delatPos);
			LuaDLL.lua_setfield(L, -2, "get_delatPos");
			LuaDLL.lua_pushstdcallcfunction(L, set_delatPos);
			LuaDLL.lua_setfield(L, -2, "set_delatPos");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
			// Lua's unbind maps to LuaStatic.removeGameObjectFrameCache rather than to a callback
			// of this class.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The table is duplicated so that one copy stays on the stack after setglobal pops the
			// other.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtECPateTextComponent");
			// Builds a wrapper whose __index is the method table, giving [methods, wrapper] before
			// setglobal pops the wrapper.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpECPateTextComponent");
			// Pops the method table, so the stack ends as it began.
			LuaDLL.lua_pop(L, 1);

        }
		//设置当前类型的虚拟基类，此操作只配置一次
		public static void SetMtLink(IntPtr L) {
			// After setmetatable, names missing from this table are looked up in mtpMonoBehaviour;
			// the stack is [mt].
			LuaDLL.lua_getglobal(L, "mtECPateTextComponent");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			// The stack becomes [mt, T] once T has its name and its __gc handler,
			// LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "ECPateTextComponent");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			// Each pushvalue(-4) copies one of mt, T and U in turn, so createcstable is called as
			// createcstable(mt, T, U) and leaves [mt, T, U] behind.
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// U becomes T's metatable, T is published as the global ECPateTextComponent, and the
			// final pop removes mt.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "ECPateTextComponent");
			LuaDLL.lua_pop(L, 1);

		}
	}
}
