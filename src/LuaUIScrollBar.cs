/*
 * Exposes a UIScrollBar's scrollValue and barSize, its ForceUpdate method and a nil test to Lua as
 * C callbacks. Each accessor resolves its target from stack slot 1 and raises a Lua error with a
 * traceback when that resolves to null; otherwise it pushes or assigns the value. Register must
 * run first. It builds the method table and publishes it as the global mtUIScrollBar, plus the
 * proxy mtpUIScrollBar. SetMtLink then chains that table to the global mtpUISlider, which must
 * already exist, and builds the UIScrollBar global through the Lua function createcstable.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
namespace LuaInterface
{
    public class LuaUIScrollBar
    {
        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, keyed by userdata address, so
        /// get_isnil sees objects bound anywhere.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_scrollValue(IntPtr L)
        {
            UIScrollBar obj = Funcs.GetObj(L, 1) as UIScrollBar;
            // Under Unity's overloaded ==, a destroyed widget counts as null, not only a missing
            // one.
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The float is widened to a Lua number, and 1 tells Lua that one result was pushed.
            LuaDLL.lua_pushnumber(L, obj.scrollValue);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_scrollValue(IntPtr L)
        {
            UIScrollBar obj = Funcs.GetObj(L, 1) as UIScrollBar;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Slot 2 carries the new value. Under standard lua_tonumber, a non-numeric argument
            // reads as 0 and the bar is set to 0.
            obj.scrollValue = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_barSize(IntPtr L)
        {
            UIScrollBar obj = Funcs.GetObj(L, 1) as UIScrollBar;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, obj.barSize);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_barSize(IntPtr L)
        {
            UIScrollBar obj = Funcs.GetObj(L, 1) as UIScrollBar;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.barSize = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ForceUpdate(IntPtr L)
        {
            UIScrollBar obj = Funcs.GetObj(L, 1) as UIScrollBar;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.ForceUpdate();
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Looks up the raw userdata address instead of calling Funcs.GetObj, so this test
            // never raises the nullobj error. An address with no entry reports true.
            IntPtr ud = LuaDLL.lua_touserdata(L, 1);
            UIScrollBar obj = null;
            object tempobj = null;
            if (objs.TryGetValue(ud.ToInt64(), out tempobj))
            {
                obj = (UIScrollBar)tempobj;
                LuaDLL.lua_pushboolean(L, obj == null);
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
            LuaDLL.lua_pushstdcallcfunction(L, get_scrollValue);
            LuaDLL.lua_setfield(L, -2, "get_scrollValue");
            LuaDLL.lua_pushstdcallcfunction(L, set_scrollValue);
            LuaDLL.lua_setfield(L, -2, "set_scrollValue");
            LuaDLL.lua_pushstdcallcfunction(L, get_barSize);
            LuaDLL.lua_setfield(L, -2, "get_barSize");
            LuaDLL.lua_pushstdcallcfunction(L, set_barSize);
            LuaDLL.lua_setfield(L, -2, "set_barSize");
            LuaDLL.lua_pushstdcallcfunction(L, ForceUpdate);
            LuaDLL.lua_setfield(L, -2, "ForceUpdate");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // Lua reaches removeGameObjectFrameCache under the name unbind.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy is consumed by setglobal, leaving the method table on the stack for the
            // proxy built next.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIScrollBar");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            // Lookups on anything using mtpUIScrollBar as its metatable fall through to the method
            // table.
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIScrollBar");
            // Pops the method table so the stack ends as it began.
            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIScrollBar");
            LuaDLL.lua_getglobal(L, "mtpUISlider");
            // Names missing from mtUIScrollBar are then looked up through mtpUISlider, which
            // reaches the UISlider methods.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIScrollBar");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With the stack holding mtUIScrollBar, the name/__gc table, the empty table and
            // createcstable, each push of index -4 copies the next of the three tables.
            // createcstable therefore receives them in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The empty table, as filled by createcstable, becomes the metatable of the name/__gc
            // table. That table is then published as the global UIScrollBar.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIScrollBar");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
