/*
 * Lets Lua scripts read and write a UIPlaySound component's audioClip, trigger, volume and pitch,
 * and call its Play method, through C functions that take the component as their first argument.
 * Getters push one result and return 1, setters read stack slot 2 and return 0, and get_isnil
 * checks the shared objs map. Register has to run before SetMtLink, which also needs the
 * mtpMonoBehaviour global. Register builds the mtUIPlaySound and mtpUIPlaySound globals. SetMtLink
 * chains them to the MonoBehaviour tables and publishes the UIPlaySound global.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
	public class LuaUIPlaySound
	{
		/// <summary>
		/// The same dictionary instance as LuaStatic.objs, keyed by a userdata's address and
		/// holding the C# object that userdata stands for.
		/// </summary>
		public static readonly Dictionary<Int64, System.Object> objs = LuaStatic.objs;

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_audioClip(IntPtr L)
		{
			// If slot 1 is missing or not a UIPlaySound, the as-cast gives null and a Lua error is
			// raised instead. lua_error does not return, so the return 1 only satisfies the
			// compiler.
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			if(o.audioClip == null)
			{
				LuaStatic.addGameObject2Lua(L, null, String.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, o.audioClip, "AudioClip");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_audioClip(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			

			if(!LuaDLL.lua_isnil(L,2))
			{
				o.audioClip = (AudioClip)(Funcs.GetObj(L,2));
			}
			else
			{
				o.audioClip = null;
			}
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_trigger(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// The enum goes to Lua as its underlying integer, and set_trigger casts back.
			// lua_tointeger yields 0 for a non-number, so a missing argument stores the enum value
			// 0.
			LuaDLL.lua_pushinteger(L,(int)(o.trigger));
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_trigger(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.trigger = (UIPlaySound.Trigger)LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_volume(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			// The float field is pushed as a Lua number, and set_volume narrows it back with a
			// cast. For example, 0.1 is stored as 0.1f and reads back as about 0.100000001490116.
			LuaDLL.lua_pushnumber(L,o.volume);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_volume(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.volume = (Single)LuaDLL.lua_tonumber(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_pitch(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			LuaDLL.lua_pushnumber(L,o.pitch);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_pitch(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			o.pitch = (Single)LuaDLL.lua_tonumber(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Play(IntPtr L)
		{
			UIPlaySound o = Funcs.GetObj(L,1) as UIPlaySound;
			if(o == null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);return 1;
			}
			
			
			o.Play();
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			System.IntPtr ptr = LuaDLL.lua_touserdata(L,1);
			UIPlaySound o = null;
			object v = null;
			// Slot 1's userdata address is the lookup key. An address not in the map, or one
			// mapped to null, makes this return true.
			if( objs.TryGetValue(ptr.ToInt64(),out v))
			{
				o = (UIPlaySound)v;
				LuaDLL.lua_pushboolean(L, o == null );	
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true );	
			}

			return 1;
		}

		public static void Register(IntPtr L)
		{
			// Each lua_setfield pops a function and leaves the table at the top. At the end, a
			// copy becomes mtUIPlaySound, and a new table whose __index is that table becomes
			// mtpUIPlaySound. The pop then restores the stack.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_audioClip));
			LuaDLL.lua_setfield(L,-2,"get_audioClip");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_audioClip));
			LuaDLL.lua_setfield(L,-2,"set_audioClip");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_trigger));
			LuaDLL.lua_setfield(L,-2,"get_trigger");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_trigger));
			LuaDLL.lua_setfield(L,-2,"set_trigger");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_volume));
			LuaDLL.lua_setfield(L,-2,"get_volume");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_volume));
			LuaDLL.lua_setfield(L,-2,"set_volume");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_pitch));
			LuaDLL.lua_setfield(L,-2,"get_pitch");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(set_pitch));
			LuaDLL.lua_setfield(L,-2,"set_pitch");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(Play));
			LuaDLL.lua_setfield(L,-2,"Play");

			LuaDLL.lua_pushstdcallcfunction(L,new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L,-2,"get_isnil");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.removeGameObjectFrameCache));
			LuaDLL.lua_setfield(L,-2,"unbind");

			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtUIPlaySound");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpUIPlaySound");
			
			LuaDLL.lua_pop ( L, 1 );
		}

		public static void SetMtLink(IntPtr L)
		{
			
			// Sets mtpMonoBehaviour as the metatable of mtUIPlaySound, so names missing from this
			// method table are looked up through its __index.
			LuaDLL.lua_getglobal(L,"mtUIPlaySound");
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");
			LuaDLL.lua_setmetatable( L ,-2 );
						
			// Builds a type table holding name and __gc, plus an empty table. createcstable is
			// called in protected mode on the method table, the type table and the empty table.
			// The empty table then becomes the type table's metatable, the type table is stored as
			// the global UIPlaySound, and the method table is popped.
			LuaDLL.lua_newtable(L);					
			LuaDLL.lua_pushstring(L, "UIPlaySound");
			LuaDLL.lua_setfield(L, -2, "name");
			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(LuaStatic.GameObjectGC));
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal( L, "createcstable" );
			LuaDLL.lua_pushvalue( L, -4);
			LuaDLL.lua_pushvalue( L, -4);
			LuaDLL.lua_pushvalue( L, -4);
            LuaDLL.lua_pcall(L, 3, 0, 0);
			
			LuaDLL.lua_setmetatable(L, -2);
			LuaDLL.lua_setglobal(L,"UIPlaySound");
			LuaDLL.lua_pop(L, 1);
			
		}
	}
}
