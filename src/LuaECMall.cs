/*
** Lua binding: ECMall
*/
using System;
using System.Collections.Generic;
using LuaInterface;
using GameEvent;

namespace LuaInterface
{
    /// <summary>
    /// Binds GameEvent.ECMall to Lua. Unlike the session binding, it also exposes Create, so Lua
    /// can build new ECMall instances. The same Register-before-SetMtLink order applies.
    /// </summary>
    public class LuaECMall
    {
        public LuaECMall()
        {}

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetItem(IntPtr L)
        {
            ECMall obj = Funcs.GetObj(L, 1) as ECMall;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            GameEvent.ECMallItem ret = obj.GetItem(arg0);
            string clsname = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                clsname = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, clsname);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int FindItemByTid(IntPtr L)
        {
            ECMall obj = Funcs.GetObj(L, 1) as ECMall;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            GameEvent.ECMallItem ret = obj.FindItemByTid(arg0);
            string clsname = ret == null ? string.Empty : ret.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3))
            {
                clsname = LuaDLL.lua_tostring(L, 3);
            }
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, clsname);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetCatalogList(IntPtr L)
        {
            ECMall obj = Funcs.GetObj(L, 1) as ECMall;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            List<GameEvent.ECMallCatalog> ret = obj.GetCatalogList();

            int index = 0;
            LuaDLL.lua_newtable(L);
            foreach (GameEvent.ECMallCatalog li in ret)
            {
                if (li == null)
                {
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                }
                else
                {
                    LuaStatic.addGameObject2Lua(L, li, "ECMallCatalog");
                }
                index++;
                // The wrapper is already on top of the stack. The index is pushed and moved
                // beneath it, giving [table, index, value], and settable(-3) pops both into the
                // table.
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int LoadMallData(IntPtr L)
        {
            ECMall obj = Funcs.GetObj(L, 1) as ECMall;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            bool ret = obj.LoadMallData();
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Init(IntPtr L)
        {
            ECMall obj = Funcs.GetObj(L, 1) as ECMall;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            bool ret = obj.Init();
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }

        /// <summary>
        /// Built the same way as the session's Register. It adds Create to the method table and
        /// publishes mtECMall and mtpECMall.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetItem));
            LuaDLL.lua_setfield(L, -2, "GetItem");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(FindItemByTid));
            LuaDLL.lua_setfield(L, -2, "FindItemByTid");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetCatalogList));
            LuaDLL.lua_setfield(L, -2, "GetCatalogList");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LoadMallData));
            LuaDLL.lua_setfield(L, -2, "LoadMallData");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Init));
            LuaDLL.lua_setfield(L, -2, "Init");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Create));
            LuaDLL.lua_setfield(L, -2, "Create");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECMall");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECMall");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Performs the same stack sequence as the session's SetMtLink. The global ECMall ends up
        /// as the table holding name and __gc, and its metatable is the table passed to
        /// createcstable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECMall");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECMall");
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
            LuaDLL.lua_setglobal(L, "ECMall");
            LuaDLL.lua_pop(L, 1);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Create(IntPtr L)
        {
            GameEvent.ECMall ret = new GameEvent.ECMall();
            LuaStatic.addGameObject2Lua(L, ret, "ECMall");
            return 1;
        }

    }
}
