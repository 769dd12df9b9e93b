/*
 * Exposes TweenVolume to Lua as a table of C# callbacks: getters and setters for its properties,
 * the static Begin factory, two methods that copy the current value into the tween's endpoints,
 * and an isnil probe. Each instance callback takes its target from stack slot 1 through
 * Funcs.GetObj. Register must run first, publishing the callback table as global mtTweenVolume and
 * an __index wrapper as mtpTweenVolume. SetMtLink then reads those globals, chains the table under
 * mtpUITweener and publishes the global TweenVolume.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface{
    public class LuaTweenVolume {
        public LuaTweenVolume()
        {
        }

        /// <summary>
        /// Holds the same dictionary instance as LuaStatic.objs, not a copy, so get_isnil sees
        /// every entry added through LuaStatic.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_audioSource(IntPtr L)
        {
            // The as cast turns both a missing object and an object of another type into null, so
            // both end in the same Lua error tagged "nullobj call".
            TweenVolume c1 = Funcs.GetObj(L, 1) as TweenVolume;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Both branches push exactly one value, matching the return of 1; a null source is
            // wrapped with an empty type name.
            if (c1.audioSource == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c1.audioSource, "AudioSource");
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            TweenVolume c1 = Funcs.GetObj(L, 1) as TweenVolume;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L, c1.value);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            TweenVolume c1 = Funcs.GetObj(L, 1) as TweenVolume;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tonumber gives 0 for anything that is neither a number nor a numeric string. The
            // double is then narrowed to float, so 0.1 written here reads back through get_value
            // as about 0.10000000149.
            c1.value = (float) LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Begin(IntPtr L)
        {
            // A nil first argument passes a null GameObject on to TweenVolume.Begin; any other
            // value that is not a GameObject makes the direct cast throw.
            var c1 = default(UnityEngine.GameObject);
            if (!LuaDLL.lua_isnil(L, 1))
            {
                c1 = (UnityEngine.GameObject) Funcs.GetObj(L, 1);
            }
            else
            {
                c1 = null;
            }
            var c2 = 0f;
            c2 = (float) LuaDLL.lua_tonumber(L, 2);
            var c3 = 0f;
            c3 = (float) LuaDLL.lua_tonumber(L, 3);
            var c4 = TweenVolume.Begin(c1, (float) c2, (float) c3);
            // The wrapper name defaults to the runtime class of the returned tween. A string in
            // slot 4 overrides it, and lua_isstring also accepts numbers, so 5 arrives as "5".
            string isNilOrEmptyThis = c4 == null ? string.Empty : c4.GetType().Name;
            if (LuaDLL.lua_isstring(L, 4))
            {
                isNilOrEmptyThis = LuaDLL.lua_tostring(L, 4);
            }

            if (c4 == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, c4, isNilOrEmptyThis);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetStartToCurrentValue(IntPtr L)
        {
            TweenVolume c1 = Funcs.GetObj(L, 1) as TweenVolume;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            c1.SetStartToCurrentValue();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetEndToCurrentValue(IntPtr L)
        {
            TweenVolume c1 = Funcs.GetObj(L, 1) as TweenVolume;
            if (c1 == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            c1.SetEndToCurrentValue();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L){
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            TweenVolume c1 = null;
            object gb = null;
            // An address absent from objs counts as nil. A stored entry is tested with == null,
            // and an entry of another type makes the cast throw.
            if (objs.TryGetValue(p.ToInt64(), out gb)){
                c1 = (TweenVolume)gb;
                LuaDLL.lua_pushboolean(L, c1 == null);
            } else {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_audioSource);
            LuaDLL.lua_setfield(L, -2, "get_audioSource");
            LuaDLL.lua_pushstdcallcfunction(L, get_value);
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, set_value);
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, Begin);
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, SetStartToCurrentValue);
            LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, SetEndToCurrentValue);
            LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy keeps the callback table on the stack after setglobal pops one, so the new
            // metatable can take it as __index; the final pop removes it.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTweenVolume");
            LuaDLL.lua_newtable(L); //metatable
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTweenVolume");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L){
            // Both tables come from globals, so Register must already have run for this class and
            // for UITweener; names missing here then resolve through UITweener's table.
            LuaDLL.lua_getglobal(L, "mtTweenVolume");
            LuaDLL.lua_getglobal(L, "mtpUITweener");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenVolume");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            // Each pushvalue -4 reaches one slot higher as the stack grows, so createcstable
            // receives the callback table, the name/__gc table and the empty table, in that order.
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops the empty table and makes it the metatable of the name/__gc table, which is
            // then stored as global TweenVolume; the last pop removes the callback table.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenVolume");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
