/*
 * Binds three static UnityEngine.Resources calls for Lua: loading an asset by path, unloading a
 * single asset and starting an unload of unused assets. Register publishes the function table as
 * mtResources with the proxy mtpResources. SetMtLink runs afterwards and attaches a named
 * metatable with a __gc handler, then sets the global Resources. Results go back through
 * LuaStatic.addGameObject2Lua together with a type name, which the caller can override with an
 * extra string argument.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaResources
    {
        public LuaResources()
        {
        }

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        // 导出给Lua向lua添加新方法Load
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Load(IntPtr L)
        {
            string path;
            // The path comes from argument 1; there is no instance argument because the call is
            // static.
            path = LuaDLL.lua_tostring(L, 1);
            UnityEngine.Object o;
            o = UnityEngine.Resources.Load(path);
            // The null test uses Unity's overloaded equality, so a missing asset gives an empty
            // name; otherwise the default is the runtime type name, for example Texture2D for a
            // texture.
            string name = o != null ? o.GetType().Name : string.Empty;
            // A string in argument 2 replaces that name; Lua's isstring also accepts numbers, so a
            // number there is converted to its string form.
            if (LuaDLL.lua_isstring(L, 2))
            {
                name = LuaDLL.lua_tostring(L, 2);
            }
            // A failed load still goes through addGameObject2Lua, with null and an empty name,
            // before return 1 hands Lua the top stack value.
            if (o == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {

                LuaStatic.addGameObject2Lua(L, o, name);
            }
            return 1;
        }

        // 导出给Lua向lua添加新方法UnloadAsset
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UnloadAsset(IntPtr L)
        {
            UnityEngine.Object assetToUnload = null;
            // A nil argument is passed on as null and is not looked up with Funcs.GetObj; a value
            // that is not a UnityEngine.Object makes the cast throw InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                assetToUnload = (UnityEngine.Object)Funcs.GetObj(L, 1);
            }
            else
            {
                assetToUnload = null;
            }
            UnityEngine.Resources.UnloadAsset(assetToUnload);
            // Returns 0, so the Lua call yields no result.
            return 0;
        }


        // 导出给Lua向lua添加新方法UnloadUnusedAssets
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UnloadUnusedAssets(IntPtr L)
        {
            UnityEngine.AsyncOperation o;
            // AsyncOperation is not a UnityEngine.Object, so the null test below is a plain
            // reference check.
            o = UnityEngine.Resources.UnloadUnusedAssets();
            string name = o == null ? string.Empty : o.GetType().Name;
            // The optional name override is the only argument, so it is read from index 1 instead
            // of 2.
            if (LuaDLL.lua_isstring(L, 1))
            {
                name = LuaDLL.lua_tostring(L, 1);
            }
            if (o == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {

                LuaStatic.addGameObject2Lua(L, o, name);
            }
            return 1;
        }


        // 向Lua注册
        public static void Register(IntPtr L)
        {
            // Same layout as the other bindings: a function table published as mtResources, plus
            // mtpResources whose __index refers to it; the stack is balanced on return.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Load));
            LuaDLL.lua_setfield(L, -2, "Load");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UnloadAsset));
            LuaDLL.lua_setfield(L, -2, "UnloadAsset");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(UnloadUnusedAssets));
            LuaDLL.lua_setfield(L, -2, "UnloadUnusedAssets");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtResources");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpResources");
            LuaDLL.lua_pop(L, 1);
        }

        // 向lua添加metatable
        public static void SetMtLink(IntPtr L)
        {
            // Unlike Shader or Resolution, mtResources gets no parent metatable, so lookups stop
            // at its own fields.
            LuaDLL.lua_getglobal(L, "mtResources"); // Create metatable			
            LuaDLL.lua_newtable(L); // metatable
            LuaDLL.lua_pushstring(L, "Resources");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);// create new table
            LuaDLL.lua_getglobal(L, "createcstable");// get createcstable func
            LuaDLL.lua_pushvalue(L, -4);// get mtpObject
            LuaDLL.lua_pushvalue(L, -4);// get metatable
            LuaDLL.lua_pushvalue(L, -4);// get table
            // The arguments reach createcstable as mtResources, the new metatable and the new
            // table, in that order.
            LuaDLL.lua_pcall(L, 3, 0, 0);// createcstable(table,metatable,mtpObject)
            LuaDLL.lua_setmetatable(L, -2);// set MetaTable
            LuaDLL.lua_setglobal(L, "Resources");// set _G.Resources
            LuaDLL.lua_pop(L, 1);// 弹出mtResources
        }
    }
}
