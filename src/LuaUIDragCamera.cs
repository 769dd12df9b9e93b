/*
 * Exposes the draggableCamera field of a UIDragCamera to Lua as a getter and setter that take the
 * component as argument 1. Register stores them, with get_isnil and unbind, in the global table
 * mtUIDragCamera and its __index proxy mtpUIDragCamera. SetMtLink, called afterwards, links that
 * table to mtpMonoBehaviour and creates the global UIDragCamera table.
 */
using UnityEngine;
using System;

namespace LuaInterface
{
	public class LuaUIDragCamera 
	{
		public LuaUIDragCamera()
		{
		}

		public static readonly System.Collections.Generic.Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_draggableCamera(IntPtr L)
		{
            // Any value that is not a UIDragCamera, including a destroyed or unknown one, fails
            // here and raises the nullobj Lua error.
            UIDragCamera a = Funcs.GetObj(L, 1) as UIDragCamera;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}
			if (a.draggableCamera == null) {
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			} else {
				// The value is handed over tagged "UIDraggableCamera", its declared field type; a
				// null field is pushed with an empty tag instead.
				LuaStatic.addGameObject2Lua(L, a.draggableCamera, "UIDraggableCamera");
			}
			return 1;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_draggableCamera(IntPtr L)
		{
            UIDragCamera a = Funcs.GetObj(L, 1) as UIDragCamera;
			if (a == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error (L);
				return 1;
			}

			// Only an explicit nil clears the field; any other argument is cast directly, so a Lua
			// object that is not a UIDraggableCamera throws InvalidCastException instead of being
			// ignored.
			if (!LuaDLL.lua_isnil(L, 2)) {
				a.draggableCamera = (UIDraggableCamera)Funcs.GetObj(L, 2);
			} else {
				a.draggableCamera = null;
			}
			return 0;
		}

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr o = LuaDLL.lua_touserdata(L,1);
            UIDragCamera com = null;
			object obj = null;
			if (objs.TryGetValue(o.ToInt64(), out obj)) {
                // The cast assumes whatever the map holds under this address is a UIDragCamera.
                com = (UIDragCamera)obj;
				LuaDLL.lua_pushboolean(L, com == null);
			} else {
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L); // create mtUIDragCamera
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_draggableCamera));
            LuaDLL.lua_setfield(L, -2, "get_draggableCamera");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_draggableCamera));
            LuaDLL.lua_setfield(L, -2, "set_draggableCamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			// Duplicating the table lets setglobal consume one copy while the other stays on the
			// stack for the proxy's __index.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIDragCamera");
			
			LuaDLL.lua_newtable(L); // create mtp
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIDragCamera");
			
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIDragCamera");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIDragCamera");
			LuaDLL.lua_setfield(L, -2, "name");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			// create static table
			LuaDLL.lua_pushvalue(L, -4);
			// After the third copy the stack holds the function table, the name table, the new
			// empty table, createcstable and its three arguments; pcall removes the last four.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "UIDragCamera");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
