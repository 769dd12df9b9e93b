/*
 * Exposes AnimEvent to Lua with only an isnil check, the shared unbind function and SetMsgTable.
 * SetMsgTable stores two Lua tables in the registry and hands their reference numbers to the C#
 * object. Register and SetMtLink build the mtAnimEvent, mtpAnimEvent and AnimEvent globals in the
 * same layout as the other bindings, with mtpMonoBehaviour as the parent. Instances are found by
 * their userdata address in the shared objs dictionary.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace LuaInterface
{
    public class LuaAnimEvent
    {
        /// <summary>
        /// Shared with LuaStatic.objs. Lookups key on the userdata pointer converted to long.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;


        /// <summary>
        /// Pushes true when slot 1's address has no entry in objs or the stored AnimEvent compares
        /// equal to null. A stored value of another type throws on the cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            var i1 = LuaDLL.lua_touserdata(L, 1);

            AnimEvent obj = null;
            object value;

            if (objs.TryGetValue(i1.ToInt64(), out value))
            {
                obj = (AnimEvent)value;

                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
                LuaDLL.lua_pushboolean(L, true);

            return 1;
        }


        /// <summary>
        /// Publishes the method table as mtAnimEvent and wraps it in an __index proxy published as
        /// mtpAnimEvent. The final pop restores the stack.
        /// </summary>
        public static void Register(IntPtr L)
        {
            LuaDLL.lua_newtable(L);


            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, SetMsgTable);
            LuaDLL.lua_setfield(L, -2, "SetMsgTable");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtAnimEvent");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpAnimEvent");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Links mtAnimEvent to mtpMonoBehaviour. Then it calls createcstable with the method
        /// table, a meta table holding name and __gc, and the table that becomes the AnimEvent
        /// global.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtAnimEvent");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "AnimEvent");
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
            LuaDLL.lua_setglobal(L, "AnimEvent");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Expects the AnimEvent userdata in slot 1 and tables in slots 2 and 3. An unknown
        /// userdata or a non-table argument raises a Lua error before any registry reference is
        /// taken.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetMsgTable(IntPtr L)
        {
            string error;

            try
            {
                var i1 = LuaDLL.lua_touserdata(L, 1);

                AnimEvent obj = null;
                object value;

                if (objs.TryGetValue(i1.ToInt64(), out value))
                {
                    obj = (AnimEvent) value;
                }
                else
                {
                    LuaStatic.traceback(L, "Lua traceback:");
                    LuaDLL.lua_error(L);
                    return 1;
                }

                if (!LuaDLL.lua_istable(L, 2))
                {
                    LuaStatic.traceback(L, "SetMsgTable #2 must be a table");
                    LuaDLL.lua_error(L);
                    return 1;
                }

                if (!LuaDLL.lua_istable(L, 3))
                {
                    LuaStatic.traceback(L, "SetMsgTable #3 must be a table");
                    LuaDLL.lua_error(L);
                    return 1;
                }

                // luaL_ref pops the copied table and returns an integer key into the registry,
                // which keeps the table alive while the reference exists. i2 refers to the slot 2
                // table and i3 to the slot 3 table.
                LuaDLL.lua_pushvalue(L, 2);
                var i2 = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
                LuaDLL.lua_pushvalue(L, 3);
                var i3 = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);

                obj.SetMsgTable(i2, i3);
                return 0;
            }
            catch (Exception e)
            {
                // Exceptions thrown in the try block, such as a failed cast of the stored value,
                // end up here. They are raised below as a Lua error carrying the exception text.
                error = e.ToString();
            }

            LuaStatic.traceback(L, error);
            LuaDLL.lua_error(L);
            return 1;
        }
    }
}
