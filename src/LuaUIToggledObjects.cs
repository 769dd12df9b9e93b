/*
 * Lets Lua scripts call Toggle on a UIToggledObjects and ask whether a wrapped one is gone. The
 * two callbacks go into a method table that Register publishes as mtUIToggledObjects, with an
 * __index proxy as mtpUIToggledObjects. SetMtLink, called after Register, makes mtpMonoBehaviour
 * the fallback for missing keys and publishes the global UIToggledObjects table.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;

	public class LuaUIToggledObjects
	{

		public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

		/// <summary>
		/// Index 1 must resolve to a UIToggledObjects, or a Lua error is raised; on success it
		/// returns 0, since nothing is pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Toggle(IntPtr L)
		{
			UIToggledObjects obj = Funcs.GetObj(L, 1) as UIToggledObjects;

			if (null == obj)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			obj.Toggle();

			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			UIToggledObjects so = null;
			object _o = null;
			
			if (objs.TryGetValue(p.ToInt64(), out _o))
			{
				so = (UIToggledObjects)_o;
				LuaDLL.lua_pushboolean(L, null == so);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			
			return 1;
		}

		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(Toggle));
			LuaDLL.lua_setfield(L, -2, "Toggle");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIToggledObjects");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIToggledObjects");
			LuaDLL.lua_pop(L, 1);			
		}
	
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtUIToggledObjects");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIToggledObjects");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIToggledObjects");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
