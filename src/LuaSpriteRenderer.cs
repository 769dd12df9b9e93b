/*
 * Gives Lua read and write access to a SpriteRenderer's sprite and color, plus a check for stale
 * bindings. Register gathers the callbacks into a table stored as mtSpriteRenderer and wraps it as
 * the __index of mtpSpriteRenderer. SetMtLink chains mtSpriteRenderer to mtpRenderer, so members
 * not defined here are found through the Renderer bindings, and it publishes the global
 * SpriteRenderer table. Register for this class and for Renderer must run before SetMtLink.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaSpriteRenderer
	{
        public LuaSpriteRenderer()
		{
          
		}
        /// <summary>
        /// Holds the dictionary reference LuaStatic.objs had when this class was initialized, for
        /// lookups in get_isnil.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_sprite(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            UnityEngine.SpriteRenderer res = arg0 as UnityEngine.SpriteRenderer;

            // Unity's equality treats a destroyed renderer as null, so a missing, mistyped or
            // destroyed argument 1 raises a Lua error with a traceback.
            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // A renderer with no sprite pushes a null binding with an empty name, so the getter
            // always returns one value.
            if (res.sprite == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, res.sprite, "Sprite");
            }
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_sprite(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            UnityEngine.SpriteRenderer res = arg0 as UnityEngine.SpriteRenderer;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Nil in argument 2 clears the sprite. Another value is cast, and the cast throws for
            // a non-Sprite object.
            if (!LuaDLL.lua_isnil(L, 2))
            {
               res.sprite = (UnityEngine.Sprite)Funcs.GetObj(L, 2);
            }
            else
            {
               res.sprite = null;
            }
           
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_color(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            UnityEngine.SpriteRenderer res = arg0 as UnityEngine.SpriteRenderer;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            // Color is a struct, so the getter returns a copy. Changing the pushed value does not
            // change the renderer unless it is passed back through set_color.
            LuaStatic.addGameObject2Lua(L, res.color, "Color");
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_color(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            UnityEngine.SpriteRenderer res = arg0 as UnityEngine.SpriteRenderer;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            if (!LuaDLL.lua_isnil(L, 2))
            {
                // The unboxing cast throws InvalidCastException unless the stored object is
                // exactly a Color.
                res.color = (UnityEngine.Color)Funcs.GetObj(L, 2);
            }
            else
            {
                // Nil resets the color to the default struct, which is transparent black with all
                // four channels at 0.
                res.color = new UnityEngine.Color();
            }

            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata address of argument 1 is looked up in objs. An unregistered address, or
            // a renderer that compares equal to null because it was destroyed, pushes true. An
            // entry of another type makes the cast throw.
            IntPtr id = LuaDLL.lua_touserdata(L, 1);
            UnityEngine.SpriteRenderer obj = null;
            object nn = null;

            if (objs.TryGetValue(id.ToInt64(), out nn))
            {
                obj = (UnityEngine.SpriteRenderer)nn;
                LuaDLL.lua_pushboolean(L, (obj == null) ? true : false);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }





            return 1;
        }
	
		
		
		public static void Register(IntPtr L)
		{
			// The method table stays on top while each lua_setfield with index -2 stores one
			// callback under its Lua name.
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sprite));
            LuaDLL.lua_setfield(L, -2, "get_sprite");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_sprite));
            LuaDLL.lua_setfield(L, -2, "set_sprite");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_color));
            LuaDLL.lua_setfield(L, -2, "get_color");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_color));
            LuaDLL.lua_setfield(L, -2, "set_color");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The copy goes to the global, and the original stays on the stack to become the
            // __index of mtpSpriteRenderer. The final pop restores the entry depth.
            LuaDLL.lua_pushvalue(L, -1);LuaDLL.lua_setglobal(L, "mtSpriteRenderer");
            
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpSpriteRenderer");
			LuaDLL.lua_pop(L, 1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
            LuaDLL.lua_getglobal(L, "mtSpriteRenderer");
            LuaDLL.lua_getglobal(L, "mtpRenderer");
            // Makes mtpRenderer the metatable of mtSpriteRenderer, so a lookup not found here
            // continues into the Renderer bindings.
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "SpriteRenderer");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc"); LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // createcstable receives, in order, mtSpriteRenderer, the table holding name and __gc,
            // and the empty table.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			
            LuaDLL.lua_pcall(L, 3, 0, 0);
            
            // After the call, the empty table becomes the name table's metatable, the name table
            // becomes global SpriteRenderer, and mtSpriteRenderer is popped.
            LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "SpriteRenderer");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
