/*
 * Exposes BMFont instances to Lua through static callbacks. Each callback takes the target object
 * from stack slot 1 through Funcs.GetObj, reads or changes one member or calls one method, and
 * pushes any result back. Register builds one table of these callbacks, keyed by Lua-side names
 * such as get_charSize or GetGlyph. It publishes that table as the global mtBMFont, and publishes
 * a second global, mtpBMFont, whose __index points at the same table. SetMtLink must run after
 * Register because it reads mtBMFont back from the globals. It then builds the global BMFont table
 * and passes the callback table, the new table and a fresh metatable to the Lua function
 * createcstable.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface {
    public class LuaBMFont {
        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, since a Dictionary is a reference
        /// type, so entries added under either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// Every callback follows the LuaCSFunction contract: the int returned is the number of
        /// values left on the Lua stack as results. Getters therefore return 1 and setters return
        /// 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isValid(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            // A missing object, or one that is not a BMFont, is reported through
            // LuaStatic.traceback and raised as a Lua error with lua_error. The same guard opens
            // every callback in this class.
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushboolean(L, obj.isValid);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_charSize(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.charSize);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_charSize(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // Slot 2 carries the new value. Under the standard Lua API a missing or non-numeric
            // argument converts to 0, so a call without a value stores 0 instead of failing.
            obj.charSize = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_baseOffset(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.baseOffset);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_baseOffset(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.baseOffset = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_texWidth(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.texWidth);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_texWidth(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.texWidth = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_texHeight(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.texHeight);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_texHeight(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.texHeight = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_glyphCount(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // Read-only from Lua: Register installs no set_glyphCount, and likewise no
            // set_isValid.
            LuaDLL.lua_pushinteger(L, obj.glyphCount);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_spriteName(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushstring(L, obj.spriteName);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_spriteName(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // The new sprite name is whatever lua_tostring yields for slot 2.
            obj.spriteName = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_glyphs(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int index = 0;

            // Builds a fresh Lua array instead of exposing the C# list, so inserting into or
            // removing from the returned table leaves obj.glyphs unchanged.
            LuaDLL.lua_newtable(L);
            foreach (BMGlyph var in obj.glyphs) {
                // Non-null glyphs are wrapped under the fixed type name BMGlyph. The insert and
                // settable steps below assume this call leaves exactly one value on top of the
                // stack.
                if (var == null) { LuaStatic.addGameObject2Lua(L, null, string.Empty); } else { LuaStatic.addGameObject2Lua(L, var, "BMGlyph"); }

                index++;
                // The stack is now table, value. Pushing the key and moving it under the value
                // with lua_insert(-2) gives table, key, value, which lua_settable(-3) consumes to
                // store table[key] = value. Three glyphs get keys 1, 2 and 3, matching Lua's
                // 1-based arrays, and an empty list returns an empty table.
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetGlyph(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            global::BMGlyph o = obj.GetGlyph(arg0);
            // The wrapper type name defaults to the glyph's runtime type name, and a string in
            // slot 3 replaces it before the value is wrapped.
            string retType = o == null ? string.Empty : o.GetType().Name;
            if (LuaDLL.lua_isstring(L, 3)) { retType = LuaDLL.lua_tostring(L, 3); }
            // A null result is pushed with an empty type name, whatever slot 3 held.
            if (o == null) { LuaStatic.addGameObject2Lua(L, null, string.Empty); } else { LuaStatic.addGameObject2Lua(L, o, retType); }

            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetGlyphEx(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            bool arg1 = false;
            // Slot 3 is read as a Lua boolean, so nil or an absent argument gives false. This
            // variant calls the two-argument GetGlyph overload and moves the optional type name to
            // slot 4.
            arg1 = LuaDLL.lua_toboolean(L, 3);
            global::BMGlyph o = obj.GetGlyph(arg0, arg1);
            string retType = o == null ? string.Empty : o.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4)) { retType = LuaDLL.lua_tostring(L, 4); }
            if (o == null) { LuaStatic.addGameObject2Lua(L, null, string.Empty); } else { LuaStatic.addGameObject2Lua(L, o, retType); }

            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Clear(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.Clear();
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Trim(IntPtr L) {
            BMFont obj = Funcs.GetObj(L, 1) as BMFont;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            // The four integers in slots 2 to 5 are passed to BMFont.Trim in order. With the
            // object followed by 1, 2, 3, 4 on the stack, this calls obj.Trim(1, 2, 3, 4).
            arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1 = 0;
            arg1 = LuaDLL.lua_tointeger(L, 3);
            int arg2 = 0;
            arg2 = LuaDLL.lua_tointeger(L, 4);
            int arg3 = 0;
            arg3 = LuaDLL.lua_tointeger(L, 5);
            obj.Trim(arg0, arg1, arg2, arg3);
            return 0;
        }
        public static void Register(IntPtr L) {
            // Creates the callback table M that every following setfield(-2, name) fills with one
            // entry per callback. M stays on the stack until the final pop.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isValid));
            LuaDLL.lua_setfield(L, -2, "get_isValid");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_charSize));
            LuaDLL.lua_setfield(L, -2, "get_charSize");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_charSize));
            LuaDLL.lua_setfield(L, -2, "set_charSize");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_baseOffset));
            LuaDLL.lua_setfield(L, -2, "get_baseOffset");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_baseOffset));
            LuaDLL.lua_setfield(L, -2, "set_baseOffset");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_texWidth));
            LuaDLL.lua_setfield(L, -2, "get_texWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_texWidth));
            LuaDLL.lua_setfield(L, -2, "set_texWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_texHeight));
            LuaDLL.lua_setfield(L, -2, "get_texHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_texHeight));
            LuaDLL.lua_setfield(L, -2, "set_texHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_glyphCount));
            LuaDLL.lua_setfield(L, -2, "get_glyphCount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_spriteName));
            LuaDLL.lua_setfield(L, -2, "get_spriteName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_spriteName));
            LuaDLL.lua_setfield(L, -2, "set_spriteName");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_glyphs));
            LuaDLL.lua_setfield(L, -2, "get_glyphs");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetGlyph));
            LuaDLL.lua_setfield(L, -2, "GetGlyph");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetGlyphEx));
            LuaDLL.lua_setfield(L, -2, "GetGlyphEx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Clear));
            LuaDLL.lua_setfield(L, -2, "Clear");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Trim));
            LuaDLL.lua_setfield(L, -2, "Trim");
            // The name unbind maps to LuaStatic.removeGameObjectFrameCache, not to a BMFont
            // member.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Copies M so that setglobal consumes the copy and M itself stays on the stack for the
            // next step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtBMFont");
            // Builds a second table P with P.__index = M and stores it as mtpBMFont. Any value
            // using P as its metatable then finds the callbacks in M on lookup.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpBMFont");

            // Pops the remaining M, leaving the stack height as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L) {
            // Requires Register to have run on the same Lua state, since mtBMFont is read back
            // from the globals.
            LuaDLL.lua_getglobal(L, "mtBMFont");
            LuaDLL.lua_newtable(L);
            // The new table T gets name = "BMFont" and __gc = LuaStatic.GameObjectGC.
            LuaDLL.lua_pushstring(L, "BMFont"); LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC)); LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack trace: M, T, a new table G, then createcstable. Each pushvalue(-4) copies the
            // next of M, T and G, because every push moves them one slot deeper, so
            // createcstable(M, T, G) runs and keeps no results. Afterwards the stack is M, T, G.
            // lua_setmetatable(-2) pops G and makes it T's metatable, and setglobal stores T as
            // the global BMFont.
            LuaDLL.lua_newtable(L); LuaDLL.lua_getglobal(L, "createcstable"); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pcall(L, 3, 0, 0); LuaDLL.lua_setmetatable(L, -2); LuaDLL.lua_setglobal(L, "BMFont");
            // Pops M, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
