/*
 * Lets Lua scripts call six ID_FILTER tests, each turning a number from Lua stack slot 1 into a
 * boolean result. None of these callbacks reads a receiver, so none raises the missing-object
 * error the instance bindings use. Register builds the callback table and publishes mtID_FILTER
 * and mtpID_FILTER; SetMtLink, run after it, publishes the ID_FILTER global through createcstable,
 * without chaining mtID_FILTER to a parent type.
 */
namespace LuaInterface
{
    using UnityEngine;
    using System;
    using System.Collections.Generic;

    public class LuaID_FILTER
    {
        public LuaID_FILTER() { }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, though no callback here reads it.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, System.Object> objs = LuaStatic.objs;

        /// <summary>
        /// Passes the number in slot 1 to ID_FILTER.ISPLAYERID and pushes its boolean result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISPLAYERID(System.IntPtr L)
        {
            double arg0 = 0;
            // lua_tonumber gives 0 for a missing or non-numeric argument, so such a call tests the
            // ID 0.
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISPLAYERID((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        /// <summary>
        /// Same conversion as ISPLAYERID, forwarding to ID_FILTER.ISNPCID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISNPCID(System.IntPtr L)
        {
            double arg0 = 0;
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISNPCID((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        /// <summary>
        /// Same conversion, forwarding to ID_FILTER.ISMATTERID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISMATTERID(System.IntPtr L)
        {
            double arg0 = 0;
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISMATTERID((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        /// <summary>
        /// Same conversion, forwarding to ID_FILTER.ISSUBOBJECTID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISSUBOBJECTID(System.IntPtr L)
        {
            double arg0 = 0;
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISSUBOBJECTID((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        /// <summary>
        /// Same conversion, forwarding to ID_FILTER.ISDYNBLDID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISDYNBLDID(System.IntPtr L)
        {
            double arg0 = 0;
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISDYNBLDID((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        /// <summary>
        /// Same conversion, forwarding to ID_FILTER.ISMODELPROXYRENDERMODEL.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ISMODELPROXYRENDERMODEL(System.IntPtr L)
        {
            double arg0 = 0;
            arg0 = ((System.Double)LuaDLL.lua_tonumber(L, 1));
            System.Boolean o = ID_FILTER.ISMODELPROXYRENDERMODEL((System.Double)arg0);
            LuaDLL.lua_pushboolean(L, o);
            return 1;
        }

        public static void Register(System.IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISPLAYERID));
            LuaDLL.lua_setfield(L, -2, "ISPLAYERID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISNPCID));
            LuaDLL.lua_setfield(L, -2, "ISNPCID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISMATTERID));
            LuaDLL.lua_setfield(L, -2, "ISMATTERID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISSUBOBJECTID));
            LuaDLL.lua_setfield(L, -2, "ISSUBOBJECTID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISDYNBLDID));
            LuaDLL.lua_setfield(L, -2, "ISDYNBLDID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ISMODELPROXYRENDERMODEL));
            LuaDLL.lua_setfield(L, -2, "ISMODELPROXYRENDERMODEL");
            // unbind maps to LuaStatic.removeGameObjectFrameCache here too.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The table is copied because lua_setglobal pops its value; the copy becomes
            // mtID_FILTER and the original stays for the __index step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtID_FILTER");
            // Makes mtpID_FILTER with __index pointing at the callback table, then the final pop
            // restores the stack.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpID_FILTER");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(System.IntPtr L)
        {
            // Unlike the component bindings, mtID_FILTER gets no metatable here, so lookups stop
            // at its own entries.
            LuaDLL.lua_getglobal(L, "mtID_FILTER");
            // Builds the table published as the global ID_FILTER, with name set to the type name
            // and __gc set to LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ID_FILTER");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue(-4) copies the next of mt, meta and cls, so the call is
            // createcstable(mtID_FILTER, meta, cls) with no results kept.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops cls and makes it the metatable of meta; meta becomes the global ID_FILTER and
            // the final pop removes mtID_FILTER.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ID_FILTER");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
