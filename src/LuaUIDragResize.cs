/*
 * Gives Lua read and write access to a UIDragResize component's target widget, pivot and size
 * limits. Static callbacks find the component in stack slot 1 and take any new value from slot 2.
 * A slot 1 that does not resolve to a UIDragResize raises a Lua error with a traceback; getters
 * return one result and setters none. Register builds mtUIDragResize and the instance metatable
 * mtpUIDragResize. SetMtLink needs that global, links it to mtpMonoBehaviour and publishes the
 * global UIDragResize table.
 */
namespace LuaInterface {
    using System;

    public class LuaUIDragResize {
	    /// <summary>
	    /// Shares the LuaStatic.objs dictionary instance rather than copying it; get_isnil reads it
	    /// to tell mapped addresses from unknown ones.
	    /// </summary>
	    public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// The as-cast turns a missing or differently typed object into null, which leads to the
        /// nullobj error. A null target goes to addGameObject2Lua with no type name, otherwise with
        /// UIWidget as its name.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if(obj_get.target==null)
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
            else
	            LuaStatic.addGameObject2Lua(L, obj_get.target, "UIWidget");
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears the target; any other value must resolve to a UIWidget, since the
            // explicit cast throws for another type.
            if (!LuaDLL.lua_isnil(L, 2))
            	obj_set.target=(UIWidget)Funcs.GetObj(L, 2);
            else
            	obj_set.target=null;
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_pivot(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The pivot crosses as its underlying integer, so Lua reads and writes it as a number.
            LuaDLL.lua_pushinteger(L,(int)obj_get.pivot);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_pivot(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Any integer is cast to UIWidget.Pivot without checking, so a number with no matching
            // member is stored as is.
            obj_set.pivot=(UIWidget.Pivot)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_minWidth(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L,obj_get.minWidth);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_minWidth(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Stored without any range check or comparison to maxWidth, so the limit is exactly
            // the integer Lua passes.
            obj_set.minWidth= LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_minHeight(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L,obj_get.minHeight);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_minHeight(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj_set.minHeight= LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_maxWidth(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L,obj_get.maxWidth);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_maxWidth(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Like the minimums, the maximums are stored without checking them against minWidth or
            // minHeight.
            obj_set.maxWidth= LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_maxHeight(IntPtr L) {
            UIDragResize obj_get = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushinteger(L,obj_get.maxHeight);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_maxHeight(IntPtr L) {
            UIDragResize obj_set = Funcs.GetObj(L, 1) as UIDragResize;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj_set.maxHeight= LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        /// <summary>
        /// Looks up the userdata address from slot 1 in objs instead of calling Funcs.GetObj, so it
        /// never raises the nullobj error. A found entry reports its comparison with null on the
        /// typed variable, using any equality operator UIDragResize defines. An address with no
        /// entry reports true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L) {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIDragResize target = null;
            object target_obj = null;
            if (objs.TryGetValue(p.ToInt64(), out target_obj))
            {
                target = (UIDragResize)target_obj;
                LuaDLL.lua_pushboolean(L, target == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Fills a new table with each callback under its own name, plus unbind mapped to
        /// LuaStatic.removeGameObjectFrameCache, and stores it as mtUIDragResize. It then publishes
        /// mtpUIDragResize, whose __index is that method table, and pops the method table so the
        /// stack is unchanged.
        /// </summary>
        public static void Register(IntPtr L) {
         LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pivot));
            LuaDLL.lua_setfield(L, -2, "get_pivot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pivot));
            LuaDLL.lua_setfield(L, -2, "set_pivot");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_minWidth));
            LuaDLL.lua_setfield(L, -2, "get_minWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_minWidth));
            LuaDLL.lua_setfield(L, -2, "set_minWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_minHeight));
            LuaDLL.lua_setfield(L, -2, "get_minHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_minHeight));
            LuaDLL.lua_setfield(L, -2, "set_minHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_maxWidth));
            LuaDLL.lua_setfield(L, -2, "get_maxWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_maxWidth));
            LuaDLL.lua_setfield(L, -2, "set_maxWidth");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_maxHeight));
            LuaDLL.lua_setfield(L, -2, "get_maxHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_maxHeight));
            LuaDLL.lua_setfield(L, -2, "set_maxHeight");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // The copy is what setglobal consumes; the original stays on the stack for the __index
            // step that follows.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIDragResize");

            // instance
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIDragResize");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Needs mtUIDragResize from Register. It sets mtpMonoBehaviour as that table's metatable
        /// so missing keys are looked up there. It then builds the class table, with name
        /// UIDragResize and a __gc handler pointing at LuaStatic.GameObjectGC.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIDragResize");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L,-2);
            LuaDLL.lua_newtable(L);
            

            LuaDLL.lua_pushstring(L, "UIDragResize");
            LuaDLL.lua_setfield(L,-2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack is method table, class table, new table, createcstable; each pushvalue at
            // -4 copies the next table. The call therefore receives the three in that order and
            // keeps no results.
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Makes the new table the class table's metatable. The class table then becomes the
            // global UIDragResize, and the final pop removes the method table.
            LuaDLL.lua_setmetatable(L,-2);


            LuaDLL.lua_setglobal(L, "UIDragResize");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
