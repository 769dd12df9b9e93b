/*
 * Binds the SoundCacheMan sound cache to Lua. get_Instance hands Lua the shared instance. The
 * other callbacks take that object in slot 1 and raise a Lua error with a traceback when it does
 * not resolve; otherwise they convert the remaining slots and forward them to the matching
 * SoundCacheMan member. RequestSound returns a SoundOne, which is the type GiveBack accepts.
 * Register publishes the method table and its mtp proxy, and SetMtLink, which needs Register to
 * have run first, chains that table to mtpMonoBehaviour and builds the global SoundCacheMan.
 */
namespace LuaInterface
{
	using System;
	using System.Collections.Generic;
	using UnityEngine;
	public class LuaSoundCacheMan
	{
		public static readonly Dictionary<long,object> objs = LuaStatic.objs;
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_Instance(IntPtr L)
		{
			// Instance is static, so unlike the other callbacks this one reads no self slot; a
			// null instance is pushed through the same empty-name path used for null results.
			if(SoundCacheMan.Instance==null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, SoundCacheMan.Instance, "SoundCacheMan");
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_maxUnusedSoundCount(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			LuaDLL.lua_pushinteger(L, self.maxUnusedSoundCount);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int set_maxUnusedSoundCount(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			self.maxUnusedSoundCount=LuaDLL.lua_tointeger(L,2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RequestSound(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string path_0=null;
			path_0=LuaDLL.lua_tostring(L,2);
			string id_1=null;
			id_1=LuaDLL.lua_tostring(L,3);
			int additionalSource_2=0;
			// lua_tointeger yields 0 for a missing or non-numeric fourth argument, so RequestSound
			// then gets zero additional sources.
			additionalSource_2=LuaDLL.lua_tointeger(L,4);
			SoundOne ret=self.RequestSound(path_0,id_1,additionalSource_2);
			// The binding name defaults to the result's runtime type, so a SoundOne subclass is
			// bound under its own class name; an optional fifth argument overrides it. When ret is
			// null, the name is computed but not used.
			string name=ret!=null?ret.GetType().Name:string.Empty;
			// lua_isstring also accepts numbers, so a numeric fifth argument is converted and used
			// as the name in its string form.
			if(LuaDLL.lua_isstring(L, 5))
			{
				name=LuaDLL.lua_tostring(L, 5);
			}
			if(ret==null)
			{
				LuaStatic.addGameObject2Lua(L, null, string.Empty);
			}
			else
			{
				LuaStatic.addGameObject2Lua(L, ret, name);
			}
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GiveBack(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			SoundOne soudOne_0=null;
			// nil is forwarded to GiveBack as null; any other value is cast to SoundOne and throws
			// InvalidCastException if it is not one.
			if (!LuaDLL.lua_isnil(L, 2))
			{
				soudOne_0=(SoundOne)Funcs.GetObj(L,2);
			}
			else
			{
				soudOne_0=null;
			}
			self.GiveBack(soudOne_0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int RemoveSound(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string path_0=null;
			path_0=LuaDLL.lua_tostring(L,2);
			self.RemoveSound(path_0);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int GetMute(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string id_0=null;
			id_0=LuaDLL.lua_tostring(L,2);
			bool ret=self.GetMute(id_0);
			LuaDLL.lua_pushboolean(L,ret);
			return 1;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetMute(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string id_0=null;
			id_0=LuaDLL.lua_tostring(L,2);
			bool bMute_1=false;
			// lua_toboolean turns an omitted argument into false, so leaving out the fourth
			// argument calls SetMute with saveMute false; any value other than nil and false
			// counts as true.
			bMute_1=LuaDLL.lua_toboolean(L,3);
			bool saveMute_2=false;
			saveMute_2=LuaDLL.lua_toboolean(L,4);
			self.SetMute(id_0,bMute_1,saveMute_2);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int SetVolumeMaxCount(IntPtr L)
		{
			SoundCacheMan self = Funcs.GetObj(L,1) as SoundCacheMan;
			if(self==null)
			{
				LuaStatic.traceback(L, "nullobj call");
				LuaDLL.lua_error(L);
				return 1;
			}
			string id_0=null;
			id_0=LuaDLL.lua_tostring(L,2);
			int size_1=0;
			size_1=LuaDLL.lua_tointeger(L,3);
			self.SetVolumeMaxCount(id_0,size_1);
			return 0;
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			IntPtr p = LuaDLL.lua_touserdata(L, 1);
			SoundCacheMan self=null;
			object obj=null;
			// The lookup uses the userdata address of slot 1; an address absent from objs reports
			// nil.
			if (objs.TryGetValue(p.ToInt64(), out obj))
			{
				// Comparing through the SoundCacheMan-typed variable lets any == overload that
				// type inherits decide nullness. A stored object of another type makes this cast
				// throw InvalidCastException.
				self = (SoundCacheMan) obj;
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

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_Instance));
			LuaDLL.lua_setfield(L, -2,"get_Instance");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_maxUnusedSoundCount));
			LuaDLL.lua_setfield(L, -2,"get_maxUnusedSoundCount");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(set_maxUnusedSoundCount));
			LuaDLL.lua_setfield(L, -2,"set_maxUnusedSoundCount");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RequestSound));
			LuaDLL.lua_setfield(L, -2,"RequestSound");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GiveBack));
			LuaDLL.lua_setfield(L, -2,"GiveBack");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(RemoveSound));
			LuaDLL.lua_setfield(L, -2,"RemoveSound");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(GetMute));
			LuaDLL.lua_setfield(L, -2,"GetMute");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetMute));
			LuaDLL.lua_setfield(L, -2,"SetMute");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(SetVolumeMaxCount));
			LuaDLL.lua_setfield(L, -2,"SetVolumeMaxCount");

			LuaDLL.lua_pushstdcallcfunction(L, new LuaCSFunction(get_isnil));
			LuaDLL.lua_setfield(L, -2,"get_isnil");

			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2,"unbind");

			// The method table stays on the stack after being published as mtSoundCacheMan, so the
			// proxy below can point its __index at it; the final pop leaves the stack as it began.
			LuaDLL.lua_pushvalue(L,-1);
			LuaDLL.lua_setglobal(L,"mtSoundCacheMan");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L,-2);
			LuaDLL.lua_setfield(L, -2,"__index");
			LuaDLL.lua_setglobal(L,"mtpSoundCacheMan");
			LuaDLL.lua_pop(L,1);
		}

		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtSoundCacheMan");
			// With mtpMonoBehaviour as the method table's metatable, names not found here fall
			// through to that table's __index.
			LuaDLL.lua_getglobal(L, "mtpMonoBehaviour");
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushstring(L, "SoundCacheMan");
			LuaDLL.lua_setfield(L, -2, "name");

			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");

			LuaDLL.lua_newtable(L);
			LuaDLL.lua_getglobal(L,"createcstable");
			// As the stack grows, each pushvalue(-4) reaches the next slot, copying the method
			// table, the name table and the new table as createcstable's three arguments. The new
			// table then becomes the name table's metatable, and the name table becomes global
			// SoundCacheMan.
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pushvalue(L,-4);
			LuaDLL.lua_pcall(L,3,0,0);
			LuaDLL.lua_setmetatable(L,-2);
			LuaDLL.lua_setglobal(L,"SoundCacheMan");
			LuaDLL.lua_pop(L,1);
		}
	}
}
