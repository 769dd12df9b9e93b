/*
 * Exposes members of UIImageButton to Lua as C callbacks: four sprite names, the enabled and
 * pixel-snap flags, the target sprite, and a nil check. Each accessor reads the C# object from Lua
 * stack slot 1 through Funcs.GetObj, raises a Lua error if that slot does not hold a
 * UIImageButton, and then either pushes one member (returning 1) or assigns it from slot 2
 * (returning 0). Register collects the callbacks into a method table and publishes it as the
 * globals mtUIImageButton and mtpUIImageButton. SetMtLink reads those globals and
 * mtpMonoBehaviour, so it must run after Register and after mtpMonoBehaviour exists.
 */
namespace LuaInterface {
    using System;
    using System.Collections.Generic;
    
    
    public class LuaUIImageButton {
        
        /// <summary>
        /// Refers to the same dictionary as LuaStatic.objs, so entries added or removed there are
        /// seen here; keys are userdata addresses widened to long, which is how get_isnil looks
        /// them up.
        /// </summary>
        public static readonly global::System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isEnabled(System.IntPtr L) {
            // The `as` cast gives null both for a missing or nil argument and for an object of
            // another type, so the one check below rejects both.
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.isEnabled);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_isEnabled(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua truthiness applies: only nil and false become false, so passing 0 or an empty
            // string enables the button.
            obj.isEnabled = LuaDLL.lua_toboolean(L, 2);
            // Setters push nothing, so zero results are reported to Lua.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_target(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // A null target is still pushed, but with an empty type name; a real target is tagged
            // "UISprite" so Lua gets the sprite's method table.
            if ((obj.target == null)) {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else {
                LuaStatic.addGameObject2Lua(L, obj.target, "UISprite");
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_target(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // Lua nil clears the target; any other value must resolve to a UISprite, because the
            // direct cast below throws for other types instead of yielding null.
            if ((LuaDLL.lua_isnil(L, 2) == false)) {
                obj.target = ((UISprite)(global::Funcs.GetObj(L, 2)));
            }
            else {
                obj.target = null;
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_normalSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, obj.normalSprite);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_normalSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            // lua_tostring converts a number in slot 2 to its string form, so
            // set_normalSprite(btn, 5) stores "5".
            obj.normalSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_hoverSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, obj.hoverSprite);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_hoverSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.hoverSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_pressedSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, obj.pressedSprite);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_pressedSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.pressedSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_disabledSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushstring(L, obj.disabledSprite);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_disabledSprite(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.disabledSprite = LuaDLL.lua_tostring(L, 2);
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_pixelSnap(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            LuaDLL.lua_pushboolean(L, obj.pixelSnap);
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int set_pixelSnap(System.IntPtr L) {
            global::UIImageButton obj = global::Funcs.GetObj(L, 1) as global::UIImageButton;
            if ((obj == null)) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }
            obj.pixelSnap = LuaDLL.lua_toboolean(L, 2);
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        public static int get_isnil(System.IntPtr L) {
            // Unlike the accessors, this reads the raw userdata pointer and looks it up in objs
            // instead of calling Funcs.GetObj, so it does not raise an error for a missing object.
            System.IntPtr selfPtr = LuaDLL.lua_touserdata(L, 1);
            global::UIImageButton obj = null;
            object outobj = null;
            // Example: a userdata whose address was never registered, or was removed from objs,
            // misses here and takes the else branch, giving true.
            if (objs.TryGetValue(selfPtr.ToInt64(), out outobj))
            {
				obj = (UIImageButton)outobj;
				// A key that is present but maps to a null object also reports true, so Lua sees
				// nil for both stale and unknown handles.
				LuaDLL.lua_pushboolean(L, (obj == null));
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
            return 1;
        }


        public static void Register(System.IntPtr L) {
            // The new table stays at the top of the stack; each pushed function sits above it, so
            // setfield at index -2 stores the function into the table and pops it.
            LuaDLL.lua_newtable(L);
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isEnabled));
            LuaDLL.lua_setfield(L, -2, "get_isEnabled");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_isEnabled));
            LuaDLL.lua_setfield(L, -2, "set_isEnabled");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_normalSprite));
            LuaDLL.lua_setfield(L, -2, "get_normalSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_normalSprite));
            LuaDLL.lua_setfield(L, -2, "set_normalSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_hoverSprite));
            LuaDLL.lua_setfield(L, -2, "get_hoverSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_hoverSprite));
            LuaDLL.lua_setfield(L, -2, "set_hoverSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pressedSprite));
            LuaDLL.lua_setfield(L, -2, "get_pressedSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pressedSprite));
            LuaDLL.lua_setfield(L, -2, "set_pressedSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_disabledSprite));
            LuaDLL.lua_setfield(L, -2, "get_disabledSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_disabledSprite));
            LuaDLL.lua_setfield(L, -2, "set_disabledSprite");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_pixelSnap));
            LuaDLL.lua_setfield(L, -2, "get_pixelSnap");
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_pixelSnap));
            LuaDLL.lua_setfield(L, -2, "set_pixelSnap");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
    		// "unbind" is served by the shared LuaStatic.removeGameObjectFrameCache rather than by
    		// a method of this class.
    		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            // Duplicating the table lets setglobal consume the copy while the original stays on
            // the stack for building mtpUIImageButton.
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtUIImageButton");
            // mtpUIImageButton is a separate table whose __index points at the method table, so it
            // can serve as a metatable that forwards lookups to mtUIImageButton.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");
            LuaDLL.lua_setglobal(L, "mtpUIImageButton");
            // Pops the original method table, leaving the stack as it was on entry.
            LuaDLL.lua_pop(L, 1);
        }
        
        public static void SetMtLink(System.IntPtr L) {
            LuaDLL.lua_getglobal(L, "mtUIImageButton");
            // Setting mtpMonoBehaviour as the metatable of mtUIImageButton makes names not found
            // here fall through to whatever mtpMonoBehaviour resolves.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);
            // Stack now holds the method table; this new table becomes the global UIImageButton,
            // carrying a name and a __gc handler.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "UIImageButton");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");
            // A second new table is pushed; it ends up as the metatable of the UIImageButton
            // table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // Each pushvalue -4 reaches back past the items just pushed, so the three copies are,
            // in order, the method table, the UIImageButton table and the second new table.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // createcstable receives those three tables and returns nothing; pcall removes the
            // function and its arguments, leaving the method table, the UIImageButton table and
            // the second table.
            LuaDLL.lua_pcall(L, 3, 0, 0);
			// The second table is set as the metatable of the UIImageButton table and popped.
			LuaDLL.lua_setmetatable(L, -2);
            // The UIImageButton table is popped into the global of that name.
            LuaDLL.lua_setglobal(L, "UIImageButton");
            // Pops the method table fetched at the start, balancing the stack.
            LuaDLL.lua_pop(L, 1);
        }
    }
}
