/*
 * Publishes UI2DSprite to Lua through C# callbacks that read and assign its sprite, material and
 * shader, read its texture, alpha mode and drawing rectangle, read and write its border, and call
 * MakePixelPerfect. Every instance callback resolves the sprite from slot 1 with Funcs.GetObj and
 * raises a Lua error tagged "nullobj call" if none is found. Object-valued getters wrap their
 * result with a fixed type name through LuaStatic.addGameObject2Lua, and Vector4 values pass
 * through LuaStatic's vector readers and writers. Register builds the callback table and publishes
 * it as mtUI2DSprite, with an __index wrapper as mtpUI2DSprite. SetMtLink then chains it below
 * mtpUIBasicSprite and creates the global UI2DSprite.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface{
    public class LuaUI2DSprite {
        public LuaUI2DSprite()
        {
        }

        /// <summary>
        /// Holds the same dictionary object as LuaStatic.objs, so get_isnil sees entries added
        /// anywhere through LuaStatic.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sprite2D(IntPtr L)
        {
            // The as cast returns null for both an absent object and one of a different type, and
            // either case raises the error below.
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The wrapper is tagged "Sprite", and a null sprite is pushed with an empty tag, so
            // one value is returned either way.
            if (c1.sprite2D == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c1.sprite2D, "Sprite");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_sprite2D(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Only a Lua nil clears the sprite; any other value is fetched and cast directly, so a
            // non-Sprite object throws instead of being ignored.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                c1.sprite2D = (UnityEngine.Sprite) Funcs.GetObj(L, 2);
            }
            else
            {
                c1.sprite2D = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_material(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (c1.material == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                // The material getter follows the sprite getter's pattern, tagging the result
                // "Material" and returning one value.
                LuaStatic.addGameObject2Lua(L, c1.material, "Material");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_material(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears the material; any other argument must resolve to a Material or the cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                c1.material = (UnityEngine.Material) Funcs.GetObj(L, 2);
            }
            else
            {
                c1.material = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_shader(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (c1.shader == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c1.shader, "Shader");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_shader(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears the shader; any other argument must resolve to a Shader or the cast
            // throws.
            if (!LuaDLL.lua_isnil(L, 2))
            {
                c1.shader = (UnityEngine.Shader) Funcs.GetObj(L, 2);
            }
            else
            {
                c1.shader = null;
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_mainTexture(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // mainTexture is read only from Lua: Register adds no setter, and the result is tagged
            // "Texture".
            if (c1.mainTexture == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c1.mainTexture, "Texture");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_premultipliedAlpha(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // premultipliedAlpha is pushed as a Lua boolean and is read only from Lua.
            LuaDLL.lua_pushboolean(L, c1.premultipliedAlpha);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_drawingDimensions(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // LuaStatic.WriteVector4ToLua pushes the drawing rectangle as one value, matching the
            // return of 1; no setter is registered.
            LuaStatic.WriteVector4ToLua(L, c1.drawingDimensions);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_border(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector4ToLua(L, c1.border);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_border(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            var c2 = default(UnityEngine.Vector4);
            // The border comes from slot 2 through LuaStatic.ReadVector4FromLua and is assigned as
            // one whole Vector4.
            c2 = LuaStatic.ReadVector4FromLua(L, 2);
            c1.border = c2;
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MakePixelPerfect(IntPtr L)
        {
            UI2DSprite c1 = Funcs.GetObj(L, 1) as UI2DSprite;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Returns 0 because MakePixelPerfect leaves nothing on the Lua stack.
            c1.MakePixelPerfect();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L){
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UI2DSprite c1 = null;
            object gb = null;
            // Userdata in slot 1 is looked up by address; a missing address reports nil as true,
            // and a stored entry that is not a UI2DSprite makes the cast throw.
            if (objs.TryGetValue(p.ToInt64(), out gb)){
                c1 = (UI2DSprite)gb;
                LuaDLL.lua_pushboolean(L, c1 == null);
            } else {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // Each callback is pushed and then stored by setfield into the table at index -2 under
            // its Lua name; unbind maps to LuaStatic.removeGameObjectFrameCache.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_sprite2D);
            LuaDLL.lua_setfield(L, -2, "get_sprite2D");
            LuaDLL.lua_pushstdcallcfunction(L, set_sprite2D);
            LuaDLL.lua_setfield(L, -2, "set_sprite2D");
            LuaDLL.lua_pushstdcallcfunction(L, get_material);
            LuaDLL.lua_setfield(L, -2, "get_material");
            LuaDLL.lua_pushstdcallcfunction(L, set_material);
            LuaDLL.lua_setfield(L, -2, "set_material");
            LuaDLL.lua_pushstdcallcfunction(L, get_shader);
            LuaDLL.lua_setfield(L, -2, "get_shader");
            LuaDLL.lua_pushstdcallcfunction(L, set_shader);
            LuaDLL.lua_setfield(L, -2, "set_shader");
            LuaDLL.lua_pushstdcallcfunction(L, get_mainTexture);
            LuaDLL.lua_setfield(L, -2, "get_mainTexture");
            LuaDLL.lua_pushstdcallcfunction(L, get_premultipliedAlpha);
            LuaDLL.lua_setfield(L, -2, "get_premultipliedAlpha");
            LuaDLL.lua_pushstdcallcfunction(L, get_drawingDimensions);
            LuaDLL.lua_setfield(L, -2, "get_drawingDimensions");
            LuaDLL.lua_pushstdcallcfunction(L, get_border);
            LuaDLL.lua_setfield(L, -2, "get_border");
            LuaDLL.lua_pushstdcallcfunction(L, set_border);
            LuaDLL.lua_setfield(L, -2, "set_border");
            LuaDLL.lua_pushstdcallcfunction(L, MakePixelPerfect);
            LuaDLL.lua_setfield(L, -2, "MakePixelPerfect");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // After the copy is stored as mtUI2DSprite, the table left on the stack becomes
            // __index of the new metatable published as mtpUI2DSprite. The final pop leaves the
            // stack as it was on entry.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUI2DSprite");
            LuaDLL.lua_newtable(L); //metatable
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUI2DSprite");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L){
            // Reads globals set by Register, so Register must run first for UI2DSprite and for
            // UIBasicSprite; the metatable sends lookups that fail here on to UIBasicSprite's
            // callbacks.
            LuaDLL.lua_getglobal(L, "mtUI2DSprite");
            LuaDLL.lua_getglobal(L, "mtpUIBasicSprite");
            LuaDLL.lua_setmetatable(L, -2);
            // This table holds the class name "UI2DSprite" and LuaStatic.GameObjectGC as __gc, and
            // it is stored as the global UI2DSprite.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UI2DSprite");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Three pushvalue -4 calls copy the callback table, the name/__gc table and the empty
            // table, in that order, as createcstable's arguments; pcall asks for no results.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // The empty table is popped and set as the metatable of the name/__gc table, which is
            // then stored globally; the last pop removes the callback table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "UI2DSprite");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
