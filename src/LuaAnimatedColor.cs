/*
 * Exposes the color of an AnimatedColor to Lua as a boxed UnityEngine.Color, plus isnil and
 * unbind, in the same table layout as the other bindings. The getter and setter find the instance
 * in slot 1 with Funcs.GetObj. Both raise a "nullobj call" Lua error if it is missing or not an
 * AnimatedColor.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace LuaInterface
{
    public class LuaAnimatedColor
    {
        /// <summary>
        /// Same dictionary as LuaStatic.objs, keyed by userdata address.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_color(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as AnimatedColor;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Color is a struct, so the value passed here is a boxed copy taken at this moment,
            // tagged "Color".
            LuaStatic.addGameObject2Lua(L, obj.color, "Color");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_color(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as AnimatedColor;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Nil resets the color to default(Color), with all four channels 0. Any other value is
            // unboxed from Funcs.GetObj, which throws if slot 2 holds something other than a
            // Color.
            if (!LuaDLL.lua_isnil(L, 2))
                obj.color = (UnityEngine.Color) Funcs.GetObj(L, 2);
            else
                obj.color = default(UnityEngine.Color);

            return 0;
        }


        /// <summary>
        /// Pushes true when slot 1's address is not in objs or the stored AnimatedColor compares
        /// equal to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            var i1 = LuaDLL.lua_touserdata(L, 1);

            AnimatedColor obj = null;
            object value;

            if (objs.TryGetValue(i1.ToInt64(), out value))
            {
                obj = (AnimatedColor) value;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);

            return 1;
        }


        /// <summary>
        /// Adds get_color, set_color, get_isnil and unbind to a new table, published as
        /// mtAnimatedColor and wrapped as the __index of mtpAnimatedColor. The final pop restores
        /// the stack.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);


            LuaDLL.lua_pushstdcallcfunction(L, get_color);
            LuaDLL.lua_setfield(L, -2, "get_color");
            LuaDLL.lua_pushstdcallcfunction(L, set_color);
            LuaDLL.lua_setfield(L, -2, "set_color");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtAnimatedColor");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimatedColor");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links mtAnimatedColor to mtpMonoBehaviour. Then it calls createcstable with the method
        /// table, a meta table holding name and __gc, and the table stored as global AnimatedColor.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtAnimatedColor");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "AnimatedColor");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "AnimatedColor");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
