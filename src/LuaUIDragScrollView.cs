/*
 * Lets Lua get and set the scrollView reference of a UIDragScrollView component and test whether a
 * proxy still maps to one. Callbacks find the component in stack slot 1 and raise a Lua error with
 * a traceback if it does not resolve. Register creates mtUIDragScrollView and mtpUIDragScrollView;
 * SetMtLink, run after it, chains to mtpMonoBehaviour and publishes the global UIDragScrollView
 * table.
 */
namespace LuaInterface {
    using System;

    public class LuaUIDragScrollView {
	    /// <summary>
	    /// The same dictionary instance as LuaStatic.objs, consulted only by get_isnil.
	    /// </summary>
	    public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// A null scrollView goes to addGameObject2Lua with no type name, otherwise with
        /// UIScrollView as its name; either way one result is reported.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_scrollView(IntPtr L) {
            UIDragScrollView obj_get = Funcs.GetObj(L, 1) as UIDragScrollView;
            if(obj_get == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            if(obj_get.scrollView==null)
	            LuaStatic.addGameObject2Lua(L, null, string.Empty);
            else
	            LuaStatic.addGameObject2Lua(L, obj_get.scrollView, "UIScrollView");
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_scrollView(IntPtr L) {
            UIDragScrollView obj_set = Funcs.GetObj(L, 1) as UIDragScrollView;
            if(obj_set == null) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Nil clears the reference; any other value must resolve to a UIScrollView, because
            // the explicit cast throws for another type.
            if (!LuaDLL.lua_isnil(L, 2))
            	obj_set.scrollView=(UIScrollView)Funcs.GetObj(L, 2);
            else
            	obj_set.scrollView=null;
            return 0;
        }

        /// <summary>
        /// Checks the slot 1 userdata address in objs directly and never raises the nullobj error.
        /// An address with no entry reports true, and a found entry reports its typed comparison
        /// with null.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L) {
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            UIDragScrollView target = null;
            object target_obj = null;
            if (objs.TryGetValue(p.ToInt64(), out target_obj))
            {
                target = (UIDragScrollView)target_obj;
                LuaDLL.lua_pushboolean(L, target == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }

        /// <summary>
        /// The method table is stored as mtUIDragScrollView, then becomes the __index of
        /// mtpUIDragScrollView before it is popped, leaving the stack unchanged.
        /// </summary>
        public static void Register(IntPtr L) {
         LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_scrollView));
            LuaDLL.lua_setfield(L, -2, "get_scrollView");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_scrollView));
            LuaDLL.lua_setfield(L, -2, "set_scrollView");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIDragScrollView");

            // instance
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIDragScrollView");
            LuaDLL.lua_pop(L, 1);
        }

        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtUIDragScrollView");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L,-2);
            LuaDLL.lua_newtable(L);
            

            LuaDLL.lua_pushstring(L, "UIDragScrollView");
            LuaDLL.lua_setfield(L,-2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            // createcstable receives the method table, class table and this new table; the new
            // table then becomes the class table's metatable.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pushvalue(L,-4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L,-2);


            LuaDLL.lua_setglobal(L, "UIDragScrollView");
            LuaDLL.lua_pop(L, 1);
        }
    }
}
