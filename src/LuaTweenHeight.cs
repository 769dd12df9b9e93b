/*
 * Lets Lua scripts read and write TweenHeight's integer height, value, from and to members and its
 * boolean updateTable, and call its Begin factory and its SetStartToCurrentValue and
 * SetEndToCurrentValue helpers. Each callback takes the target from slot 1 and any new value from
 * slot 2, and returns how many results it pushed. Register stores the callbacks in a table
 * published as mtTweenHeight and wrapped by mtpTweenHeight. SetMtLink, which must come after
 * Register, chains that table to mtpUITweener and creates the global TweenHeight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaDLL = LuaInterface.LuaDLL;

namespace LuaInterface
{
    public class LuaTweenHeight
    {
        public LuaTweenHeight()
        {
        }

        /// <summary>
        /// This aliases the LuaStatic.objs instance, so the whole binding layer shares one
        /// address-to-object map. get_isnil reads it directly.
        /// </summary>
        public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

        /// <summary>
        /// Pushes the cached widget tagged with the type name UIWidget, or a null object with an
        /// empty name when the widget is null. It returns 1 in both cases.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedWidget(IntPtr L)
        {
            // A slot that does not resolve to a TweenHeight, including a wrong type, becomes null
            // here and raises the nullobj error.
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (obj.cachedWidget == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cachedWidget, "UIWidget");
            }
            return 1;
        }

        /// <summary>
        /// height is an int, so it is pushed with lua_pushinteger rather than as a number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_height(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, obj.height);
            return 1;
        }

        /// <summary>
        /// Takes slot 2 through lua_tointeger, and the result is assigned to the int field without
        /// further conversion. No rounding is done here; how a fractional Lua number becomes an
        /// integer is left to the Lua library.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_height(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.height = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // value is pushed as an integer, like height.
            LuaDLL.lua_pushinteger(L, obj.value);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // value is stored with the same integer conversion as set_height.
            obj.value = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_from(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, obj.from);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_from(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // from is stored with the same integer conversion as set_height.
            obj.from = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_to(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushinteger(L, obj.to);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_to(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // to is stored with the same integer conversion as set_height.
            obj.to = LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Pushes the updateTable flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_updateTable(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, obj.updateTable);
            return 1;
        }

        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false give false. So
        /// set_updateTable(obj, 0) or passing an empty string sets updateTable to true, and a
        /// missing argument reads as nil and sets it to false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_updateTable(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.updateTable = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        /// <summary>
        /// This is a static factory with no receiver check. Slot 1 is the UIWidget (nil passes
        /// null), slot 2 is a float, slot 3 an integer, and an optional slot 4 overrides the type
        /// name the result is tagged with.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Begin(IntPtr L)
        {
            UIWidget arg0 = null;
            if (!LuaDLL.lua_isnil(L, 1))
            {
                // The explicit cast throws for a resolved object that is not a UIWidget; only nil
                // yields null.
                arg0 = (UIWidget)Funcs.GetObj(L, 1);
            }
            else
            {
                arg0 = null;
            }

            float arg1 = 0f;
            arg1 = (float)LuaDLL.lua_tonumber(L, 2);
            int arg2 = 0;
            arg2 = LuaDLL.lua_tointeger(L, 3);
            TweenHeight ret = TweenHeight.Begin(arg0, (float)arg1, arg2);
            // Starts from the result's runtime class name, so a subclass keeps its own name unless
            // slot 4 replaces it.
            var gotType = ret == null ? string.Empty : ret.GetType().Name;
            // A number in slot 4 also passes lua_isstring, so it is turned into its string form
            // and used as the name.
            if (LuaDLL.lua_isstring(L, 4)) gotType=LuaDLL.lua_tostring(L, 4);
            if (ret == null)
            {
                // A null result still pushes one value, which keeps the return count at 1 for the
                // Lua caller.
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, gotType);
            }
            return 1;
        }

        /// <summary>
        /// Calls the tween's own method and pushes nothing, hence the return of 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetStartToCurrentValue(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.SetStartToCurrentValue();
            return 0;
        }

        /// <summary>
        /// Calls the tween's own method and returns 0, like SetStartToCurrentValue.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetEndToCurrentValue(IntPtr L)
        {
            TweenHeight obj = Funcs.GetObj(L, 1) as TweenHeight;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.SetEndToCurrentValue();
            return 0;
        }

        /// <summary>
        /// Skips Funcs.GetObj and the nullobj error. It reads the raw userdata address at slot 1,
        /// answers true when objs has no entry for it, and otherwise answers whether the stored
        /// TweenHeight compares equal to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            TweenHeight obj = null;
            object tmp = null;
            if (objs.TryGetValue(p.ToInt64(), out tmp))
            {
                // This cast throws if the entry holds a different type, instead of reporting nil.
                obj = (TweenHeight)tmp;
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Builds one table of callbacks under their Lua-facing names, including unbind, which maps
        /// to LuaStatic.removeGameObjectFrameCache. The net stack effect is zero.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_cachedWidget));
            LuaDLL.lua_setfield(L, -2, "get_cachedWidget");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_height));
            LuaDLL.lua_setfield(L, -2, "get_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.set_height));
            LuaDLL.lua_setfield(L, -2, "set_height");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_value));
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.set_value));
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_from));
            LuaDLL.lua_setfield(L, -2, "get_from");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.set_from));
            LuaDLL.lua_setfield(L, -2, "set_from");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_to));
            LuaDLL.lua_setfield(L, -2, "get_to");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.set_to));
            LuaDLL.lua_setfield(L, -2, "set_to");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_updateTable));
            LuaDLL.lua_setfield(L, -2, "get_updateTable");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.set_updateTable));
            LuaDLL.lua_setfield(L, -2, "set_updateTable");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.Begin));
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.SetStartToCurrentValue));
            LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.SetEndToCurrentValue));
            LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenHeight.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Stack before: [methods]. The duplicate is consumed by lua_setglobal, leaving
            // [methods].
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTweenHeight");
            // Stack becomes [methods, proxy], then [methods, proxy, methods]. setfield stores the
            // copy as proxy.__index, and setglobal pops proxy into mtpTweenHeight.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTweenHeight");
            // Drops the method table, restoring the caller's stack.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// The end state is a global TweenHeight table with the name TweenHeight and __gc set to
        /// LuaStatic.GameObjectGC. Its metatable is a second table that createcstable has received.
        /// In addition, mtTweenHeight gains mtpUITweener as its metatable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtTweenHeight");
            LuaDLL.lua_getglobal(L, "mtpUITweener");
            // Pops mtpUITweener and attaches it to mtTweenHeight. Lookups that miss in the
            // TweenHeight methods then fall through to mtpUITweener's __index.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenHeight");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // Stack: [mtTweenHeight, named, meta]. createcstable is pushed next, so the three
            // tables sit at -4 before each copy.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // Calls createcstable with mtTweenHeight, the named table and meta, discarding any
            // result.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // meta becomes the metatable of the named table, which is then stored as the global
            // TweenHeight.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenHeight");
            // Pops mtTweenHeight, the only value still left.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
