/*
 * Exposes a Unity SkinnedMeshRenderer to Lua as C callbacks. Each instance callback reads its
 * target from stack slot 1 and raises a Lua error with a traceback when that slot does not resolve
 * to a SkinnedMeshRenderer. Getters push one value and return 1, while setters read slot 2 and
 * return 0. Register gathers the callbacks into a method table, published as global
 * mtSkinnedMeshRenderer, plus a proxy mtpSkinnedMeshRenderer whose __index points at it. SetMtLink
 * reads that global, so it must run after Register and once global mtpRenderer exists.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	public class LuaSkinnedMeshRenderer
	{
		/// <summary>
		/// This is the same dictionary instance as LuaStatic.objs, not a copy; get_isnil looks
		/// objects up in it by the address of their Lua userdata.
		/// </summary>
		public static readonly Dictionary<long,object> objs = LuaStatic.objs;
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_bones(IntPtr L)
		{
			// Funcs.GetObj followed by an as-cast yields null both for a missing object and for
			// one of another type, so either case ends in the Lua error below; every instance
			// callback in this class opens with the same guard.
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}	
			int pos=0;
			LuaDLL.lua_newtable(L);
			foreach(var elem in self.bones)
			{
				if(elem==null)
				{
					LuaStatic.addGameObject2Lua(L, null, string.Empty);
				}
				else
				{
					LuaStatic.addGameObject2Lua(L, elem, "Transform");
				}
				pos++;
				// The element just pushed sits on top. Pushing the key and calling lua_insert at
				// -2 reorders the stack to table, key, value, so lua_settable at -3 stores
				// table[key] = value and pops both. With three bones the keys are 1, 2 and 3,
				// matching Lua's one-based arrays.
				LuaDLL.lua_pushnumber(L, pos);
				LuaDLL.lua_insert(L , -2);
				LuaDLL.lua_settable(L , -3);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_bones(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			List<Transform> bones_0=new List<Transform>();
			// After each key is pushed, the loop reads the table at index -2, so the table must be
			// the top slot on entry; this holds when the call passes exactly self and the table.
			int count=LuaDLL.lua_objlen(L, 2);
			for(int i=0;i<count;i++)
			{
				Transform elem=null;
				// Lua keys are one-based, so C# index 0 reads key 1; for a two-entry table the
				// loop reads keys 1 and 2 into list slots 0 and 1.
				LuaDLL.lua_pushinteger(L, i+1);
				LuaDLL.lua_gettable(L, -2);

				if (!LuaDLL.lua_isnil(L, -1))
				{
					elem=(Transform)Funcs.GetObj(L,-1);
				}
				else
				{
					elem=null;
				}
				LuaDLL.lua_pop(L, 1);
				bones_0.Add(elem);
			}
			// The whole bones array is replaced rather than merged, so a shorter table drops the
			// trailing bones.
			self.bones=bones_0.ToArray();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_localBounds(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaStatic.addGameObject2Lua(L, self.localBounds, "Bounds");
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_localBounds(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (!LuaDLL.lua_isnil(L, 2))
			{
				self.localBounds=(Bounds)Funcs.GetObj(L,2);
			}
			else
			{
				self.localBounds=new Bounds();
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_quality(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, (int) self.quality);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_quality(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.quality=(SkinQuality)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_sharedMesh(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// UnityEngine.Object's == treats a destroyed mesh as null, so such a mesh reaches Lua
			// the same way as an unassigned one.
			if(self.sharedMesh==null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, self.sharedMesh, "Mesh");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_sharedMesh(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			if (!LuaDLL.lua_isnil(L, 2))
			{
				self.sharedMesh=(Mesh)Funcs.GetObj(L,2);
			}
			else
			{
				self.sharedMesh=null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_updateWhenOffscreen(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushboolean(L, self.updateWhenOffscreen);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_updateWhenOffscreen(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			// lua_toboolean treats only nil and false as false, so passing the number 0 turns the
			// flag on.
			self.updateWhenOffscreen=LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int BakeMesh(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			Mesh mesh_0=null;
			if (!LuaDLL.lua_isnil(L, 2))
			{
				mesh_0=(Mesh)Funcs.GetObj(L,2);
			}
			else
			{
				mesh_0=null;
			}
			self.BakeMesh(mesh_0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetBlendShapeWeight(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int index_0=0;
			// The index is passed through unshifted. Unlike the one-based bone table keys, a Lua
			// caller therefore uses the same index as C#.
			index_0=LuaDLL.lua_tointeger(L,2);
			float ret=self.GetBlendShapeWeight(index_0);
			LuaDLL.lua_pushnumber(L,ret);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetBlendShapeWeight(IntPtr L)
		{
			SkinnedMeshRenderer self = Funcs.GetObj(L,1) as SkinnedMeshRenderer;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			int index_0=0;
			index_0=LuaDLL.lua_tointeger(L,2);
			float value_1=0f;
			value_1=(float)LuaDLL.lua_tonumber(L,3);
			self.SetBlendShapeWeight(index_0,(float)value_1);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			SkinnedMeshRenderer self=null;
			object obj=null;
			if (objs.TryGetValue(p.ToInt64(), out obj))
			{
				// The cast gives self the SkinnedMeshRenderer type, so == below uses
				// UnityEngine.Object's overload and reports a destroyed renderer as nil. Comparing
				// obj as a plain object would not do that. A stored value of another type throws
				// InvalidCastException here.
				self = (SkinnedMeshRenderer) obj;
				LuaDLL.lua_pushboolean(L, self == null);	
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

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_bones));
			LuaDLL.lua_setfield(L, -2,"get_bones");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_bones));
			LuaDLL.lua_setfield(L, -2,"set_bones");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_localBounds));
			LuaDLL.lua_setfield(L, -2,"get_localBounds");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_localBounds));
			LuaDLL.lua_setfield(L, -2,"set_localBounds");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_quality));
			LuaDLL.lua_setfield(L, -2,"get_quality");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_quality));
			LuaDLL.lua_setfield(L, -2,"set_quality");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_sharedMesh));
			LuaDLL.lua_setfield(L, -2,"get_sharedMesh");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_sharedMesh));
			LuaDLL.lua_setfield(L, -2,"set_sharedMesh");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_updateWhenOffscreen));
			LuaDLL.lua_setfield(L, -2,"get_updateWhenOffscreen");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_updateWhenOffscreen));
			LuaDLL.lua_setfield(L, -2,"set_updateWhenOffscreen");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(BakeMesh));
			LuaDLL.lua_setfield(L, -2,"BakeMesh");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetBlendShapeWeight));
			LuaDLL.lua_setfield(L, -2,"GetBlendShapeWeight");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetBlendShapeWeight));
			LuaDLL.lua_setfield(L, -2,"SetBlendShapeWeight");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2,"get_isnil");

			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2,"unbind");

			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtSkinnedMeshRenderer");

			// The proxy forwards field lookups to the method table through __index; SetMtLink
			// installs proxies of this kind as metatables, as it does with mtpRenderer.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L, -2,"__index");
			LuaDLL.lua_setglobal(L,"mtpSkinnedMeshRenderer");
			LuaDLL.lua_pop(L,1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtSkinnedMeshRenderer");
			LuaDLL.lua_getglobal(L, "mtpRenderer");
			// With mtpRenderer as the method table's metatable, names missing here resolve through
			// that table's __index.
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "SkinnedMeshRenderer");
			LuaDLL.lua_setfield(L, -2, "name");

			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			// Each pushvalue(-4) reaches one slot deeper as the stack grows. With the method
			// table, name table, new table and createcstable on the stack, the three copies are
			// the method table, the name table and the new table, and createcstable receives them
			// in that order.
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pcall(L,3,0,0);
			// After the call, the new table is on top and becomes the name table's metatable. The
			// name table is then stored as global SkinnedMeshRenderer, and the final pop removes
			// the method table.
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_setglobal(L,"SkinnedMeshRenderer");
			LuaDLL.lua_pop(L,1);
		}
	}
}
