/*
 * Exposes GUIMsgHandler to Lua through four callbacks plus the shared unbind entry. UnTouch
 * resolves self through Funcs.GetObj and checks that its second argument is a GameObject.
 * SetMsgTable and Touch look their userdata arguments up directly in the shared objs table inside
 * a try block, so a missing entry, a bad argument or any managed exception becomes a Lua error
 * with a traceback. SetMsgTable pins two Lua tables in the registry and hands their integer
 * references to the handler. Register and SetMtLink publish mtGUIMsgHandler, mtpGUIMsgHandler and
 * the class table GUIMsgHandler.
 */
using UnityEngine;
using System;
using LuaInterface;
using lua = LuaInterface.LuaDLL;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaGUIMsgHandler
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by userdata address.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UnTouch(System.IntPtr L)
        {
            GUIMsgHandler _self = Funcs.GetObj(L, 1) as GUIMsgHandler;
            if(_self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                lua.lua_error(L);
                return 1;
            }
            UnityEngine.GameObject var_go = null;
            // A nil slot 2 passes null to UnTouch, and a value that Funcs.GetObj resolves to null
            // is also passed through as null.
            if(!lua.lua_isnil(L, 2))
            {
                // A bound object that is not a GameObject raises a script error.
                object var_goobj = Funcs.GetObj(L, 2);
                if(var_goobj != null && !(var_goobj is UnityEngine.GameObject))
                {
                    LuaStatic.traceback(L, "UnTouch #2 must be GameObject");
                    lua.lua_error(L);
                    return 1;
                }
                var_go = (UnityEngine.GameObject)var_goobj;
            }
            else
            {
                var_go = null;
            }
            _self.UnTouch(var_go);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L)
        {
            // Pushes true when the address has no entry in objs, and otherwise whether the stored
            // handler compares equal to null.
            IntPtr ptr = lua.lua_touserdata(L, 1);
            GUIMsgHandler target = null;
            object obj = null;
            if(objs.TryGetValue(ptr.ToInt64(), out obj))
            {
                target = (GUIMsgHandler)obj;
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
            lua.lua_newtable(L);
            lua.lua_pushstdcallcfunction(L, UnTouch);
            lua.lua_setfield(L, -2, "UnTouch");
            lua.lua_pushstdcallcfunction(L, get_isnil);
            lua.lua_setfield(L, -2, "get_isnil");
            lua.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            lua.lua_setfield(L, -2, "unbind");
            // SetMsgTable and Touch are added last but land in the same method table as the other
            // entries.
            lua.lua_pushstdcallcfunction(L, SetMsgTable);
            lua.lua_setfield(L, -2, "SetMsgTable");
            lua.lua_pushstdcallcfunction(L, Touch);
            lua.lua_setfield(L, -2, "Touch");
            lua.lua_pushvalue(L, -1);
            lua.lua_setglobal(L, "mtGUIMsgHandler");
            lua.lua_newtable(L);
            lua.lua_pushvalue(L, -2);
            lua.lua_setfield(L, -2, "__index");
            lua.lua_setglobal(L, "mtpGUIMsgHandler");
            lua.lua_pop(L, 1);
        }

        public static void SetMtLink(System.IntPtr L)
        {
            lua.lua_getglobal(L, "mtGUIMsgHandler");
            lua.lua_getglobal(L, "mtpMonoBehaviour");
            lua.lua_setmetatable(L, -2);
            // create the cstable
            lua.lua_newtable(L);
            lua.lua_pushstring(L, "GUIMsgHandler");
            lua.lua_setfield(L, -2, "name");
            lua.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            lua.lua_setfield(L, -2, "__gc");
            // create the cstable metatable
            lua.lua_newtable(L);
            lua.lua_getglobal(L, "createcstable");
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pushvalue(L, -4);
            lua.lua_pcall(L, 3, 0, 0);
            lua.lua_setmetatable(L, -2);
            lua.lua_setglobal(L, "GUIMsgHandler");
            lua.lua_pop(L, 1);
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetMsgTable(System.IntPtr L)
        {
            string traceback_;
            try {
                // The handler is found by userdata address in objs; a missing entry raises a Lua
                // error carrying a plain traceback.
                IntPtr ptr = lua.lua_touserdata(L, 1);
                GUIMsgHandler target = null;
                object obj = null;
                if(objs.TryGetValue(ptr.ToInt64(), out obj))
                {
                    // An entry of another type makes this cast throw, which the catch below turns
                    // into a Lua error.
                    target = (GUIMsgHandler)obj;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    lua.lua_error(L);
                    return 1;
                }
                if(!lua.lua_istable(L, 2))
                {
                    LuaStatic.traceback(L, "SetMsgTable #2 must be a table");
                    lua.lua_error(L);
                    return 1;
                }
                if(!lua.lua_istable(L, 3))
                {
                    LuaStatic.traceback(L, "SetMsgTable #3 must be a table");
                    lua.lua_error(L);
                    return 1;
                }
                // Each table is copied to the top, and luaL_ref pops the copy and returns an
                // integer key into the registry. The registry keeps the table reachable until that
                // reference is released, and every call creates two new references.
                lua.lua_pushvalue(L, 2);
                int var_msg2fun = lua.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                lua.lua_pushvalue(L, 3);
                int var_fun2msg = lua.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                // Slot 2 becomes the first reference and slot 3 the second, so swapping the
                // arguments swaps the tables the handler receives.
                target.SetMsgTable(var_msg2fun, var_fun2msg);
                return 0;
            } catch (Exception e) { traceback_ = e.ToString(); }
            LuaStatic.traceback(L, traceback_);
            lua.lua_error(L);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Touch(System.IntPtr L)
        {
            string traceback_;
            try {
                IntPtr ptr = lua.lua_touserdata(L, 1);
                GUIMsgHandler target = null;
                object obj = null;
                if(objs.TryGetValue(ptr.ToInt64(), out obj))
                {
                    target = (GUIMsgHandler)obj;
                }
                else
                {
                    LuaStatic.traceback(L, "Touch #1 must be GUIMsgHandler obj");
                    lua.lua_error(L);
                    return 1;
                }
                // The second argument must also be a userdata with an entry in objs. Unlike in
                // UnTouch, nil is not turned into null; a value without an entry raises "Touch #2
                // must be GameObject".
                IntPtr ptr2 = lua.lua_touserdata(L, 2);
                UnityEngine.GameObject var_go = null;
                object obj2 = null;
                if(objs.TryGetValue(ptr2.ToInt64(), out obj2))
                {
                    // An object found in objs that is not a GameObject makes this cast throw, and
                    // the catch reports it as a Lua error.
                    var_go = (UnityEngine.GameObject)obj2;
                }
                else
                {
                    LuaStatic.traceback(L, "Touch #2 must be GameObject");
                    lua.lua_error(L);
                    return 1;
                }
                target.Touch(var_go);
                return 0;
            } catch (Exception e) { traceback_ = e.ToString(); }
            // Reached only from the catch, raising the exception text as a Lua error.
            LuaStatic.traceback(L, traceback_);
            lua.lua_error(L);
            return 1;
        }
    }
}
