/*
 * Binds TweenWidth for Lua, publishing plain C# callbacks that read and write its integer fields
 * and its updateTable flag, return its cached widget, start a tween through Begin and reset its
 * endpoints. Every instance callback takes the tween from stack slot 1 and raises a Lua error
 * tagged "nullobj call" when that slot holds no TweenWidth. Getters push one result and return 1,
 * and setters read slot 2 and return 0. Register stores the callbacks in a table published as
 * mtTweenWidth, with an __index wrapper as mtpTweenWidth. SetMtLink, run later, links that table
 * beneath mtpUITweener and publishes the global TweenWidth.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface{
    public class LuaTweenWidth {
        public LuaTweenWidth()
        {
        }

        /// <summary>
        /// Holds the same dictionary object as LuaStatic.objs, so get_isnil can check any userdata
        /// address recorded there.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedWidget(IntPtr L)
        {
            // A failed as cast yields null, so a wrong type in slot 1 and a missing object take
            // the same error branch.
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A null widget still pushes one wrapped value, with an empty type name instead of
            // "UIWidget", so callers always receive one result.
            if (c1.cachedWidget == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c1.cachedWidget, "UIWidget");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The int is pushed as a Lua integer; set_width reverses this with lua_tointeger.
            LuaDLL.lua_pushinteger(L, c1.width);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_width(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tointeger yields 0 for nil or a non-numeric value, so clearing the field from
            // Lua writes a width of 0.
            c1.width = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, c1.value);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The same integer conversion as set_width applies, so a missing argument sets value
            // to 0.
            c1.value = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_from(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, c1.from);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_from(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // from and to are the tween's integer endpoints; SetStartToCurrentValue and
            // SetEndToCurrentValue overwrite them from C#, so Lua reads after those calls see the
            // new numbers.
            c1.from = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_to(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L, c1.to);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_to(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            c1.to = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_updateTable(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, c1.updateTable);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_updateTable(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_toboolean treats only nil and false as false, so a Lua 0 or an empty string sets
            // updateTable to true.
            c1.updateTable = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Begin(IntPtr L)
        {
            var c1 = default(UIWidget);
            if (!LuaDLL.lua_isnil(L, 1))
            {
                // A nil first argument sends a null widget to TweenWidth.Begin; any other
                // non-UIWidget value makes the direct cast throw.
                c1 = (UIWidget) Funcs.GetObj(L, 1);
            }
            else
            {
                c1 = null;
            }
            var c2 = 0f;
            c2 = (float) LuaDLL.lua_tonumber(L, 2);
            var c3 = 0;
            // The duration in slot 2 is narrowed to float while the target width in slot 3 is read
            // as an integer; missing values become 0.
            c3 = LuaDLL.lua_tointeger(L, 3);
            var c4 = TweenWidth.Begin(c1, (float) c2, c3);
            // The wrapper defaults to the returned object's runtime class name. A string or number
            // in slot 4 replaces it, so passing 7 labels the wrapper "7".
            string isNilOrEmptyThis = c4 == null ? string.Empty : c4.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                isNilOrEmptyThis = LuaDLL.lua_tostring(L, 4);
            }

            // A null result is still pushed as one wrapped value with an empty name, keeping the
            // return count at 1.
            if (c4 == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c4, isNilOrEmptyThis);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetStartToCurrentValue(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            c1.SetStartToCurrentValue();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetEndToCurrentValue(IntPtr L)
        {
            TweenWidth c1 = Funcs.GetObj(L, 1) as TweenWidth;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            c1.SetEndToCurrentValue();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L){
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            TweenWidth c1 = null;
            object gb = null;
            // The userdata address is the key into objs. An unknown address reports true, and a
            // stored entry of another type makes the cast throw.
            if (objs.TryGetValue(p.ToInt64(), out gb)){
                c1 = (TweenWidth)gb;
                LuaDLL.lua_pushboolean(L, c1 == null);
            } else {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // Each push and setfield pair stores one callback in the table at stack top under its
            // Lua name; unbind maps to LuaStatic.removeGameObjectFrameCache.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_cachedWidget);
            LuaDLL.lua_setfield(L, -2, "get_cachedWidget");
            LuaDLL.lua_pushstdcallcfunction(L, get_width);
            LuaDLL.lua_setfield(L, -2, "get_width");
            LuaDLL.lua_pushstdcallcfunction(L, set_width);
            LuaDLL.lua_setfield(L, -2, "set_width");
            LuaDLL.lua_pushstdcallcfunction(L, get_value);
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, set_value);
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, get_from);
            LuaDLL.lua_setfield(L, -2, "get_from");
            LuaDLL.lua_pushstdcallcfunction(L, set_from);
            LuaDLL.lua_setfield(L, -2, "set_from");
            LuaDLL.lua_pushstdcallcfunction(L, get_to);
            LuaDLL.lua_setfield(L, -2, "get_to");
            LuaDLL.lua_pushstdcallcfunction(L, set_to);
            LuaDLL.lua_setfield(L, -2, "set_to");
            LuaDLL.lua_pushstdcallcfunction(L, get_updateTable);
            LuaDLL.lua_setfield(L, -2, "get_updateTable");
            LuaDLL.lua_pushstdcallcfunction(L, set_updateTable);
            LuaDLL.lua_setfield(L, -2, "set_updateTable");
            LuaDLL.lua_pushstdcallcfunction(L, Begin);
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, SetStartToCurrentValue);
            LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, SetEndToCurrentValue);
            LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The stack goes table, table, then table after setglobal, then table plus metatable.
            // pushvalue -2 copies the table so __index can point at it, setglobal pops the
            // metatable, and the final pop empties the stack.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTweenWidth");
            LuaDLL.lua_newtable(L); //metatable
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTweenWidth");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L){
            // Both globals must exist, so Register has to run for TweenWidth and for UITweener
            // first; the metatable lets lookups missing from mtTweenWidth go on to UITweener's
            // table.
            LuaDLL.lua_getglobal(L, "mtTweenWidth");
            LuaDLL.lua_getglobal(L, "mtpUITweener");
            LuaDLL.lua_setmetatable(L, -2);
            // This table carries the class name "TweenWidth" and the __gc handler
            // LuaStatic.GameObjectGC, and it becomes the global TweenWidth.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenWidth");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With the stack as callback table, name/__gc table, empty table, createcstable, each
            // pushvalue -4 copies the next of the first three. pcall then calls createcstable with
            // those three and keeps no results.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the empty table and sets it as the metatable of the name/__gc table before that
            // table is stored globally; the final pop removes the callback table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenWidth");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
