/*
 * Binds BMGlyph objects to Lua with the same pattern as the font bindings. Each static callback
 * takes the glyph from stack slot 1 through Funcs.GetObj, reads or writes one member or calls one
 * method, and returns how many results it pushed. The integer layout members and the kerning list
 * are exposed as get_ and set_ pairs, with the list converted to and from 1-based Lua tables.
 * Register publishes the callback table as mtBMGlyph and a wrapper whose __index points at it as
 * mtpBMGlyph. SetMtLink must follow Register, because it reads mtBMGlyph back and builds the
 * global BMGlyph table through createcstable.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface {
    public class LuaBMGlyph {
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, since a Dictionary is a
        /// reference type. Entries added under either name are visible through both.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// Each callback returns the number of values it left on the Lua stack as results: 1 for
        /// getters and methods with a result, 0 for setters and void methods.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_index(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            // A missing object, or one that is not a BMGlyph, is reported through
            // LuaStatic.traceback and raised as a Lua error with lua_error. Every callback in this
            // class opens with this guard.
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.index);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_index(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // The new value comes from slot 2. Under the standard Lua API a missing or non-numeric
            // argument converts to 0, so the member is set to 0 instead of raising an error.
            obj.index = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_x(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.x);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_x(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // Like the other layout setters, this writes slot 2 straight into the field with no
            // range check, so negative values are stored as given.
            obj.x = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_y(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.y);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_y(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.y = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_width(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.width);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_width(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.width = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.height);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_height(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.height = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_offsetX(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.offsetX);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_offsetX(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.offsetX = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_offsetY(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.offsetY);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_offsetY(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.offsetY = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_advance(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            LuaDLL.lua_pushinteger(L, obj.advance);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_advance(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.advance = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_channel(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // The channel is passed through as a plain integer, both here and in set_channel.
            LuaDLL.lua_pushinteger(L, obj.channel);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_channel(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            obj.channel = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_kerning(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int index = 0;

            // Builds a new Lua table on each call, so editing it from Lua does not alter
            // obj.kerning. Use set_kerning or SetKerning to change the glyph.
            LuaDLL.lua_newtable(L);
            foreach (int var in obj.kerning) {
                // The stack is now table, value.
                LuaDLL.lua_pushinteger(L, var);

                index++;
                // Pushing the 1-based key and moving it under the value with lua_insert(-2) gives
                // table, key, value. lua_settable(-3) then pops both and stores table[key] =
                // value. A list [5, -2] becomes {5, -2} with keys 1 and 2, and an empty list gives
                // an empty table.
                LuaDLL.lua_pushnumber(L, index);
                LuaDLL.lua_insert(L, -2);
                LuaDLL.lua_settable(L, -3);
            }

            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_kerning(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            // Replaces the list with a new one instead of clearing the old one, so any other
            // holder of the previous list keeps its contents.
            obj.kerning = new System.Collections.Generic.List<int>();
            // n is the length of the value in slot 2 as lua_objlen reports it. For {5, -2}, n is 2
            // and the loop builds the list [5, -2], while an empty table yields an empty list.
            int n = LuaDLL.lua_objlen(L, 2);
            for (int i = 0; i < n; i++) {
                int var = 0;
                // Lua arrays start at 1, so list position i reads table key i + 1.
                LuaDLL.lua_pushinteger(L, i + 1);
                // The table is addressed as -2, one below the key just pushed. This works only if
                // the table is the last argument on the stack; any argument after it would put a
                // different value at -2.
                LuaDLL.lua_gettable(L, -2);
                var = LuaDLL.lua_tointeger(L, -1);
                // Pops the fetched value so the table is back on top for the next key.
                LuaDLL.lua_pop(L, 1);
                obj.kerning.Add(var);
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int GetKerning(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            // Passes slot 2 unchanged to BMGlyph.GetKerning and pushes the integer it returns.
            int o = obj.GetKerning(arg0);
            LuaDLL.lua_pushinteger(L, o);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetKerning(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1 = 0;
            arg1 = LuaDLL.lua_tointeger(L, 3);
            // Slot 2 is passed as the first argument and slot 3 as the second, both converted with
            // lua_tointeger.
            obj.SetKerning(arg0, arg1);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Trim(IntPtr L) {
            BMGlyph obj = Funcs.GetObj(L, 1) as BMGlyph;
            if (obj == null) { LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1; }
            int arg0 = 0;
            arg0 = LuaDLL.lua_tointeger(L, 2);
            int arg1 = 0;
            arg1 = LuaDLL.lua_tointeger(L, 3);
            int arg2 = 0;
            arg2 = LuaDLL.lua_tointeger(L, 4);
            int arg3 = 0;
            arg3 = LuaDLL.lua_tointeger(L, 5);
            // The four integers in slots 2 to 5 reach BMGlyph.Trim in order. With the glyph
            // followed by 0, 0, 16, 16 on the stack, this calls obj.Trim(0, 0, 16, 16).
            obj.Trim(arg0, arg1, arg2, arg3);
            return 0;
        }
        public static void Register(IntPtr L) {
            // Creates the callback table M that every following setfield(-2, name) fills. M stays
            // on the stack until the final pop.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_index));
            LuaDLL.lua_setfield(L, -2, "get_index");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_index));
            LuaDLL.lua_setfield(L, -2, "set_index");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_x));
            LuaDLL.lua_setfield(L, -2, "get_x");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_x));
            LuaDLL.lua_setfield(L, -2, "set_x");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_y));
            LuaDLL.lua_setfield(L, -2, "get_y");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_y));
            LuaDLL.lua_setfield(L, -2, "set_y");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_width));
            LuaDLL.lua_setfield(L, -2, "get_width");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_width));
            LuaDLL.lua_setfield(L, -2, "set_width");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_height));
            LuaDLL.lua_setfield(L, -2, "get_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_height));
            LuaDLL.lua_setfield(L, -2, "set_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_offsetX));
            LuaDLL.lua_setfield(L, -2, "get_offsetX");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_offsetX));
            LuaDLL.lua_setfield(L, -2, "set_offsetX");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_offsetY));
            LuaDLL.lua_setfield(L, -2, "get_offsetY");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_offsetY));
            LuaDLL.lua_setfield(L, -2, "set_offsetY");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_advance));
            LuaDLL.lua_setfield(L, -2, "get_advance");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_advance));
            LuaDLL.lua_setfield(L, -2, "set_advance");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_channel));
            LuaDLL.lua_setfield(L, -2, "get_channel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_channel));
            LuaDLL.lua_setfield(L, -2, "set_channel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_kerning));
            LuaDLL.lua_setfield(L, -2, "get_kerning");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_kerning));
            LuaDLL.lua_setfield(L, -2, "set_kerning");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetKerning));
            LuaDLL.lua_setfield(L, -2, "GetKerning");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetKerning));
            LuaDLL.lua_setfield(L, -2, "SetKerning");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Trim));
            LuaDLL.lua_setfield(L, -2, "Trim");
            // unbind maps to LuaStatic.removeGameObjectFrameCache instead of a BMGlyph member.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Copies M so setglobal can consume the copy while M stays available for the __index
            // step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtBMGlyph");
            // Builds a table P with P.__index = M and stores it as mtpBMGlyph. Any value using P
            // as its metatable then finds these callbacks on lookup.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpBMGlyph");

            // Pops M, so Register leaves the stack height unchanged.
            LuaDLL.lua_pop(L, 1);
        }
        public static void SetMtLink(IntPtr L) {
            // Requires Register to have run on the same Lua state, since mtBMGlyph is read from
            // the globals.
            LuaDLL.lua_getglobal(L, "mtBMGlyph");
            LuaDLL.lua_newtable(L);
            // The new table T gets name = "BMGlyph" and __gc = LuaStatic.GameObjectGC.
            LuaDLL.lua_pushstring(L, "BMGlyph"); LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC)); LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack trace: M, T, a new table G, then createcstable. Each pushvalue(-4) copies the
            // next of M, T and G, because each push moves them one slot deeper, so
            // createcstable(M, T, G) runs and keeps no results. lua_setmetatable(-2) then pops G
            // and sets it as T's metatable, and setglobal stores T as the global BMGlyph.
            LuaDLL.lua_newtable(L); LuaDLL.lua_getglobal(L, "createcstable"); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pushvalue(L, -4); LuaDLL.lua_pcall(L, 3, 0, 0); LuaDLL.lua_setmetatable(L, -2); LuaDLL.lua_setglobal(L, "BMGlyph");
            // Pops M, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
