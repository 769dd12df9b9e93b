/*
 * Exposes the fields of a UIStretch component to Lua as paired get_/set_ C callbacks. Each
 * callback takes the component at stack index 1 and any new value at index 2. Register gathers the
 * callbacks into a method table published as mtUIStretch, plus a wrapper mtpUIStretch whose
 * __index points at it, and leaves the Lua stack as it found it. SetMtLink must run afterwards,
 * once mtpMonoBehaviour exists, so that keys missing from mtUIStretch resolve through
 * mtpMonoBehaviour's __index and the global UIStretch is built. get_isnil and the wrappers share
 * the handle dictionary held by LuaStatic.
 */
using UnityEngine;
namespace LuaInterface
{
	public class LuaUIStretch
	{

		public LuaUIStretch()
		{
		}

		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, keyed by a userdata address as
		/// a long; get_isnil reads it to tell handles with an entry from handles without one.
		/// </summary>
		public static readonly System.Collections.Generic.Dictionary<long,object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_uiCamera(System.IntPtr L)
		{
			// The `as` cast yields null both when index 1 resolves to nothing and when it resolves
			// to an object of another type, so either case ends in the Lua error below.
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// A null camera is still pushed through addGameObject2Lua with an empty name, so the
			// callback hands Lua exactly one value in both branches.
			if(o.uiCamera == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.uiCamera, "Camera");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_uiCamera(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Lua nil clears the reference; any other value is fetched as an object and cast
			// straight to Camera.
			if(!LuaDLL.lua_isnil(L, 2))
			{
				o.uiCamera = (UnityEngine.Camera)Funcs.GetObj(L, 2);
			}
			else
			{
				o.uiCamera = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_container(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			if(o.container == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.container, "GameObject");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_container(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Same rule as set_uiCamera: nil clears the field, anything else is cast to
			// GameObject.
			if(!LuaDLL.lua_isnil(L, 2))
			{
				o.container = (UnityEngine.GameObject)Funcs.GetObj(L, 2);
			}
			else
			{
				o.container = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_style(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// The enum goes to Lua as its underlying integer, and set_style reverses this with a
			// plain cast.
			LuaDLL.lua_pushinteger(L, (int)o.style);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_style(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// The cast accepts any integer, including values that match no named Style member.
			o.style = (UIStretch.Style)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_runOnlyOnce(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaDLL.lua_pushboolean(L, o.runOnlyOnce);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_runOnlyOnce(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Uses Lua truthiness, so only nil and false give false; 0 or an empty string give
			// true.
			o.runOnlyOnce = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_relativeSize(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			// Vector2 values go through LuaStatic's Vector2 helpers, the same pair used for
			// initialSize and borderPadding.
			LuaStatic.WriteVector2ToLua(L, o.relativeSize);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_relativeSize(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			UnityEngine.Vector2 arg0 =  new UnityEngine.Vector2();
			// The default Vector2 built above is replaced by the value read from index 2; because
			// Vector2 is a struct, the component receives a copy.
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			o.relativeSize = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_initialSize(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaStatic.WriteVector2ToLua(L, o.initialSize);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_initialSize(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			UnityEngine.Vector2 arg0 =  new UnityEngine.Vector2();
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			o.initialSize = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_borderPadding(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			LuaStatic.WriteVector2ToLua(L, o.borderPadding);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_borderPadding(System.IntPtr L)
		{
			UIStretch o = Funcs.GetObj(L, 1) as UIStretch;
			if (o == null) {LuaStatic.traceback(L, "nullobj call"); LuaDLL.lua_error(L); return 1;}
			UnityEngine.Vector2 arg0 =  new UnityEngine.Vector2();
			arg0 = LuaStatic.ReadVector2FromLua(L, 2);
			o.borderPadding = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(System.IntPtr L)
		{
			// The address of the userdata at index 1 is the key into objs; an address with no
			// entry reports true, and a found entry reports true only if it compares equal to
			// null.
			System.IntPtr args = LuaDLL.lua_touserdata(L, 1);
			UIStretch oo = null;
			object obj = null;
			if (objs.TryGetValue(args.ToInt64(), out obj))
			{
				oo = (UIStretch)obj;
				LuaDLL.lua_pushboolean(L, oo == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		public static void Register(System.IntPtr L)
		{
			// The method table T stays at -1 while each pushed function is stored into it by
			// setfield(-2), which pops the function.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_uiCamera);
			LuaDLL.lua_setfield(L, -2, "get_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, set_uiCamera);
			LuaDLL.lua_setfield(L, -2, "set_uiCamera");
			LuaDLL.lua_pushstdcallcfunction(L, get_container);
			LuaDLL.lua_setfield(L, -2, "get_container");
			LuaDLL.lua_pushstdcallcfunction(L, set_container);
			LuaDLL.lua_setfield(L, -2, "set_container");
			LuaDLL.lua_pushstdcallcfunction(L, get_style);
			LuaDLL.lua_setfield(L, -2, "get_style");
			LuaDLL.lua_pushstdcallcfunction(L, set_style);
			LuaDLL.lua_setfield(L, -2, "set_style");
			LuaDLL.lua_pushstdcallcfunction(L, get_runOnlyOnce);
			LuaDLL.lua_setfield(L, -2, "get_runOnlyOnce");
			LuaDLL.lua_pushstdcallcfunction(L, set_runOnlyOnce);
			LuaDLL.lua_setfield(L, -2, "set_runOnlyOnce");
			LuaDLL.lua_pushstdcallcfunction(L, get_relativeSize);
			LuaDLL.lua_setfield(L, -2, "get_relativeSize");
			LuaDLL.lua_pushstdcallcfunction(L, set_relativeSize);
			LuaDLL.lua_setfield(L, -2, "set_relativeSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_initialSize);
			LuaDLL.lua_setfield(L, -2, "get_initialSize");
			LuaDLL.lua_pushstdcallcfunction(L, set_initialSize);
			LuaDLL.lua_setfield(L, -2, "set_initialSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_borderPadding);
			LuaDLL.lua_setfield(L, -2, "get_borderPadding");
			LuaDLL.lua_pushstdcallcfunction(L, set_borderPadding);
			LuaDLL.lua_setfield(L, -2, "set_borderPadding");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// "unbind" maps to LuaStatic.removeGameObjectFrameCache rather than to a callback of
			// this class.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// A copy of T is published as mtUIStretch so that T itself remains on the stack for
			// the wrapper below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtUIStretch");
			// The wrapper P gets P.__index = T and is published as mtpUIStretch; the final pop
			// removes T, leaving the stack as before the call.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIStretch");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(System.IntPtr L)
		{
			// Gives mtUIStretch the metatable mtpMonoBehaviour; both globals must already be set
			// by their Register calls.
			LuaDLL.lua_getglobal(L, "mtUIStretch");
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L, -2);
			// New table N carries the name "UIStretch" and LuaStatic.GameObjectGC as its __gc.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "UIStretch");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// With the stack holding T, N, C and the createcstable function, each pushvalue(-4)
			// copies the next of T, N and C, so the call is createcstable(T, N, C) with no results
			// kept.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// After the call the stack is T, N, C: C becomes N's metatable, N is published as the
			// global UIStretch, and the last pop removes T.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "UIStretch");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
