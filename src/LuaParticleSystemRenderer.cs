/*
 * Exposes a Unity ParticleSystemRenderer's renderMode, lengthScale, velocityScale,
 * cameraVelocityScale, maxParticleSize and mesh to Lua. It does this through static callbacks that
 * read the target object from stack slot 1 and any new value from slot 2. Register gathers the
 * callbacks into a method table stored as global mtParticleSystemRenderer, and builds
 * mtpParticleSystemRenderer whose __index points at that table. SetMtLink then chains the method
 * table to mtpRenderer and publishes a global ParticleSystemRenderer table prepared by the Lua
 * function createcstable. Register must run before SetMtLink, and mtpRenderer must already exist
 * for the chain to take hold.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
    using AOT;

	public class LuaParticleSystemRenderer
	{

		public LuaParticleSystemRenderer()
		{
		}

		/// <summary>
		/// Alias of the shared LuaStatic.objs map, which get_isnil looks up with a userdata address
		/// as the key.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_renderMode(IntPtr L)
		{
			// Slot 1 is the Lua-side self, and the 'as' cast yields null for a missing entry or an
			// object of another type. Because the static type is a UnityEngine.Object, the null
			// check below also catches a destroyed renderer through Unity's overloaded ==.
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                // The message goes to LuaStatic.traceback and then a Lua error is raised, so
                // scripts see a failure instead of a default value; every accessor here opens with
                // this guard.
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			// The enum travels to Lua as its underlying integer, and set_renderMode expects that
			// same number back.
			LuaDLL.lua_pushinteger(L, (int)obj.renderMode);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_renderMode(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			// The integer is cast straight to ParticleSystemRenderMode with no range check, so Lua
			// must pass one of the enum's numeric values; returning 0 pushes nothing.
			obj.renderMode = (ParticleSystemRenderMode)LuaDLL.lua_tointeger(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lengthScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			// The float widens to a Lua number here, and the setter narrows it back with a float
			// cast, so extra double precision is lost on a round trip.
			LuaDLL.lua_pushnumber(L, obj.lengthScale);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lengthScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			obj.lengthScale = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_velocityScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			LuaDLL.lua_pushnumber(L, obj.velocityScale);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_velocityScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			obj.velocityScale = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cameraVelocityScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			LuaDLL.lua_pushnumber(L, obj.cameraVelocityScale);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cameraVelocityScale(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			obj.cameraVelocityScale = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_maxParticleSize(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			LuaDLL.lua_pushnumber(L, obj.maxParticleSize);
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_maxParticleSize(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			obj.maxParticleSize = (float)LuaDLL.lua_tonumber(L, 2);
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_mesh(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			// Unity's overloaded == makes a destroyed mesh count as null, so Lua sees it the same
			// way as an unassigned mesh.
			if (obj.mesh == null)
            {
                // The null case still goes through addGameObject2Lua, so exactly one value is on
                // the stack to match return 1.
                LuaStatic.addGameObject2Lua(L, null,string.Empty);
            }
                
            else
            {
                LuaStatic.addGameObject2Lua(L, obj.mesh,"Mesh");
            }
			return 1;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_mesh(IntPtr L)
		{
			ParticleSystemRenderer obj = Funcs.GetObj(L, 1) as ParticleSystemRenderer;
			
            if (obj == null)
            {
                LuaStatic.traceback(L,"nullobj call");
                LuaDLL.lua_error(L);
                return 1;
            }


			// A nil argument clears the mesh. Any other value is fetched with Funcs.GetObj and
			// cast directly, so an argument that is not a Mesh throws InvalidCastException.
			if (!(LuaDLL.lua_isnil(L, 2)))
			{
				obj.mesh = (UnityEngine.Mesh)Funcs.GetObj(L, 2);
			}
			
            else
			{
				obj.mesh = null;
			}
			return 0;
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
		    // The raw userdata pointer is the key into objs, so no Funcs.GetObj call is made and a
		    // handle with no entry gives true instead of a Lua error.
		    IntPtr intptr = LuaDLL.lua_touserdata(L, 1);
		    ParticleSystemRenderer obj = null;
		    object o = null;
		    if (objs.TryGetValue(intptr, out o))
		    {
		        obj = (ParticleSystemRenderer)o;
		        // A found entry reports true when the renderer has been destroyed, which lets
		        // scripts detect stale handles. A stored object of another type would make the
		        // cast throw.
		        LuaDLL.lua_pushboolean(L, obj == null);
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
			LuaDLL.lua_pushstdcallcfunction(L, get_renderMode);
			LuaDLL.lua_setfield(L, -2, "get_renderMode");
			LuaDLL.lua_pushstdcallcfunction(L, set_renderMode);
			LuaDLL.lua_setfield(L, -2, "set_renderMode");
			LuaDLL.lua_pushstdcallcfunction(L, get_lengthScale);
			LuaDLL.lua_setfield(L, -2, "get_lengthScale");
			LuaDLL.lua_pushstdcallcfunction(L, set_lengthScale);
			LuaDLL.lua_setfield(L, -2, "set_lengthScale");
			LuaDLL.lua_pushstdcallcfunction(L, get_velocityScale);
			LuaDLL.lua_setfield(L, -2, "get_velocityScale");
			LuaDLL.lua_pushstdcallcfunction(L, set_velocityScale);
			LuaDLL.lua_setfield(L, -2, "set_velocityScale");
			LuaDLL.lua_pushstdcallcfunction(L, get_cameraVelocityScale);
			LuaDLL.lua_setfield(L, -2, "get_cameraVelocityScale");
			LuaDLL.lua_pushstdcallcfunction(L, set_cameraVelocityScale);
			LuaDLL.lua_setfield(L, -2, "set_cameraVelocityScale");
			LuaDLL.lua_pushstdcallcfunction(L, get_maxParticleSize);
			LuaDLL.lua_setfield(L, -2, "get_maxParticleSize");
			LuaDLL.lua_pushstdcallcfunction(L, set_maxParticleSize);
			LuaDLL.lua_setfield(L, -2, "set_maxParticleSize");
			LuaDLL.lua_pushstdcallcfunction(L, get_mesh);
			LuaDLL.lua_setfield(L, -2, "get_mesh");
			LuaDLL.lua_pushstdcallcfunction(L, set_mesh);
			LuaDLL.lua_setfield(L, -2, "set_mesh");
            LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
			// The stack goes [methods] → [methods, methods], and setglobal stores one copy as
			// mtParticleSystemRenderer. A new proxy table then gets __index = methods and is
			// stored as mtpParticleSystemRenderer, and the pop restores the stack as it was on
			// entry.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtParticleSystemRenderer");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpParticleSystemRenderer");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtParticleSystemRenderer");
			// mtpRenderer becomes the metatable of this method table, so names not found here fall
			// through to it; the Renderer binding must therefore be registered first.
			LuaDLL.lua_getglobal(L, "mtpRenderer");
			LuaDLL.lua_setmetatable(L, -2);

			// After the next lines the stack holds [methods, info, blank, createcstable], and
			// three pushvalue -4 calls copy the tables in order. This makes the call
			// createcstable(methods, info, blank) with no results. Then blank becomes the
			// metatable of info, the table holding name and __gc, and info is stored as global
			// ParticleSystemRenderer.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "ParticleSystemRenderer");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "ParticleSystemRenderer");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
