/*
 * Lets Lua call TaskInterface's Init and its two OnCmd handlers, each of which takes a
 * BinaryReader that Lua holds as a wrapped object. The handler wrappers convert Lua's first
 * argument into that reader, call through, and return no values to Lua. Register stores the member
 * table as mtTaskInterface and, as the __index of a new table, as mtpTaskInterface. SetMtLink,
 * which must run after Register, builds the global TaskInterface through createcstable.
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

    public class LuaTaskInterface
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        /// <summary>
        /// Ignores any Lua arguments and returns 0 results.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int Init( IntPtr L )
        {
            TaskInterface.Init();
            return 0;
        }

        /// <summary>
        /// A Lua nil becomes a null reader. Otherwise the object from Funcs.GetObj is cast
        /// directly, so a null result stays null, but an object of another type throws
        /// InvalidCastException instead of reaching the handler.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OnCmd_TaskData( IntPtr L )
        {
            System.IO.BinaryReader arg0 = default( System.IO.BinaryReader );
            if ( !LuaDLL.lua_isnil( L, 1 ) ) {
                arg0 = (System.IO.BinaryReader)Funcs.GetObj( L, 1 );
            } else {
                arg0 = null;
            }
            TaskInterface.OnCmd_TaskData( arg0 );
            return 0;
        }

        /// <summary>
        /// Same argument conversion as OnCmd_TaskData, with the reader forwarded to
        /// OnCmd_HostTaskData instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int OnCmd_HostTaskData( IntPtr L )
        {
            System.IO.BinaryReader arg0 = default( System.IO.BinaryReader );
            if ( !LuaDLL.lua_isnil( L, 1 ) ) {
                arg0 = (System.IO.BinaryReader)Funcs.GetObj( L, 1 );
            } else {
                arg0 = null;
            }
            TaskInterface.OnCmd_HostTaskData( arg0 );
            return 0;
        }
        /// <summary>
        /// Same table layout as the other wrappers: three entries plus "unbind", then the mt and
        /// mtp globals, with the stack restored at the end.
        /// </summary>
        public static void Register( IntPtr L )
        {
            LuaDLL.lua_newtable( L );

            LuaDLL.lua_pushstdcallcfunction(L, Init);
            LuaDLL.lua_setfield( L, -2, "Init" );


            LuaDLL.lua_pushstdcallcfunction(L, OnCmd_TaskData);
            LuaDLL.lua_setfield( L, -2, "OnCmd_TaskData" );


            LuaDLL.lua_pushstdcallcfunction(L, OnCmd_HostTaskData);
            LuaDLL.lua_setfield( L, -2, "OnCmd_HostTaskData" );


            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.removeGameObjectFrameCache );
            LuaDLL.lua_setfield( L, -2, "unbind" );
            LuaDLL.lua_pushvalue( L, -1 );
            LuaDLL.lua_setglobal( L, "mtTaskInterface" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushvalue( L, -2 );
            LuaDLL.lua_setfield( L, -2, "__index" );
            LuaDLL.lua_setglobal( L, "mtpTaskInterface" );
            LuaDLL.lua_pop( L, 1 );
        }

        public static void SetMtLink( IntPtr L )
        {
            LuaDLL.lua_getglobal( L, "mtTaskInterface" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushstring( L, "TaskInterface" );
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
            LuaDLL.lua_setglobal( L, "TaskInterface" );
            LuaDLL.lua_pop( L, 1 );
        }
    }
}
