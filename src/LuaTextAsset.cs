/*
 * Wraps UnityEngine.TextAsset for Lua. get_bytes and get_text read the asset passed in slot 1, and
 * get_isnil reports whether a userdata still maps to a live asset. Register stores the member
 * table as mtTextAsset and, as the __index of a new table, as mtpTextAsset. SetMtLink differs from
 * the plainer wrappers by first making mtpObject the metatable of mtTextAsset, so keys missing
 * here are looked up through that table's __index when it has one. mtpObject must therefore
 * already be set when SetMtLink runs.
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

    public class LuaTextAsset
    {
        public static readonly Dictionary<long, object> objs = LuaStatic.objs;

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_bytes( IntPtr L )
        {
            // The as-cast yields null both when Funcs.GetObj finds nothing and when the object is
            // not a TextAsset. Either case calls LuaStatic.traceback with "nullobj call" and then
            // raises the value on top of the stack as a Lua error.
            UnityEngine.TextAsset t = Funcs.GetObj( L, 1 ) as UnityEngine.TextAsset;
            if ( t == null ) {
                LuaStatic.traceback(L, "nullobj call");
                LuaDLL.lua_error( L );
                return 1;
            }

            // The array is wrapped in a ByteArray and handed to Lua as a "ByteArray" object. A
            // null array also goes through addGameObject2Lua, with an empty type name, rather than
            // returning without a value.
            if ( t.bytes != null ) {
                ByteArray ba = new ByteArray( t.bytes );
                LuaStatic.addGameObject2Lua( L, ba, "ByteArray" );
            } else {
                LuaStatic.addGameObject2Lua( L, null, string.Empty );
            }
            
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_text( IntPtr L )
        {
            // Same null and wrong-type handling as get_bytes before the text is pushed as a
            // string.
            UnityEngine.TextAsset t = Funcs.GetObj( L, 1 ) as UnityEngine.TextAsset;
            if ( t == null ) {
                LuaStatic.traceback( L, "nullobj call" );
                LuaDLL.lua_error( L );
                return 1;
            }
            LuaDLL.lua_pushstring( L, t.text );
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int get_isnil(IntPtr L)
        {
            // The lookup key is the userdata's own address converted to a long, not anything
            // stored inside it. An address missing from objs is reported as nil, that is, true.
            IntPtr ptr = LuaDLL.lua_touserdata( L, 1 );
            TextAsset val = null;
            object v;
            if ( objs.TryGetValue( ptr.ToInt64( ), out v )) {
                // A stored object that is not a TextAsset makes this cast throw.
                val = (TextAsset)v;
                // Unity's overloaded == also reports a destroyed asset as null.
                LuaDLL.lua_pushboolean( L, val == null );
            } else {
                LuaDLL.lua_pushboolean( L, true );

            }
            return 1;
        }

        public static void Register( IntPtr L )
        {
            LuaDLL.lua_newtable( L );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_bytes );
            LuaDLL.lua_setfield( L, -2, "get_bytes" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_text );
            LuaDLL.lua_setfield( L, -2, "get_text" );
            
            LuaDLL.lua_pushstdcallcfunction( L, get_isnil );
            LuaDLL.lua_setfield( L, -2, ("get_isnil")); 


            LuaDLL.lua_pushstdcallcfunction( L, LuaStatic.removeGameObjectFrameCache );
            LuaDLL.lua_setfield( L, -2, "unbind" );
            LuaDLL.lua_pushvalue( L, -1 );
            LuaDLL.lua_setglobal( L, "mtTextAsset" );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushvalue( L, -2 );
            LuaDLL.lua_setfield( L, -2, "__index" );
            LuaDLL.lua_setglobal( L, "mtpTextAsset" );
            LuaDLL.lua_pop( L, 1 );
        }

        public static void SetMtLink( IntPtr L )
        {
            LuaDLL.lua_getglobal( L, "mtTextAsset" );
            // Pops mtpObject and installs it as the metatable of mtTextAsset, leaving [T]. The
            // remaining steps build, link and publish the global table in the same way as the
            // other SetMtLink methods.
            LuaDLL.lua_getglobal( L, "mtpObject" );
            LuaDLL.lua_setmetatable( L, -2 );
            LuaDLL.lua_newtable( L );
            LuaDLL.lua_pushstring( L, "TextAsset" );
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

            LuaDLL.lua_setglobal( L, "TextAsset" );
            LuaDLL.lua_pop( L, 1 );
        }
    }
}
