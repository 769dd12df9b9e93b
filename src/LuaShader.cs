/*
 * Lets Lua find shaders by name, warm up all shaders and test whether a wrapped Shader is still
 * alive. Find hands its result to LuaStatic.addGameObject2Lua, and get_isnil later looks the
 * wrapper up again in the shared objs dictionary by its userdata address. Register publishes the
 * table as mtShader with the proxy mtpShader. SetMtLink then chains mtShader to mtpObject and
 * creates the global Shader.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaShader
    {
        public LuaShader()
        {
        }

        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        // 导出给Lua向lua添加新方法Find
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Find(IntPtr L)
        {
            string name;
            // Argument 1 is the shader name; argument 2, if it is a string or a number, replaces
            // the default type name passed to addGameObject2Lua.
            name = LuaDLL.lua_tostring(L, 1);
            UnityEngine.Shader o;
            o = UnityEngine.Shader.Find(name);
            string resultname = o != null ? o.GetType().Name : string.Empty;
            if (LuaDLL.lua_isstring(L, 2))
            {
                resultname = LuaDLL.lua_tostring(L, 2);
            }
            // An unknown name gives null, which still goes through addGameObject2Lua with an empty
            // name.
            if (o == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {

                LuaStatic.addGameObject2Lua(L, o, resultname);
            }
            return 1;
        }

        // 导出给Lua向lua添加新方法WarmupAllShaders
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int WarmupAllShaders(IntPtr L)
        {
            // Takes no arguments and returns nothing to Lua.
            UnityEngine.Shader.WarmupAllShaders();
            return 0;
        }

        //get is nil
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // Argument 1 must be the userdata itself, because its address is the key into objs.
            IntPtr ptr6 = LuaDLL.lua_touserdata(L, 1);
            UnityEngine.Shader o = null;
            object oo = null;
            if (objs.TryGetValue(ptr6.ToInt64(), out oo))
            {
                // The cast to Shader matters: the comparison below then uses Unity's overloaded
                // ==, so a destroyed shader still in objs reports nil, while comparing the object
                // variable would only test the reference; a value of another type makes this cast
                // throw.
                o = (UnityEngine.Shader)oo;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                // An address with no entry in objs also counts as nil.
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        // 向Lua注册
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Find));
            LuaDLL.lua_setfield(L, -2, "Find");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(WarmupAllShaders));
            LuaDLL.lua_setfield(L, -2, "WarmupAllShaders");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtShader");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpShader");
            LuaDLL.lua_pop(L, 1);
        }

        // 向lua添加metatable
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtShader"); // Create metatable
            // mtpObject must already exist; as the metatable of mtShader it passes keys missing
            // here to mtpObject's __index.
            LuaDLL.lua_getglobal(L, "mtpObject"); // Create metatable
            LuaDLL.lua_setmetatable(L, -2); // add metatable			
            LuaDLL.lua_newtable(L); // metatable
            LuaDLL.lua_pushstring(L, "Shader");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);// create new table
            LuaDLL.lua_getglobal(L, "createcstable");// get createcstable func
            // The arguments pushed are mtShader, the new metatable and the new table.
            LuaDLL.lua_pushvalue(L, -4);// get mtpObject
            LuaDLL.lua_pushvalue(L, -4);// get metatable
            LuaDLL.lua_pushvalue(L, -4);// get table
            LuaDLL.lua_pcall(L, 3, 0, 0);// createcstable(table,metatable,mtpObject)
            LuaDLL.lua_setmetatable(L, -2);// set MetaTable
            LuaDLL.lua_setglobal(L, "Shader");// set _G.Shader
            // Removes mtShader, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);// 弹出mtShader
        }
    }
}
