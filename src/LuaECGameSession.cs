/*
** Lua binding: ECGameSession
*/
using System;
using System.Collections.Generic;
using LuaInterface;
using GameEvent;

namespace LuaInterface
{
    /// <summary>
    /// Binds GameEvent.ECGameSession to Lua. Each callback reads its arguments from the Lua stack,
    /// with the session object at index 1, calls the session, pushes any result and returns the
    /// number of values it pushed. Register must run before SetMtLink, because SetMtLink reads the
    /// global that Register stores.
    /// </summary>
    public class LuaECGameSession
    {
        public LuaECGameSession()
        {}

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs. Entries are keyed by a userdata
        /// address widened to long. Tick, SendLuaProtocol and GetProtocols look their session up
        /// here directly instead of through Funcs.GetObj.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ConnectToServer(IntPtr L)
        {
            ECGameSession obj = Funcs.GetObj(L, 1) as ECGameSession;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            string arg0 = null;
            arg0 = LuaDLL.lua_tostring(L, 2);
            int arg1 = 0;
            arg1 = LuaDLL.lua_tointeger(L, 3);
            string arg2 = null;
            arg2 = LuaDLL.lua_tostring(L, 4);
            string arg3 = null;
            arg3 = LuaDLL.lua_tostring(L, 5);
            obj.ConnectToServer(arg0, arg1, arg2, arg3);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Close(IntPtr L)
        {
            ECGameSession obj = Funcs.GetObj(L, 1) as ECGameSession;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            obj.Close();
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Instance(IntPtr L)
        {
            GameEvent.ECGameSession ret = GameEvent.ECGameSession.Instance();
            string clsname = ret == null ? string.Empty : ret.GetType().Name;
            // lua_isstring is also true for numbers, so a number at index 1 is converted and used
            // as the class name.
            if (LuaDLL.lua_isstring(L, 1))
            {
                clsname = LuaDLL.lua_tostring(L, 1);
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
        public static int OnPrtc_Challenge(IntPtr L)
        {
            ECGameSession obj = Funcs.GetObj(L, 1) as ECGameSession;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            GNET.Common.OctetsStream arg0 = null;
            if (!LuaDLL.lua_isnil(L, 2))
            {
                arg0 = (GNET.Common.OctetsStream)Funcs.GetObj(L, 2);
            }
            else
            {
                arg0 = null;
            }
            bool ret = obj.OnPrtc_Challenge(arg0);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OnPrtc_KeyExchange(IntPtr L)
        {
            ECGameSession obj = Funcs.GetObj(L, 1) as ECGameSession;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
            GNET.Common.OctetsStream arg0 = null;
            if (!LuaDLL.lua_isnil(L, 2))
            {
                arg0 = (GNET.Common.OctetsStream)Funcs.GetObj(L, 2);
            }
            else
            {
                arg0 = null;
            }
            bool ret = obj.OnPrtc_KeyExchange(arg0);
            LuaDLL.lua_pushboolean(L, ret);
            return 1;
        }

        /// <summary>
        /// Builds one method table that maps Lua names to these callbacks, with unbind mapped to
        /// LuaStatic.removeGameObjectFrameCache. The table is published as mtECGameSession, and a
        /// second table whose __index points to it is published as mtpECGameSession.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(ConnectToServer));
            LuaDLL.lua_setfield(L, -2, "ConnectToServer");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Close));
            LuaDLL.lua_setfield(L, -2, "Close");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Instance));
            LuaDLL.lua_setfield(L, -2, "Instance");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(OnPrtc_Challenge));
            LuaDLL.lua_setfield(L, -2, "OnPrtc_Challenge");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(OnPrtc_KeyExchange));
            LuaDLL.lua_setfield(L, -2, "OnPrtc_KeyExchange");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Tick));
            LuaDLL.lua_setfield(L, -2, "Tick");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SendLuaProtocol));
            LuaDLL.lua_setfield(L, -2, "SendLuaProtocol");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetProtocols));
            LuaDLL.lua_setfield(L, -2, "GetProtocols");
            // The table is duplicated because setglobal pops its value. The original must stay on
            // the stack to become the __index of the next table.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtECGameSession");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpECGameSession");
            // Drops the method table, so Register leaves the stack as it found it.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Worked stack trace: [mt], then [mt, meta] with name and __gc set on meta, then [mt,
        /// meta, t, createcstable]. Three pushvalue(-4) calls copy mt, meta and t. The pcall then
        /// runs createcstable(mt, meta, t) and leaves [mt, meta, t]. setmetatable(-2) pops t and
        /// makes it the metatable of meta. meta becomes the global ECGameSession, and the final pop
        /// removes mt.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtECGameSession");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "ECGameSession");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // The status returned by pcall is not checked.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "ECGameSession");
            LuaDLL.lua_pop(L, 1);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Tick(IntPtr L)
        {
            IntPtr bufferuserdata = LuaDLL.lua_touserdata(L, 1);
            GameEvent.ECGameSession obj = null;
            object cached = null;
            if (objs.TryGetValue(bufferuserdata.ToInt64(), out cached))
            {
                obj = (GameEvent.ECGameSession)cached;
            }
            else
            {
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber gives 0 for a non-number, and the double is narrowed to float before it
            // is passed to Tick.
            float fDelta = (float)LuaDLL.lua_tonumber(L, 2);
            obj.Tick(fDelta);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SendLuaProtocol(IntPtr L)
        {
            IntPtr bufferuserdata = LuaDLL.lua_touserdata(L, 1);
            GameEvent.ECGameSession obj = null;
            object cached = null;
            if (objs.TryGetValue(bufferuserdata.ToInt64(), out cached))
            {
                obj = (GameEvent.ECGameSession)cached;
            }
            else
            {
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }
            int nType = LuaDLL.lua_tointeger(L, 2);
            GNET.Common.OctetsStream os = (GNET.Common.OctetsStream)Funcs.GetObj(L, 3);
            GNET.CommonData cd = new GNET.CommonData(nType, os);
            obj.SendNetData(cd);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetProtocols(IntPtr L)
        {
            IntPtr bufferuserdata = LuaDLL.lua_touserdata(L, 1);
            // An unregistered userdata raises a Lua error; the null check only catches entries of
            // another type.
            object cached = null;
            if (!objs.TryGetValue(bufferuserdata.ToInt64(), out cached))
            {
                LuaStatic.traceback(L, "Lua traceback:");
                LuaDLL.lua_error(L);
                return 1;
            }
            GameEvent.ECGameSession obj = cached as GameEvent.ECGameSession;
            if(obj == null)
            {
                return 0;
            }
            List<GNET.CommonData> retList = obj.GetProtocols();

            LuaDLL.lua_newtable(L);
            int index = 1;
            foreach (GNET.CommonData item in retList)
            {
                LuaDLL.lua_pushinteger(L, item.getProtocolType());
                // rawseti pops the integer just pushed. addGameObject2Lua then pushes the wrapper
                // so the next rawseti can store it.
                LuaDLL.lua_rawseti(L, -2, index);
                index ++;
                LuaStatic.addGameObject2Lua(L, item, "userdata");
                LuaDLL.lua_rawseti(L, -2, index);
                index ++;
            }
            // Empties the list returned by obj.GetProtocols once every item has been copied into
            // the Lua table.
            retList.Clear();

            return 1;
        }

    }
}
