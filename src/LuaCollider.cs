/*
 * Lets Lua scripts read and change a Unity Collider's enabled, isTrigger and material properties,
 * read its rigidbody and bounds, and call ClosestPointOnBounds. Each callback takes the collider
 * from Lua stack slot 1, and most of them raise a Lua error when that slot does not hold a live
 * Collider. Object results go back to Lua through LuaStatic.addGameObject2Lua, tagged with a type
 * name. Register builds the method table and publishes it as the globals mtCollider and
 * mtpCollider. SetMtLink then chains that table to mtpComponent and creates the global Collider,
 * so it must run after Register and after mtpComponent exists.
 */
using System;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaCollider
	{
		/// <summary>
		/// The same dictionary instance as LuaStatic.objs, not a copy; get_isnil looks up wrapped
		/// objects in it by userdata address.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_enabled(IntPtr L)
		{
			// The `as` cast turns both a missing object and an object of another type into null,
			// so either case takes the error branch.
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Following the Lua C-function convention, the return value is the number of results
			// left on the stack.
			LuaDLL.lua_pushboolean(L, collider.enabled);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_enabled(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean follows Lua truthiness, so a missing or nil argument turns the
			// collider off and any value other than false or nil turns it on.
			collider.enabled = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_attachedRigidbody(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Unity's overloaded == also reports a destroyed Rigidbody as null, so Lua then
			// receives the empty wrapper made from a null object and an empty type name.
			if (collider.attachedRigidbody == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				// The type name "Rigidbody" tells the wrapper which Lua type to give the pushed
				// object.
				LuaStatic.addGameObject2Lua(L, collider.attachedRigidbody, "Rigidbody");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isTrigger(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, collider.isTrigger);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_isTrigger(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			collider.isTrigger = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (collider.material == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				// The material is pushed under the type name "PhysicMaterial", the same tag
				// set_material expects when the value comes back.
				LuaStatic.addGameObject2Lua(L, collider.material, "PhysicMaterial");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Passing nil clears the material. Any other value goes through a direct cast, so it
			// must resolve to a PhysicMaterial.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				collider.material = (UnityEngine.PhysicMaterial)Funcs.GetObj(L, 2);
			}
			else
			{
				collider.material = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sharedMaterial(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (collider.sharedMaterial == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, collider.sharedMaterial, "PhysicMaterial");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sharedMaterial(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (!LuaDLL.lua_isnil(L, 2))
			{
				collider.sharedMaterial = (UnityEngine.PhysicMaterial)Funcs.GetObj(L, 2);
			}
			else
			{
				collider.sharedMaterial = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bounds(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// Bounds is a struct, so Lua receives the value as it stood at the time of the call.
			LuaStatic.addGameObject2Lua(L, collider.bounds, "Bounds");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int ClosestPointOnBounds(IntPtr L)
		{
			UnityEngine.Collider collider = Funcs.GetObj(L, 1) as UnityEngine.Collider;
			if (collider == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			UnityEngine.Vector3 position = default(UnityEngine.Vector3);
			// The default assignment is overwritten at once; the position is read from stack slot
			// 2 as a Vector3.
			position = LuaStatic.ReadVector3FromLua(L, 2);
			UnityEngine.Vector3 ret = collider.ClosestPointOnBounds(position);
			LuaStatic.WriteVector3ToLua(L, ret);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Unlike the other callbacks, this one reads the raw userdata address and looks it up
			// in objs instead of using Funcs.GetObj, so a missing entry gives true rather than an
			// error.
			IntPtr objUserData = LuaDLL.lua_touserdata(L, 1);
			UnityEngine.Collider collider = null;
			object obj = null;
			if (objs.TryGetValue(objUserData.ToInt64(), out obj))
			{
				collider = (UnityEngine.Collider)obj;
				// A registered collider that Unity has since destroyed compares equal to null
				// here, so Lua sees true.
				LuaDLL.lua_pushboolean(L, collider == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		/// <summary>
		/// Leaves the stack as it found it. The method table becomes the global mtCollider, and a
		/// second table whose __index is that method table becomes mtpCollider.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_enabled);
			LuaDLL.lua_setfield(L, -2, "get_enabled");
			LuaDLL.lua_pushstdcallcfunction(L, set_enabled);
			LuaDLL.lua_setfield(L, -2, "set_enabled");
			LuaDLL.lua_pushstdcallcfunction(L, get_attachedRigidbody);
			LuaDLL.lua_setfield(L, -2, "get_attachedRigidbody");
			LuaDLL.lua_pushstdcallcfunction(L, get_isTrigger);
			LuaDLL.lua_setfield(L, -2, "get_isTrigger");
			LuaDLL.lua_pushstdcallcfunction(L, set_isTrigger);
			LuaDLL.lua_setfield(L, -2, "set_isTrigger");
			LuaDLL.lua_pushstdcallcfunction(L, get_material);
			LuaDLL.lua_setfield(L, -2, "get_material");
			LuaDLL.lua_pushstdcallcfunction(L, set_material);
			LuaDLL.lua_setfield(L, -2, "set_material");
			LuaDLL.lua_pushstdcallcfunction(L, get_sharedMaterial);
			LuaDLL.lua_setfield(L, -2, "get_sharedMaterial");
			LuaDLL.lua_pushstdcallcfunction(L, set_sharedMaterial);
			LuaDLL.lua_setfield(L, -2, "set_sharedMaterial");
			LuaDLL.lua_pushstdcallcfunction(L, get_bounds);
			LuaDLL.lua_setfield(L, -2, "get_bounds");
			LuaDLL.lua_pushstdcallcfunction(L, ClosestPointOnBounds);
			LuaDLL.lua_setfield(L, -2, "ClosestPointOnBounds");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// Lua code calls "unbind" to reach the shared cache-removal function.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtCollider");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpCollider");
			// Only the method table is left at this point; popping it restores the stack.
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Makes mtpComponent the metatable of mtCollider, so names missing there are looked up
		/// through the Component table. It then builds a table holding name and __gc, which becomes
		/// the global Collider.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtCollider");
			LuaDLL.lua_getglobal(L, "mtpComponent");
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "Collider");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue(-4) copies the next of the three tables (mtCollider, the name/__gc
			// table, the new empty table) to pass them as arguments to createcstable.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// The empty table filled by createcstable becomes the metatable of the name/__gc
			// table, which is then stored as the global Collider. The final pop removes
			// mtCollider.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "Collider");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
