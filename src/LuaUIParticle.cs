/*
 * Lets Lua read and write UIParticle's model fields and read its layer flag through static
 * callbacks that take the instance from stack slot 1. Register gathers them into a method table
 * published as mtUIParticle and wrapped by mtpUIParticle through __index. SetMtLink must follow
 * Register and the registration of mtpUIWidget: it chains the method table to mtpUIWidget and
 * builds the global UIParticle table through createcstable.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
    public class LuaUIParticle
    {
        /// <summary>
        /// Holds the dictionary LuaStatic.objs referred to when this class initialized; get_isnil
        /// looks objects up in it by userdata address.
        /// </summary>
        public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_modelGameObject(IntPtr L)
        {
            // The as cast turns an argument of another type into null, so it takes the same error
            // path as a missing object.
            UIParticle self = Funcs.GetObj(L, 1) as UIParticle;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Both branches push one value, matching the return of 1; a null field is still passed
            // to addGameObject2Lua, with an empty type name.
            if (self.modelGameObject == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, self.modelGameObject, "GameObject");
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_modelGameObject(IntPtr L)
        {
            UIParticle self = Funcs.GetObj(L, 1) as UIParticle;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                // A non-nil value of another type makes this hard cast throw InvalidCastException.
                self.modelGameObject = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
            }
            else
            {
                self.modelGameObject = null;
            }
            return 0;
        }
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_IsLayerChanglable(IntPtr L)
        {
            UIParticle self = Funcs.GetObj(L, 1) as UIParticle;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Register adds no setter for this flag, so Lua can only read it.
            LuaDLL.lua_pushboolean(L, self.IsLayerChanglable);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_mModel(IntPtr L)
        {
            UIParticle self = Funcs.GetObj(L, 1) as UIParticle;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (self.mModel == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, self.mModel, "Transform");
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_mModel(IntPtr L)
        {
            UIParticle self = Funcs.GetObj(L, 1) as UIParticle;
            if (self == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            {
                self.mModel = (UnityEngine.Transform)Funcs.GetObj(L, 2);
            }
            else
            {
                self.mModel = null;
            }
            return 0;
        }



        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // lua_touserdata gives a null pointer for a value that is not userdata, so such an
            // argument is looked up under key 0.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIParticle o = null;
            object obj = null;
            // Pushes true when the address has no entry or the stored object compares equal to
            // null under UIParticle's == operator.
            if (objs.TryGetValue(p.ToInt64(), out obj))
            {
                o = (UIParticle)obj;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }




        public static void Register(IntPtr L)
        {
            // The method table stays on top; each setfield(-2) pops only the function it stores.
            LuaDLL.lua_newtable(L);

            //property
            LuaDLL.lua_pushstdcallcfunction(L, get_modelGameObject);
            LuaDLL.lua_setfield(L, -2, "get_modelGameObject");
            LuaDLL.lua_pushstdcallcfunction(L, set_modelGameObject);
            LuaDLL.lua_setfield(L, -2, "set_modelGameObject");
            LuaDLL.lua_pushstdcallcfunction(L, get_IsLayerChanglable);
            LuaDLL.lua_setfield(L, -2, "get_IsLayerChanglable");
            LuaDLL.lua_pushstdcallcfunction(L, get_mModel);
            LuaDLL.lua_setfield(L, -2, "get_mModel");
            LuaDLL.lua_pushstdcallcfunction(L, set_mModel);
            LuaDLL.lua_setfield(L, -2, "set_mModel");

            //extend func
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The copy becomes global mtUIParticle; the new table gets __index pointing at the
            // method table and becomes mtpUIParticle, and the final pop leaves the stack as it
            // was.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIParticle");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpUIParticle");

            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIParticle");
            // Names missing from the method table are then looked up through mtpUIWidget; if that
            // global is still nil, the table gets no metatable.
            LuaDLL.lua_getglobal(L, "mtpUIWidget");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIParticle");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_getglobal(L, "createcstable");
            // With method, metadata and class tables below the function, each pushvalue(-4) copies
            // the next one, so createcstable receives them in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);

            // Index -2 is now the metadata table, which takes the class table as its metatable and
            // becomes global UIParticle; the pop removes the method table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIParticle");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
