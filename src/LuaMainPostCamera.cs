/*
 * Exposes MainPostCamera instances to Lua through getters and setters for its shader, mask and
 * camera fields, plus isnil and unbind. Each getter and setter takes its target from stack slot 1
 * and raises a Lua error with a traceback when that slot does not resolve to a MainPostCamera.
 * Object getters push through LuaStatic.addGameObject2Lua, and object setters accept nil to clear.
 * Register publishes the method table as mtMainPostCamera with its __index wrapper
 * mtpMainPostCamera. SetMtLink, run after it and after mtpMonoBehaviour exists, chains to that
 * table and builds the global MainPostCamera table.
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Collections.Generic;
using AOT;

namespace LuaInterface
{
    public class LuaMainPostCamera
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_postShader(IntPtr L)
		{
			// The as-cast gives null for a missing or differently typed receiver, which takes the
			// error path before any field is touched.
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// Exactly one value is pushed either way: the shader tagged "Shader", or a null object
			// with an empty type name.
			if(o.postShader == null)
			{
				LuaStatic.addGameObject2Lua(L, null, "");
			  
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.postShader, "Shader");
			}
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_postShader(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// nil clears the shader; any other value is cast from Funcs.GetObj and throws if it is
			// not a Shader.
			if (!LuaDLL.lua_isnil(L, 2))
			{
			    o.postShader = (Shader)Funcs.GetObj(L, 2);
			}
			else
			{
				o.postShader = null;
			}
			return 0;
		}


		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_PostCullMask(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			LuaDLL.lua_pushinteger(L, o.PostCullMask);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_PostCullMask(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// lua_tointeger gives 0 for a non-number, so a missing argument sets the mask to 0.
			o.PostCullMask = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_CullMask(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			LuaDLL.lua_pushinteger(L, o.CullMask);
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_CullMask(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// The same 0-for-missing rule as set_PostCullMask applies.
			o.CullMask = LuaDLL.lua_tointeger(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_postCam(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// Same null handling as get_postShader, with the type name "Camera".
			if(o.postCam == null)
			{
				LuaStatic.addGameObject2Lua(L, null, "");
			  
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.postCam, "Camera");
			}
			return 1;
		}
				
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_postCam(IntPtr L)
		{
			MainPostCamera o = Funcs.GetObj(L, 1) as MainPostCamera;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			if (!LuaDLL.lua_isnil(L, 2))
			{
			    o.postCam = (Camera)Funcs.GetObj(L, 2);
			}
			else
			{
				o.postCam = null;
			}
			return 0;
		}


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The userdata address as a long is the key into the shared objs; an unknown key
            // pushes true, and a found entry pushes whether it compares equal to null.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            MainPostCamera o = null;
            object temp = null;
            if (objs.TryGetValue(p.ToInt64(), out temp))
            {
                o = (MainPostCamera)temp;
                LuaDLL.lua_pushboolean(L, o == null);
            }
            else
            {
                LuaDLL.lua_pushboolean(L, true);
            }
            return 1;
        }
        public static void Register(IntPtr L)
        {

            
            // The stack stays balanced: the method table is built, copied into mtMainPostCamera,
            // wrapped by mtpMainPostCamera and popped.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_postShader));
            LuaDLL.lua_setfield(L, -2, "get_postShader");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_postShader));
			LuaDLL.lua_setfield(L, -2, "set_postShader");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_PostCullMask));
            LuaDLL.lua_setfield(L, -2, "get_PostCullMask");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_PostCullMask));
			LuaDLL.lua_setfield(L, -2, "set_PostCullMask");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_CullMask));
            LuaDLL.lua_setfield(L, -2, "get_CullMask");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_CullMask));
			LuaDLL.lua_setfield(L, -2, "set_CullMask");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_postCam));
            LuaDLL.lua_setfield(L, -2, "get_postCam");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_postCam));
			LuaDLL.lua_setfield(L, -2, "set_postCam");			
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtMainPostCamera");


            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpMainPostCamera");

            LuaDLL.lua_pop(L, 1);


        }
        public static void SetMtLink(IntPtr L)
        {
            LuaDLL.lua_getglobal(L, "mtMainPostCamera");

            // mtpMonoBehaviour, registered by another wrapper, becomes the metatable, so names
            // absent here are looked up through its __index.
            LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
            LuaDLL.lua_setmetatable(L, -2);

            // This second table gets the type name and the shared GameObjectGC as __gc.
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "MainPostCamera");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            // The -4 copies pass the method table, the named table and the fresh table to
            // createcstable. The fresh table then becomes the named table's metatable, the named
            // table is stored as the global MainPostCamera, and the last pop removes the method
            // table.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "MainPostCamera");

            LuaDLL.lua_pop(L, 1);

        }

    }
}
