/*
 * Exposes UnityEngine.QualitySettings to Lua as a table of static C callbacks, with get_/set_
 * pairs for its properties and wrappers for its level-changing methods. No callback takes a self
 * object, so setters read their new value from argument 1 and getters push one result. Enum-typed
 * settings cross the boundary as integers, cast without any range check. Register builds the
 * method table and stores it as mtQualitySettings, along with a forwarding table
 * mtpQualitySettings. SetMtLink must run after Register, and after mtpObject exists, because it
 * chains the method table to mtpObject and then creates the global QualitySettings table through
 * createcstable. get_isnil checks the shared object dictionary for a live instance.
 */
namespace LuaInterface
{
	
	using System;
    using System.Collections.Generic;
    using UnityEngine;
    
	
	public class LuaQualitySettings
	{
		
        
        /// <summary>
        /// Refers to the same dictionary instance as LuaStatic.objs; get_isnil looks up userdata
        /// keys in it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;
		
		/// <summary>
		/// Returns a new Lua array of the quality level names, indexed from 1 in the order
		/// QualitySettings.names gives them.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_names(IntPtr L)
		{
			int index = 0;
			LuaDLL.lua_newtable(L);
			
			foreach(string s in QualitySettings.names)
			{
			    LuaDLL.lua_pushstring(L, s);
			    index = index + 1;    
			    LuaDLL.lua_pushnumber(L, index); 
			    // After pushing the value and then the key, insert moves the key below the value
			    // so that settable at -3 stores t[index] = s. With names {"Fast","Good"} the table
			    // becomes {[1]="Fast",[2]="Good"}.
			    LuaDLL.lua_insert(L, -2);
			    LuaDLL.lua_settable(L, -3);  
			}
			
			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_currentLevel(IntPtr L)
		{
			// Enum settings cross to Lua as their integer value; the matching setter casts the
			// integer back without validating it.
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.currentLevel);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_currentLevel(IntPtr L)
		{
			// Setters read argument 1 because there is no self. A missing or non-numeric argument
			// reads as 0 through lua_tointeger, so the setting becomes the enum's zero value.
			QualitySettings.currentLevel = (QualityLevel)LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_pixelLightCount(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.pixelLightCount);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_pixelLightCount(IntPtr L)
		{
			QualitySettings.pixelLightCount = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_shadowProjection(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.shadowProjection);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_shadowProjection(IntPtr L)
		{
			QualitySettings.shadowProjection = (ShadowProjection)LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_shadowCascades(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.shadowCascades);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_shadowCascades(IntPtr L)
		{
			QualitySettings.shadowCascades = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_shadowDistance(IntPtr L)
		{
			// The float setting is pushed as a Lua number.
			LuaDLL.lua_pushnumber(L, QualitySettings.shadowDistance);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_shadowDistance(IntPtr L)
		{
			// The Lua number is a double and is narrowed to float here, so precision beyond float
			// range is dropped.
			QualitySettings.shadowDistance = (float)LuaDLL.lua_tonumber(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_masterTextureLimit(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.masterTextureLimit);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_masterTextureLimit(IntPtr L)
		{
			QualitySettings.masterTextureLimit = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_anisotropicFiltering(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.anisotropicFiltering);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_anisotropicFiltering(IntPtr L)
		{
			QualitySettings.anisotropicFiltering = (AnisotropicFiltering)LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_lodBias(IntPtr L)
		{
			LuaDLL.lua_pushnumber(L, QualitySettings.lodBias);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_lodBias(IntPtr L)
		{
			QualitySettings.lodBias = (float)LuaDLL.lua_tonumber(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_maximumLODLevel(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.maximumLODLevel);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_maximumLODLevel(IntPtr L)
		{
			QualitySettings.maximumLODLevel = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_particleRaycastBudget(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.particleRaycastBudget);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_particleRaycastBudget(IntPtr L)
		{
			QualitySettings.particleRaycastBudget = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_softVegetation(IntPtr L)
		{
			LuaDLL.lua_pushboolean(L, QualitySettings.softVegetation);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_softVegetation(IntPtr L)
		{
			// lua_toboolean treats only nil and false as false, so a missing argument switches the
			// setting off.
			QualitySettings.softVegetation = LuaDLL.lua_toboolean(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_maxQueuedFrames(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.maxQueuedFrames);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_maxQueuedFrames(IntPtr L)
		{
			QualitySettings.maxQueuedFrames = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_vSyncCount(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.vSyncCount);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_vSyncCount(IntPtr L)
		{
			QualitySettings.vSyncCount = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_antiAliasing(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, QualitySettings.antiAliasing);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_antiAliasing(IntPtr L)
		{
			QualitySettings.antiAliasing = LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		/// <summary>
		/// Both color space properties are exposed read-only: Register adds no setter for either.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_desiredColorSpace(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.desiredColorSpace);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_activeColorSpace(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.activeColorSpace);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_blendWeights(IntPtr L)
		{
			LuaDLL.lua_pushinteger(L, (int)QualitySettings.blendWeights);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int set_blendWeights(IntPtr L)
		{
			QualitySettings.blendWeights = (BlendWeights)LuaDLL.lua_tointeger(L, 1);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int GetQualityLevel(IntPtr L)
		{
			// The index is pushed as a plain integer, unlike currentLevel, which goes through the
			// QualityLevel enum.
			int ret = QualitySettings.GetQualityLevel();

			LuaDLL.lua_pushinteger(L, ret);

			return 1;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int SetQualityLevel(IntPtr L)
		{
			// Argument 1 is the level index and argument 2 the expensive-changes flag. A missing
			// flag reads as false through lua_toboolean.
			int index  = 0;
			
			index = LuaDLL.lua_tointeger(L, 1);
			
			bool applyExpensiveChanges  = false;
			
			applyExpensiveChanges = LuaDLL.lua_toboolean(L, 2);
			QualitySettings.SetQualityLevel(index, applyExpensiveChanges);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int SetQualityLevel_2(IntPtr L)
		{
			// The _2 variants call the overloads without the applyExpensiveChanges parameter. Lua
			// chooses between the two names itself; no argument count is checked here.
			int index  = 0;
			
			index = LuaDLL.lua_tointeger(L, 1);
			QualitySettings.SetQualityLevel(index);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int IncreaseLevel(IntPtr L)
		{
			bool applyExpensiveChanges  = false;
			
			// Argument 1 is the flag, since there is no self; omitting it passes false.
			applyExpensiveChanges = LuaDLL.lua_toboolean(L, 1);
			QualitySettings.IncreaseLevel(applyExpensiveChanges);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int IncreaseLevel_2(IntPtr L)
		{
			QualitySettings.IncreaseLevel();

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int DecreaseLevel(IntPtr L)
		{
			bool applyExpensiveChanges  = false;
			
			// Argument 1 is the flag here as well, and nil or a missing value passes false.
			applyExpensiveChanges = LuaDLL.lua_toboolean(L, 1);
			QualitySettings.DecreaseLevel(applyExpensiveChanges);

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int DecreaseLevel_2(IntPtr L)
		{
			QualitySettings.DecreaseLevel();

			return 0;
		}
		
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		public static int get_isnil(IntPtr L)
		{
			// The userdata pointer in argument 1 is used as a 64-bit key into objs. A missing
			// entry is reported as nil (true).
			IntPtr gcHandle = LuaDLL.lua_touserdata(L, 1);
			QualitySettings ret = null;
			object temp;
			
			if(objs.TryGetValue(gcHandle.ToInt64(), out temp))
			{
				 // The direct cast throws InvalidCastException if the key maps to an object of
				 // another type.
				 ret = (QualitySettings)temp;
				 // Because ret is typed QualitySettings, == null goes through UnityEngine.Object's
				 // equality, which also reports destroyed objects as null.
				 LuaDLL.lua_pushboolean(L, ret == null);
			}
			else
			{
				LuaDLL.lua_pushboolean(L, true);
			}
			
			return 1;
		}
		
		/// <summary>
		/// Same stack discipline as in the other bindings: the method table is built, stored as
		/// mtQualitySettings, wrapped by mtpQualitySettings through __index, and popped, leaving
		/// the stack balanced.
		/// </summary>
		public static void Register(IntPtr L)
		{
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_pushstdcallcfunction(L, get_names);
			LuaDLL.lua_setfield(L, -2, "get_names");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_currentLevel);
			LuaDLL.lua_setfield(L, -2, "get_currentLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_currentLevel);
			LuaDLL.lua_setfield(L, -2, "set_currentLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_pixelLightCount);
			LuaDLL.lua_setfield(L, -2, "get_pixelLightCount");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_pixelLightCount);
			LuaDLL.lua_setfield(L, -2, "set_pixelLightCount");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_shadowProjection);
			LuaDLL.lua_setfield(L, -2, "get_shadowProjection");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_shadowProjection);
			LuaDLL.lua_setfield(L, -2, "set_shadowProjection");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_shadowCascades);
			LuaDLL.lua_setfield(L, -2, "get_shadowCascades");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_shadowCascades);
			LuaDLL.lua_setfield(L, -2, "set_shadowCascades");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_shadowDistance);
			LuaDLL.lua_setfield(L, -2, "get_shadowDistance");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_shadowDistance);
			LuaDLL.lua_setfield(L, -2, "set_shadowDistance");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_masterTextureLimit);
			LuaDLL.lua_setfield(L, -2, "get_masterTextureLimit");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_masterTextureLimit);
			LuaDLL.lua_setfield(L, -2, "set_masterTextureLimit");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_anisotropicFiltering);
			LuaDLL.lua_setfield(L, -2, "get_anisotropicFiltering");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_anisotropicFiltering);
			LuaDLL.lua_setfield(L, -2, "set_anisotropicFiltering");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_lodBias);
			LuaDLL.lua_setfield(L, -2, "get_lodBias");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_lodBias);
			LuaDLL.lua_setfield(L, -2, "set_lodBias");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_maximumLODLevel);
			LuaDLL.lua_setfield(L, -2, "get_maximumLODLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_maximumLODLevel);
			LuaDLL.lua_setfield(L, -2, "set_maximumLODLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_particleRaycastBudget);
			LuaDLL.lua_setfield(L, -2, "get_particleRaycastBudget");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_particleRaycastBudget);
			LuaDLL.lua_setfield(L, -2, "set_particleRaycastBudget");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_softVegetation);
			LuaDLL.lua_setfield(L, -2, "get_softVegetation");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_softVegetation);
			LuaDLL.lua_setfield(L, -2, "set_softVegetation");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_maxQueuedFrames);
			LuaDLL.lua_setfield(L, -2, "get_maxQueuedFrames");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_maxQueuedFrames);
			LuaDLL.lua_setfield(L, -2, "set_maxQueuedFrames");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_vSyncCount);
			LuaDLL.lua_setfield(L, -2, "get_vSyncCount");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_vSyncCount);
			LuaDLL.lua_setfield(L, -2, "set_vSyncCount");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_antiAliasing);
			LuaDLL.lua_setfield(L, -2, "get_antiAliasing");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_antiAliasing);
			LuaDLL.lua_setfield(L, -2, "set_antiAliasing");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_desiredColorSpace);
			LuaDLL.lua_setfield(L, -2, "get_desiredColorSpace");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_activeColorSpace);
			LuaDLL.lua_setfield(L, -2, "get_activeColorSpace");
			
			LuaDLL.lua_pushstdcallcfunction(L, get_blendWeights);
			LuaDLL.lua_setfield(L, -2, "get_blendWeights");
			
			LuaDLL.lua_pushstdcallcfunction(L, set_blendWeights);
			LuaDLL.lua_setfield(L, -2, "set_blendWeights");
			
			LuaDLL.lua_pushstdcallcfunction(L, GetQualityLevel);
			LuaDLL.lua_setfield(L, -2, "GetQualityLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, SetQualityLevel);
			LuaDLL.lua_setfield(L, -2, "SetQualityLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, SetQualityLevel_2);
			LuaDLL.lua_setfield(L, -2, "SetQualityLevel_2");
			
			LuaDLL.lua_pushstdcallcfunction(L, IncreaseLevel);
			LuaDLL.lua_setfield(L, -2, "IncreaseLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, IncreaseLevel_2);
			LuaDLL.lua_setfield(L, -2, "IncreaseLevel_2");
			
			LuaDLL.lua_pushstdcallcfunction(L, DecreaseLevel);
			LuaDLL.lua_setfield(L, -2, "DecreaseLevel");
			
			LuaDLL.lua_pushstdcallcfunction(L, DecreaseLevel_2);
			LuaDLL.lua_setfield(L, -2, "DecreaseLevel_2");
			
			
			// get_isnil is registered here only; it is not part of the QualitySettings API itself.
			LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
			LuaDLL.lua_setfield(L, -2, "get_isnil");
			
			// "unbind" maps to the shared cache-removal callback.
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
			LuaDLL.lua_setfield(L, -2, "unbind");
			
			// The copy is needed because lua_setglobal pops, and the method table is still needed
			// as the __index value below.
			LuaDLL.lua_pushvalue(L, -1);
			LuaDLL.lua_setglobal(L, "mtQualitySettings");
			
			LuaDLL.lua_newtable(L);
			LuaDLL.lua_pushvalue(L, -2);
			LuaDLL.lua_setfield(L, -2, "__index");
			LuaDLL.lua_setglobal(L, "mtpQualitySettings");

			LuaDLL.lua_pop(L, 1);
		}
		
		/// <summary>
		/// Stack trace: [M] after getglobal, then M gets mtpObject as its metatable, then [M,T]
		/// with a new table T carrying name and __gc, then [M,T,U] with a second new table U.
		/// </summary>
		public static void SetMtLink(IntPtr L)
		{
			LuaDLL.lua_getglobal(L, "mtQualitySettings");
			
			// Making mtpObject the metatable of the method table lets keys missing from it be
			// looked up through mtpObject's __index, if it has one like the mtp tables built by
			// Register.
			LuaDLL.lua_getglobal(L, "mtpObject");
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_pushstring(L, "QualitySettings");
			LuaDLL.lua_setfield(L, -2, "name");
			
			LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
			LuaDLL.lua_setfield(L, -2, "__gc");
			
			LuaDLL.lua_newtable(L);
			
			LuaDLL.lua_getglobal(L, "createcstable");
			// Each pushvalue -4 copies M, T and U in turn as the stack grows, so createcstable is
			// called with (M, T, U) and its results are discarded.
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pushvalue(L, -4);
			LuaDLL.lua_pcall(L, 3, 0, 0);
			
			// Pops U and sets it as T's metatable. T becomes the global QualitySettings and the
			// final pop removes M.
			LuaDLL.lua_setmetatable(L, -2);
			
			LuaDLL.lua_setglobal(L, "QualitySettings");
			
			LuaDLL.lua_pop(L, 1);
		}
	}
}
