/*
 * Binds Unity's global render settings, which are static, to Lua as getter/setter pairs, so each
 * setter reads its new value from argument 1 with no instance argument. Float properties travel as
 * Lua numbers, the fog mode as an integer, and Color and Material values as wrapped objects
 * through LuaStatic.addGameObject2Lua and Funcs.GetObj. Register collects every accessor plus
 * get_isnil and unbind into mtRenderSettings and its proxy mtpRenderSettings; SetMtLink, run
 * afterwards, chains that table under mtpObject rather than mtpMonoBehaviour and publishes the
 * global RenderSettings table.
 */
namespace LuaInterface
{
    using Cls = UnityEngine.RenderSettings;
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaRenderSettings
    {
        /// <summary>
        /// Alias of LuaStatic.objs, the same dictionary instance: entries added or removed there
        /// are visible to get_isnil here, keyed by userdata address.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ambientLight(IntPtr L)
        {
            // Returns one wrapped value tagged "Color"; set_ambientLight expects the same kind of
            // object back through Funcs.GetObj.
            LuaStatic.addGameObject2Lua(L, Cls.ambientLight, "Color");

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ambientLight(IntPtr L)
        {
            // nil resets the light to new Color(), whose r, g, b and a are all 0, rather than
            // leaving it unchanged; any other value must unwrap to a Color or the unboxing cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                Cls.ambientLight = (Color)Funcs.GetObj(L, 1);
            }
            else
            {
                Cls.ambientLight = new Color();
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_flareFadeSpeed(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.flareFadeSpeed);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_flareFadeSpeed(IntPtr L)
        {
            // The Lua number is cast to float, the property's type; the same conversion is used by
            // each float setter below.
            Cls.flareFadeSpeed = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_flareStrength(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.flareStrength);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_flareStrength(IntPtr L)
        {
            Cls.flareStrength = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fog(IntPtr L)
        {
            LuaDLL.lua_pushboolean(L, Cls.fog);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fog(IntPtr L)
        {
            // Takes Lua's truth value of argument 1, so passing nil or false turns fog off.
            Cls.fog = LuaDLL.lua_toboolean(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fogColor(IntPtr L)
        {
            LuaStatic.addGameObject2Lua(L, Cls.fogColor, "Color");

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fogColor(IntPtr L)
        {
            // Same nil handling as set_ambientLight: nil gives an all-zero Color.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                Cls.fogColor = (Color)Funcs.GetObj(L, 1);
            }
            else
            {
                Cls.fogColor = new Color();
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fogDensity(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.fogDensity);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fogDensity(IntPtr L)
        {
            Cls.fogDensity = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fogEndDistance(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.fogEndDistance);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fogEndDistance(IntPtr L)
        {
            Cls.fogEndDistance = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fogMode(IntPtr L)
        {
            // The enum travels as its underlying integer, so Lua code must use the numeric values
            // that FogMode defines.
            LuaDLL.lua_pushinteger(L, (int)Cls.fogMode);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fogMode(IntPtr L)
        {
            // The cast itself does not reject an integer outside FogMode's defined members; it is
            // passed on as is.
            Cls.fogMode = (FogMode)LuaDLL.lua_tointeger(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fogStartDistance(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.fogStartDistance);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fogStartDistance(IntPtr L)
        {
            Cls.fogStartDistance = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_haloStrength(IntPtr L)
        {
            LuaDLL.lua_pushnumber(L, Cls.haloStrength);

            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_haloStrength(IntPtr L)
        {
            Cls.haloStrength = (float)LuaDLL.lua_tonumber(L, 1);

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_skybox(IntPtr L)
        {
            // A missing skybox is pushed as a null wrapper with an empty type name, keeping the
            // result count at one.
            if (null == Cls.skybox)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, Cls.skybox, "Material");
            }
            
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_skybox(IntPtr L)
        {
            // nil removes the skybox; any other value is cast to Material, which throws if
            // Funcs.GetObj returns another type.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                Cls.skybox = (Material)Funcs.GetObj(L, 1);
            }
            else
            {
                Cls.skybox = null;
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr val = LuaDLL.lua_touserdata(L, 1);
            Cls obj = null;
            object uobj = null;
            // An address absent from objs reports true; a present entry is compared through a
            // RenderSettings-typed variable so any == overload on that type applies.
            if(objs.TryGetValue(val.ToInt64(), out uobj))
            {
                obj = (Cls)uobj;
                LuaDLL.lua_pushboolean(L, (null == obj));
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // Each key/function pair is stored with lua_rawset(L, -3): with the stack as table,
            // key, function, index -3 is the table, and both pushed values are popped, leaving the
            // table on top for the next pair.
            LuaDLL.lua_newtable(L);
            
            LuaDLL.lua_pushstring(L, "get_ambientLight");
            LuaDLL.lua_pushstdcallcfunction(L, get_ambientLight);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_ambientLight");
            LuaDLL.lua_pushstdcallcfunction(L, set_ambientLight);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_flareFadeSpeed");
            LuaDLL.lua_pushstdcallcfunction(L, get_flareFadeSpeed);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_flareFadeSpeed");
            LuaDLL.lua_pushstdcallcfunction(L, set_flareFadeSpeed);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_flareStrength");
            LuaDLL.lua_pushstdcallcfunction(L, get_flareStrength);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_flareStrength");
            LuaDLL.lua_pushstdcallcfunction(L, set_flareStrength);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fog");
            LuaDLL.lua_pushstdcallcfunction(L, get_fog);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fog");
            LuaDLL.lua_pushstdcallcfunction(L, set_fog);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fogColor");
            LuaDLL.lua_pushstdcallcfunction(L, get_fogColor);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fogColor");
            LuaDLL.lua_pushstdcallcfunction(L, set_fogColor);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fogDensity");
            LuaDLL.lua_pushstdcallcfunction(L, get_fogDensity);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fogDensity");
            LuaDLL.lua_pushstdcallcfunction(L, set_fogDensity);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fogEndDistance");
            LuaDLL.lua_pushstdcallcfunction(L, get_fogEndDistance);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fogEndDistance");
            LuaDLL.lua_pushstdcallcfunction(L, set_fogEndDistance);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fogMode");
            LuaDLL.lua_pushstdcallcfunction(L, get_fogMode);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fogMode");
            LuaDLL.lua_pushstdcallcfunction(L, set_fogMode);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_fogStartDistance");
            LuaDLL.lua_pushstdcallcfunction(L, get_fogStartDistance);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_fogStartDistance");
            LuaDLL.lua_pushstdcallcfunction(L, set_fogStartDistance);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_haloStrength");
            LuaDLL.lua_pushstdcallcfunction(L, get_haloStrength);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_haloStrength");
            LuaDLL.lua_pushstdcallcfunction(L, set_haloStrength);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_skybox");
            LuaDLL.lua_pushstdcallcfunction(L, get_skybox);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "set_skybox");
            LuaDLL.lua_pushstdcallcfunction(L, set_skybox);
            LuaDLL.lua_rawset(L, -3);
            
            LuaDLL.lua_pushstring(L, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_rawset(L, -3);
            
            // unbind maps to the shared LuaStatic.removeGameObjectFrameCache handler rather than a
            // type-specific one.
            LuaDLL.lua_pushstring(L, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_rawset(L, -3);
            
            // setglobal consumes this copy, leaving the original for the proxy below.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtRenderSettings");

            // mtpRenderSettings gets __index = mtRenderSettings, so a value whose metatable is the
            // proxy resolves names such as get_fog through the method table; the final pop drops
            // the method table and restores the stack height.
            LuaDLL.lua_newtable(L);                 // mtpRenderSettings
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpRenderSettings");

            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            // Needs Register to have run and mtpObject to exist; names not found in
            // mtRenderSettings then continue through mtpObject's __index.
            LuaDLL.lua_getglobal(L, "mtRenderSettings");               // mtRenderSettings
            LuaDLL.lua_getglobal(L, "mtpObject");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "RenderSettings");
                LuaDLL.lua_setfield(L, -2, "name");

            // The name table carries the shared LuaStatic.GameObjectGC collector under __gc.
            LuaDLL.lua_pushstring(L, "__gc");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_rawset(L, -3);

            LuaDLL.lua_newtable(L);

            // With mtRenderSettings, name table, fresh table and createcstable on the stack, each
            // pushvalue(-4) lands one slot deeper because the stack grows by one, so the three
            // tables are passed in order and no results are kept.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The fresh table has just become the name table's metatable; the name table is now
            // popped into global RenderSettings, and the last pop removes mtRenderSettings.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "RenderSettings");

            LuaDLL.lua_pop(L, 1);
        }
    }
}
