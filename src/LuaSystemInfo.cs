/*
 * Lets Lua read UnityEngine.SystemInfo. Each get_ wrapper pushes one property as a Lua string,
 * integer or boolean and returns 1, and SupportsRenderTextureFormat takes a format number from
 * slot 1 and pushes the answer. The getters never read their arguments, so they work with or
 * without a self value. Register collects every wrapper, plus an "unbind" entry, into one member
 * table kept as global mtSystemInfo, and creates global mtpSystemInfo with __index pointing at it.
 * SetMtLink later reads mtSystemInfo back to publish the global SystemInfo, so it must follow
 * Register on the same Lua state.
 */
namespace LuaInterface
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using LuaInterface;
    using Object = UnityEngine.Object;
    using Type = System.Type;
    using Array = System.Array;

    /// <summary>
    /// Has only static members; the class serves as a container for the Lua callbacks and the code
    /// that registers them.
    /// </summary>
    public class LuaSystemInfo
    {
        /// <summary>
        /// Aliases the single LuaStatic.objs dictionary, the same instance every wrapper class here
        /// refers to; nothing in this class reads it.
        /// </summary>
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// The attribute marks the static method as callable from native Lua code, which
        /// ahead-of-time builds such as IL2CPP require for a method passed as a C function pointer.
        /// The returned int is the number of values pushed as results, so 1 means Lua receives the
        /// single pushed string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_operatingSystem( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.operatingSystem );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_processorType( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.processorType );
            return 1;
        }

        /// <summary>
        /// Integer properties go out through lua_pushinteger, which holds any int value unchanged,
        /// so a count such as 8 arrives in Lua as the number 8.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_processorCount( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.processorCount );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_systemMemorySize( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.systemMemorySize );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsMemorySize( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.graphicsMemorySize );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsDeviceName( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.graphicsDeviceName );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsDeviceVendor( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.graphicsDeviceVendor );
            return 1;
        }

        /// <summary>
        /// The device and vendor identifiers are plain ints, so Lua gets them as decimal numbers;
        /// any hex display has to be formatted on the Lua side.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsDeviceID( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.graphicsDeviceID );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsDeviceVendorID( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.graphicsDeviceVendorID );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsDeviceVersion( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.graphicsDeviceVersion );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsShaderLevel( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.graphicsShaderLevel );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_graphicsPixelFillrate( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.graphicsPixelFillrate );
            return 1;
        }

        /// <summary>
        /// Boolean properties use lua_pushboolean, so Lua sees true or false rather than 1 or 0 and
        /// can test them directly in an if.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsShadows( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsShadows );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsRenderTextures( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsRenderTextures );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsRenderToCubemap( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsRenderToCubemap );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsImageEffects( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsImageEffects );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supports3DTextures( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supports3DTextures );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsComputeShaders( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsComputeShaders );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsInstancing( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsInstancing );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsSparseTextures( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsSparseTextures );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportedRenderTargetCount( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.supportedRenderTargetCount );
            return 1;
        }

        /// <summary>
        /// Unlike the supports* flags around it, this value is pushed as an integer. Lua treats 0
        /// as true, so Lua code must compare the value with 0 rather than test it directly.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsStencil( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.supportsStencil );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsVertexPrograms( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsVertexPrograms );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_npotSupport( IntPtr L )
        {
            // The enum is cast to its underlying int, so Lua receives the numeric member value and
            // must compare it against numbers, not names.
            LuaDLL.lua_pushinteger( L, (int)UnityEngine.SystemInfo.npotSupport );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deviceUniqueIdentifier( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.deviceUniqueIdentifier );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deviceName( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.deviceName );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deviceModel( IntPtr L )
        {
            LuaDLL.lua_pushstring( L, UnityEngine.SystemInfo.deviceModel );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsAccelerometer( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsAccelerometer );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsGyroscope( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsGyroscope );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsLocationService( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsLocationService );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_supportsVibration( IntPtr L )
        {
            LuaDLL.lua_pushboolean( L, UnityEngine.SystemInfo.supportsVibration );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_deviceType( IntPtr L )
        {
            // Same enum-to-int conversion as get_npotSupport; Lua compares the result against
            // numeric device type values.
            LuaDLL.lua_pushinteger( L, (int)UnityEngine.SystemInfo.deviceType );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_maxTextureSize( IntPtr L )
        {
            LuaDLL.lua_pushinteger( L, UnityEngine.SystemInfo.maxTextureSize );
            return 1;
        }

        /// <summary>
        /// The only wrapper here that reads an argument: it takes the format's numeric enum value
        /// from slot 1 and pushes one boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SupportsRenderTextureFormat( IntPtr L )
        {
            UnityEngine.RenderTextureFormat arg0 = default( UnityEngine.RenderTextureFormat );
            // The number is cast to RenderTextureFormat without a range check, so any integer
            // becomes a format value; a missing or non-number argument reads as 0 through
            // lua_tointeger.
            arg0 = (UnityEngine.RenderTextureFormat)LuaDLL.lua_tointeger( L, 1 );
            Boolean __ret = UnityEngine.SystemInfo.SupportsRenderTextureFormat( arg0 );
            LuaDLL.lua_pushboolean( L, __ret );
            return 1;
        }
        /// <summary>
        /// Builds the member table and fills it one entry at a time. Each lua_pushstdcallcfunction
        /// puts a wrapper on top, which leaves the table at -2; lua_setfield then stores the
        /// wrapper under its key and pops it, bringing the table back to -1. The keys match the
        /// method names, so Lua looks up "get_deviceName" to get the device name. The stack has the
        /// same height on return as on entry.
        /// </summary>
        public static void Register( IntPtr L )
        {
            LuaDLL.lua_newtable( L );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_operatingSystem );
            LuaDLL.lua_setfield( L, -2, "get_operatingSystem" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_processorType );
            LuaDLL.lua_setfield( L, -2, "get_processorType" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_processorCount );
            LuaDLL.lua_setfield( L, -2, "get_processorCount" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_systemMemorySize );
            LuaDLL.lua_setfield( L, -2, "get_systemMemorySize" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsMemorySize );
            LuaDLL.lua_setfield( L, -2, "get_graphicsMemorySize" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsDeviceName );
            LuaDLL.lua_setfield( L, -2, "get_graphicsDeviceName" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsDeviceVendor );
            LuaDLL.lua_setfield( L, -2, "get_graphicsDeviceVendor" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsDeviceID );
            LuaDLL.lua_setfield( L, -2, "get_graphicsDeviceID" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsDeviceVendorID );
            LuaDLL.lua_setfield( L, -2, "get_graphicsDeviceVendorID" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsDeviceVersion );
            LuaDLL.lua_setfield( L, -2, "get_graphicsDeviceVersion" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsShaderLevel );
            LuaDLL.lua_setfield( L, -2, "get_graphicsShaderLevel" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_graphicsPixelFillrate );
            LuaDLL.lua_setfield( L, -2, "get_graphicsPixelFillrate" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsShadows );
            LuaDLL.lua_setfield( L, -2, "get_supportsShadows" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsRenderTextures );
            LuaDLL.lua_setfield( L, -2, "get_supportsRenderTextures" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsRenderToCubemap );
            LuaDLL.lua_setfield( L, -2, "get_supportsRenderToCubemap" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsImageEffects );
            LuaDLL.lua_setfield( L, -2, "get_supportsImageEffects" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supports3DTextures );
            LuaDLL.lua_setfield( L, -2, "get_supports3DTextures" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsComputeShaders );
            LuaDLL.lua_setfield( L, -2, "get_supportsComputeShaders" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsInstancing );
            LuaDLL.lua_setfield( L, -2, "get_supportsInstancing" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsSparseTextures );
            LuaDLL.lua_setfield( L, -2, "get_supportsSparseTextures" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportedRenderTargetCount );
            LuaDLL.lua_setfield( L, -2, "get_supportedRenderTargetCount" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsStencil );
            LuaDLL.lua_setfield( L, -2, "get_supportsStencil" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsVertexPrograms );
            LuaDLL.lua_setfield( L, -2, "get_supportsVertexPrograms" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_npotSupport );
            LuaDLL.lua_setfield( L, -2, "get_npotSupport" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_deviceUniqueIdentifier );
            LuaDLL.lua_setfield( L, -2, "get_deviceUniqueIdentifier" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_deviceName );
            LuaDLL.lua_setfield( L, -2, "get_deviceName" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_deviceModel );
            LuaDLL.lua_setfield( L, -2, "get_deviceModel" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsAccelerometer );
            LuaDLL.lua_setfield( L, -2, "get_supportsAccelerometer" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsGyroscope );
            LuaDLL.lua_setfield( L, -2, "get_supportsGyroscope" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsLocationService );
            LuaDLL.lua_setfield( L, -2, "get_supportsLocationService" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_supportsVibration );
            LuaDLL.lua_setfield( L, -2, "get_supportsVibration" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_deviceType );
            LuaDLL.lua_setfield( L, -2, "get_deviceType" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_maxTextureSize );
            LuaDLL.lua_setfield( L, -2, "get_maxTextureSize" );
            

            // Registered like the getters, but this wrapper reads slot 1, so Lua must call it with
            // a dot and the format number first; called with a colon, slot 1 would be the table
            // itself and would read as 0.
            LuaDLL.lua_pushstdcallcfunction(L, SupportsRenderTextureFormat);
            LuaDLL.lua_setfield( L, -2, "SupportsRenderTextureFormat" );


            // Every member table in these wrappers also gets an "unbind" entry pointing at
            // LuaStatic.removeGameObjectFrameCache.
            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.removeGameObjectFrameCache );
            LuaDLL.lua_setfield( L, -2, "unbind" );
            // With member table T at -1, the copy lets setglobal consume one reference while T
            // stays on the stack, so mtSystemInfo = T. A new table P then gets P.__index = T and
            // becomes mtpSystemInfo, and the final pop removes T.
            LuaDLL.lua_pushvalue( L, -1 );
            LuaDLL.lua_setglobal( L, "mtSystemInfo" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushvalue( L, -2 );
            LuaDLL.lua_setfield( L, -2, "__index" );
            LuaDLL.lua_setglobal( L, "mtpSystemInfo" );
            LuaDLL.lua_pop( L, 1 );
        }

        /// <summary>
        /// Needs the globals mtSystemInfo, set by Register, and createcstable. The resulting global
        /// SystemInfo is a table named "SystemInfo" whose metatable is the table that was passed to
        /// createcstable together with the member table.
        /// </summary>
        public static void SetMtLink( IntPtr L )
        {
            // Stack trace from an empty stack: this gives [T], where T is the member table. The
            // newtable and the two setfield calls then give [T, M], with M.name = "SystemInfo" and
            // M.__gc = LuaStatic.GameObjectGC.
            LuaDLL.lua_getglobal( L, "mtSystemInfo" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushstring( L, "SystemInfo" );
            LuaDLL.lua_setfield( L, -2, "name" );
            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.GameObjectGC );
            LuaDLL.lua_setfield( L, -2, "__gc" );
            // The newtable adds C and the getglobal adds the createcstable function f, giving [T,
            // M, C, f].
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_getglobal( L, "createcstable" );
            // Each pushvalue(-4) copies the value four slots below the top. Each push moves the
            // top up by one, so the three copies are T, then M, then C, and the call below is f(T,
            // M, C).
            LuaDLL.lua_pushvalue( L, -4 );
            LuaDLL.lua_pushvalue( L, -4 );
            LuaDLL.lua_pushvalue( L, -4 );
            // Three arguments and zero results, so after a successful call the stack is back to
            // [T, M, C].
            LuaDLL.lua_pcall( L, 3, 0, 0 );
            // Pops C and makes it M's metatable, leaving [T, M].
            LuaDLL.lua_setmetatable( L, -2 );
            // Pops M into the global SystemInfo, leaving [T], which the pop below removes.
            LuaDLL.lua_setglobal( L, "SystemInfo" );
            LuaDLL.lua_pop( L, 1 );
        }
    }
}
