/*
 * Exposes FxCacheMan to Lua as lua_CFunction callbacks. Each callback reads its arguments from
 * fixed Lua stack slots, calls the matching FxCacheMan member and pushes any result, returning the
 * number of results pushed. Instance bindings other than get_isnil resolve the object in slot 1
 * through Funcs.GetObj and raise a Lua error with a "nullobj call" traceback when it is absent.
 * Static members take their arguments from slot 1 onward. Register gathers the callbacks into a
 * method table published as the global mtFxCacheMan, plus a proxy mtpFxCacheMan whose __index is
 * that table. SetMtLink looks mtFxCacheMan up by name, so it must run after Register.
 */
using UnityEngine;
using System;
using LuaInterface;
using lua = LuaInterface.LuaDLL;
namespace LuaInterface
{
    public class LuaFxCacheMan
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, shared by all bindings; get_isnil looks
        /// entries up by the userdata address returned by lua_touserdata, converted to a long.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_Instance(System.IntPtr L)
        {
            // A null singleton is still pushed, with an empty metatable name, so the Lua caller
            // always receives exactly one value.
            if (FxCacheMan.Instance == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, FxCacheMan.Instance, "FxCacheMan");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_RenderHide(System.IntPtr L)
        {
            // Instance getters and setters expect the object in slot 1, as a colon-syntax call
            // passes it; the value read or written sits in slot 2.
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            lua.lua_pushboolean(L, _self.RenderHide);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_RenderHide(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // lua_toboolean treats only nil and false as false, so a missing argument turns
            // RenderHide off and any number, including 0, turns it on.
            _self.RenderHide = lua.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maxFxCount(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            lua.lua_pushinteger(L, _self.maxFxCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_maxFxCount(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // lua_tointeger yields 0 for a missing or non-numeric argument, so calling the setter
            // without a value sets maxFxCount to 0.
            _self.maxFxCount = lua.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maxUnusedFxCount(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            lua.lua_pushinteger(L, _self.maxUnusedFxCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_maxUnusedFxCount(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            // As with maxFxCount, a missing or non-numeric value stores 0.
            _self.maxUnusedFxCount = lua.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_lodLevel(System.IntPtr L)
        {
            // Static property: no instance is taken, so the getter pushes FxCacheMan.lodLevel
            // directly.
            lua.lua_pushinteger(L, FxCacheMan.lodLevel);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_lodLevel(System.IntPtr L)
        {
            // With no self slot, the new value is argument 1; a call that passes an instance first
            // would read that userdata slot and store 0.
            FxCacheMan.lodLevel = lua.lua_tointeger(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_HighLodLevel(System.IntPtr L)
        {
            lua.lua_pushinteger(L, FxCacheMan.HighLodLevel);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_HighLodLevel(System.IntPtr L)
        {
            FxCacheMan.HighLodLevel = lua.lua_tointeger(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_MidLodLevel(System.IntPtr L)
        {
            lua.lua_pushinteger(L, FxCacheMan.MidLodLevel);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_MidLodLevel(System.IntPtr L)
        {
            FxCacheMan.MidLodLevel = lua.lua_tointeger(L, 1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_LodIndex(System.IntPtr L)
        {
            // LodIndex is read-only from Lua; Register adds no setter for it.
            lua.lua_pushinteger(L, FxCacheMan.LodIndex);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetMaxLodCostLevelCount(System.IntPtr L)
        {
            int var_level = 0;
            // The cost-count getters and setters are static, taking level in slot 1 and lodLevel
            // in slot 2; for example, GetMaxLodCostLevelCount(2, 1) forwards (2, 1) and pushes the
            // returned count.
            var_level = lua.lua_tointeger(L, 1);
            int var_lodLevel = 0;
            var_lodLevel = lua.lua_tointeger(L, 2);
            int _tmp_ret = FxCacheMan.GetMaxLodCostLevelCount(var_level, var_lodLevel);
            lua.lua_pushinteger(L, _tmp_ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetMaxLodCostLevelCount(System.IntPtr L)
        {
            int var_level = 0;
            var_level = lua.lua_tointeger(L, 1);
            int var_lodLevel = 0;
            var_lodLevel = lua.lua_tointeger(L, 2);
            int var_value = 0;
            // The value to store is in slot 3, and nothing is pushed back.
            var_value = lua.lua_tointeger(L, 3);
            FxCacheMan.SetMaxLodCostLevelCount(var_level, var_lodLevel, var_value);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetCurLodCostLevelCount(System.IntPtr L)
        {
            int var_level = 0;
            var_level = lua.lua_tointeger(L, 1);
            int var_lodLevel = 0;
            var_lodLevel = lua.lua_tointeger(L, 2);
            int _tmp_ret = FxCacheMan.GetCurLodCostLevelCount(var_level, var_lodLevel);
            lua.lua_pushinteger(L, _tmp_ret);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetCurLodCostLevelCount(System.IntPtr L)
        {
            int var_level = 0;
            var_level = lua.lua_tointeger(L, 1);
            int var_lodLevel = 0;
            var_lodLevel = lua.lua_tointeger(L, 2);
            int var_value = 0;
            var_value = lua.lua_tointeger(L, 3);
            FxCacheMan.SetCurLodCostLevelCount(var_level, var_lodLevel, var_value);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RequestFx(System.IntPtr L)
        {
            // Takes the manager in slot 1, the resource path in slot 2, the life in slot 3 and an
            // optional metatable name in slot 4.
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            string var_resPath = null;
            var_resPath = lua.lua_tostring(L, 2);
            int var_life = 0;
            var_life = lua.lua_tointeger(L, 3);
            FxOne _tmp_ret = _self.RequestFx(var_resPath, var_life);
            // The metatable name defaults to the runtime type name of the returned object, so a
            // subclass of FxOne is bound under its own name unless slot 4 overrides it.
            string metatable_name_ = _tmp_ret == null ? string.Empty : _tmp_ret.GetType().Name;
            // lua_isstring is also true for numbers, so a number in slot 4 is used as the name in
            // its string form; for example, 3 becomes "3".
            if (lua.lua_isstring(L, 4))
            {
                metatable_name_ = lua.lua_tostring(L, 4);
            }
            // A null result ignores any name from slot 4 and is pushed with an empty name.
            if (_tmp_ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, _tmp_ret, metatable_name_);
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GiveBack(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            FxOne var_fx = null;
            // A nil slot 2 passes null straight to GiveBack. Any other value is fetched through
            // Funcs.GetObj and cast directly, so a bound object of another type throws
            // InvalidCastException.
            if(!lua.lua_isnil(L, 2))
            {
                var_fx = (FxOne)Funcs.GetObj(L, 2);
            }
            else
            {
                var_fx = null;
            }
            _self.GiveBack(var_fx);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int RemoveFx(System.IntPtr L)
        {
            FxCacheMan _self = Funcs.GetObj(L, 1) as FxCacheMan;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            FxOne var_fx = null;
            // Argument handling matches GiveBack, forwarding the FxOne or null to RemoveFx.
            if(!lua.lua_isnil(L, 2))
            {
                var_fx = (FxOne)Funcs.GetObj(L, 2);
            }
            else
            {
                var_fx = null;
            }
            _self.RemoveFx(var_fx);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            // Unlike the other instance bindings, this looks the userdata address up in objs
            // itself and never raises an error. It pushes true when no entry exists, and otherwise
            // the result of comparing the stored object with null.
            IntPtr ptr = lua.lua_touserdata(L, 1);
            FxCacheMan target = null;
            object obj = null;
            if(objs.TryGetValue(ptr.ToInt64(), out obj))
            {
                target = (FxCacheMan)obj;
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
            // The stack ends as it started: the method table is built on top, stored under
            // mtFxCacheMan, wrapped by a new proxy table, and popped at the end.
            lua.lua_newtable(L);
            lua.lua_pushstdcallcfunction(L, get_Instance);
            lua.lua_setfield(L, -2, "get_Instance");
            lua.lua_pushstdcallcfunction(L, get_RenderHide);
            lua.lua_setfield(L, -2, "get_RenderHide");
            lua.lua_pushstdcallcfunction(L, set_RenderHide);
            lua.lua_setfield(L, -2, "set_RenderHide");
            lua.lua_pushstdcallcfunction(L, get_maxFxCount);
            lua.lua_setfield(L, -2, "get_maxFxCount");
            lua.lua_pushstdcallcfunction(L, set_maxFxCount);
            lua.lua_setfield(L, -2, "set_maxFxCount");
            lua.lua_pushstdcallcfunction(L, get_maxUnusedFxCount);
            lua.lua_setfield(L, -2, "get_maxUnusedFxCount");
            lua.lua_pushstdcallcfunction(L, set_maxUnusedFxCount);
            lua.lua_setfield(L, -2, "set_maxUnusedFxCount");
            lua.lua_pushstdcallcfunction(L, get_lodLevel);
            lua.lua_setfield(L, -2, "get_lodLevel");
            lua.lua_pushstdcallcfunction(L, set_lodLevel);
            lua.lua_setfield(L, -2, "set_lodLevel");
            lua.lua_pushstdcallcfunction(L, get_HighLodLevel);
            lua.lua_setfield(L, -2, "get_HighLodLevel");
            lua.lua_pushstdcallcfunction(L, set_HighLodLevel);
            lua.lua_setfield(L, -2, "set_HighLodLevel");
            lua.lua_pushstdcallcfunction(L, get_MidLodLevel);
            lua.lua_setfield(L, -2, "get_MidLodLevel");
            lua.lua_pushstdcallcfunction(L, set_MidLodLevel);
            lua.lua_setfield(L, -2, "set_MidLodLevel");
            lua.lua_pushstdcallcfunction(L, get_LodIndex);
            lua.lua_setfield(L, -2, "get_LodIndex");
            lua.lua_pushstdcallcfunction(L, GetMaxLodCostLevelCount);
            lua.lua_setfield(L, -2, "GetMaxLodCostLevelCount");
            lua.lua_pushstdcallcfunction(L, SetMaxLodCostLevelCount);
            lua.lua_setfield(L, -2, "SetMaxLodCostLevelCount");
            lua.lua_pushstdcallcfunction(L, GetCurLodCostLevelCount);
            lua.lua_setfield(L, -2, "GetCurLodCostLevelCount");
            lua.lua_pushstdcallcfunction(L, SetCurLodCostLevelCount);
            lua.lua_setfield(L, -2, "SetCurLodCostLevelCount");
            lua.lua_pushstdcallcfunction(L, RequestFx);
            lua.lua_setfield(L, -2, "RequestFx");
            lua.lua_pushstdcallcfunction(L, GiveBack);
            lua.lua_setfield(L, -2, "GiveBack");
            lua.lua_pushstdcallcfunction(L, RemoveFx);
            lua.lua_setfield(L, -2, "RemoveFx");
            lua.lua_pushstdcallcfunction(L, get_isnil);
            lua.lua_setfield(L, -2, "get_isnil");
            // unbind maps to the shared LuaStatic.removeGameObjectFrameCache rather than to a
            // member of this class.
            lua.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            lua.lua_setfield(L, -2, "unbind");
            // setglobal consumes this copy, so the original stays on the stack for the __index
            // step below.
            lua.lua_pushvalue(L, -1);
            lua.lua_setglobal(L, "mtFxCacheMan");
            // The proxy table receives __index = method table, so an object whose metatable is
            // mtpFxCacheMan resolves method names through mtFxCacheMan.
            lua.lua_newtable(L);
            lua.lua_pushvalue(L, -2);
            lua.lua_setfield(L, -2, "__index");
            lua.lua_setglobal(L, "mtpFxCacheMan");
            lua.lua_pop(L, 1);
        }

        public static void SetMtLink(System.IntPtr L)
        {
            // mtFxCacheMan gets mtpMonoBehaviour as its metatable, so lookups that miss in this
            // table go through whatever mtpMonoBehaviour defines.
            lua.lua_getglobal(L, "mtFxCacheMan");
            lua.lua_getglobal(L, "mtpMonoBehaviour");
            lua.lua_setmetatable(L, -2);
            // create the cstable
            lua.lua_newtable(L);
            // The class table carries the name "FxCacheMan" and LuaStatic.GameObjectGC as its __gc
            // entry.
            lua.lua_pushstring(L, "FxCacheMan");
            lua.lua_setfield(L, -2, "name");
            lua.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            lua.lua_setfield(L, -2, "__gc");
            // create the cstable metatable
            lua.lua_newtable(L);
            // With the stack at [mtFxCacheMan, class table, meta, createcstable], each
            // pushvalue(-4) copies the next of the three tables. createcstable is therefore called
            // as (mtFxCacheMan, class table, meta), and its results are discarded.
            lua.lua_getglobal(L, "createcstable");
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pcall(L, 3, 0, 0);
            // Once the call returns, meta becomes the metatable of the class table and the class
            // table is published as the global FxCacheMan. The final pop removes mtFxCacheMan,
            // leaving the stack balanced.
            lua.lua_setmetatable(L, -2);
            lua.lua_setglobal(L, "FxCacheMan");
            lua.lua_pop(L, 1);
        }
    }
}
