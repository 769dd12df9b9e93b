/*
 * Lets Lua read and set UICenterOnChild fields and call Recenter and CenterOn through static
 * callbacks that take the component as Lua argument 1. Register builds the global function table
 * mtUICenterOnChild and a proxy, mtpUICenterOnChild, whose __index is that table. SetMtLink must
 * run after Register: it chains the function table to mtpMonoBehaviour and publishes the global
 * UICenterOnChild table.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUICenterOnChild 
	{
		public LuaUICenterOnChild()
		{
		}

		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, keyed by a userdata address
		/// turned into a 64-bit integer; readonly fixes only the reference, not the map's contents.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_centeredObject(IntPtr L)
		{
            // The as cast yields null both for a missing object and for an object of another type,
            // so both cases take the nullobj error path below.
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}
			// Under Unity's overloaded ==, a destroyed object also
			// counts as null and Lua gets the null push instead of a dead reference.
			if (a.centeredObject == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				LuaStatic.addGameObject2Lua(L, a.centeredObject, "GameObject");
			}
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_springStrength(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    LuaDLL.lua_pushnumber(L, a.springStrength);
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_springStrength(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    // Lua numbers arrive as double and are narrowed to float; a non-numeric argument reads
		    // as 0 under lua_tonumber, so passing "abc" sets the strength to 0, while "8" gives 8.
		    a.springStrength = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_nextPageThreshold(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    LuaDLL.lua_pushnumber(L, a.nextPageThreshold);
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_nextPageThreshold(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    a.nextPageThreshold = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int Recenter(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    a.Recenter();
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int CenterOn(IntPtr L)
		{
            UICenterOnChild a = Funcs.GetObj(L, 1) as UICenterOnChild;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

		    UnityEngine.Transform arg0=null;
			// Nil becomes a null Transform; anything else gets a direct cast, which throws
			// InvalidCastException for a non-Transform, unlike the as check on argument 1.
			if (LuaDLL.lua_isnil(L,2)) {
				arg0=null;
			}else{
				arg0=(UnityEngine.Transform)Funcs.GetObj(L, 2);
			}

		    a.CenterOn(arg0);
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UICenterOnChild com = null;
			object obj = null;
			// Works from the raw userdata address, so it never raises the nullobj error: a found
			// entry gives true only if the component now compares equal to null, and an unknown
			// address gives true.
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                com = (UICenterOnChild)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUICenterOnChild
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_centeredObject));
            LuaDLL.lua_setfield(L, -2, "get_centeredObject");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_springStrength));
            LuaDLL.lua_setfield(L, -2, "get_springStrength");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_springStrength));
            LuaDLL.lua_setfield(L, -2, "set_springStrength");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_nextPageThreshold));
            LuaDLL.lua_setfield(L, -2, "get_nextPageThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_nextPageThreshold));
            LuaDLL.lua_setfield(L, -2, "set_nextPageThreshold");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Recenter));
            LuaDLL.lua_setfield(L, -2, "Recenter");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(CenterOn));
            LuaDLL.lua_setfield(L, -2, "CenterOn");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUICenterOnChild");
			
			LuaDLL.lua_newtable(L); // create mtp
			// The stack holds the function table under the new proxy, so -2 copies the function
			// table into the proxy's __index; the final pop leaves the stack as it was on entry.
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUICenterOnChild");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// Reads the globals Register set; making mtpMonoBehaviour the metatable means a key
			// missing from mtUICenterOnChild is looked up through that table's __index.
			LuaDLL.lua_getglobal(L, "mtUICenterOnChild");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UICenterOnChild");
			LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue -4 reaches one slot deeper as the stack grows, so createcstable
			// receives, in order, the function table, the table holding name and __gc, and the
			// empty table just created.
			LuaDLL.lua_pushvalue(L, -4);
			// create static table
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "UICenterOnChild");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
