/*
 * Exposes the keyCode, modifier and action fields of UIKeyBinding components to Lua as getter and
 * setter functions that take the object's userdata as argument 1, plus an isnil check. Enum values
 * cross the boundary as plain integers. Register builds the method table and publishes it as the
 * global mtUIKeyBinding, along with a proxy table mtpUIKeyBinding whose __index is that method
 * table. SetMtLink must run after Register, because it reads mtUIKeyBinding back, chains it to
 * mtpMonoBehaviour and passes the tables to the Lua function createcstable.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaUIKeyBinding
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by the userdata pointer as a 64-bit
        /// value, which is how get_isnil reads it.
        /// </summary>
        public static readonly Dictionary<long,System.Object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_keyCode(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            // A missing entry and an object of another type both end up null here because of the
            // as cast.
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            // The enum is pushed as its numeric value, so Lua scripts compare against integers,
            // not names.
            LuaDLL.lua_pushinteger(L, (int)this_cs.keyCode);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_keyCode(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            // A C# enum cast accepts any integer, so a number with no defined KeyCode name is
            // stored as-is.
            this_cs.keyCode = (UnityEngine.KeyCode)LuaDLL.lua_tointeger(L, 2);
            // Setters push nothing, so they report zero results.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_modifier(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            LuaDLL.lua_pushinteger(L, (int)this_cs.modifier);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_modifier(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            this_cs.modifier = (UIKeyBinding.Modifier)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_action(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            LuaDLL.lua_pushinteger(L, (int)this_cs.action);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_action(System.IntPtr L)
        {
            UIKeyBinding this_cs = Funcs.GetObj(L, 1) as UIKeyBinding;
            if (this_cs == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            
            this_cs.action = (UIKeyBinding.Action)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            // Looks the pointer up directly instead of going through Funcs.GetObj, so it never
            // raises a Lua error.
            var ptr = LuaDLL.lua_touserdata(L, 1);
            UIKeyBinding this_cs = null;
            System.Object objLocal_cs = null;
            if (objs.TryGetValue(ptr.ToInt64(), out objLocal_cs))
            {
                this_cs = (UIKeyBinding)objLocal_cs;
                // Unity's overloaded == is also true for a component that has been destroyed but is
                // still referenced.
                LuaDLL.lua_pushboolean(L, this_cs == null);
            }
            else
            {
                // A pointer with no entry in objs counts as nil.
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.get_keyCode));
            LuaDLL.lua_setfield(L, -2, "get_keyCode");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.set_keyCode));
            LuaDLL.lua_setfield(L, -2, "set_keyCode");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.get_modifier));
            LuaDLL.lua_setfield(L, -2, "get_modifier");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.set_modifier));
            LuaDLL.lua_setfield(L, -2, "set_modifier");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.get_action));
            LuaDLL.lua_setfield(L, -2, "get_action");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.set_action));
            LuaDLL.lua_setfield(L, -2, "set_action");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaUIKeyBinding.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy is consumed by lua_setglobal, which leaves the method table on the stack
            // for the proxy below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIKeyBinding");
            LuaDLL.lua_newtable(L);
            // Stack is now method table, proxy table; this copies the method table so it becomes
            // the proxy's __index.
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIKeyBinding");
            // Pops the method table so the stack ends as it began.
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIKeyBinding");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // Makes mtpMonoBehaviour the metatable of mtUIKeyBinding, so names not found here are
            // looked up through its __index.
            LuaDLL.lua_setmetatable(L, -2);
            // Stack: mtUIKeyBinding, then this table, which gets name and __gc.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIKeyBinding");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // create UIKeyBinding.cs
            LuaDLL.lua_newtable(L);
            // Stack before the call: method table, name/__gc table, new table, createcstable,
            // followed by copies of those three tables as its arguments.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Called with three arguments and no results, so the stack afterwards is again method
            // table, name/__gc table, new table.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the new table and sets it as the metatable of the name/__gc table, which the
            // next line stores as the global UIKeyBinding.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIKeyBinding");
            // Removes mtUIKeyBinding, leaving the stack balanced.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
