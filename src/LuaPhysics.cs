/*
 * Exposes one physics query to Lua: RayCastByVec casts a ray through Unity physics and returns the
 * hit details as a Lua table. Register stores the method table as global mtPhysics, with
 * mtpPhysics pointing at it through __index. SetMtLink publishes the global Physics table through
 * createcstable and does not chain to any parent binding.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
    using AOT;

	public class LuaPhysics
	{

		public LuaPhysics()
		{
		}

		public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushstdcallcfunction(L, RayCastByVec);
            LuaDLL.lua_setfield(L, -2, "RayCastByVec");
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtPhysics");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpPhysics");
			LuaDLL.lua_pop(L, 1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtPhysics");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "Physics");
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
			LuaDLL.lua_setglobal(L, "Physics");
			LuaDLL.lua_pop(L, 1);
		}
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RayCastByVec(IntPtr L)
		{
		    string getError;
		    try
		    {
		        // The four arguments are origin vector, direction vector, maximum distance and
		        // layer mask; with fewer than four, a Lua error is raised before anything is read.
		        if (LuaDLL.lua_gettop(L) < 4)
		        {
		            LuaStatic.traceback(L, "RayCastByVec must be >= 4 params");
		            LuaDLL.lua_error(L);
		            return 1;
		        }
		        Vector3 v0 = LuaStatic.ReadVector3FromLua(L, 1);
		        Vector3 v1 = LuaStatic.ReadVector3FromLua(L, 2);
		        float len = LuaDLL.lua_tofloat(L, 3);
                int layerMask = LuaDLL.lua_tointeger(L, 4);
		        RaycastHit hitInfo;
		        // For example, origin (0,1,0), direction (0,-1,0), distance 10 and a floor
		        // collider at y=0 return true plus a table with distance 1 and point (0,0,0).
		        bool result = Physics.Raycast(v0, v1, out hitInfo, len, layerMask);
		        if (result)
		        {
                    LuaDLL.lua_pushboolean(L, true);
                    LuaDLL.lua_newtable(L);

                    LuaStatic.WriteVector3ToLua(L, hitInfo.barycentricCoordinate);
                    LuaDLL.lua_setfield(L, -2, "barycentricCoordinate");
                    LuaStatic.addGameObject2Lua(L, hitInfo.collider, "Collider");
                    LuaDLL.lua_setfield(L, -2, "collider");
                    LuaDLL.lua_pushnumber(L, hitInfo.distance);
                    LuaDLL.lua_setfield(L, -2, "distance");
                    LuaStatic.WriteVector3ToLua(L, hitInfo.normal);
                    LuaDLL.lua_setfield(L, -2, "normal");
                    LuaStatic.WriteVector3ToLua(L, hitInfo.point);
                    LuaDLL.lua_setfield(L, -2, "point");

		            return 2;
		        }
		        // On a miss nothing is pushed, so the Lua caller receives nil, which still tests
		        // false.
		        return 0;
		        
		    }
		    catch (Exception e)
		    {
		        // Any exception from reading arguments or casting the ray becomes a Lua error
		        // carrying the exception text, raised after the catch block has finished.
		        getError = e.ToString();
		    }
		    LuaStatic.traceback(L,getError);
		    LuaDLL.lua_error(L);
		    return 1;
		}


	}
}
