/*
 * Lets Lua scripts reach TweenFOV through static callbacks that take their arguments from the Lua
 * stack and return how many results they pushed. Register must run first: it builds the method
 * table and publishes it as the globals mtTweenFOV and mtpTweenFOV. SetMtLink runs afterwards,
 * because it reads mtTweenFOV back, chains it to mtpUITweener and creates the global TweenFOV
 * table. C# objects reach Lua through LuaStatic.addGameObject2Lua and come back through
 * Funcs.GetObj or the shared objs dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaDLL = LuaInterface.LuaDLL;

namespace LuaInterface
{
    public class LuaTweenFOV
    {
        public LuaTweenFOV()
        {
        }

        /// <summary>
        /// This is the same dictionary instance as LuaStatic.objs, not a copy, so entries added or
        /// removed through LuaStatic are seen here at once. Its keys are the userdata pointer
        /// values that get_isnil looks up.
        /// </summary>
        public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

        /// <summary>
        /// Pushes the cached camera as a Lua object tagged with the type name Camera. When the
        /// camera is null it pushes a null object with an empty name instead, so exactly one value
        /// is pushed either way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_cachedCamera(IntPtr L)
        {
            // The as cast turns both an unresolved slot 1 and an object of another type into null,
            // and either case takes the nullobj branch.
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                // The error report is built before lua_error raises it. Every member here that
                // needs a TweenFOV receiver uses this same guard.
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (obj.cachedCamera == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.cachedCamera, "Camera");
            }
            return 1;
        }

        /// <summary>
        /// Pushes fov as a Lua number; the return of 1 is the count of results left on the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_fov(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.fov);
            return 1;
        }

        /// <summary>
        /// The new value comes from slot 2 as a double and is narrowed to float. A setter returns 0
        /// because it pushes nothing back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_fov(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Under Lua's tonumber rules a numeric string such as "45" converts to 45, while a
            // table or nil reads as 0.
            obj.fov = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_value(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.value);
            return 1;
        }

        /// <summary>
        /// Applies the same slot-2 conversion as set_fov, but writes value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_value(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.value = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_from(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.from);
            return 1;
        }

        /// <summary>
        /// Writes from, using the same conversion as the other setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_from(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.from = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_to(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, obj.to);
            return 1;
        }

        /// <summary>
        /// Writes to, using the same conversion as the other setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_to(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.to = (float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        /// <summary>
        /// Begin is a static factory, so it makes no receiver check. Slot 1 holds the GameObject
        /// (nil passes null), slots 2 and 3 hold floats, and slot 4 may hold a type name.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Begin(IntPtr L)
        {
            UnityEngine.GameObject arg0 = null;
            if (!LuaDLL.lua_isnil(L, 1))
            {
                // This is an explicit cast, so a resolved object that is not a GameObject throws
                // InvalidCastException instead of becoming null.
                arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
            }
            else
            {
                arg0 = null;
            }

            float arg1 = 0f;
            arg1 = (float)LuaDLL.lua_tonumber(L, 2);
            float arg2 = 0f;
            arg2 = (float)LuaDLL.lua_tonumber(L, 3);
            TweenFOV ret = TweenFOV.Begin(arg0, (float)arg1, (float)arg2);
            // The type name defaults to the runtime class of the result, so a subclass instance is
            // tagged with its own class name.
            var gotType = ret == null ? string.Empty : ret.GetType().Name;
            // lua_isstring is also true for numbers, so a call like Begin(go, 1, 60, 5) tags the
            // result as "5".
            if (LuaDLL.lua_isstring(L, 4)) gotType=LuaDLL.lua_tostring(L, 4);
            if (ret == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, ret, gotType);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetStartToCurrentValue(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            obj.SetStartToCurrentValue();
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetEndToCurrentValue(IntPtr L)
        {
            TweenFOV obj = Funcs.GetObj(L, 1) as TweenFOV;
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
        /// Unlike the other members, this raises no error on a missing object. It reports true when
        /// the userdata address at slot 1 has no entry in objs, and otherwise reports whether the
        /// stored object compares equal to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            TweenFOV obj = null;
            object tmp = null;
            if (objs.TryGetValue(p.ToInt64(), out tmp))
            {
                // This is a direct cast, so an entry that holds some other type throws rather than
                // reporting nil.
                obj = (TweenFOV)tmp;
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Each pushstdcallcfunction and setfield pair stores one callback in the table at -2. The
        /// pair named unbind maps to LuaStatic.removeGameObjectFrameCache. The stack is left as it
        /// was found.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_cachedCamera));
            LuaDLL.lua_setfield(L, -2, "get_cachedCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_fov));
            LuaDLL.lua_setfield(L, -2, "get_fov");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.set_fov));
            LuaDLL.lua_setfield(L, -2, "set_fov");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_value));
            LuaDLL.lua_setfield(L, -2, "get_value");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.set_value));
            LuaDLL.lua_setfield(L, -2, "set_value");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_from));
            LuaDLL.lua_setfield(L, -2, "get_from");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.set_from));
            LuaDLL.lua_setfield(L, -2, "set_from");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_to));
            LuaDLL.lua_setfield(L, -2, "get_to");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.set_to));
            LuaDLL.lua_setfield(L, -2, "set_to");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.Begin));
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.SetStartToCurrentValue));
            LuaDLL.lua_setfield(L, -2, "SetStartToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.SetEndToCurrentValue));
            LuaDLL.lua_setfield(L, -2, "SetEndToCurrentValue");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaTweenFOV.get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy is consumed by lua_setglobal, which leaves the original at -1 for the
            // __index step.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtTweenFOV");
            // mtpTweenFOV is a fresh table whose __index is the method table. A value that uses
            // mtpTweenFOV as its metatable therefore finds get_fov and the other callbacks by key
            // lookup.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpTweenFOV");
            // Pops the method table pushed at the start, restoring the stack height.
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// mtpUITweener becomes the metatable of mtTweenFOV, so a key missing from the TweenFOV
        /// methods is looked up through that table's __index. This chaining only happens if
        /// mtpUITweener has already been set.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtTweenFOV");
            LuaDLL.lua_getglobal(L, "mtpUITweener");
            LuaDLL.lua_setmetatable(L, -2);
            // The stack is now [mtTweenFOV]. This table receives the name and __gc fields and ends
            // up as the global TweenFOV.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "TweenFOV");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Every push shifts the earlier values down one slot, so -4 reaches the next table
            // each time. Starting from [mt, named, meta, createcstable], the pushes copy mt, then
            // named, then meta, which calls createcstable(mt, named, meta).
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Pops meta and makes it the metatable of the named table at -2.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "TweenFOV");
            // Removes mtTweenFOV, the last value left from the first getglobal.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
