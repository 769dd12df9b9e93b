/*
 * Exposes FxOne to Lua the same way. Each callback resolves the FxOne in slot 1 through
 * Funcs.GetObj, raising a "nullobj call" Lua error if it is missing, then reads further arguments
 * from slots 2 and 3 and pushes at most one result. get_isnil instead looks the userdata address
 * up in the shared objs table and never raises an error. Register publishes the method table as
 * mtFxOne with a proxy mtpFxOne. SetMtLink, which needs mtFxOne to exist, chains it to
 * mtpMonoBehaviour and publishes the class table FxOne.
 */
using UnityEngine;
using System;
using LuaInterface;
using lua = LuaInterface.LuaDLL;
namespace LuaInterface
{
    public class LuaFxOne
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by userdata address.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Stable(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            lua.lua_pushboolean(L, _self.Stable);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_Stable(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // lua_toboolean is false only for nil and false, so omitting the argument clears
            // Stable.
            _self.Stable = lua.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_id(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            lua.lua_pushinteger(L, _self.id);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_id(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // A missing or non-numeric argument stores 0 as the id.
            _self.id = lua.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            float var_delay = 0;
            // The delay arrives as a Lua number and is narrowed to float; a missing argument gives
            // a delay of 0.
            var_delay = (float)lua.lua_tonumber(L, 2);
            _self.Play(var_delay);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Play2(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            float var_delay = 0;
            var_delay = (float)lua.lua_tonumber(L, 2);
            bool var_time = false;
            // The flag in slot 3 is false only for nil or false, so omitting it passes false
            // alongside the delay from slot 2.
            var_time = lua.lua_toboolean(L, 3);
            _self.Play2(var_delay, var_time);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Stop(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // Stop takes no arguments beyond the instance and pushes nothing.
            _self.Stop();
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int IsPlaying(System.IntPtr L)
        {
            FxOne _self = Funcs.GetObj(L, 1) as FxOne;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // The bool returned by IsPlaying is the single result.
            System.Boolean _tmp_ret = _self.IsPlaying();
            lua.lua_pushboolean(L, _tmp_ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            // Pushes true when the address has no entry in objs, and otherwise whether the stored
            // FxOne compares equal to null.
            IntPtr ptr = lua.lua_touserdata(L, 1);
            FxOne target = null;
            object obj = null;
            if(objs.TryGetValue(ptr.ToInt64(), out obj))
            {
                target = (FxOne)obj;
                lua.lua_pushboolean(L, target == null);
            }
            else
            {
                lua.lua_pushboolean(L, true);
            }
            return 1;
            
        }
        public static void Register(System.IntPtr L)
        {
            // Builds the method table, stores it as mtFxOne, creates mtpFxOne with __index
            // pointing to it, and pops, leaving the stack unchanged.
            lua.lua_newtable(L);
            lua.lua_pushstdcallcfunction(L, get_Stable);
            lua.lua_setfield(L, -2, "get_Stable");
            lua.lua_pushstdcallcfunction(L, set_Stable);
            lua.lua_setfield(L, -2, "set_Stable");
            lua.lua_pushstdcallcfunction(L, get_id);
            lua.lua_setfield(L, -2, "get_id");
            lua.lua_pushstdcallcfunction(L, set_id);
            lua.lua_setfield(L, -2, "set_id");
            lua.lua_pushstdcallcfunction(L, Play);
            lua.lua_setfield(L, -2, "Play");
            lua.lua_pushstdcallcfunction(L, Play2);
            lua.lua_setfield(L, -2, "Play2");
            lua.lua_pushstdcallcfunction(L, Stop);
            lua.lua_setfield(L, -2, "Stop");
            lua.lua_pushstdcallcfunction(L, IsPlaying);
            lua.lua_setfield(L, -2, "IsPlaying");
            lua.lua_pushstdcallcfunction(L, get_isnil);
            lua.lua_setfield(L, -2, "get_isnil");
            lua.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            lua.lua_setfield(L, -2, "unbind");
            lua.lua_pushvalue(L, -1);
            lua.lua_setglobal(L, "mtFxOne");
            lua.lua_newtable(L);
            lua.lua_pushvalue(L, -2);
            lua.lua_setfield(L, -2, "__index");
            lua.lua_setglobal(L, "mtpFxOne");
            lua.lua_pop(L, 1);
        }

        public static void SetMtLink(System.IntPtr L)
        {
            // Relies on Register having set mtFxOne; lookups that miss in it go through
            // mtpMonoBehaviour.
            lua.lua_getglobal(L, "mtFxOne");
            lua.lua_getglobal(L, "mtpMonoBehaviour");
            lua.lua_setmetatable(L, -2);
            // create the cstable
            lua.lua_newtable(L);
            lua.lua_pushstring(L, "FxOne");
            lua.lua_setfield(L, -2, "name");
            lua.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            lua.lua_setfield(L, -2, "__gc");
            // create the cstable metatable
            lua.lua_newtable(L);
            lua.lua_getglobal(L, "createcstable");
            // With the stack at [mtFxOne, class table, meta, createcstable], three pushvalue(-4)
            // calls copy the tables in order, so createcstable receives (mtFxOne, class table,
            // meta).
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pcall(L, 3, 0, 0);
            // meta is attached to the class table, which becomes the global FxOne; the pop then
            // drops mtFxOne.
            lua.lua_setmetatable(L, -2);
            lua.lua_setglobal(L, "FxOne");
            lua.lua_pop(L, 1);
        }
    }
}
