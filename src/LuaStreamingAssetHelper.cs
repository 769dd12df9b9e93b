/*
 * Lets Lua call three static StreamingAssetHelper methods. Each wrapper reads its string argument
 * from stack slot 1, forwards it, and pushes back any string result. Register builds a member
 * table holding the wrappers, stores it as global mtStreamingAssetHelper, and also creates global
 * mtpStreamingAssetHelper whose __index points at that table. SetMtLink reads
 * mtStreamingAssetHelper back, so Register must run first on the same Lua state. SetMtLink then
 * publishes global StreamingAssetHelper through createcstable, which must already be defined as a
 * global.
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

    public class LuaStreamingAssetHelper
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Returns 0 because nothing is pushed back to Lua, and any Lua arguments after the first
        /// are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int SetDebugBaseDir( IntPtr L )
        {
            String arg0 = default( String );
            arg0 = LuaDLL.lua_tostring( L, 1 );
            StreamingAssetHelper.SetDebugBaseDir( arg0 );
            return 0;
        }

        /// <summary>
        /// Returns 1 because the string from MakePath is the single value left on top of the stack
        /// as the result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int MakePath( IntPtr L )
        {
            String arg0 = default( String );
            arg0 = LuaDLL.lua_tostring( L, 1 );
            String __ret = StreamingAssetHelper.MakePath( arg0 );
            LuaDLL.lua_pushstring( L, __ret );
            return 1;
        }

        /// <summary>
        /// Same shape as MakePath: one string in from slot 1, and the file text pushed back as the
        /// one result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int ReadFileText( IntPtr L )
        {
            String arg0 = default( String );
            arg0 = LuaDLL.lua_tostring( L, 1 );
            String __ret = StreamingAssetHelper.ReadFileText( arg0 );
            LuaDLL.lua_pushstring( L, __ret );
            return 1;
        }
        /// <summary>
        /// Leaves the stack as it found it: the member table is pushed once, referenced from the
        /// two globals, and popped at the end.
        /// </summary>
        public static void Register( IntPtr L )
        {
            LuaDLL.lua_newtable( L );

            LuaDLL.lua_pushstdcallcfunction(L, SetDebugBaseDir);
            LuaDLL.lua_setfield( L, -2, "SetDebugBaseDir" );


            LuaDLL.lua_pushstdcallcfunction(L, MakePath);
            LuaDLL.lua_setfield( L, -2, "MakePath" );


            LuaDLL.lua_pushstdcallcfunction(L, ReadFileText);
            LuaDLL.lua_setfield( L, -2, "ReadFileText" );


            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.removeGameObjectFrameCache );
            LuaDLL.lua_setfield( L, -2, "unbind" );
            LuaDLL.lua_pushvalue( L, -1 );
            LuaDLL.lua_setglobal( L, "mtStreamingAssetHelper" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushvalue( L, -2 );
            LuaDLL.lua_setfield( L, -2, "__index" );
            LuaDLL.lua_setglobal( L, "mtpStreamingAssetHelper" );
            LuaDLL.lua_pop( L, 1 );
        }

        /// <summary>
        /// Builds a table named "StreamingAssetHelper" with LuaStatic.GameObjectGC as its __gc
        /// handler and gives it a metatable that is passed to createcstable together with the
        /// member table. It then stores that table as the global StreamingAssetHelper.
        /// </summary>
        public static void SetMtLink( IntPtr L )
        {
            LuaDLL.lua_getglobal( L, "mtStreamingAssetHelper" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushstring( L, "StreamingAssetHelper" );
            LuaDLL.lua_setfield( L, -2, "name" );
            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.GameObjectGC );
            LuaDLL.lua_setfield( L, -2, "__gc" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_getglobal( L, "createcstable" );
            LuaDLL.lua_pushvalue( L, -4 );
            LuaDLL.lua_pushvalue( L, -4 );
            LuaDLL.lua_pushvalue( L, -4 );
            LuaDLL.lua_pcall( L, 3, 0, 0 );
            LuaDLL.lua_setmetatable( L, -2 );
            LuaDLL.lua_setglobal( L, "StreamingAssetHelper" );
            LuaDLL.lua_pop( L, 1 );
        }
    }
}
