/*
 * Exposes the height, width and refreshRate fields of UnityEngine.Resolution to Lua as get_/set_
 * functions. Register builds a function table, publishes it as the global mtResolution and wraps
 * it in mtpResolution, whose __index points back to it. SetMtLink needs mtResolution to exist
 * already: it chains that table to mtpValueType and creates the global Resolution table.
 * Resolution values live boxed in the shared objs dictionary under their userdata address, so each
 * setter copies the struct out, changes it and stores it back.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaResolution
    {
        public LuaResolution()
        {
        }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, not a copy; keys are userdata
        /// addresses from lua_touserdata and values are the boxed C# objects.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        // 导出给Lua获取height属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
        {
            // Index 1 is the Resolution userdata; the unboxing cast throws InvalidCastException if
            // the stored object is not a Resolution.
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushinteger(L, o.height);
            return 1;
        }

        // 导出给Lua设置height属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_height(IntPtr L)
        {
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            // Resolution is a struct, so this changes only the local copy; index 2 holds the new
            // value, and under Lua's tointeger rules a non-number reads as 0.
            o.height = LuaDLL.lua_tointeger(L, 2);
            IntPtr ptr6 = LuaDLL.lua_touserdata(L, 1);
            // Storing the modified copy back under the same userdata address is what lets later
            // get_height calls see the change; without it the assignment above is lost.
            objs[ptr6.ToInt64()] = o;
            return 0;
        }

        // 导出给Lua获取width属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L)
        {
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushinteger(L, o.width);
            return 1;
        }

        // 导出给Lua设置width属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_width(IntPtr L)
        {
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            // Same copy, modify and store sequence as set_height; skipping the store below would
            // drop the new width.
            o.width = LuaDLL.lua_tointeger(L, 2);
            IntPtr ptr6 = LuaDLL.lua_touserdata(L, 1);
            objs[ptr6.ToInt64()] = o;
            return 0;
        }

        // 导出给Lua获取refreshRate属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_refreshRate(IntPtr L)
        {
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            LuaDLL.lua_pushinteger(L, o.refreshRate);
            return 1;
        }

        // 导出给Lua设置refreshRate属性
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_refreshRate(IntPtr L)
        {
            UnityEngine.Resolution o = (UnityEngine.Resolution)Funcs.GetObj(L, 1);
            // Again only the local copy changes until it is written back to objs under the
            // userdata address.
            o.refreshRate = LuaDLL.lua_tointeger(L, 2);
            IntPtr ptr6 = LuaDLL.lua_touserdata(L, 1);
            objs[ptr6.ToInt64()] = o;
            return 0;
        }

        // 向Lua注册
        public static void Register(IntPtr L)
        {
            // The stack holds the function table T; each setfield(-2) stores the pushed function
            // as T[name] and pops it, so T stays at -1 throughout.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
            LuaDLL.lua_setfield(L, -2, "get_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_height));
            LuaDLL.lua_setfield(L, -2, "set_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
            LuaDLL.lua_setfield(L, -2, "get_width");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_width));
            LuaDLL.lua_setfield(L, -2, "set_width");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_refreshRate));
            LuaDLL.lua_setfield(L, -2, "get_refreshRate");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_refreshRate));
            LuaDLL.lua_setfield(L, -2, "set_refreshRate");
            // unbind maps to a shared LuaStatic handler rather than to anything specific to
            // Resolution.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicating T lets setglobal consume the copy while T stays on the stack for the
            // __index link below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtResolution");
            // New proxy table P whose __index is T, so lookups on values that use P as their
            // metatable fall through to T; the final pop removes T and leaves the stack as it was
            // on entry.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpResolution");
            LuaDLL.lua_pop(L, 1);
        }

        // 向lua添加metatable
        public static void SetMtLink(IntPtr L)
        {
            // Set the value type metatable
            LuaDLL.lua_getglobal(L, "mtResolution"); // Create metatable
            // mtpValueType must already be a global; once it is T's metatable, keys missing from
            // mtResolution are looked up through mtpValueType's __index.
            LuaDLL.lua_getglobal(L, "mtpValueType"); // Create metatable
            LuaDLL.lua_setmetatable(L, -2); // add metatable

            // Metatable M for the global Resolution table; it carries the type name and a __gc
            // handler.
            LuaDLL.lua_newtable(L); // metatable
            LuaDLL.lua_pushstring(L, "Resolution");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);// create new table
            LuaDLL.lua_getglobal(L, "createcstable");// get createcstable func
            // The stack here is T, M, N, createcstable; each pushvalue(-4) reaches three slots
            // back, so the arguments pushed are T, then M, then N.
            LuaDLL.lua_pushvalue(L, -4);// get mtpObject
            LuaDLL.lua_pushvalue(L, -4);// get metatable
            LuaDLL.lua_pushvalue(L, -4);// get table 
            // With zero results requested, a successful call pops the function and its three
            // arguments and leaves T, M, N.
            LuaDLL.lua_pcall(L, 3, 0, 0);// createcstable(table,metatable,mtpObject)
            // Pops M after making it N's metatable; setglobal then pops N, which leaves only T for
            // the last pop.
            LuaDLL.lua_setmetatable(L, -2);// set MetaTable
            LuaDLL.lua_setglobal(L, "Resolution");// set _G.Resolution
            LuaDLL.lua_pop(L, 1);// 弹出mtResolution
        }
    }
}
