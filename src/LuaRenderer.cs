/*
 * Exposes the properties of a UnityEngine Renderer to Lua through static callbacks. Each callback
 * takes the renderer as stack argument 1, reads or writes one property, and returns how many
 * values it left on the Lua stack: 1 for getters and 0 for setters. Register collects every
 * callback into a method table, stores it in the global mtRenderer, and builds mtpRenderer, whose
 * __index points at that table. SetMtLink needs Register to have run first, and also needs the
 * globals mtpComponent and createcstable: it chains mtRenderer to mtpComponent and publishes a
 * Renderer global.
 */
#pragma warning disable 0219
using UnityEngine;
using System.Collections.Generic;
using System;

namespace LuaInterface
{
	/// <summary>
	/// Only static members are used. The constructor does nothing, and the callbacks keep no state
	/// of their own apart from the shared objs table.
	/// </summary>
	public class LuaRenderer
	{
		public LuaRenderer()
		{
		}

		/// <summary>
		/// This is the same dictionary instance as LuaStatic.objs, because only the reference is
		/// assigned. get_isnil looks up a userdata's address here to find the object bound to it.
		/// </summary>
		public static readonly Dictionary<long, object> objs = LuaStatic.objs;

		/// <summary>
		/// The attribute marks the static method for calls from native Lua code under ahead-of-time
		/// compilation. The int result is the number of values this function pushed for Lua to
		/// receive.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bounds(IntPtr L)
		{
			// The as cast yields null when argument 1 is not a Renderer. Because this is a
			// UnityEngine.Object, the == null test below is also true for a renderer that has been
			// destroyed, so both cases raise the same error.
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				// The "nullobj call" message is handed to traceback before lua_error raises the
				// Lua error.
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				// In the Lua C API, lua_error does not return normally. This return exists only
				// because every C# path needs a value.
				return 1;
			}

