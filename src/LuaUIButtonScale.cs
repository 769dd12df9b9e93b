/*
 * Exposes the tweenTarget, hover, pressed and duration members of UIButtonScale to Lua. Each
 * get_/set_ callback takes the object at stack index 1 and, for setters, the new value at index 2;
 * getters return 1 pushed value and setters return 0. Register builds the table of these
 * callbacks, publishes it as the global mtUIButtonScale, and makes a metatable mtpUIButtonScale
 * whose __index is that table. SetMtLink must run after Register and after mtpMonoBehaviour
 * exists, since it links the method table to that base metatable and then builds the global
 * UIButtonScale static table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
    public class LuaUIButtonScale
    {
        public LuaUIButtonScale() { }

        /// <summary>
        /// The same dictionary as LuaStatic.objs, keyed by a userdata address widened to long;
        /// get_isnil looks up wrapped objects here.
        /// </summary>
        static public readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// The attribute lets native Lua code call this static method through the LuaCSFunction
        /// delegate type when the runtime compiles ahead of time.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_tweenTarget(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            // The `as` cast gives null both for a missing object and for one of another type, so
            // either case prints a traceback and raises a Lua error.
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // A null target is pushed with an empty type name; a real one is tagged "Transform".
            if (o.tweenTarget == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.tweenTarget, "Transform");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_tweenTarget(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // nil clears the target; any other value is cast explicitly, so a non-null object that
            // is not a Transform throws InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                o.tweenTarget = (Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                o.tweenTarget = null;
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_hover(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector3ToLua(L, o.hover);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_hover(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 val;
            val = default(Vector3);
            // Vector3 is a struct, so the value read from index 2 is copied into the field whole.
            val = LuaStatic.ReadVector3FromLua(L, 2);
            o.hover = val;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_pressed(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector3ToLua(L, o.pressed);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_pressed(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector3 val;
            val = default(Vector3);
            val = LuaStatic.ReadVector3FromLua(L, 2);
            o.pressed = val;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_duration(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, o.duration);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int set_duration(IntPtr L)
        {
            UIButtonScale o = Funcs.GetObj(L, 1) as UIButtonScale;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_tonumber yields a double, narrowed here to float; a value that cannot be
            // converted to a number reads as 0.
            o.duration = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int get_isnil(IntPtr L)
        {
            IntPtr udata = LuaDLL.lua_touserdata(L, 1);
            UIButtonScale o = null;
            object obj = null;
            // The key is the userdata pointer at index 1. No entry pushes true; with an entry,
            // Unity's overloaded == also reports a destroyed object as null.
            if (objs.TryGetValue(udata.ToInt64(), out obj))
            {
                o = (UIButtonScale)obj;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        static public void Register(IntPtr L)
        {
            const string metatbl = "mtUIButtonScale";
            const string metaptbl = "mtpUIButtonScale";

            // create methods table, 创建方法表, 保存属性方法
            LuaDLL.lua_newtable(L);

            // Add module function, 添加方法到Lua
            LuaDLL.lua_pushstdcallcfunction(L, get_tweenTarget);
            // The function pushed just before is stored in the new table at -2 under its Lua name,
            // and setfield pops the function.
            LuaDLL.lua_setfield(L, -2, "get_tweenTarget");

            LuaDLL.lua_pushstdcallcfunction(L, set_tweenTarget);
            LuaDLL.lua_setfield(L, -2, "set_tweenTarget");

            LuaDLL.lua_pushstdcallcfunction(L, get_hover);
            LuaDLL.lua_setfield(L, -2, "get_hover");

            LuaDLL.lua_pushstdcallcfunction(L, set_hover);
            LuaDLL.lua_setfield(L, -2, "set_hover");

            LuaDLL.lua_pushstdcallcfunction(L, get_pressed);
            LuaDLL.lua_setfield(L, -2, "get_pressed");

            LuaDLL.lua_pushstdcallcfunction(L, set_pressed);
            LuaDLL.lua_setfield(L, -2, "set_pressed");

            LuaDLL.lua_pushstdcallcfunction(L, get_duration);
            LuaDLL.lua_setfield(L, -2, "get_duration");

            LuaDLL.lua_pushstdcallcfunction(L, set_duration);
            LuaDLL.lua_setfield(L, -2, "set_duration");

            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // 指针回收
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            // Lua calls the method-table entry "unbind" to reach
            // LuaStatic.removeGameObjectFrameCache.
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The table is copied so that setglobal consumes the copy, leaving the method table on
            // the stack for the metatable step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, metatbl);

            // create mtp, 创建元方法表, 设置方法表作为__index
            LuaDLL.lua_newtable(L);
            // Stack is [methods, mtp]; copying methods sets mtp.__index to it, setglobal pops mtp,
            // and the final pop removes methods, so the stack ends as it began.
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, metaptbl);
            LuaDLL.lua_pop(L, 1);
        }

        static public void SetMtLink(IntPtr L)
        {
            // 方法表继承基类的元方法表
            LuaDLL.lua_getglobal(L, "mtUIButtonScale");
            // setmetatable pops mtpMonoBehaviour and attaches it to the method table, so names not
            // found there fall through to the base class's __index.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            // create static table, 创建静态表 标记对象
            LuaDLL.lua_newtable(L);
            // The static table carries the type name and a __gc handler, LuaStatic.GameObjectGC.
            LuaDLL.lua_pushstring(L, "UIButtonScale");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            // create metatable, 创建静态表的元表 保存静态方法
            LuaDLL.lua_newtable(L);
            // 设置静态方法表的初始化方法
            LuaDLL.lua_getglobal(L, "createcstable");
            // Stack is [methods, static, meta, createcstable]; each -4 copy picks the next of the
            // first three, so the call is createcstable(methods, static, meta) with no results
            // kept.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);

            // meta becomes the static table's metatable and is popped, then setglobal pops the
            // static table as UIButtonScale, leaving only the method table for the last pop.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIButtonScale");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
