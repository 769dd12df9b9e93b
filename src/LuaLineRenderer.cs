/*
 * Exposes a Unity LineRenderer to Lua through static callbacks that read arguments from the Lua
 * stack, act on the component and push results back. Each getter, setter and method wrapper takes
 * its target from stack slot 1 and raises a Lua error with a traceback when that slot does not
 * resolve to a LineRenderer. Register publishes the method table as the global mtLineRenderer and
 * an __index wrapper as mtpLineRenderer. SetMtLink must run afterwards, once mtpRenderer exists,
 * to chain lookups to the Renderer table and to create the global LineRenderer table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AOT;
using LuaInterface;

namespace LuaInterface
{
    public class LuaLineRenderer
    {
        /// <summary>
        /// Same dictionary instance as LuaStatic.objs, keyed by userdata address as a long;
        /// get_isnil looks objects up here.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_useWorldSpace(IntPtr L)
		{
			// Slot 1 is the receiver; the as-cast yields null for a missing or differently typed
			// object, which takes the error path.
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			LuaDLL.lua_pushboolean(L, o.useWorldSpace);
			return 1;
		}
		
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_useWorldSpace(IntPtr L)
		{
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			// lua_toboolean treats nil and false as false, so calling the setter without a value
			// turns world space off.
			o.useWorldSpace = LuaDLL.lua_toboolean(L, 2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetWidth(IntPtr L)
		{
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			float start=0;
			// lua_tonumber gives 0 for a value that is not a number, so a missing width becomes 0;
			// the double is narrowed to float.
			start=(float)LuaDLL.lua_tonumber(L, 2);
			float end=0;
			end=(float)LuaDLL.lua_tonumber(L, 3);
			
			o.SetWidth(start, end);
			return 0;
		}
		

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetColors(IntPtr L)
		{
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			Color start=default(Color);
			// A nil colour becomes new Color(), with all four channels 0, i.e. transparent black;
			// otherwise the stored object is unboxed, which throws if it is not a Color.
			if(!LuaDLL.lua_isnil(L,2))
			{
				start=(Color)Funcs.GetObj(L, 2);
			}
			else
			{
				start=new Color();
			}
			Color end=default(Color);
			if(!LuaDLL.lua_isnil(L,3))
			{
				end=(Color)Funcs.GetObj(L, 3);
			}
			else
			{
				end=new Color();
			}
			
			o.SetColors(start, end);
			return 0;
		}
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetVertexCount(IntPtr L)
		{
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			int count_=0;
			count_=LuaDLL.lua_tointeger(L, 2);
			o.SetVertexCount(count_);
			return 0;
		}
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetPosition(IntPtr L)
		{
			LineRenderer o = Funcs.GetObj(L, 1) as LineRenderer;
			if (o == null)
            {
				LuaStatic.traceback(L, String.Format("nullobj call"));
				LuaDLL.lua_error(L);
                return 1;
            }
			int index=0;
			index=LuaDLL.lua_tointeger(L, 2);
			Vector3 position=new Vector3();
			position=LuaStatic.ReadVector3FromLua(L, 3);
			o.SetPosition(index, position);
			return 0;
		}





        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // lua_touserdata yields the userdata address, or a null pointer for other values, and
            // that address as a long is the key into objs.
            IntPtr p = LuaDLL.lua_touserdata(L, 1);
            LineRenderer o = null;
            object temp = null;
            if (objs.TryGetValue(p.ToInt64(), out temp))
            {
                o = (LineRenderer)temp;
                // LineRenderer is a UnityEngine.Object, whose == overload reports a destroyed
                // component as null, so a stale entry also pushes true, as does an unknown key.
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

            
            // The stack stays balanced: the method table is built, copied into the global
            // mtLineRenderer, wrapped by the mtp table and popped at the end.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_useWorldSpace));
            LuaDLL.lua_setfield(L, -2, "get_useWorldSpace");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_useWorldSpace));
            LuaDLL.lua_setfield(L, -2, "set_useWorldSpace");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetWidth));
            LuaDLL.lua_setfield(L, -2, "SetWidth");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetColors));
            LuaDLL.lua_setfield(L, -2, "SetColors");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetVertexCount));
            LuaDLL.lua_setfield(L, -2, "SetVertexCount");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetPosition));
            LuaDLL.lua_setfield(L, -2, "SetPosition");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
            LuaDLL.lua_setfield(L, -2, "get_isnil");
            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
            LuaDLL.lua_setfield(L, -2, "unbind");
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_setglobal(L, "mtLineRenderer");


            // The mtp table carries only __index pointing at the method table, so using it as a
            // metatable sends field lookups to these functions.
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushvalue(L, -2);
            LuaDLL.lua_setfield(L, -2, "__index");

            LuaDLL.lua_setglobal(L, "mtpLineRenderer");

            LuaDLL.lua_pop(L, 1);


        }
        public static void SetMtLink(IntPtr L)
        {
            // Needs the global set by Register; mtpRenderer becomes its metatable, so names
            // missing here are looked up through that table's __index.
            LuaDLL.lua_getglobal(L, "mtLineRenderer");

            LuaDLL.lua_getglobal(L, "mtpRenderer");
            LuaDLL.lua_setmetatable(L, -2);

          
            LuaDLL.lua_newtable(L);

            LuaDLL.lua_pushstring(L, "LineRenderer");
            LuaDLL.lua_setfield(L, -2, "name");

            LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
            LuaDLL.lua_setfield(L, -2, "__gc");


            // Each -4 copy shifts the stack, so createcstable receives the method table, the named
            // table and this fresh table, in that order.
            LuaDLL.lua_newtable(L);
            LuaDLL.lua_getglobal(L, "createcstable");
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            LuaDLL.lua_pushvalue(L, -4);
            // The fresh table becomes the named table's metatable, the named table becomes the
            // global LineRenderer, and the final pop removes the method table.
            LuaDLL.lua_pcall(L, 3, 0, 0);
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_setglobal(L, "LineRenderer");

            LuaDLL.lua_pop(L, 1);

        }

    }
}
