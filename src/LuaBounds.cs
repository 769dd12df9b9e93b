/*
 * Exposes Unity's Bounds to Lua. Bounds is a struct, so each function unboxes a copy of the object
 * stored for its first argument. Setters, mutators and queries write that copy back into objs
 * under the userdata's address, while getters, which change nothing, skip the write-back. Vector3
 * arguments and results pass through LuaStatic's read and write helpers, and a nil Bounds or Ray
 * argument is replaced by a default-constructed value. Register builds the method table and its
 * proxy; SetMtLink, run afterwards, chains that table to mtpValueType and creates the global
 * Bounds class table holding __eq and __gc.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;
namespace LuaInterface
{
public class LuaBounds
{
	
	/// <summary>
	/// The shared registry from LuaStatic. The write-backs below replace the boxed Bounds stored
	/// under a userdata's address with the modified copy.
	/// </summary>
	public static readonly Dictionary<long, System.Object> objs = LuaStatic.objs;

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_center(IntPtr L)
	{
		// Unboxing copies the struct, and a getter needs no write-back because nothing changes.
		// Unboxing throws if argument 1 does not resolve to a Bounds.
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		LuaStatic.WriteVector3ToLua(L,luaobj.center);
		// One result: the Vector3 pushed by WriteVector3ToLua.
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_center(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.IntPtr rectuserdata;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		// Only the center moves and the extents stay, so min and max shift by the same offset.
		luaobj.center = base_lua_only_type;
		// Without this store the change would exist only in the local copy. The key is the
		// userdata's address as a 64-bit integer, the same key the box is stored under.
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_size(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		LuaStatic.WriteVector3ToLua(L,luaobj.size);
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_size(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.IntPtr rectuserdata;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		// Unity stores half the size as extents. With center (0,0,0), setting size to (4,4,4)
		// gives extents (2,2,2) and min (-2,-2,-2), and the center is unchanged.
		luaobj.size = base_lua_only_type;
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_extents(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		LuaStatic.WriteVector3ToLua(L,luaobj.extents);
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_extents(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.IntPtr rectuserdata;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		// Setting extents to (1,1,1) on any center c makes the size (2,2,2) and min c-(1,1,1).
		luaobj.extents = base_lua_only_type;
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_min(IntPtr L)
	{
		// min is computed on each read as center minus extents: center (1,1,1) with extents
		// (2,2,2) gives (-1,-1,-1).
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		LuaStatic.WriteVector3ToLua(L,luaobj.min);
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_min(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.IntPtr rectuserdata;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		// The min setter keeps max and recomputes center and extents. On one axis, center 0 and
		// extents 1 (min -1, max 1) with min set to -3 gives center -1 and extents 2.
		luaobj.min = base_lua_only_type;
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int get_max(IntPtr L)
	{
		// max is computed as center plus extents, so the same box as above reads (3,3,3).
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		LuaStatic.WriteVector3ToLua(L,luaobj.max);
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int set_max(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.IntPtr rectuserdata;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		// Mirrors set_min: max changes while min stays. Min -1 and max 1 with max set to 5 gives
		// center 2 and extents 3.
		luaobj.max = base_lua_only_type;
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetMinMax(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Vector3 arg0;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		arg0=base_lua_only_type;
		UnityEngine.Vector3 arg1;
		UnityEngine.Vector3 base_lua_arg1 = new UnityEngine.Vector3();
		base_lua_arg1 = LuaStatic.ReadVector3FromLua(L,3);
		arg1=base_lua_arg1;
		System.IntPtr rectuserdata;
		
		// Extents become (max-min)/2 and the center becomes min+extents, so min (0,0,0) and max
		// (4,2,2) give extents (2,1,1) and center (2,1,1). Argument 2 is min and argument 3 is
		// max, and they are not reordered, so passing them swapped yields negative extents.
		luaobj.SetMinMax(arg0,arg1);
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Encapsulate(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Vector3 arg0;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		arg0=base_lua_only_type;
		System.IntPtr rectuserdata;
		
		// Grows the box just enough to include the point. A box with min 0 and max 1 given point
		// (3,0.5,0.5) moves max.x to 3 and leaves the other axes as they were.
		luaobj.Encapsulate(arg0);
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Encapsulate_2(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Bounds arg0;
		if(!LuaDLL.lua_isnil(L,2))
		{
			arg0 = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
		}
		else
		{
			// A nil argument becomes a zero-size box at the origin, so encapsulating nil still
			// stretches the receiver to include (0,0,0).
			UnityEngine.Bounds base_lua_arg0 = new UnityEngine.Bounds();
			arg0=base_lua_arg0;
		}
		System.IntPtr rectuserdata;
		
		luaobj.Encapsulate(arg0);
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Expand(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		System.Single arg0 = 0f; 
		arg0 = (System.Single)LuaDLL.lua_tonumber(L, 2);
		System.IntPtr rectuserdata;
		
		// Adds the amount to the size on every axis, half on each side, so size (2,2,2) expanded
		// by 1 becomes (3,3,3) with the same center. A negative amount shrinks the box.
		luaobj.Expand(arg0);
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Expand_2(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Vector3 arg0;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		arg0=base_lua_only_type;
		System.IntPtr rectuserdata;
		
		// The per-axis form: an argument of (2,0,0) widens only x, by 2.
		luaobj.Expand(arg0);
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 0;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Intersects(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Bounds arg0;
		if(!LuaDLL.lua_isnil(L,2))
		{
			arg0 = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
		}
		else
		{
			// With nil, the receiver is tested against a zero-size box at the origin, so the
			// result is true only when the receiver reaches (0,0,0).
			UnityEngine.Bounds base_lua_arg0 = new UnityEngine.Bounds();
			arg0=base_lua_arg0;
		}
		bool result = luaobj.Intersects(arg0);
		LuaDLL.lua_pushboolean(L, result);
		System.IntPtr rectuserdata;
		
		// The store repeats the pattern of the mutators, though Intersects leaves the copy as it
		// was; only the pushed boolean goes back to Lua.
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Contains(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Vector3 arg0;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		arg0=base_lua_only_type;
		bool result = luaobj.Contains(arg0);
		LuaDLL.lua_pushboolean(L, result);
		System.IntPtr rectuserdata;
		
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SqrDistance(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Vector3 arg0;
		UnityEngine.Vector3 base_lua_only_type = new UnityEngine.Vector3();
		base_lua_only_type = LuaStatic.ReadVector3FromLua(L,2);
		arg0=base_lua_only_type;
		// The squared distance from the point to the nearest point of the box, and 0 when the
		// point is inside. A box with min 0 and max 1 and point (3,0.5,0.5) gives nearest point
		// (1,0.5,0.5) and a result of 4.
		float result = luaobj.SqrDistance(arg0);
		LuaDLL.lua_pushnumber(L, result);
		System.IntPtr rectuserdata;
		
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 1;
	}
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int IntersectRay(IntPtr L)
	{
		UnityEngine.Bounds luaobj = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		UnityEngine.Ray arg0;
		if(!LuaDLL.lua_isnil(L,2))
		{
			arg0 = (UnityEngine.Ray)Funcs.GetObj(L, 2);
		}
		else
		{
			// Ray is also a struct, so nil becomes a default-constructed Ray rather than a null
			// reference.
			UnityEngine.Ray base_lua_arg0 = new UnityEngine.Ray();
			arg0=base_lua_arg0;
		}
		bool result = luaobj.IntersectRay(arg0);
		LuaDLL.lua_pushboolean(L, result);
		System.IntPtr rectuserdata;
		
		rectuserdata = LuaDLL.lua_touserdata(L, 1);
		objs[rectuserdata.ToInt64()] = luaobj;
		
		return 1;
	}
    /// <summary>
    /// Installed as the __eq metamethod of the class table in SetMtLink. Nil on either side stands
    /// for a default Bounds, so nil compares equal to a zero-size box at the origin.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int __eq(IntPtr L)
	{
		UnityEngine.Bounds arg0;
		if(!LuaDLL.lua_isnil(L,1))
		{
			arg0 = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		}
		else
		{
			UnityEngine.Bounds base_lua_arg0 = new UnityEngine.Bounds();
			arg0=base_lua_arg0;
		}
		UnityEngine.Bounds arg1;
		if(!LuaDLL.lua_isnil(L,2))
		{
			arg1 = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
		}
		else
		{
			UnityEngine.Bounds base_lua_arg1 = new UnityEngine.Bounds();
			arg1=base_lua_arg1;
		}
		// Unity's Bounds equality compares center and extents, each with its approximate Vector3
		// equality.
		bool result = arg0==arg1;
		LuaDLL.lua_pushboolean(L, result);
		
		return 1;
	}
    /// <summary>
    /// Lua has no inequality metamethod, since ~= negates __eq, so this function is exposed only as
    /// a plain entry in the method table. Nil is handled as in __eq.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int op_Inequality(IntPtr L)
	{
		UnityEngine.Bounds arg0;
		if(!LuaDLL.lua_isnil(L,1))
		{
			arg0 = (UnityEngine.Bounds)Funcs.GetObj(L, 1);
		}
		else
		{
			UnityEngine.Bounds base_lua_arg0 = new UnityEngine.Bounds();
			arg0=base_lua_arg0;
		}
		UnityEngine.Bounds arg1;
		if(!LuaDLL.lua_isnil(L,2))
		{
			arg1 = (UnityEngine.Bounds)Funcs.GetObj(L, 2);
		}
		else
		{
			UnityEngine.Bounds base_lua_arg1 = new UnityEngine.Bounds();
			arg1=base_lua_arg1;
		}
		bool result = arg0!=arg1;
		LuaDLL.lua_pushboolean(L, result);
		
		return 1;
	}
	
	/// <summary>
	/// Has the same layout as the writer's Register: every function goes into one method table, a
	/// copy is stored as the global mtBounds, and a proxy whose __index points at it becomes
	/// mtpBounds. __eq is not added here; SetMtLink puts it in the class table.
	/// </summary>
	public static void Register(IntPtr L) 
	{
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.get_center));
		LuaDLL.lua_setfield(L, -2, "get_center");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.set_center));
		LuaDLL.lua_setfield(L, -2, "set_center");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.get_size));
		LuaDLL.lua_setfield(L, -2, "get_size");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.set_size));
		LuaDLL.lua_setfield(L, -2, "set_size");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.get_extents));
		LuaDLL.lua_setfield(L, -2, "get_extents");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.set_extents));
		LuaDLL.lua_setfield(L, -2, "set_extents");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.get_min));
		LuaDLL.lua_setfield(L, -2, "get_min");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.set_min));
		LuaDLL.lua_setfield(L, -2, "set_min");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.get_max));
		LuaDLL.lua_setfield(L, -2, "get_max");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.set_max));
		LuaDLL.lua_setfield(L, -2, "set_max");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.SetMinMax));
		LuaDLL.lua_setfield(L, -2, "SetMinMax");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Encapsulate));
		LuaDLL.lua_setfield(L, -2, "Encapsulate");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Encapsulate_2));
		LuaDLL.lua_setfield(L, -2, "Encapsulate_2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Expand));
		LuaDLL.lua_setfield(L, -2, "Expand");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Expand_2));
		LuaDLL.lua_setfield(L, -2, "Expand_2");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Intersects));
		LuaDLL.lua_setfield(L, -2, "Intersects");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.Contains));
		LuaDLL.lua_setfield(L, -2, "Contains");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.SqrDistance));
		LuaDLL.lua_setfield(L, -2, "SqrDistance");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.IntersectRay));
		LuaDLL.lua_setfield(L, -2, "IntersectRay");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.op_Inequality));
		LuaDLL.lua_setfield(L, -2, "op_Inequality");
		LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
		LuaDLL.lua_setfield(L, -2, "unbind");
		LuaDLL.lua_pushvalue(L, -1);
		LuaDLL.lua_setglobal(L, "mtBounds");
              
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushvalue(L, -2);
		LuaDLL.lua_setfield(L, -2, "__index");
		LuaDLL.lua_setglobal(L, "mtpBounds");
		
		// Leaves the stack as it was on entry.
		LuaDLL.lua_pop(L, 1);
	}
	
	/// <summary>
	/// Must follow Register. It first gives mtBounds the metatable mtpValueType, so a key missing
	/// from mtBounds is looked up through whatever mtpValueType defines. The rest mirrors the
	/// writer: a class table named "Bounds" with __eq and __gc, a fresh metatable, and a call to
	/// createcstable with the method table, the class table and that metatable.
	/// </summary>
	public static void SetMtLink(IntPtr L) 
	{
		LuaDLL.lua_getglobal(L, "mtBounds");
		LuaDLL.lua_getglobal(L, "mtpValueType");
		// lua_setmetatable pops mtpValueType, leaving mtBounds alone on the stack, as the later -4
		// offsets expect.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_newtable(L);
		LuaDLL.lua_pushstring(L, "Bounds");
	        LuaDLL.lua_setfield(L, -2, "name");
        
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaBounds.__eq));
		LuaDLL.lua_setfield(L, -2, "__eq");
		
        LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
		LuaDLL.lua_setfield(L, -2, "__gc");
		
		LuaDLL.lua_newtable(L);		
		LuaDLL.lua_getglobal(L, "createcstable");
		// Each push shifts the earlier values down one slot, so the three -4 copies are the method
		// table, the class table and the new metatable, in that order.
		LuaDLL.lua_pushvalue(L,-4);
		LuaDLL.lua_pushvalue(L,-4);
		LuaDLL.lua_pushvalue(L,-4);
		LuaDLL.lua_pcall(L, 3, 0, 0);
		
		// Pops the metatable onto the class table. Then setglobal stores the class table as
		// Bounds, and the final pop removes mtBounds.
		LuaDLL.lua_setmetatable(L, -2);
		LuaDLL.lua_setglobal(L, "Bounds");
		LuaDLL.lua_pop(L, 1);
	}
}
}
