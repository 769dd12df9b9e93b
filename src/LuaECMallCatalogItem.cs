/*
** Lua binding: ECMallCatalogItem
*/
using System;
using System.Collections.Generic;
using LuaInterface;
using GameEvent;

namespace LuaInterface
{
    /// <summary>
    /// Binds GameEvent.ECMallCatalogItem to Lua as get_ and set_ pairs for ID, ItemTID and
    /// ShowModel. Each accessor takes the item at index 1.
    /// </summary>
    public class LuaECMallCatalogItem
    {
        public LuaECMallCatalogItem()
        {}

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ID(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            LuaDLL.lua_pushinteger(L, obj.ID);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ID(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.ID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ItemTID(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            LuaDLL.lua_pushinteger(L, obj.ItemTID);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ItemTID(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.ItemTID = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ShowModel(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            LuaDLL.lua_pushboolean(L, obj.ShowModel);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ShowModel(IntPtr L)
        {
            ECMallCatalogItem obj = Funcs.GetObj(L, 1) as ECMallCatalogItem;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.ShowModel = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// Publishes the six accessors plus unbind as mtECMallCatalogItem, and a table whose
        /// __index points to it as mtpECMallCatalogItem.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ID));
            LuaDLL.lua_setfield(L, -2, "get_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ID));
            LuaDLL.lua_setfield(L, -2, "set_ID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ItemTID));
            LuaDLL.lua_setfield(L, -2, "get_ItemTID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ItemTID));
            LuaDLL.lua_setfield(L, -2, "set_ItemTID");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ShowModel));
            LuaDLL.lua_setfield(L, -2, "get_ShowModel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ShowModel));
            LuaDLL.lua_setfield(L, -2, "set_ShowModel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECMallCatalogItem");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECMallCatalogItem");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Needs Register to have run first. The global ECMallCatalogItem ends up as the table
        /// holding name and __gc, with the createcstable table as its metatable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECMallCatalogItem");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECMallCatalogItem");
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
            LuaDLL.lua_setglobal(L, "ECMallCatalogItem");
            LuaDLL.lua_pop(L, 1);
        }

    }
}
