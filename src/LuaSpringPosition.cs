/*
 * Exposes the SpringPosition component to Lua through static callbacks that read arguments by
 * stack position and push results. The callbacks cover the static current field, the target and
 * strength values, three boolean flags and the static Begin factory. Register collects the
 * callbacks into a table saved as mtSpringPosition and makes that table the __index of
 * mtpSpringPosition. SetMtLink makes mtpMonoBehaviour the metatable of mtSpringPosition, so names
 * missing here resolve through the MonoBehaviour bindings, and it creates the global
 * SpringPosition table. Both Register calls must therefore come before SetMtLink.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	/// <summary>
	/// Has no instance state. Each public static method is a Lua-callable function that works only
	/// on the Lua stack it is handed.
	/// </summary>
	public class LuaSpringPosition
	{
        public LuaSpringPosition()
		{
          
		}
        /// <summary>
        /// Keeps the same dictionary reference that LuaStatic.objs had at class initialization.
        /// get_isnil resolves userdata addresses through it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// The attribute marks the method for reverse P/Invoke under Mono ahead-of-time
        /// compilation. Each callback returns the number of values it pushed for Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_current(IntPtr L)
		{
            // Even when no position is current, one value is pushed, a null binding with an empty
            // type name, so the Lua caller always receives a result.
            if (SpringPosition.current == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, SpringPosition.current, "SpringPosition");
            }
			return 1;
		}


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_current(IntPtr L)
		{	
		  // Nil in argument 1 clears current. Any other value goes through an explicit cast, which
		  // throws InvalidCastException for an object of a different type.
		  if (!LuaDLL.lua_isnil(L, 1))
		  {
             SpringPosition.current = (SpringPosition)Funcs.GetObj(L, 1);
		  
		  }
		  else
		  {
             SpringPosition.current = null;
		  }
		
			return 0;
		}
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {

            // The component comes from argument 1. The as casts yield null for a missing object or
            // a wrong type.
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            // A destroyed component also compares equal to null under Unity's operator, so every
            // such case raises a Lua error carrying a traceback instead of reading the field.
            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaStatic.WriteVector3ToLua(L, res.target);
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_target(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // Argument 2 supplies the new target vector.
            res.target = LuaStatic.ReadVector3FromLua(L, 2);
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_strength(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushnumber(L, res.strength);
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_strength(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            float arg1;
            // lua_tonumber returns a double, or 0 when the value cannot be converted, and the cast
            // narrows it to float. Passing 0.1 stores about 0.100000001.
            arg1 = ((float)(System.Double)LuaDLL.lua_tonumber(L, 2));
            res.strength = arg1;
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_worldSpace(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, res.worldSpace);
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_worldSpace(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            bool arg1;
            // lua_toboolean is false only for nil and false. Passing 0 or an empty string
            // therefore turns worldSpace on.
            arg1 = LuaDLL.lua_toboolean(L, 2);
            res.worldSpace = arg1;
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_ignoreTimeScale(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, res.ignoreTimeScale);
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_ignoreTimeScale(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            bool arg1;
            // The same Lua truth rule applies, so an omitted argument 2 reads as nil and switches
            // ignoreTimeScale off.
            arg1 = LuaDLL.lua_toboolean(L, 2);
            res.ignoreTimeScale = arg1;
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_updateScrollView(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }

            LuaDLL.lua_pushboolean(L, res.updateScrollView);
            return 1;


        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int set_updateScrollView(IntPtr L)
        {
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPosition res = arg0 as SpringPosition;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            bool arg1;
            // Any value other than nil or false enables updateScrollView, including 0.
            arg1 = LuaDLL.lua_toboolean(L, 2);
            res.updateScrollView = arg1;
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{	
            // Argument 1 may be nil, in which case null goes to Begin. Argument 2 is read as a
            // Vector3 and argument 3 as a number narrowed to float, and they are passed in that
            // order.
            UnityEngine.GameObject arg0 = null;

            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
            }
            else
            {
                arg0 = null;
            }

          
			UnityEngine.Vector3 arg1;
			arg1 = new UnityEngine.Vector3();arg1 = LuaStatic.ReadVector3FromLua(L, 2);
			float arg2 = 0f;
			
			arg2 = (float)LuaDLL.lua_tonumber(L, 3);
			
			var T = SpringPosition.Begin(arg0, arg1, (float)arg2);
            // The type name used for the pushed result is the runtime class name unless argument 4
            // is a string. Because lua_isstring also accepts numbers, a 3 there becomes the name
            // "3".
            var tName = (T == null) ? string.Empty : T.GetType().Name;

            if (LuaDLL.lua_isstring(L, 4))
            {
                tName = LuaDLL.lua_tostring(L, 4);
            }

            // A null result from Begin is pushed with an empty name, so Lua still gets exactly one
            // value.
            if (T == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, T, tName);
            }
			
			return 1;
		}

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata address of argument 1 keys the lookup in objs. The result is false only
            // when the key exists and the stored SpringPosition does not compare equal to null. An
            // unknown key or a destroyed component gives true, and the cast throws if the entry is
            // of another type.
            IntPtr id = LuaDLL.lua_touserdata(L, 1);
            SpringPosition obj = null;
            object nn = null;

            if (objs.TryGetValue(id.ToInt64(), out nn))
            {
                obj = (SpringPosition)nn;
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
			// While the table stays at the top of the stack, each lua_setfield with index -2 pops
			// one callback into it.
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_current));
            LuaDLL.lua_setfield(L, -2, "get_current");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_current));
            LuaDLL.lua_setfield(L, -2, "set_current");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_target));
            LuaDLL.lua_setfield(L, -2, "get_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_target));
            LuaDLL.lua_setfield(L, -2, "set_target");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_strength));
            LuaDLL.lua_setfield(L, -2, "get_strength");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_strength));
            LuaDLL.lua_setfield(L, -2, "set_strength");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_worldSpace));
            LuaDLL.lua_setfield(L, -2, "get_worldSpace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_worldSpace));
            LuaDLL.lua_setfield(L, -2, "set_worldSpace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_ignoreTimeScale));
            LuaDLL.lua_setfield(L, -2, "get_ignoreTimeScale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_ignoreTimeScale));
            LuaDLL.lua_setfield(L, -2, "set_ignoreTimeScale");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_updateScrollView));
            LuaDLL.lua_setfield(L, -2, "get_updateScrollView");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_updateScrollView));
            LuaDLL.lua_setfield(L, -2, "set_updateScrollView");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Begin));
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            // unbind maps to LuaStatic.removeGameObjectFrameCache rather than to a callback of
            // this class.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");

            // setglobal consumes the copy, so the method table stays on the stack for the wrapper
            // built next.
            LuaDLL.lua_pushvalue(L, -1);LuaDLL.lua_setglobal(L, "mtSpringPosition");
            
			// The wrapper's __index points at the method table, and the wrapper is saved as
			// mtpSpringPosition. The last pop leaves the stack as it was on entry.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpSpringPosition");
			LuaDLL.lua_pop(L, 1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
            LuaDLL.lua_getglobal(L, "mtSpringPosition");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // mtpMonoBehaviour is popped and set as the metatable of mtSpringPosition, so lookups
            // missing here are handed to the MonoBehaviour chain.
            LuaDLL.lua_setmetatable(L, -2);
            // Creates a table with a name field and a __gc field set to LuaStatic.GameObjectGC,
            // then pushes another empty table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "SpringPosition");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc"); LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // With mtSpringPosition, the name table, the empty table and createcstable on the
            // stack, each pushvalue of -4 copies the next table. createcstable therefore gets all
            // three in stack order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			
            // No results are kept. The empty table then becomes the name table's metatable, the
            // name table is published as SpringPosition, and the pop discards mtSpringPosition.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            
            LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "SpringPosition");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
