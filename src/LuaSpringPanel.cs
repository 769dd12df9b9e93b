/*
 * Exposes the SpringPanel component to Lua as static C callbacks. Each callback reads its
 * arguments from the Lua stack by position and pushes its results back. Register builds a table of
 * these callbacks, stores it as global mtSpringPanel, and wraps it as the __index of a second
 * table stored as mtpSpringPanel. SetMtLink later chains mtSpringPanel to mtpMonoBehaviour, so a
 * name missing here is looked up in the MonoBehaviour table, and it publishes the global
 * SpringPanel table. For that reason SetMtLink must run after this class's Register and after
 * MonoBehaviour's Register. Instance callbacks take the component as argument 1, while current is
 * read and written without one.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	/// <summary>
	/// Holds no state of its own; its public callbacks are meant to be reached only through the Lua
	/// tables that Register and SetMtLink build.
	/// </summary>
	public class LuaSpringPanel
	{
        public LuaSpringPanel()
		{
          
		}
        /// <summary>
        /// Holds the dictionary reference that LuaStatic.objs had when this class was initialized.
        /// get_isnil looks up userdata addresses in it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        /// <summary>
        /// The attribute lets Mono ahead-of-time builds marshal this static method as a native
        /// callback. The returned int tells Lua how many values the callback left on the stack.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_current(IntPtr L)
		{
            // A null current is still pushed, with an empty type name, so a Lua read always gets
            // one value back.
            if (SpringPanel.current == null)
            {
                LuaStatic.addGameObject2Lua(L, null, string.Empty);
            }
            else
            {
                LuaStatic.addGameObject2Lua(L, SpringPanel.current, "SpringPanel");
            }
			return 1;
		}


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_current(IntPtr L)
		{	
		  // Argument 1 is the new value. Nil clears current, and anything else is cast, so a
		  // non-null object that is not a SpringPanel throws InvalidCastException.
		  if (!LuaDLL.lua_isnil(L, 1))
		  {
             SpringPanel.current = (SpringPanel)Funcs.GetObj(L, 1);
		  
		  }
		  else
		  {
             SpringPanel.current = null;
		  }
		
			return 0;
		}
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_target(IntPtr L)
        {

            // Argument 1 is the component. The as casts turn a missing object or an object of
            // another type into null.
            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPanel res = arg0 as SpringPanel;

            // Unity's equality operator also treats a destroyed component as null, so reading from
            // a destroyed panel raises a Lua error with a traceback instead of reaching the field.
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
            SpringPanel res = arg0 as SpringPanel;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            // The new target comes from argument 2, and argument 1 is always the component itself.
            res.target = LuaStatic.ReadVector3FromLua(L, 2);
            return 0;
           
        
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_strength(IntPtr L)
        {

            UnityEngine.Object arg0 = Funcs.GetObj(L, 1) as UnityEngine.Object;
            SpringPanel res = arg0 as SpringPanel;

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
            SpringPanel res = arg0 as SpringPanel;

            if (res == null)
            {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


            float arg1;
            // lua_tonumber gives a double, or 0 for a value Lua cannot convert, and the cast
            // narrows it to float. A strength of 0.1 is stored as about 0.100000001.
            arg1 = ((float)(System.Double)LuaDLL.lua_tonumber(L, 2));
            res.strength = arg1;
            return 0;
           
        
        }
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Begin(IntPtr L)
		{	
            // Arguments arrive by position: a GameObject or nil at 1, a Vector3 at 2 and a number
            // at 3. They are passed to SpringPanel.Begin in that order.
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
			
			var T = SpringPanel.Begin(arg0, arg1, (float)arg2);
            // The pushed type name defaults to the runtime class of the result. A string in
            // argument 4 overrides it, and lua_isstring also accepts numbers, so passing 5 gives
            // the name "5".
            var tName = (T == null) ? string.Empty : T.GetType().Name;

            if (LuaDLL.lua_isstring(L, 4))
            {
                tName = LuaDLL.lua_tostring(L, 4);
            }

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
            // The userdata address is the key into objs. A key that is not registered pushes true.
            // A registered key pushes true when the stored panel compares equal to null, as a
            // destroyed one does, and the cast throws if the entry holds another type.
            IntPtr id = LuaDLL.lua_touserdata(L, 1);
            SpringPanel obj = null;
            object nn = null;

            if (objs.TryGetValue(id.ToInt64(), out nn))
            {
                obj = (SpringPanel)nn;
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
			// The method table stays on top while each lua_setfield with index -2 pops one
			// function into it under its Lua name.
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
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Begin));
            LuaDLL.lua_setfield(L, -2, "Begin");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");

            // The copy is used up by setglobal, which leaves the original table on the stack for
            // the __index wrapper.
            LuaDLL.lua_pushvalue(L, -1);LuaDLL.lua_setglobal(L, "mtSpringPanel");
            
			// The new table gets the method table as __index and is stored as mtpSpringPanel. The
			// last pop removes the method table, so the stack ends at its depth on entry.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpSpringPanel");
			LuaDLL.lua_pop(L, 1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
            LuaDLL.lua_getglobal(L, "mtSpringPanel");
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            // Pops mtpMonoBehaviour and makes it the metatable of mtSpringPanel, so a key missing
            // here is looked up through mtpMonoBehaviour's own __index.
            LuaDLL.lua_setmetatable(L, -2);
            // Builds a table holding the type name and a __gc handler, then pushes a second, empty
            // table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "SpringPanel");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc"); LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The stack is now mtSpringPanel, the name table, the empty table and createcstable.
            // Each pushvalue of -4 copies the next of the three tables, so createcstable receives
            // them in that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			
            // No results are requested, so the three tables remain. The empty table then becomes
            // the metatable of the name table, the name table becomes global SpringPanel, and the
            // pop removes mtSpringPanel.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            
            LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "SpringPanel");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
