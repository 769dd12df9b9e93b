/*
 * Exposes the static state and functions of MainCamera to Lua. No callback reads a receiver, so a
 * setter's value and a function's first argument sit in stack slot 1. Object getters push through
 * LuaStatic.addGameObject2Lua with a type name, or with null and an empty name when the field is
 * unset, and object setters accept nil to clear the field. Register publishes the method table as
 * mtMainCamera and the wrapper mtpMainCamera; SetMtLink, run after it, builds the global
 * MainCamera table without giving the method table a parent metatable.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using AOT;

namespace LuaInterface
{
    public class LuaMainCamera
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_s_controledCamera(IntPtr L)
		{
			// Each branch pushes the single declared result: the camera tagged "Camera", or a null
			// object with an empty type name.
			if(MainCamera.s_controledCamera == null)
			{
				LuaStatic.addGameObject2Lua(L, null, "");
			  
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, MainCamera.s_controledCamera, "Camera");
			}
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_s_controledCamera(IntPtr L)
		{
			// nil clears the field; any other value is fetched by Funcs.GetObj and cast, which
			// throws InvalidCastException if it is some other type.
			if (!LuaDLL.lua_isnil(L, 1))
			{
			    MainCamera.s_controledCamera = (Camera)Funcs.GetObj(L, 1);
			}
			else
			{
				MainCamera.s_controledCamera = null;
			}
			return 0;
		}


		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_automovemode(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L, MainCamera.automovemode);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_automovemode(IntPtr L)
		{
			// An absent or nil argument reads as false under lua_toboolean.
			MainCamera.automovemode = LuaDLL.lua_toboolean(L, 1);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_defaultXZdistance(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L, MainCamera.defaultXZdistance);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_defaultXZdistance(IntPtr L)
		{
			// lua_tonumber yields 0 for a non-number, so calling without an argument sets the
			// distance to 0; the double is narrowed to float.
			MainCamera.defaultXZdistance = (float)LuaDLL.lua_tonumber(L, 1);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_defaultYdistance(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L, MainCamera.defaultYdistance);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_defaultYdistance(IntPtr L)
		{
			MainCamera.defaultYdistance = (float)LuaDLL.lua_tonumber(L, 1);
			return 0;
		}
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_host(IntPtr L)
		{
			// Same null handling as get_s_controledCamera, with the type name "GameObject".
			if(MainCamera.host == null)
			{
				LuaStatic.addGameObject2Lua(L, null, "");
			  
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, MainCamera.host, "GameObject");
			}
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_host(IntPtr L)
		{
			if (!LuaDLL.lua_isnil(L, 1))
			{
			    MainCamera.host = (GameObject)Funcs.GetObj(L, 1);
			}
			else
			{
				MainCamera.host = null;
			}
			return 0;
		}


		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_cgfollowmode(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L, MainCamera.cgfollowmode);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_cgfollowmode(IntPtr L)
		{
			MainCamera.cgfollowmode = LuaDLL.lua_toboolean(L, 1);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int resetcamera(IntPtr L)
		{
			bool skipTransition=false;
			// Called with no argument, skipTransition is false, because lua_toboolean treats an
			// absent value as false.
			skipTransition = LuaDLL.lua_toboolean(L, 1);
			
			MainCamera.resetcamera(skipTransition);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetCameraParam(IntPtr L)
		{
			float xzdistance=0;
			// Argument order is xz distance, rotation around y, y distance, the same order
			// GetCameraParam pushes, so Lua can pass those three results straight back.
			xzdistance=(float)LuaDLL.lua_tonumber(L, 1);
			float rotationaroundy=0;
			rotationaroundy=(float)LuaDLL.lua_tonumber(L, 2);
			float ydistance=0;
			ydistance=(float)LuaDLL.lua_tonumber(L, 3);
			
			MainCamera.SetCameraParam(xzdistance, rotationaroundy, ydistance);
			return 0;
		}
		
				
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetCameraParam(IntPtr L)
		{
			// The call sits inside try so that an exception from MainCamera.GetCameraParam becomes
			// a Lua error carrying the full exception text.
			try {
				float xzdistance;
				float rotationaroundy;
				float ydistance;
				MainCamera.GetCameraParam( out xzdistance, out rotationaroundy, out ydistance);
				LuaDLL.lua_pushnumber(L, xzdistance);
				LuaDLL.lua_pushnumber(L, rotationaroundy);
				LuaDLL.lua_pushnumber(L, ydistance);
				// Returning 3 makes all three pushed numbers the call's results, in push order.
				return 3;
			} catch (Exception e) {
				string msg=e.ToString();
				LuaStatic.traceback(L, msg);
				LuaDLL.lua_error(L);
				return 1;
			}
		}
        public static void Register(IntPtr L)
        {

            
            // Same balanced stack pattern: the method table is built, copied into the global
            // mtMainCamera, wrapped by mtpMainCamera, then popped.
            LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_s_controledCamera));
			LuaDLL.lua_setfield(L, -2, "get_s_controledCamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_s_controledCamera));
			LuaDLL.lua_setfield(L, -2, "set_s_controledCamera");			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_automovemode));
			LuaDLL.lua_setfield(L, -2, "get_automovemode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_automovemode));
			LuaDLL.lua_setfield(L, -2, "set_automovemode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultXZdistance));
			LuaDLL.lua_setfield(L, -2, "get_defaultXZdistance");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultXZdistance));
			LuaDLL.lua_setfield(L, -2, "set_defaultXZdistance");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_defaultYdistance));
			LuaDLL.lua_setfield(L, -2, "get_defaultYdistance");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_defaultYdistance));
			LuaDLL.lua_setfield(L, -2, "set_defaultYdistance");			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_host));
			LuaDLL.lua_setfield(L, -2, "get_host");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_host));
			LuaDLL.lua_setfield(L, -2, "set_host");			
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_cgfollowmode));
			LuaDLL.lua_setfield(L, -2, "get_cgfollowmode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_cgfollowmode));
			LuaDLL.lua_setfield(L, -2, "set_cgfollowmode");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(resetcamera));
			LuaDLL.lua_setfield(L, -2, "resetcamera");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetCameraParam));
			LuaDLL.lua_setfield(L, -2, "SetCameraParam");			
            // unbind maps to the shared LuaStatic.removeGameObjectFrameCache.
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetCameraParam));
			LuaDLL.lua_setfield(L, -2, "GetCameraParam");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtMainCamera");


            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpMainCamera");

            LuaDLL.lua_pop(L, 1);

				
        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtMainCamera");

            // No lua_setmetatable call comes before this table, so mtMainCamera is not chained to
            // any parent table here.
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "MainCamera");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            // The three -4 copies pass the method table, the named table and the fresh table to
            // createcstable; the fresh table then becomes the named table's metatable, and the
            // named table becomes the global MainCamera.
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "MainCamera");

            LuaDLL.lua_pop(L, 1);

        }

    }
}
