/*
 * Lets Lua call Unity's StaticBatchingUtility.Combine in its two forms: with a single root object,
 * or with an array of objects and a batch root. Register stores the two callbacks, plus unbind, in
 * a table kept as mtStaticBatchingUtility and wrapped by mtpStaticBatchingUtility. Unlike the
 * component bindings, SetMtLink gives mtStaticBatchingUtility no parent metatable. It only builds
 * and publishes the global StaticBatchingUtility table.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaStaticBatchingUtility
	{
        public LuaStaticBatchingUtility()
		{
          
		}
        /// <summary>
        /// Holds the dictionary reference LuaStatic.objs had at class initialization. No callback
        /// here reads it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Combine(IntPtr L)
		{	
            UnityEngine.GameObject arg0 = null;

            // A nil argument passes null as the root to Combine. A non-GameObject value makes the
            // cast throw InvalidCastException.
            if (!LuaDLL.lua_isnil(L, 1))
            {
                arg0 = (UnityEngine.GameObject)Funcs.GetObj(L, 1);
            }
            else
            {
                arg0 = null;
            }
			
			UnityEngine.StaticBatchingUtility.Combine(arg0);
			
			return 0;
		}
		/// <summary>
		/// Argument 1 is a Lua array of GameObjects, and argument 2 is the batch root or nil.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CombineEx(IntPtr L)
		{	
            UnityEngine.GameObject[] argArr0 = null;

            List<UnityEngine.GameObject> lst0 = new List<UnityEngine.GameObject>();
            // lua_objlen gives the table's length. For {a, b}, count0 is 2, and the loop reads
            // keys 1 and 2, because Lua arrays start at 1 while i starts at 0.
            int count0 = LuaDLL.lua_objlen(L, 1);

            for (int i = 0; i < count0; i++)
            {
                UnityEngine.GameObject argItem = null;
                LuaDLL.lua_pushinteger(L, i + 1);
                // The table is read at absolute index 1, whatever other arguments follow it.
                // Each pass pops its value, so the stack depth stays the same on every iteration.
                LuaDLL.lua_gettable(L, 1);

                // A nil slot is added to the list as a null element rather than skipped, so the
                // array keeps one entry per index read.
                if (!LuaDLL.lua_isnil(L, -1))
                {
                    argItem = (UnityEngine.GameObject)Funcs.GetObj(L, -1);
                }
                else
                {
                    argItem = null;
                }
                LuaDLL.lua_pop(L, 1);

                lst0.Add(argItem);               
            }
            argArr0 = lst0.ToArray();

			UnityEngine.GameObject arg1 = null;

            if (!LuaDLL.lua_isnil(L, 2))
            {
                arg1 = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
            }
            else
            {
                arg1 = null;
            }
			// Both arguments go to Unity's Combine overload in order, and nothing is pushed back
			// to Lua.
			UnityEngine.StaticBatchingUtility.Combine(argArr0, arg1);
			
			return 0;
		}
		
		
		public static void Register(IntPtr L)
		{
			// Each lua_setfield with index -2 pops one callback into the table on top, and unbind
			// is mapped to LuaStatic.removeGameObjectFrameCache.
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Combine));
            LuaDLL.lua_setfield(L, -2, "Combine");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CombineEx));
            LuaDLL.lua_setfield(L, -2, "CombineEx");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");

            LuaDLL.lua_pushvalue(L, -1);LuaDLL.lua_setglobal(L, "mtStaticBatchingUtility");
            
			// The wrapper's __index is the method table, and the wrapper is saved as
			// mtpStaticBatchingUtility. The pop removes the method table, restoring the stack.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpStaticBatchingUtility");
			LuaDLL.lua_pop(L, 1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
            LuaDLL.lua_getglobal(L, "mtStaticBatchingUtility");
            // No parent metatable is attached here. The name and __gc table is built directly on
            // top of mtStaticBatchingUtility.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstring(L, "StaticBatchingUtility");
            LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc"); LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // createcstable gets mtStaticBatchingUtility, the name table and the empty table, in
            // that order.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
			
            LuaDLL.lua_pcall(L, 3, 0, 0);
            
            // The empty table becomes the name table's metatable, the name table is published as
            // StaticBatchingUtility, and mtStaticBatchingUtility is popped.
            LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "StaticBatchingUtility");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
