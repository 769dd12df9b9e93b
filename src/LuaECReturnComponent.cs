/*
 * Exposes a component's type, priority, target object, names and click action to Lua as static
 * callbacks. Each callback reads the component from Lua stack slot 1, then either pushes one value
 * or assigns from slot 2, and returns how many results it left for Lua. Register collects the
 * callbacks into a method table, stores it as global mtECReturnComponent, and stores a second
 * table whose __index points to it as mtpECReturnComponent. SetMtLink reads mtECReturnComponent
 * back, so Register has to run before it. The shared objs map holds the objects that get_isnil
 * checks.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;

    public class LuaECReturnComponent
    {
        /// <summary>
        /// This is the same dictionary instance as LuaStatic.objs, not a copy. It is keyed by a
        /// userdata address converted to long.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_nType(IntPtr L)
        {
            // The as cast turns both an absent object and an object of another type into null, so
            // both take the error path below.
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                // A traceback with the message goes on the stack before lua_error raises it as a
                // Lua error.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The enum is sent as its integer value. set_nType casts the integer back, so Lua code
            // compares against the numbers, not names.
            int nType = (int) component.nType;
            LuaDLL.lua_pushinteger(L, nType);
            // Returning 1 tells Lua that one result, the pushed integer, is on the stack.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_nPriority(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            int nPriority = component.nPriority;
            LuaDLL.lua_pushinteger(L, nPriority);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TargetObj(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Assuming TargetObj is a UnityEngine.GameObject, as set_TargetObj's cast requires,
            // Unity's overloaded == is true here for a destroyed object as well as a real null.
            // Both cases push through addGameObject2Lua with no type name.
            if (component.TargetObj == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
                return 1;
            }
            // The "GameObject" type name passed here tells addGameObject2Lua how to expose the
            // value to Lua.
            LuaStatic.addGameObject2Lua(L, component.TargetObj, "GameObject");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TargetObjName(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            string targetObjName = component.TargetObjName;
            LuaDLL.lua_pushstring(L, targetObjName);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_TargetPanelName(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            string targetPanelName = component.TargetPanelName;
            LuaDLL.lua_pushstring(L, targetPanelName);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int InvokeClick(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            component.InvokeClick();
            // Returning 0 leaves no results for Lua, so a call like obj:InvokeClick() yields
            // nothing.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The raw userdata address is the lookup key. This avoids Funcs.GetObj, so a missing
            // object gives true instead of raising an error.
            long key = LuaDLL.lua_touserdata(L, 1).ToInt64();
            ECReturnComponent component = null;
            object obj2 = null;
            // get_isnil returns true in two cases: the key is absent, or the stored entry compares
            // equal to null.
            if (objs.TryGetValue(key, out obj2))
            {
                component = (ECReturnComponent) obj2;
                LuaDLL.lua_pushboolean(L, component == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_nPriority(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // With standard lua_tointeger, a value in slot 2 that cannot convert to a number gives
            // 0, so nPriority becomes 0 without an error.
            component.nPriority = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_nType(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Casting an int to an enum does no range check. For example, 99 from Lua is stored
            // even if TargetType has no member with that value.
            component.nType = (ECReturnComponent.TargetType) LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TargetObj(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // An explicit nil in slot 2 clears the target. Any other value goes through a direct
            // cast, which throws InvalidCastException if the object is not a GameObject.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                component.TargetObj = (UnityEngine.GameObject) Funcs.GetObj(L, 2);
            }
            else
            {
                component.TargetObj = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TargetObjName(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            component.TargetObjName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_TargetPanelName(IntPtr L)
        {
            ECReturnComponent component = Funcs.GetObj(L, 1) as ECReturnComponent;
            if (component == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            component.TargetPanelName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }

        public static void Register(IntPtr L)
        {
            // The new table stays at index -2 while each function is pushed at -1, so each
            // setfield pops the function into that table under the given key.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_nType));
            LuaDLL.lua_setfield(L, -2, "get_nType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.set_nType));
            LuaDLL.lua_setfield(L, -2, "set_nType");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_TargetObj));
            LuaDLL.lua_setfield(L, -2, "get_TargetObj");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.set_TargetObj));
            LuaDLL.lua_setfield(L, -2, "set_TargetObj");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_TargetPanelName));
            LuaDLL.lua_setfield(L, -2, "get_TargetPanelName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.set_TargetPanelName));
            LuaDLL.lua_setfield(L, -2, "set_TargetPanelName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_TargetObjName));
            LuaDLL.lua_setfield(L, -2, "get_TargetObjName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.set_TargetObjName));
            LuaDLL.lua_setfield(L, -2, "set_TargetObjName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_nPriority));
            LuaDLL.lua_setfield(L, -2, "get_nPriority");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.set_nPriority));
            LuaDLL.lua_setfield(L, -2, "set_nPriority");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.InvokeClick));
            LuaDLL.lua_setfield(L, -2, "InvokeClick");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaECReturnComponent.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // The unbind key maps to the shared LuaStatic.removeGameObjectFrameCache, not to a
            // method of this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The method table is duplicated so that setglobal consumes the copy and the original
            // stays on the stack for the __index step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECReturnComponent");
            // Stack trace: [mt] becomes [mt, t], then [mt, t, mt]. setfield turns that into [mt,
            // t] with t.__index = mt, setglobal leaves [mt], and the final pop empties the stack.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECReturnComponent");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Setting mtpMonoBehaviour as the metatable of mtECReturnComponent means lookups that
            // miss this method table go on to that table's handlers.
            LuaDLL.lua_getglobal(L, "mtECReturnComponent");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // This new table becomes the global ECReturnComponent. Its name field is
            // "ECReturnComponent" and its __gc is GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECReturnComponent");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack trace: [mt, T, U, f], and each pushvalue(-4) then copies mt, T and U in turn.
            // createcstable is called as f(mt, T, U) with no results, which leaves [mt, T, U].
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // U becomes the metatable of T, and T is stored as global ECReturnComponent. The last
            // pop removes mt so the stack is left as it was on entry.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECReturnComponent");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
