/*
 * Exposes a UIDragObject component's fields and its CancelMovement and CancelSpring methods to Lua
 * through static callbacks. Each callback finds the component in stack slot 1, and setters take
 * the new value from slot 2. Any callback raises a Lua error with a traceback when slot 1 does not
 * resolve to a UIDragObject; getters return one result, and setters and method calls return none.
 * Register must run before SetMtLink, which reads the mtUIDragObject global it creates, chains it
 * to mtpMonoBehaviour and publishes the global UIDragObject table.
 */
namespace LuaInterface {
    using System;

    public class LuaUIDragObject {
	    /// <summary>
	    /// Refers to the same dictionary instance as LuaStatic.objs, not a copy, so get_isnil sees
	    /// entries added or removed there; it is captured when this class is first initialized.
	    /// </summary>
	    public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// The attribute lets this static method be handed to native Lua as a callback under
        /// ahead-of-time compilation. The as-cast turns both a missing object and an object of
        /// another type into null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_dragMovement(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                // Reports the failure with a traceback, then lua_error raises it as a Lua error;
                // the return after it only gives the method a value on every path.
                LuaStatic.traceback(L, "nullobj call");
                 LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua(L, obj_get.dragMovement);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_dragMovement(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Vector3 value;
            value=default(UnityEngine.Vector3);
            value = LuaStatic.ReadVector3FromLua(L, 2);
            obj_set.dragMovement=value;
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A null target goes to addGameObject2Lua with no type name; otherwise the name
            // Transform goes with it, and the method reports one result either way.
            if(obj_get.target==null)
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
            else
	            LuaStatic.addGameObject2Lua(L, obj_get.target, "Transform");
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A nil argument clears the target; any other value must resolve to a Transform,
            // because the explicit cast throws InvalidCastException for another type.
            if (!LuaDLL.lua_isnil(L, 2))
            	obj_set.target=(UnityEngine.Transform)Funcs.GetObj(L, 2);
            else
            	obj_set.target=null;
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_scrollMomentum(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaStatic.WriteVector3ToLua(L, obj_get.scrollMomentum);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_scrollMomentum(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            UnityEngine.Vector3 value;
            value=default(UnityEngine.Vector3);
            value = LuaStatic.ReadVector3FromLua(L, 2);
            obj_set.scrollMomentum=value;
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_restrictWithinPanel(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L,obj_get.restrictWithinPanel);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_restrictWithinPanel(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Follows Lua truthiness: only nil and false become false, so a Lua 0 sets
            // restrictWithinPanel to true, and a missing slot 2 turns it off.
            obj_set.restrictWithinPanel=LuaDLL.lua_toboolean(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_contentRect(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if(obj_get.contentRect==null)
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
            else
	            LuaStatic.addGameObject2Lua(L, obj_get.contentRect, "UIRect");
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_contentRect(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if (!LuaDLL.lua_isnil(L, 2))
            	obj_set.contentRect=(UIRect)Funcs.GetObj(L, 2);
            else
            	obj_set.contentRect=null;
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_dragEffect(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The enum crosses to Lua as its underlying integer, so Lua code compares dragEffect
            // against numbers, not names.
            LuaDLL.lua_pushinteger(L,(int)obj_get.dragEffect);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_dragEffect(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The integer is cast straight to the enum, and C# does not check that it names a
            // defined member, so 99 would be stored as is.
            obj_set.dragEffect=(UIDragObject.DragEffect)LuaDLL.lua_tointeger(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_momentumAmount(IntPtr L) {
            UIDragObject obj_get = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushnumber(L,obj_get.momentumAmount);
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_momentumAmount(IntPtr L) {
            UIDragObject obj_set = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // The Lua number is narrowed to float, so a value such as 0.1 is stored as the nearest
            // float and reads back slightly different.
            obj_set.momentumAmount=(float)LuaDLL.lua_tonumber(L, 2);
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int CancelMovement(IntPtr L) {
            UIDragObject obj_call = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_call == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Forwards the call; nothing is pushed, so Lua receives no results.
            obj_call.CancelMovement();
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int CancelSpring(IntPtr L) {
            UIDragObject obj_call = Funcs.GetObj(L, 1) as UIDragObject;
            if(obj_call == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Same shape as CancelMovement, forwarding to CancelSpring.
            obj_call.CancelSpring();
            return 0;
        }

        /// <summary>
        /// Answers whether the Lua value in slot 1 still maps to a component, without Funcs.GetObj,
        /// so it never raises the nullobj error. The userdata address, read as a long, is the key
        /// into objs.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L) {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIDragObject target = null;
            object target_obj = null;
            if (objs.TryGetValue(p.ToInt64(), out target_obj))
            {
                target = (UIDragObject)target_obj;
                // The comparison runs on the typed variable, so any equality operator UIDragObject
                // defines applies; an entry of another type makes the direct cast throw.
                LuaDLL.lua_pushboolean(L, target == null);
            }
            else
            {
                // An address with no entry in objs, such as a proxy that was never registered or
                // has been removed, reports nil as true.
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// Builds the method table with each callback under its own name, plus unbind mapped to
        /// LuaStatic.removeGameObjectFrameCache, and publishes it as mtUIDragObject. It then
        /// publishes mtpUIDragObject, whose __index is that table, and leaves the stack as it found
        /// it.
        /// </summary>
        public static void Register(IntPtr L) {
         LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dragMovement));
            LuaDLL.lua_setfield(L, -2, "get_dragMovement");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_dragMovement));
            LuaDLL.lua_setfield(L, -2, "set_dragMovement");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_scrollMomentum));
            LuaDLL.lua_setfield(L, -2, "get_scrollMomentum");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_scrollMomentum));
            LuaDLL.lua_setfield(L, -2, "set_scrollMomentum");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_restrictWithinPanel));
            LuaDLL.lua_setfield(L, -2, "get_restrictWithinPanel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_restrictWithinPanel));
            LuaDLL.lua_setfield(L, -2, "set_restrictWithinPanel");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_contentRect));
            LuaDLL.lua_setfield(L, -2, "get_contentRect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_contentRect));
            LuaDLL.lua_setfield(L, -2, "set_contentRect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_dragEffect));
            LuaDLL.lua_setfield(L, -2, "get_dragEffect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_dragEffect));
            LuaDLL.lua_setfield(L, -2, "set_dragEffect");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_momentumAmount));
            LuaDLL.lua_setfield(L, -2, "get_momentumAmount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_momentumAmount));
            LuaDLL.lua_setfield(L, -2, "set_momentumAmount");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CancelMovement));
            LuaDLL.lua_setfield(L, -2, "CancelMovement");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CancelSpring));
            LuaDLL.lua_setfield(L, -2, "CancelSpring");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIDragObject");

            // instance
            LuaDLL.lua_newtable(L);
            // With the stack at method table, new table, pushing the method table again lets
            // setfield store it as the new table's __index; setglobal then pops the new table.
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIDragObject");
            LuaDLL.lua_pop(L, 1);
        }

        /// <summary>
        /// Needs mtUIDragObject from Register, and mtpMonoBehaviour should already be a global; the
        /// stack is balanced on exit.
        /// </summary>
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIDragObject");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // Makes mtpMonoBehaviour the metatable of mtUIDragObject, so a key absent from the
            // method table is looked up through it; a nil global clears the metatable instead.
            LuaDLL.lua_setmetatable(L,-2);
            // Starts the class table that becomes the global UIDragObject, with a name field and a
            // __gc handler pointing at LuaStatic.GameObjectGC.
            LuaDLL.lua_newtable(L);
            

            LuaDLL.lua_pushstring(L, "UIDragObject");
            LuaDLL.lua_setfield(L,-2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With the stack at method table, class table, new table, createcstable, each
            // pushvalue at -4 copies the next table in order. The call is therefore
            // createcstable(mtUIDragObject, class table, new table), with no results kept.
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            // Only the three tables remain after the call, so this makes the new table the class
            // table's metatable and pops it.
            LuaDLL.lua_setmetatable(L,-2);


            // Publishes the class table; the final pop removes mtUIDragObject so the stack ends
            // where it began.
            LuaDLL.lua_setglobal(L, "UIDragObject");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
