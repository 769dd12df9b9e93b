/*
 * Exposes the alpha value of an AnimatedAlpha to Lua through a getter and a setter, plus isnil and
 * unbind, in the same table layout as the other bindings. Both accessors find the instance in slot
 * 1 with Funcs.GetObj. They raise a "nullobj call" Lua error if it is missing or not an
 * AnimatedAlpha.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace LuaInterface
{
    public class LuaAnimatedAlpha
    {
        /// <summary>
        /// Same dictionary as LuaStatic.objs, keyed by userdata address.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_alpha(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as AnimatedAlpha;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Returns one result, the current alpha as a Lua number.
            LuaDLL.lua_pushnumber(L, obj.alpha);
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_alpha(IntPtr L)
        {
            var obj1 = Funcs.GetObj(L, 1);
            var obj = obj1 as AnimatedAlpha;

            if (obj == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // lua_tonumber yields 0 for a missing or non-numeric slot 2, so such a call sets alpha
            // to 0. The number is narrowed to float.
            obj.alpha = (float) LuaDLL.lua_tonumber(L, 2);
            return 0;
        }


        /// <summary>
        /// Pushes true when slot 1's address is not in objs or the stored AnimatedAlpha compares
        /// equal to null.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            var i1 = LuaDLL.lua_touserdata(L, 1);

            AnimatedAlpha obj = null;
            object value;

            if (objs.TryGetValue(i1.ToInt64(), out value))
            {
                obj = (AnimatedAlpha) value;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);

            return 1;
        }


        /// <summary>
        /// Adds get_alpha, set_alpha, get_isnil and unbind to a new table, published as
        /// mtAnimatedAlpha and wrapped as the __index of mtpAnimatedAlpha. The stack is popped back
        /// to its entry state.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);


            LuaDLL.lua_pushstdcallcfunction(L, get_alpha);
            LuaDLL.lua_setfield(L, -2, "get_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, set_alpha);
            LuaDLL.lua_setfield(L, -2, "set_alpha");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtAnimatedAlpha");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimatedAlpha");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links mtAnimatedAlpha to mtpMonoBehaviour. Then it passes the method table, a meta table
        /// with name and __gc, and the new AnimatedAlpha global table to createcstable.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtAnimatedAlpha");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "AnimatedAlpha");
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
            LuaDLL.lua_setglobal(L, "AnimatedAlpha");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