			// Bounds is a struct, so the value passed is the current bounds, and it is tagged with
			// the Lua type name "Bounds".
			LuaStatic.addGameObject2Lua(L, go.bounds, "Bounds");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_castShadows(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// Pushed as a Lua boolean, so scripts receive true or false rather than a number.
			LuaDLL.lua_pushboolean(L, go.castShadows);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_castShadows(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// lua_toboolean treats only nil and false as false. Passing nothing, or passing nil,
			// therefore turns the flag off, and any other value, including 0, turns it on.
			go.castShadows = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_enabled(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, go.enabled);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_enabled(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The same truthiness rule as set_castShadows applies, so enabled = 0 from Lua enables
			// the renderer.
			go.enabled = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isPartOfStaticBatch(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, go.isPartOfStaticBatch);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isVisible(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, go.isVisible);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lightmapIndex(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The index is pushed as a Lua integer. No range check is done here, in either
			// direction.
			LuaDLL.lua_pushinteger(L, go.lightmapIndex);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lightmapIndex(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// As in the Lua C API, lua_tointeger gives 0 for a value that is not a number, so a
			// bad argument writes index 0 rather than raising an error.
			go.lightmapIndex = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lightmapTilingOffset(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The Vector4 is written through the LuaStatic helper, not through addGameObject2Lua,
			// so it reaches Lua in that helper's own form.
			LuaStatic.WriteVector4ToLua(L, go.lightmapTilingOffset);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lightmapTilingOffset(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The default Vector4 is replaced on the next line by the value read from argument 2
			// with the matching helper.
			Vector4 arg0 = new Vector4();
			arg0 = LuaStatic.ReadVector4FromLua(L, 2);
			go.lightmapTilingOffset = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_lightProbeAnchor(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// A missing anchor is passed on as null with an empty type name rather than with
			// "Transform", so scripts can tell that no anchor is set.
			if (go.lightProbeAnchor == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, go.lightProbeAnchor, "Transform");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_lightProbeAnchor(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			Transform arg0 = null;

			// Lua nil clears the anchor. Any other value goes through an explicit cast, which
			// throws if the bound object is not a Transform.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				arg0 = (Transform)Funcs.GetObj(L, 2);
			}
			else
			{
				arg0 = null;
			}

			go.lightProbeAnchor = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localToWorldMatrix(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// localToWorldMatrix is a struct copy taken at call time. Later movement of the
			// renderer does not update the value Lua already holds.
			LuaStatic.addGameObject2Lua(L, go.localToWorldMatrix, "Matrix4x4");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_material(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// In Unity, reading material gives this renderer its own material instance, so the
			// null test and the push both go through that getter. get_sharedMaterial reads the
			// shared asset instead.
			if (go.material == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, go.material, "Material");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_material(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			Material arg0 = null;

			if (!LuaDLL.lua_isnil(L, 2))
			{
				// The same nil-or-cast rule as set_lightProbeAnchor applies, here with Material as
				// the required type.
				arg0 = (Material)Funcs.GetObj(L, 2);
			}
			else
			{
				arg0 = null;
			}

			go.material = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_materials(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			int count = 0;
			// The result table is built on top of the stack. Each pass of the loop adds one entry
			// and leaves only the table behind.
			LuaDLL.lua_newtable(L);

			foreach (Material var in go.materials)
			{
				if (var == null)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, var, "Material");
				}

				// The keys start at 1 so that Lua sees a sequence. Example: two materials produce
				// {[1]=m1, [2]=m2}. A null slot is still counted, so positions stay aligned with
				// the C# array, and an empty array returns an empty table.
				count++;
				LuaDLL.lua_pushnumber(L, count);
				// The key is moved beneath the value, giving table, key, value. settable at -3
				// then stores table[key] = value and pops both.
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_materials(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			List<Material> materials = new List<Material>();
			// Precondition: lua_gettable(L, -2) below reads the table argument only when it sits
			// on top of the stack. In practice this means the call has exactly two arguments, the
			// renderer and the table. lua_objlen gives the number of entries to read.
			int count1 = LuaDLL.lua_objlen(L, 2);

			for (int i = 0; i < count1; i++)
			{
				Material material = null;
				// Example: for a table of length 3 the loop reads keys 1, 2 and 3 in order. Each
				// nil entry becomes a null slot, so the array length always equals count1.
				LuaDLL.lua_pushinteger(L, i + 1);
				LuaDLL.lua_gettable(L, -2);

				if (!LuaDLL.lua_isnil(L, -1))
				{
					material = (Material)Funcs.GetObj(L, -1);
				}
				else
				{
					material = null;
				}

				// Popping the looked-up value keeps the table at -2 for the next lookup.
				LuaDLL.lua_pop(L, 1);
				materials.Add(material);
			}

			// The renderer's whole array is replaced at once with a new array. Entries of the Lua
			// table beyond its length are ignored.
			go.materials = materials.ToArray();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_receiveShadows(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, go.receiveShadows);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_receiveShadows(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			go.receiveShadows = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sharedMaterial(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// sharedMaterial is the asset itself, so changes made to it through Lua reach every
			// renderer that uses it.
			if (go.sharedMaterial == null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, go.sharedMaterial, "Material");
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sharedMaterial(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			Material arg0 = null;

			if (!LuaDLL.lua_isnil(L, 2))
			{
				arg0 = (Material)Funcs.GetObj(L, 2);
			}
			else
			{
				arg0 = null;
			}

			go.sharedMaterial = arg0;
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sharedMaterials(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			int count = 0;
			LuaDLL.lua_newtable(L);

			// Builds the same 1-based table as get_materials, from the shared array.
			foreach (Material var in go.sharedMaterials)
			{
				if (var == null)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, var, "Material");
				}

				count++;
				LuaDLL.lua_pushnumber(L, count);
				LuaDLL.lua_insert(L, -2);
				LuaDLL.lua_settable(L, -3);
			}

			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sharedMaterials(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			List<Material> materials = new List<Material>();
			// This has the same precondition as set_materials: the table must be the top stack
			// value, with count1 taken as its length.
			int count1 = LuaDLL.lua_objlen(L, 2);

			for (int i = 0; i < count1; i++)
			{
				Material material = null;
				LuaDLL.lua_pushinteger(L, i + 1);
				LuaDLL.lua_gettable(L, -2);

				if (!LuaDLL.lua_isnil(L, -1))
				{
					material = (Material)Funcs.GetObj(L, -1);
				}
				else
				{
					material = null;
				}

				LuaDLL.lua_pop(L, 1);
				materials.Add(material);
			}

			// The whole shared array is replaced in one assignment, built from the collected list.
			go.sharedMaterials = materials.ToArray();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sortingLayerID(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushinteger(L, go.sortingLayerID);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sortingLayerID(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			go.sortingLayerID = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sortingLayerName(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The layer name is pushed as a Lua string.
			LuaDLL.lua_pushstring(L, go.sortingLayerName);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sortingLayerName(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The name is read from argument 2 with lua_tostring and assigned unchanged.
			go.sortingLayerName = LuaDLL.lua_tostring(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sortingOrder(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushinteger(L, go.sortingOrder);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sortingOrder(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// A value that is not a number reads as 0, as in set_lightmapIndex.
			go.sortingOrder = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_useLightProbes(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaDLL.lua_pushboolean(L, go.useLightProbes);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_useLightProbes(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			// The same nil-or-false rule as the other boolean setters applies.
			go.useLightProbes = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_worldToLocalMatrix(IntPtr L)
		{
			Renderer go = Funcs.GetObj(L, 1) as Renderer;

			if (go == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}

			LuaStatic.addGameObject2Lua(L, go.worldToLocalMatrix, "Matrix4x4");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// The userdata's address serves as the key into objs. This check does not use
			// Funcs.GetObj, so no error is raised for unknown objects.
			IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
			Renderer go = null;
			object temp = null;

			if (objs.TryGetValue(ptr.ToInt64(), out temp))
			{
				go = (Renderer)temp;
				// When an entry is found, the Unity null test reports true for an object that has
				// since been destroyed.
				LuaDLL.lua_pushboolean(L, go == null);
			}
			else
			{
				// An address with no entry in objs is reported as nil.
				LuaDLL.lua_pushboolean(L, true);
			}

			return 1;
		}

		public static void Register(IntPtr L)
		{
			// The method table stays on the stack while each callback is stored in it under the
			// name Lua code will use.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, get_bounds);
			LuaDLL.lua_setfield(L, -2, "get_bounds");
			LuaDLL.lua_pushstdcallcfunction(L, get_castShadows);
			LuaDLL.lua_setfield(L, -2, "get_castShadows");
			LuaDLL.lua_pushstdcallcfunction(L, set_castShadows);
			LuaDLL.lua_setfield(L, -2, "set_castShadows");
			LuaDLL.lua_pushstdcallcfunction(L, get_enabled);
			LuaDLL.lua_setfield(L, -2, "get_enabled");
			LuaDLL.lua_pushstdcallcfunction(L, set_enabled);
			LuaDLL.lua_setfield(L, -2, "set_enabled");
			LuaDLL.lua_pushstdcallcfunction(L, get_isPartOfStaticBatch);
			LuaDLL.lua_setfield(L, -2, "get_isPartOfStaticBatch");
			LuaDLL.lua_pushstdcallcfunction(L, get_isVisible);
			LuaDLL.lua_setfield(L, -2, "get_isVisible");
			LuaDLL.lua_pushstdcallcfunction(L, get_lightmapIndex);
			LuaDLL.lua_setfield(L, -2, "get_lightmapIndex");
			LuaDLL.lua_pushstdcallcfunction(L, set_lightmapIndex);
			LuaDLL.lua_setfield(L, -2, "set_lightmapIndex");
			LuaDLL.lua_pushstdcallcfunction(L, get_lightmapTilingOffset);
			LuaDLL.lua_setfield(L, -2, "get_lightmapTilingOffset");
			LuaDLL.lua_pushstdcallcfunction(L, set_lightmapTilingOffset);
			LuaDLL.lua_setfield(L, -2, "set_lightmapTilingOffset");
			LuaDLL.lua_pushstdcallcfunction(L, get_lightProbeAnchor);
			LuaDLL.lua_setfield(L, -2, "get_lightProbeAnchor");
			LuaDLL.lua_pushstdcallcfunction(L, set_lightProbeAnchor);
			LuaDLL.lua_setfield(L, -2, "set_lightProbeAnchor");
			LuaDLL.lua_pushstdcallcfunction(L, get_localToWorldMatrix);
			LuaDLL.lua_setfield(L, -2, "get_localToWorldMatrix");
			LuaDLL.lua_pushstdcallcfunction(L, get_material);
			LuaDLL.lua_setfield(L, -2, "get_material");
			LuaDLL.lua_pushstdcallcfunction(L, set_material);
			LuaDLL.lua_setfield(L, -2, "set_material");
			LuaDLL.lua_pushstdcallcfunction(L, get_materials);
			LuaDLL.lua_setfield(L, -2, "get_materials");
			LuaDLL.lua_pushstdcallcfunction(L, set_materials);
			LuaDLL.lua_setfield(L, -2, "set_materials");
			LuaDLL.lua_pushstdcallcfunction(L, get_receiveShadows);
			LuaDLL.lua_setfield(L, -2, "get_receiveShadows");
			LuaDLL.lua_pushstdcallcfunction(L, set_receiveShadows);
			LuaDLL.lua_setfield(L, -2, "set_receiveShadows");
			LuaDLL.lua_pushstdcallcfunction(L, get_sharedMaterial);
			LuaDLL.lua_setfield(L, -2, "get_sharedMaterial");
			LuaDLL.lua_pushstdcallcfunction(L, set_sharedMaterial);
			LuaDLL.lua_setfield(L, -2, "set_sharedMaterial");
			LuaDLL.lua_pushstdcallcfunction(L, get_sharedMaterials);
			LuaDLL.lua_setfield(L, -2, "get_sharedMaterials");
			LuaDLL.lua_pushstdcallcfunction(L, set_sharedMaterials);
			LuaDLL.lua_setfield(L, -2, "set_sharedMaterials");
			LuaDLL.lua_pushstdcallcfunction(L, get_sortingLayerID);
			LuaDLL.lua_setfield(L, -2, "get_sortingLayerID");
			LuaDLL.lua_pushstdcallcfunction(L, set_sortingLayerID);
			LuaDLL.lua_setfield(L, -2, "set_sortingLayerID");
			LuaDLL.lua_pushstdcallcfunction(L, get_sortingLayerName);
			LuaDLL.lua_setfield(L, -2, "get_sortingLayerName");
			LuaDLL.lua_pushstdcallcfunction(L, set_sortingLayerName);
			LuaDLL.lua_setfield(L, -2, "set_sortingLayerName");
			LuaDLL.lua_pushstdcallcfunction(L, get_sortingOrder);
			LuaDLL.lua_setfield(L, -2, "get_sortingOrder");
			LuaDLL.lua_pushstdcallcfunction(L, set_sortingOrder);
			LuaDLL.lua_setfield(L, -2, "set_sortingOrder");
			LuaDLL.lua_pushstdcallcfunction(L, get_useLightProbes);
			LuaDLL.lua_setfield(L, -2, "get_useLightProbes");
			LuaDLL.lua_pushstdcallcfunction(L, set_useLightProbes);
			LuaDLL.lua_setfield(L, -2, "set_useLightProbes");
			LuaDLL.lua_pushstdcallcfunction(L, get_worldToLocalMatrix);
			LuaDLL.lua_setfield(L, -2, "get_worldToLocalMatrix");
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			// unbind is mapped to LuaStatic.removeGameObjectFrameCache, a shared routine rather
			// than one defined in this class.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			// The table is duplicated because setglobal pops its value, and the original is still
			// needed for mtpRenderer.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtRenderer");
			// The stack is now method table, new table. The new table's __index is set to the
			// method table, and the new table becomes the global mtpRenderer.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpRenderer");
			// Removing the method table leaves the stack as it was on entry.
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			// Trace: the stack holds mtRenderer, then mtpComponent. setmetatable makes
			// mtpComponent the metatable of mtRenderer and pops it, so names missing from
			// mtRenderer can be looked up through mtpComponent.
			LuaDLL.lua_getglobal(L, "mtRenderer");
			LuaDLL.lua_getglobal(L, "mtpComponent");
			LuaDLL.lua_setmetatable(L, -2);
			// The table built here becomes the global Renderer. Its name field is "Renderer" and
			// its __gc field is LuaStatic.GameObjectGC.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "Renderer");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			// The stack becomes mtRenderer, the named table, a new table, createcstable. Each
			// pushvalue at -4 copies the next of the three tables in turn. The call is therefore
			// createcstable(mtRenderer, named table, new table), with no results kept.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L, "createcstable");
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			// After pcall the stack is mtRenderer, named table, new table. setmetatable makes the
			// new table the metatable of the named table.
			LuaDLL.lua_setmetatable(L, -2);
			// setglobal pops the named table into the global Renderer, and the final pop removes
			// mtRenderer, restoring the stack to its height on entry.
			LuaDLL.lua_setglobal(L, "Renderer");
			LuaDLL.lua_pop(L, 1);
		}
	}
}
