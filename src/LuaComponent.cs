/*
 * Exposes UnityEngine.Component to Lua through static callbacks. Each callback takes the wrapped
 * component as Lua argument 1 and pushes its result back onto the Lua stack. Register builds a
 * table of these callbacks, publishes it as the global mtComponent, and publishes a second table,
 * mtpComponent, whose __index points at it. SetMtLink runs after Register and needs the globals
 * mtpObject and createcstable to exist: it chains mtComponent to mtpObject and creates the global
 * Component class table. Userdata liveness checks go through the objs dictionary shared with
 * LuaStatic.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
	public class LuaComponent
	{
		/// <summary>
		/// Refers to the same dictionary instance as LuaStatic.objs, so get_isnil sees the wrapped
		/// objects LuaStatic records, keyed by userdata address.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// Every property getter below follows this shape. Argument 1 is resolved to a Component,
		/// and a missing or non-Component self raises a Lua error after a traceback tagged "nullobj
		/// call". A null property gives the empty push, and any other value is pushed with its
		/// Unity type name. In Lua, lua_error does not return normally, so the return after it is
		/// reached only if it does.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_animation(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// When the component has no Animation, addGameObject2Lua gets null and an empty type
			// name instead of an object, so Lua code receives the absent value rather than an
			// error.
			if (obj.animation == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			// The return value tells Lua how many results the callback left on the stack; every
			// getter reports one, whether it pushed a wrapper or the null value.
			LuaStatic.addGameObject2Lua(L, obj.animation, "Animation");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_audio(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.audio == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			// The type name follows the property's Unity type, not the property name: audio is
			// pushed as AudioSource, and guiText further down is pushed as GUIText.
			LuaStatic.addGameObject2Lua(L, obj.audio, "AudioSource");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_camera(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.camera == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.camera, "Camera");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_collider(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.collider == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.collider, "Collider");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_collider2D(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.collider2D == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.collider2D, "Collider2D");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_constantForce(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.constantForce == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.constantForce, "ConstantForce");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_gameObject(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.gameObject == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			// Lets Lua step from any component to its owning GameObject, passed to
			// addGameObject2Lua under the type name GameObject.
			LuaStatic.addGameObject2Lua(L, obj.gameObject, "GameObject");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_guiText(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.guiText == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.guiText, "GUIText");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_guiTexture(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.guiTexture == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.guiTexture, "GUITexture");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_hingeJoint(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.hingeJoint == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.hingeJoint, "HingeJoint");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_light(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.light == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.light, "Light");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_particleEmitter(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.particleEmitter == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.particleEmitter, "ParticleEmitter");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_particleSystem(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.particleSystem == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.particleSystem, "ParticleSystem");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_renderer(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.renderer == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.renderer, "Renderer");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_rigidbody(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// The 3D and 2D physics bodies are separate properties, so an object carrying only a
			// Rigidbody2D gives the empty push here and a real value from get_rigidbody2D, and
			// vice versa.
			if (obj.rigidbody == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.rigidbody, "Rigidbody");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_rigidbody2D(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.rigidbody2D == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.rigidbody2D, "Rigidbody2D");
			return 1;
		}

		/// <summary>
		/// The tag is pushed as a plain Lua string rather than through addGameObject2Lua, since it
		/// is not a Unity object.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_tag(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushstring(L, obj.tag);
			return 1;
		}

		/// <summary>
		/// Lua argument 2 is the new tag; returning 0 tells Lua this setter leaves no results.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_tag(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			obj.tag = LuaDLL.lua_tostring(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_transform(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (obj.transform == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, obj.transform, "Transform");
			return 1;
		}

		/// <summary>
		/// Reads the tag to test from argument 2 and pushes Unity's CompareTag answer as a Lua
		/// boolean.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int CompareTag(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string tag = null;
			tag = LuaDLL.lua_tostring(L, 2);
			bool result = obj.CompareTag(tag);
			LuaDLL.lua_pushboolean(L, result);
			return 1;
		}

		/// <summary>
		/// Looks the component up by the type-name string in argument 2, and that same string
		/// becomes the wrapper type name. For example, GetComponent("Camera") pushes a wrapper
		/// named Camera, while a name with no matching component gives the empty push.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetComponent(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string name = null;
			name = LuaDLL.lua_tostring(L, 2);
			Component result = obj.GetComponent(name);
			string typeName = name;
			if (result == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, result, typeName);
			return 1;
		}

		/// <summary>
		/// Argument 2 is the method name and argument 3 an optional payload: nil becomes null, and
		/// anything else goes through GetObj. Argument 4 carries the SendMessageOptions as an
		/// integer.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SendMessage(IntPtr L)
		{
			Component obj = Funcs.GetObj(L, 1) as Component;
			if (obj == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string methodName = null;
			methodName = LuaDLL.lua_tostring(L, 2);
			object value = null;
			if (!LuaDLL.lua_isnil(L, 3))
			{
				value = Funcs.GetObj(L, 3);
			}
			else
			{
				value = null;
			}
			SendMessageOptions options = SendMessageOptions.RequireReceiver;
			// The RequireReceiver default is always overwritten. lua_tointeger gives 0 for a
			// missing or non-numeric argument 4, and 0 is RequireReceiver while 1 is
			// DontRequireReceiver.
			options = (SendMessageOptions)LuaDLL.lua_tointeger(L, 4);
			obj.SendMessage(methodName, value, options);
			// Nothing is pushed, so Lua receives no results.
			return 0;
		}

		/// <summary>
		/// Reports true when the userdata at argument 1 has no entry in objs, or when its entry
		/// compares equal to null.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr pointer = LuaDLL.lua_touserdata(L, 1);
			Component value = null;
			object value2 = null;
			if (objs.TryGetValue(pointer, out value2))
			{
				value = (Component)value2;
				// The comparison uses UnityEngine.Object equality, which also treats a destroyed
				// component as null, so a wrapper that outlives its component reads as nil.
				LuaDLL.lua_pushboolean(L, value == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			return 1;
		}

		/// <summary>
		/// Builds the method table, then stores it twice: as the global mtComponent, and as the
		/// __index of a fresh table stored as the global mtpComponent. The stack ends as it was
		/// found.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_animation);
			// Each push puts a callback at -1 above the table at -2; lua_setfield stores it under
			// the key and pops it, keeping the table on top for the next pair.
			LuaDLL.lua_setfield(L, -2, "get_animation");
			LuaDLL.lua_pushstdcallcfunction(L, get_audio);
			LuaDLL.lua_setfield(L, -2, "get_audio");
			LuaDLL.lua_pushstdcallcfunction(L, get_camera);
			LuaDLL.lua_setfield(L, -2, "get_camera");
			LuaDLL.lua_pushstdcallcfunction(L, get_collider);
			LuaDLL.lua_setfield(L, -2, "get_collider");
			LuaDLL.lua_pushstdcallcfunction(L, get_collider2D);
			LuaDLL.lua_setfield(L, -2, "get_collider2D");
			LuaDLL.lua_pushstdcallcfunction(L, get_constantForce);
			LuaDLL.lua_setfield(L, -2, "get_constantForce");
			LuaDLL.lua_pushstdcallcfunction(L, get_gameObject);
			LuaDLL.lua_setfield(L, -2, "get_gameObject");
			LuaDLL.lua_pushstdcallcfunction(L, get_guiText);
			LuaDLL.lua_setfield(L, -2, "get_guiText");
			LuaDLL.lua_pushstdcallcfunction(L, get_guiTexture);
			LuaDLL.lua_setfield(L, -2, "get_guiTexture");
			LuaDLL.lua_pushstdcallcfunction(L, get_hingeJoint);
			LuaDLL.lua_setfield(L, -2, "get_hingeJoint");
			LuaDLL.lua_pushstdcallcfunction(L, get_light);
			LuaDLL.lua_setfield(L, -2, "get_light");
			LuaDLL.lua_pushstdcallcfunction(L, get_particleEmitter);
			LuaDLL.lua_setfield(L, -2, "get_particleEmitter");
			LuaDLL.lua_pushstdcallcfunction(L, get_particleSystem);
			LuaDLL.lua_setfield(L, -2, "get_particleSystem");
			LuaDLL.lua_pushstdcallcfunction(L, get_renderer);
			LuaDLL.lua_setfield(L, -2, "get_renderer");
			LuaDLL.lua_pushstdcallcfunction(L, get_rigidbody);
			LuaDLL.lua_setfield(L, -2, "get_rigidbody");
			LuaDLL.lua_pushstdcallcfunction(L, get_rigidbody2D);
			LuaDLL.lua_setfield(L, -2, "get_rigidbody2D");
			LuaDLL.lua_pushstdcallcfunction(L, get_tag);
			LuaDLL.lua_setfield(L, -2, "get_tag");
			LuaDLL.lua_pushstdcallcfunction(L, set_tag);
			LuaDLL.lua_setfield(L, -2, "set_tag");
			LuaDLL.lua_pushstdcallcfunction(L, get_transform);
			LuaDLL.lua_setfield(L, -2, "get_transform");
			LuaDLL.lua_pushstdcallcfunction(L, CompareTag);
			LuaDLL.lua_setfield(L, -2, "CompareTag");
			LuaDLL.lua_pushstdcallcfunction(L, GetComponent);
			LuaDLL.lua_setfield(L, -2, "GetComponent");
			LuaDLL.lua_pushstdcallcfunction(L, SendMessage);
			LuaDLL.lua_setfield(L, -2, "SendMessage");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// The Lua name unbind maps to LuaStatic.removeGameObjectFrameCache, not to a method of
			// this class.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The table is duplicated because lua_setglobal pops its value; the copy stays on the
			// stack for the __index step below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtComponent");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpComponent");
			// Drops the method table itself, the last item Register left on the stack.
			LuaDLL.lua_pop(L, 1);
		}

		/// <summary>
		/// Gives mtComponent the metatable mtpObject, so keys missing from mtComponent resolve
		/// through mtpObject's __index. If mtpObject is not yet a global, lua_setmetatable receives
		/// nil and leaves mtComponent with no metatable.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtComponent");
			LuaDLL.lua_getglobal(L, "mtpObject");
			LuaDLL.lua_setmetatable(L, -2);
			// After the name and __gc fields are set, the stack is [mtComponent, classTable]; the
			// next steps make it [mtComponent, classTable, classMeta, createcstable].
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "Component");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue(-4) copies the next of the three tables because the stack grows by
			// one each time, so createcstable is called with (mtComponent, classTable, classMeta)
			// in that order.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			// Runs with three arguments and no results, leaving [mtComponent, classTable,
			// classMeta] on the stack.
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// classMeta becomes the metatable of the class table, which is then published as the
			// global Component; the final pop drops mtComponent.
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L, "Component");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
