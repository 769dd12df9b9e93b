/*
** Lua binding: ECMallCatalog
*/
using System;
using System.Collections.Generic;
using LuaInterface;
using GameEvent;

namespace LuaInterface
{
    /// <summary>
    /// Binds GameEvent.ECMallCatalog to Lua as get_ and set_ pairs for Name and ItemList. Each
    /// accessor takes the catalog at index 1.
    /// </summary>
    public class LuaECMallCatalog
    {
        public LuaECMallCatalog()
        {}

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Name(IntPtr L)
        {
            ECMallCatalog obj = Funcs.GetObj(L, 1) as ECMallCatalog;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            LuaDLL.lua_pushstring(L, obj.Name);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Name(IntPtr L)
        {
            ECMallCatalog obj = Funcs.GetObj(L, 1) as ECMallCatalog;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.Name = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ItemList(IntPtr L)
        {
            ECMallCatalog obj = Funcs.GetObj(L, 1) as ECMallCatalog;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            int index = 0;
            LuaDLL.lua_newtable(L);
            foreach (GameEvent.ECMallCatalogItem li in obj.ItemList)
            {
                if (li == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, li, "ECMallCatalogItem");
                }
                index++;
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ItemList(IntPtr L)
        {
            ECMallCatalog obj = Funcs.GetObj(L, 1) as ECMallCatalog;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.ItemList = new System.Collections.Generic.List<GameEvent.ECMallCatalogItem>();
            int len = LuaDLL.lua_objlen(L, 2);
            for (int i = 0;i < len;i++)
            {
                GameEvent.ECMallCatalogItem tmpItem = null;
                LuaDLL.lua_pushinteger(L, i+1);
                // With the key pushed, -2 is the array only when the call passed exactly self and
                // the array. Any extra arguments shift what -2 refers to.
                LuaDLL.lua_gettable(L, -2);
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    tmpItem = (GameEvent.ECMallCatalogItem)Funcs.GetObj(L, -1);
                }
                else
                {
                    tmpItem = null;
                }
                // Pops the fetched element so each iteration starts from the same stack depth.
                LuaDLL.lua_pop(L, 1);
                // Nil elements are added as null, so the list count equals len.
                obj.ItemList.Add(tmpItem);
            }
            return 0;
        }

        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Name));
            LuaDLL.lua_setfield(L, -2, "get_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_Name));
            LuaDLL.lua_setfield(L, -2, "set_Name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ItemList));
            LuaDLL.lua_setfield(L, -2, "get_ItemList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ItemList));
            LuaDLL.lua_setfield(L, -2, "set_ItemList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECMallCatalog");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECMallCatalog");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECMallCatalog");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECMallCatalog");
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
            LuaDLL.lua_setglobal(L, "ECMallCatalog");
            LuaDLL.lua_pop(L, 1);
        }

    }
}
