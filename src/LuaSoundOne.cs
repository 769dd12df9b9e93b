/*
 * Exposes a SoundOne component's fields and its Play and Stop methods to Lua as static callbacks
 * that read their arguments from the Lua stack by position. Each instance callback takes the
 * wrapped object from slot 1 through Funcs.GetObj and raises a Lua error when that is not a
 * SoundOne. Getters push one value and return 1, and setters read slot 2 and return 0. Register
 * must run first: it builds the method table and publishes it as the globals mtSoundOne and
 * mtpSoundOne. SetMtLink then reads mtSoundOne, chains it to mtpMonoBehaviour and publishes the
 * global SoundOne.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace LuaInterface
{
	public class LuaSoundOne
	{
		public LuaSoundOne()
		{
		}
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs, which get_isnil searches using
        /// the userdata address converted to a long.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_IsPlaying(IntPtr L)
		{
			// Slot 1 is the receiver, so Lua calls these with colon syntax, as in
			// obj:get_IsPlaying(). Anything GetObj returns that is not a SoundOne becomes null
			// through the as-cast.
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				// Reports the message through LuaStatic.traceback and raises a Lua error, which in
				// the Lua C API does not return normally.
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushboolean(L,self.IsPlaying);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_IsPlaying(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			// lua_toboolean treats only nil and false as false, so a missing slot 2 stores false
			// while 0 or an empty string stores true.
			self.IsPlaying=LuaDLL.lua_toboolean(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_volume(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushnumber(L,self.volume);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_volume(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			// lua_tonumber gives 0 for a missing or non-numeric argument and also converts numeric
			// strings. For example, obj:set_volume('0.5') stores 0.5 and obj:set_volume() stores
			// 0, narrowed from double to float.
			self.volume=(float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_currentVolume(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushnumber(L,self.currentVolume);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_currentVolume(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			self.currentVolume=(float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_mute(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushboolean(L,self.mute);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_mute(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			self.mute=LuaDLL.lua_toboolean(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_minDistance(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushnumber(L,self.minDistance);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_minDistance(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			self.minDistance=(float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_maxDistance(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushnumber(L,self.maxDistance);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_maxDistance(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			self.maxDistance=(float)LuaDLL.lua_tonumber(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_m_playing(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushboolean(L,self.m_playing);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_m_playing(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			self.m_playing=LuaDLL.lua_toboolean(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_m_type(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			LuaDLL.lua_pushstring(L,self.m_type);
			return 1;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_m_type(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			// lua_tostring also turns a number argument into its string form, so 3 is stored as
			// "3".
			self.m_type=LuaDLL.lua_tostring(L,2);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Play(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			// Missing arguments fall back through the Lua conversions: obj:Play() gives fadeTime 0
			// and loop false, while obj:Play(1.5, true) gives 1.5 and true.
			float fadeTime=0f;
			fadeTime=(float)LuaDLL.lua_tonumber(L,2);
			bool loop=false;
			loop=LuaDLL.lua_toboolean(L,3);
			LUACALLBACKFUNC callback=null;
			// The callback is optional, and any slot-4 value that is not a function, including
			// nil, leaves it null.
			if(LuaDLL.lua_isfunction(L,4))
			{
				// luaL_ref pops the value it stores, so a copy of slot 4 is pushed first and the
				// argument stays in place. The registry reference held by LUACALLBACKFUNC keeps
				// the Lua function reachable after this call returns.
				LuaDLL.lua_pushvalue(L,4);
				callback=new LUACALLBACKFUNC(LuaDLL.luaL_ref(L,LuaIndexes.LUA_REGISTRYINDEX));
			}
			
			self.Play(fadeTime,loop,callback);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int Stop(IntPtr L)
		{
			SoundOne self=Funcs.GetObj(L,1) as SoundOne;
			if(self==null)
            {
				LuaStatic.traceback(L,"nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
				
			float fadeTime=0f;
			// obj:Stop() with no argument passes a fade time of 0.
			fadeTime=(float)LuaDLL.lua_tonumber(L,2);
			
			self.Stop(fadeTime);
			return 0;
		}
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// Skips Funcs.GetObj and looks the userdata address up directly, so it answers without
			// raising an error. It pushes true when the address has no entry, and otherwise pushes
			// whether the stored object compares equal to null.
			IntPtr p=LuaDLL.lua_touserdata(L,1);
			SoundOne ret=null;
			object robj;
			if(LuaStatic.objs.TryGetValue(p.ToInt64(),out robj))
			{
				ret=(SoundOne)robj;
				LuaDLL.lua_pushboolean(L,(ret==null));
			}
			else
				LuaDLL.lua_pushboolean(L,true);
			return 1;
		}
		
		
		public static void Register(IntPtr L)
		{
			// Each pushstdcallcfunction leaves a function at -1, so the table under it is at -2
			// for setfield. Every pair stores one callback under its Lua name and leaves the table
			// on top again.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstdcallcfunction(L,get_IsPlaying);
			LuaDLL.lua_setfield(L,-2,"get_IsPlaying");
			LuaDLL.lua_pushstdcallcfunction(L,set_IsPlaying);
			LuaDLL.lua_setfield(L,-2,"set_IsPlaying");
			LuaDLL.lua_pushstdcallcfunction(L,get_volume);
			LuaDLL.lua_setfield(L,-2,"get_volume");
			LuaDLL.lua_pushstdcallcfunction(L,set_volume);
			LuaDLL.lua_setfield(L,-2,"set_volume");
			LuaDLL.lua_pushstdcallcfunction(L,get_currentVolume);
			LuaDLL.lua_setfield(L,-2,"get_currentVolume");
			LuaDLL.lua_pushstdcallcfunction(L,set_currentVolume);
			LuaDLL.lua_setfield(L,-2,"set_currentVolume");
			LuaDLL.lua_pushstdcallcfunction(L,get_mute);
			LuaDLL.lua_setfield(L,-2,"get_mute");
			LuaDLL.lua_pushstdcallcfunction(L,set_mute);
			LuaDLL.lua_setfield(L,-2,"set_mute");
			LuaDLL.lua_pushstdcallcfunction(L,get_minDistance);
			LuaDLL.lua_setfield(L,-2,"get_minDistance");
			LuaDLL.lua_pushstdcallcfunction(L,set_minDistance);
			LuaDLL.lua_setfield(L,-2,"set_minDistance");
			LuaDLL.lua_pushstdcallcfunction(L,get_maxDistance);
			LuaDLL.lua_setfield(L,-2,"get_maxDistance");
			LuaDLL.lua_pushstdcallcfunction(L,set_maxDistance);
			LuaDLL.lua_setfield(L,-2,"set_maxDistance");
			LuaDLL.lua_pushstdcallcfunction(L,get_m_playing);
			LuaDLL.lua_setfield(L,-2,"get_m_playing");
			LuaDLL.lua_pushstdcallcfunction(L,set_m_playing);
			LuaDLL.lua_setfield(L,-2,"set_m_playing");
			LuaDLL.lua_pushstdcallcfunction(L,get_m_type);
			LuaDLL.lua_setfield(L,-2,"get_m_type");
			LuaDLL.lua_pushstdcallcfunction(L,set_m_type);
			LuaDLL.lua_setfield(L,-2,"set_m_type");
			LuaDLL.lua_pushstdcallcfunction(L,Play);
			LuaDLL.lua_setfield(L,-2,"Play");
			LuaDLL.lua_pushstdcallcfunction(L,Stop);
			LuaDLL.lua_setfield(L,-2,"Stop");
			LuaDLL.lua_pushstdcallcfunction(L,get_isnil);	
			LuaDLL.lua_setfield(L,-2,"get_isnil");
            		LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
            		LuaDLL.lua_setfield(L, -2, "unbind");

			// The method table is published twice: as mtSoundOne itself, and as the __index of a
			// fresh table published as mtpSoundOne. Used as a metatable, mtpSoundOne forwards
			// missing keys to the method table.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtSoundOne");
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L,-2,"__index");
			LuaDLL.lua_setglobal(L,"mtpSoundOne");
			
			// Pops the method table, leaving the stack as it was on entry.
			LuaDLL.lua_pop(L,1);
		}
		
		
		public static void SetMtLink(IntPtr L)
		{
			// Register must already have set mtSoundOne, and mtpMonoBehaviour must exist, because
			// a nil from getglobal would make setmetatable clear mtSoundOne's metatable instead.
			LuaDLL.lua_getglobal(L,"mtSoundOne");  
			LuaDLL.lua_getglobal(L,"mtpMonoBehaviour");  
			LuaDLL.lua_setmetatable(L,-2);  
			// This table holds the type name and the LuaStatic.GameObjectGC __gc handler, and it
			// is the table finally published as the global SoundOne.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L,"SoundOne");  
			LuaDLL.lua_setfield(L,-2,"name");  
			LuaDLL.lua_pushstdcallcfunction(L,LuaStatic.GameObjectGC);  
			LuaDLL.lua_setfield(L,-2,"__gc"); 
			
			// The stack is now mtSoundOne, the name/__gc table, a new empty table and
			// createcstable. Each pushvalue(-4) reaches one slot further along, so createcstable
			// receives those three tables in that order.
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			// On success pcall removes the function and its three arguments, leaving the three
			// tables on the stack.
			LuaDLL.lua_pcall(L,3,0,0);
			// Sets the new table as the metatable of the name/__gc table, which setglobal then
			// publishes as SoundOne. The final pop removes mtSoundOne.
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_setglobal(L,"SoundOne");
			LuaDLL.lua_pop(L,1);
		}
	}
}
