/*
 * Exposes UIModel's properties to Lua as getter and setter callbacks, and builds the Lua tables
 * through which scripts reach them. Register must run first: it stores the callback table as
 * global mtUIModel, and a proxy whose __index points at that table as mtpUIModel. SetMtLink then
 * chains mtUIModel under mtpUIParticle and publishes a global UIModel table. Instance callbacks
 * read the wrapped object from stack slot 1 and any new value from slot 2. Callbacks for UIModel's
 * static members read no object, so their setters take the value from slot 1. get_isnil checks the
 * shared objs registry by userdata address.
 */
using System;
using System.Collections.Generic;
namespace LuaInterface
{
    public class LuaUIModel
    {
        public LuaUIModel() { }
        /// <summary>
        /// This is the same dictionary instance as LuaStatic.objs, not a copy, so entries added
        /// elsewhere are visible here; keys are userdata addresses widened to long.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_IsLayerChanglable(IntPtr L)
        {
            // The as-cast yields null both when slot 1 resolves to nothing and when it resolves to
            // an object of another type, so both cases take the error branch.
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                // The traceback is produced before lua_error so the error carries the Lua call
                // stack; lua_error then unwinds to the enclosing protected call.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // Each getter pushes exactly one value and returns 1, the number of results Lua
                // receives.
                bool _is = obj.IsLayerChanglable;
                LuaDLL.lua_pushboolean(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cameraDepth(IntPtr L)
        {
            {
                // cameraDepth is static on UIModel, so no object is read from the stack and any
                // arguments are ignored.
                int _is = UIModel.cameraDepth;
                LuaDLL.lua_pushinteger(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_cameraDepth(IntPtr L)
        {
            {
                // Because the member is static, the new value sits in slot 1 rather than 2; under
                // the Lua C API a non-numeric argument converts to 0, which is then stored.
                int _cameraDepth = LuaDLL.lua_tointeger(L, 1);
                UIModel.cameraDepth = _cameraDepth;
                // Setters return 0, so the Lua call yields no results.
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_root2attachCamera(IntPtr L)
        {
            {
                // root2attachCamera is static; a null reference is passed on with an empty type
                // name, while a live one is passed with the type name "GameObject".
                if(UIModel.root2attachCamera == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else {
                    LuaStatic.addGameObject2Lua(L, UIModel.root2attachCamera, "GameObject");
                }
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mOffsetY(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // The float is widened to a Lua number exactly, so a stored 1.5f reads back as
                // 1.5.
                float _is = obj.mOffsetY;
                LuaDLL.lua_pushnumber(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mOffsetY(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // lua_tonumber returns a double and the cast narrows it, so storing 0.1 reads back
                // as roughly 0.100000001; a non-numeric slot 2 converts to 0.
                float _mOffsetY = (float)LuaDLL.lua_tonumber(L, 2);
                obj.mOffsetY = _mOffsetY;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mOffsetX(IntPtr L)
        {
            // mOffsetX, mOffsetY and mOffsetZ are separate accessor pairs, so setting all three
            // from Lua takes three calls, each repeating the slot-1 lookup and null check.
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _is = obj.mOffsetX;
                LuaDLL.lua_pushnumber(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mOffsetX(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _mOffsetX = (float)LuaDLL.lua_tonumber(L, 2);
                obj.mOffsetX = _mOffsetX;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mOffsetZ(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _is = obj.mOffsetZ;
                LuaDLL.lua_pushnumber(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mOffsetZ(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _mOffsetZ = (float)LuaDLL.lua_tonumber(L, 2);
                obj.mOffsetZ = _mOffsetZ;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mFov(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _is = obj.mFov;
                LuaDLL.lua_pushnumber(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mFov(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _mFov = (float)LuaDLL.lua_tonumber(L, 2);
                obj.mFov = _mFov;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mFarClipPlane(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _is = obj.mFarClipPlane;
                LuaDLL.lua_pushnumber(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mFarClipPlane(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                float _mFarClipPlane = (float)LuaDLL.lua_tonumber(L, 2);
                obj.mFarClipPlane = _mFarClipPlane;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mOrthographic(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                bool _is = obj.mOrthographic;
                LuaDLL.lua_pushboolean(L, _is);
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_mOrthographic(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // lua_toboolean follows Lua truthiness: only nil and false give false, so passing
                // 0 sets mOrthographic to true.
                bool _mOrthographic = LuaDLL.lua_toboolean(L, 2);
                obj.mOrthographic = _mOrthographic;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fx(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // The null check picks which form is handed to addGameObject2Lua; either way
                // exactly one result is reported to Lua.
                if(obj.fx == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else {
                    LuaStatic.addGameObject2Lua(L, obj.fx, "GameObject");
                }
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fx(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // Nil in slot 2 clears fx. Any other value goes through a hard cast, so a value
                // that GetObj resolves to something other than a GameObject throws
                // InvalidCastException instead of being stored.
                if(!LuaDLL.lua_isnil(L, 2))
                    obj.fx = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
                else
                    obj.fx = null;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_modelCamera(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                if(obj.modelCamera == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else {
                    // Unlike fx, the camera is passed with the type name "Camera".
                    LuaStatic.addGameObject2Lua(L, obj.modelCamera, "Camera");
                }
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_modelCamera(IntPtr L)
        {
            UIModel obj = Funcs.GetObj(L, 1) as UIModel;
            if(obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            {
                // This follows the same nil-or-hard-cast rule as set_fx, but casts to
                // UnityEngine.Camera.
                if(!LuaDLL.lua_isnil(L, 2))
                    obj.modelCamera = (UnityEngine.Camera)Funcs.GetObj(L, 2);
                else
                    obj.modelCamera = null;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(IntPtr L)
        {
            {
                // uiCamera is static, so no object argument is read.
                if(UIModel.uiCamera == null)
                    LuaStatic.addGameObject2Lua(L, null, string.Empty);
                else {
                    LuaStatic.addGameObject2Lua(L, UIModel.uiCamera, "Camera");
                }
                return 1;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(IntPtr L)
        {
            {
                // As a static setter, this takes the camera or nil from slot 1.
                if(!LuaDLL.lua_isnil(L, 1))
                    UIModel.uiCamera = (UnityEngine.Camera)Funcs.GetObj(L, 1);
                else
                    UIModel.uiCamera = null;
                return 0;
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // For a value that is not userdata, the Lua C API returns a null pointer here, so key
            // 0 is looked up.
            IntPtr addr = LuaDLL.lua_touserdata(L, 1);
            UIModel obj = null;
            object _obj = null; ;
            // Pushes true when the address is not registered or maps to a null entry, and false
            // only when a non-null entry exists; the cast throws InvalidCastException if the entry
            // is not a UIModel.
            if(objs.TryGetValue(addr.ToInt64(), out _obj))
            {
                obj = (UIModel)_obj;
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // The new callback table stays at the top of the stack for every pair of calls that
            // follows.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_IsLayerChanglable);
            // Each setfield pops the pushed function into the table at -2, leaving the table on
            // top again.
            LuaDLL.lua_setfield(L, -2, "get_IsLayerChanglable");

            LuaDLL.lua_pushstdcallcfunction(L, get_cameraDepth);
            LuaDLL.lua_setfield(L, -2, "get_cameraDepth");

            LuaDLL.lua_pushstdcallcfunction(L, set_cameraDepth);
            LuaDLL.lua_setfield(L, -2, "set_cameraDepth");

            LuaDLL.lua_pushstdcallcfunction(L, get_root2attachCamera);
            LuaDLL.lua_setfield(L, -2, "get_root2attachCamera");

            LuaDLL.lua_pushstdcallcfunction(L, get_mOffsetY);
            LuaDLL.lua_setfield(L, -2, "get_mOffsetY");

            LuaDLL.lua_pushstdcallcfunction(L, set_mOffsetY);
            LuaDLL.lua_setfield(L, -2, "set_mOffsetY");

            LuaDLL.lua_pushstdcallcfunction(L, get_mOffsetX);
            LuaDLL.lua_setfield(L, -2, "get_mOffsetX");

            LuaDLL.lua_pushstdcallcfunction(L, set_mOffsetX);
            LuaDLL.lua_setfield(L, -2, "set_mOffsetX");

            LuaDLL.lua_pushstdcallcfunction(L, get_mOffsetZ);
            LuaDLL.lua_setfield(L, -2, "get_mOffsetZ");

            LuaDLL.lua_pushstdcallcfunction(L, set_mOffsetZ);
            LuaDLL.lua_setfield(L, -2, "set_mOffsetZ");

            LuaDLL.lua_pushstdcallcfunction(L, get_mFov);
            LuaDLL.lua_setfield(L, -2, "get_mFov");

            LuaDLL.lua_pushstdcallcfunction(L, set_mFov);
            LuaDLL.lua_setfield(L, -2, "set_mFov");

            LuaDLL.lua_pushstdcallcfunction(L, get_mFarClipPlane);
            LuaDLL.lua_setfield(L, -2, "get_mFarClipPlane");

            LuaDLL.lua_pushstdcallcfunction(L, set_mFarClipPlane);
            LuaDLL.lua_setfield(L, -2, "set_mFarClipPlane");

            LuaDLL.lua_pushstdcallcfunction(L, get_mOrthographic);
            LuaDLL.lua_setfield(L, -2, "get_mOrthographic");

            LuaDLL.lua_pushstdcallcfunction(L, set_mOrthographic);
            LuaDLL.lua_setfield(L, -2, "set_mOrthographic");

            LuaDLL.lua_pushstdcallcfunction(L, get_fx);
            LuaDLL.lua_setfield(L, -2, "get_fx");

            LuaDLL.lua_pushstdcallcfunction(L, set_fx);
            LuaDLL.lua_setfield(L, -2, "set_fx");

            LuaDLL.lua_pushstdcallcfunction(L, get_modelCamera);
            LuaDLL.lua_setfield(L, -2, "get_modelCamera");

            LuaDLL.lua_pushstdcallcfunction(L, set_modelCamera);
            LuaDLL.lua_setfield(L, -2, "set_modelCamera");

            LuaDLL.lua_pushstdcallcfunction(L, get_uiCamera);
            LuaDLL.lua_setfield(L, -2, "get_uiCamera");

            LuaDLL.lua_pushstdcallcfunction(L, set_uiCamera);
            LuaDLL.lua_setfield(L, -2, "set_uiCamera");

            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");

            // The unbind entry points at LuaStatic.removeGameObjectFrameCache rather than at a
            // UIModel-specific callback.
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            // setglobal consumes the copy, so the original table stays on the stack for the proxy
            // step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIModel");

            // The proxy gets __index = mtUIModel, so any table whose metatable is mtpUIModel
            // resolves missing keys such as get_mFov from the callback table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIModel");

            // Pops the callback table so Register leaves the stack as it found it.
            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L)
        {
            // Register must already have run, and mtpUIParticle must already be set; if that
            // global is still nil, lua_setmetatable clears mtUIModel's metatable instead.
            LuaDLL.lua_getglobal(L, "mtUIModel");
            LuaDLL.lua_getglobal(L, "mtpUIParticle");
            // After this, a key missing from mtUIModel is looked up through mtpUIParticle, which
            // is how members of that binding are reached.
            LuaDLL.lua_setmetatable(L, -2);

            // The stack is now mtUIModel followed by this new table, which ends up as the global
            // UIModel.
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "UIModel");
            LuaDLL.lua_setfield(L, -2, "name");
            // Stored under __gc, so Lua calls LuaStatic.GameObjectGC for userdata whose metatable
            // is this table.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);

            // The stack is mtUIModel, the named table, the empty table and createcstable. Each
            // pushvalue(-4) copies the slot four from the top, which shifts as the stack grows, so
            // the three calls push those three tables in their original order.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // The pcall pops the function and its three arguments and asks for no results, leaving
            // the three tables.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The empty table becomes the named table's metatable and is popped. setglobal then
            // pops the named table into UIModel, leaving only mtUIModel for the final pop.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIModel");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
