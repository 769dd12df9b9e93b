/*
 * Exposes the UIAnchor component to Lua as getter and setter pairs for its fields, plus a liveness
 * check. Each accessor resolves argument 1 through Funcs.GetObj and raises a Lua error when it is
 * not a UIAnchor. It then copies one value across: object references through
 * LuaStatic.addGameObject2Lua and Funcs.GetObj, the enum as an integer, and vectors through
 * LuaStatic's Vector2 helpers. Register must run before SetMtLink, which reads back the mtUIAnchor
 * table that Register stores and links it under mtpMonoBehaviour.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
    public class LuaUIAnchor
    {
        public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_uiCamera(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                // The as cast yields null whenever argument 1 is not a UIAnchor. The call then
                // fails as a Lua error carrying the text nullobj call and a traceback, and the
                // same guard opens every getter and setter in this class.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // A missing camera is pushed through addGameObject2Lua with an empty type name, while
            // a present one is tagged as Camera.
            if (o.uiCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.uiCamera, "Camera");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_uiCamera(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Lua nil clears the camera. Any other value goes through a direct cast, so an object
            // that is not a Camera throws InvalidCastException. Setters return 0 because they
            // leave no results for Lua.
            if (!LuaDLL.lua_isnil(L, 2))
                o.uiCamera = (Camera)Funcs.GetObj(L, 2);
            else
                o.uiCamera = null;

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_container(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (o.container == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, o.container, "GameObject");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_container(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Same nil-clears rule as set_uiCamera, with the cast to GameObject.
            if (!LuaDLL.lua_isnil(L, 2))
                o.container = (GameObject)Funcs.GetObj(L, 2);
            else
                o.container = null;

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_side(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The Side enum crosses to Lua as its underlying integer, so scripts compare against
            // numbers, not names.
            LuaDLL.lua_pushinteger(L, (int)o.side);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_side(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // The integer is cast back to Side without a range check, so 99 is stored as (Side)99.
            // A value Lua cannot convert to an integer arrives as 0.
            o.side = (UIAnchor.Side)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_runOnlyOnce(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, o.runOnlyOnce);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_runOnlyOnce(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Lua truthiness applies: only nil and false give false, so passing 0 or any string
            // sets runOnlyOnce to true.
            o.runOnlyOnce = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_relativeOffset(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector2ToLua(L, o.relativeOffset);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_relativeOffset(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector2 v_c = new Vector2();
            // Vector2 is a struct, so the component receives its own copy of what
            // ReadVector2FromLua read from argument 2.
            v_c = LuaStatic.ReadVector2FromLua(L, 2);

            o.relativeOffset = v_c;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_pixelOffset(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector2ToLua(L, o.pixelOffset);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_pixelOffset(IntPtr L)
        {
            UIAnchor o = Funcs.GetObj(L, 1) as UIAnchor;
            if (o == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            Vector2 v_c = new Vector2();
            v_c = LuaStatic.ReadVector2FromLua(L, 2);

            o.pixelOffset = v_c;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // This never raises, unlike the accessors. It reports true for a userdata with no
            // entry in objs or whose UIAnchor compares equal to null, so a script can test a
            // handle before calling an accessor that would raise.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIAnchor o = null;
            if (objs.TryGetValue(p.ToInt64(), out object obj))
            {
                o = (UIAnchor)obj;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }

            return 1;
        }

        /// <summary>
        /// Builds one method table holding every accessor, get_isnil, and an unbind entry backed by
        /// LuaStatic.removeGameObjectFrameCache. The pushvalue copy lets the same table become both
        /// the global mtUIAnchor and the __index of the new mtpUIAnchor table. The final pop
        /// returns the stack to its starting height.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_uiCamera);
            LuaDLL.lua_setfield(L, -2, "get_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, set_uiCamera);
            LuaDLL.lua_setfield(L, -2, "set_uiCamera");
            LuaDLL.lua_pushstdcallcfunction(L, get_container);
            LuaDLL.lua_setfield(L, -2, "get_container");
            LuaDLL.lua_pushstdcallcfunction(L, set_container);
            LuaDLL.lua_setfield(L, -2, "set_container");
            LuaDLL.lua_pushstdcallcfunction(L, get_side);
            LuaDLL.lua_setfield(L, -2, "get_side");
            LuaDLL.lua_pushstdcallcfunction(L, set_side);
            LuaDLL.lua_setfield(L, -2, "set_side");
            LuaDLL.lua_pushstdcallcfunction(L, get_runOnlyOnce);
            LuaDLL.lua_setfield(L, -2, "get_runOnlyOnce");
            LuaDLL.lua_pushstdcallcfunction(L, set_runOnlyOnce);
            LuaDLL.lua_setfield(L, -2, "set_runOnlyOnce");
            LuaDLL.lua_pushstdcallcfunction(L, get_relativeOffset);
            LuaDLL.lua_setfield(L, -2, "get_relativeOffset");
            LuaDLL.lua_pushstdcallcfunction(L, set_relativeOffset);
            LuaDLL.lua_setfield(L, -2, "set_relativeOffset");
            LuaDLL.lua_pushstdcallcfunction(L, get_pixelOffset);
            LuaDLL.lua_setfield(L, -2, "get_pixelOffset");
            LuaDLL.lua_pushstdcallcfunction(L, set_pixelOffset);
            LuaDLL.lua_setfield(L, -2, "set_pixelOffset");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");

            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIAnchor");
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpUIAnchor");

            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Gives mtUIAnchor the metatable mtpMonoBehaviour. It then pushes a table holding name and
        /// a __gc of LuaStatic.GameObjectGC, followed by an empty table, so the stack holds
        /// mtUIAnchor, that table and the empty table.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIAnchor");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIAnchor");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue -4 reaches one slot further along because the previous push shifted
            // everything down. As a result createcstable receives mtUIAnchor, the name/__gc table
            // and the empty table in that order, and pcall requests no results.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The empty table becomes the metatable of the name/__gc table, which is then stored
            // as the global UIAnchor. The last pop drops mtUIAnchor and leaves the stack balanced.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UIAnchor");
            LuaDLL.lua_pop(L, 1);
        }
    } 

} 
