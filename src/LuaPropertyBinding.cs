/*
 * Exposes the source, target, direction, update condition and editMode of a PropertyBinding to
 * Lua, plus its UpdateTarget method. Static callbacks take the bound object from stack slot 1 and
 * any new value from slot 2. Register puts the callbacks in a method table stored as global
 * mtPropertyBinding and builds mtpPropertyBinding, whose __index refers to that table. SetMtLink
 * chains the method table to mtpMonoBehaviour and publishes a global PropertyBinding table through
 * the Lua function createcstable. Register must run first, and mtpMonoBehaviour must already exist
 * for the chain to take hold.
 */
using AOT;

namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class LuaPropertyBinding
    {
        public LuaPropertyBinding()
        {
        }

        /// <summary>
        /// Alias of the shared LuaStatic.objs map, which get_isnil looks up with a userdata address
        /// as the key.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_source(IntPtr L)
        {
            // Slot 1 is the Lua self, and 'as' yields null for a missing entry or a value of
            // another type. The guard below turns that null into a traceback and a Lua error.
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // A null source is still pushed through addGameObject2Lua, keeping exactly one value
            // on the stack to match return 1.
            if (obj.source == null)
            {
                LuaStatic.addGameObject2Lua(L, null,string.Empty);
            }
            
            else
            {
                // The object is passed with the type name "PropertyReference", the same name
                // get_target uses.
                LuaStatic.addGameObject2Lua(L, obj.source,"PropertyReference");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_source(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // A nil argument clears the reference. Any other value is fetched with Funcs.GetObj
            // and cast directly, so an argument that is not a PropertyReference throws
            // InvalidCastException.
            if (!(LuaDLL.lua_isnil(L, 2)))
            {
                obj.source = (PropertyReference)Funcs.GetObj(L, 2);
            }
            
            else
            {
                obj.source = null;
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            if (obj.target == null)
            {
                LuaStatic.addGameObject2Lua(L, null,string.Empty);
            }
            
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.target,"PropertyReference");
            }
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            if (!(LuaDLL.lua_isnil(L, 2)))
            {
                // Same rule as set_source: anything other than nil must map to a
                // PropertyReference, or the cast throws.
                obj.target = (PropertyReference)Funcs.GetObj(L, 2);
            }
            
            else
            {
                obj.target = null;
            }
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_direction(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // PropertyBinding.Direction travels as its underlying integer. set_direction casts
            // whatever integer arrives straight back with no range check, so scripts must use the
            // enum's numeric values.
            LuaDLL.lua_pushinteger(L, (int)obj.direction);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_direction(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            obj.direction = (PropertyBinding.Direction)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_update(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // Same integer round trip as direction, using PropertyBinding.UpdateCondition.
            LuaDLL.lua_pushinteger(L, (int)obj.update);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_update(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            obj.update = (PropertyBinding.UpdateCondition)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_editMode(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            LuaDLL.lua_pushboolean(L, obj.editMode);
            return 1;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_editMode(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // lua_toboolean follows Lua truthiness: nil and false give false, and any other value,
            // including 0, gives true.
            obj.editMode = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int UpdateTarget(IntPtr L)
        {
            PropertyBinding obj = Funcs.GetObj(L, 1) as PropertyBinding;

            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // Runs the component's own UpdateTarget once and pushes nothing, so the Lua call
            // yields no values.
            obj.UpdateTarget();
            return 0;
        }
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The raw userdata pointer keys the lookup in objs, so a handle with no entry yields
            // true instead of raising a Lua error.
            IntPtr intptr = LuaDLL.lua_touserdata(L, 1);
            PropertyBinding obj = null;
            object o = null;
            if (objs.TryGetValue(intptr, out o))
            {
                obj = (PropertyBinding)o;
                // A found entry reports whether the cast object is null; an entry of a different
                // type would make the cast throw.
                LuaDLL.lua_pushboolean(L, obj == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        public static void Register(IntPtr L)
        {
            // Each lua_setfield pops the function just pushed and stores it under its name in the
            // table at -2, so only the method table stays on the stack.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, get_source);
            LuaDLL.lua_setfield(L, -2, "get_source");
            LuaDLL.lua_pushstdcallcfunction(L, set_source);
            LuaDLL.lua_setfield(L, -2, "set_source");
            LuaDLL.lua_pushstdcallcfunction(L, get_target);
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, set_target);
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, get_direction);
            LuaDLL.lua_setfield(L, -2, "get_direction");
            LuaDLL.lua_pushstdcallcfunction(L, set_direction);
            LuaDLL.lua_setfield(L, -2, "set_direction");
            LuaDLL.lua_pushstdcallcfunction(L, get_update);
            LuaDLL.lua_setfield(L, -2, "get_update");
            LuaDLL.lua_pushstdcallcfunction(L, set_update);
            LuaDLL.lua_setfield(L, -2, "set_update");
            LuaDLL.lua_pushstdcallcfunction(L, get_editMode);
            LuaDLL.lua_setfield(L, -2, "get_editMode");
            LuaDLL.lua_pushstdcallcfunction(L, set_editMode);
            LuaDLL.lua_setfield(L, -2, "set_editMode");
            LuaDLL.lua_pushstdcallcfunction(L, UpdateTarget);
            LuaDLL.lua_setfield(L, -2, "UpdateTarget");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The stack goes [methods] → [methods, methods], and setglobal stores one copy as
            // mtPropertyBinding. A new proxy table then gets __index = methods and is stored as
            // mtpPropertyBinding, and the pop leaves the stack as it was on entry.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtPropertyBinding");
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpPropertyBinding");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtPropertyBinding");
            // mtpMonoBehaviour becomes the metatable of this method table, so lookups of names
            // absent here fall through to it.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "PropertyBinding");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
            LuaDLL.lua_setfield(L, -2, "__gc");
            // With [methods, info, blank] on the stack, createcstable and three pushvalue -4
            // copies give the call createcstable(methods, info, blank) with no results. Afterwards
            // blank becomes the metatable of info, the table holding name and __gc, and info is
            // stored as global PropertyBinding. The final pop removes methods.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "PropertyBinding");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
