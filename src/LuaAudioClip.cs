/*
 * Exposes read-only AudioClip properties to Lua; each getter takes the clip as its first argument
 * and resolves it through Funcs.GetObj. When the clip is missing, of another type or destroyed,
 * the getter raises a Lua error with a traceback. get_isnil instead looks the userdata address up
 * in the shared objs dictionary and reports true when there is no entry or the stored clip
 * compares equal to null. Register and SetMtLink publish the tables in the same two steps as the
 * Application binding. SetMtLink also gives mtAudioClip the global mtpObject as its metatable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

using Object = System.Object;

namespace LuaInterface
{

public class LuaAudioClip
{
    /// <summary>
    /// Shared reference to LuaStatic.objs, which get_isnil reads by userdata address.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_channels(IntPtr L)
    {

        // as yields null for a non-AudioClip, and Unity's overloaded == treats a destroyed clip as
        // null, so both cases fall into the error branch below.
        AudioClip go = Funcs.GetObj(L, 1) as AudioClip;

        if (go == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            // lua_error raises the error on the Lua side and does not return, so the return that
            // follows is not reached in normal flow.
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, go.channels);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_frequency(IntPtr L)
    {

        AudioClip go = Funcs.GetObj(L, 1) as AudioClip;

        if (go == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, go.frequency);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isReadyToPlay(IntPtr L)
    {

        AudioClip go = Funcs.GetObj(L, 1) as AudioClip;

        if (go == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushboolean(L, go.isReadyToPlay);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_length(IntPtr L)
    {

        AudioClip go = Funcs.GetObj(L, 1) as AudioClip;

        if (go == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        // length is a float and is pushed as a Lua number, unlike the integer properties around
        // it.
        LuaDLL.lua_pushnumber(L, go.length);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_samples(IntPtr L)
    {

        AudioClip go = Funcs.GetObj(L, 1) as AudioClip;

        if (go == null)
        {
            LuaStatic.traceback(L, "nullobj call");
            LuaDLL.lua_error(L);
            return 1;
        }
        LuaDLL.lua_pushinteger(L, go.samples);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isnil(IntPtr L)
    {
        // The key is the userdata's address converted to long, the same form objs is keyed by.
        IntPtr ptr = LuaDLL.lua_touserdata(L, 1);
        AudioClip go = null;
        Object tmp;
        if (objs.TryGetValue(ptr.ToInt64(), out tmp))
        {
            // Unity's == reports true for a destroyed clip as well as for a stored null, so both
            // read as nil in Lua.
            go = (AudioClip)tmp;
            LuaDLL.lua_pushboolean(L, go == null);
        }
        else
        {
            // A userdata with no entry in objs is reported as nil too.
            LuaDLL.lua_pushboolean(L, true);
        }
        return 1;
    }

    public static void Register(IntPtr L)
    {
        LuaDLL.lua_newtable(L);

        LuaDLL.lua_pushstdcallcfunction(L, get_channels);
        LuaDLL.lua_setfield(L, -2, "get_channels");

        LuaDLL.lua_pushstdcallcfunction(L, get_frequency);
        LuaDLL.lua_setfield(L, -2, "get_frequency");

        LuaDLL.lua_pushstdcallcfunction(L, get_isReadyToPlay);
        LuaDLL.lua_setfield(L, -2, "get_isReadyToPlay");

        LuaDLL.lua_pushstdcallcfunction(L, get_length);
        LuaDLL.lua_setfield(L, -2, "get_length");

        LuaDLL.lua_pushstdcallcfunction(L, get_samples);
        LuaDLL.lua_setfield(L, -2, "get_samples");

        LuaDLL.lua_pushstdcallcfunction(L, get_isnil);
        LuaDLL.lua_setfield(L, -2, "get_isnil");

        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
        LuaDLL.lua_setfield(L, -2, "unbind");
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtAudioClip");


        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");


        LuaDLL.lua_setglobal(L, "mtpAudioClip");

        LuaDLL.lua_pop(L, 1);
    }

    public static void SetMtLink(IntPtr L)
    {

        LuaDLL.lua_getglobal(L, "mtAudioClip");
        // Gives mtAudioClip the mtpObject table as its metatable, so lookups of names this class
        // lacks go through mtpObject; this requires that mtpObject has already been published as a
        // global.
        LuaDLL.lua_getglobal(L, "mtpObject");
        LuaDLL.lua_setmetatable(L, -2);
        //metatable:
        LuaDLL.lua_newtable(L);
        //set name
        LuaDLL.lua_pushstring(L, "AudioClip");
        LuaDLL.lua_setfield(L, -2, "name");
        //set __gc
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");

        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        //push 3 func
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0);

        LuaDLL.lua_setmetatable(L, -2);

        LuaDLL.lua_setglobal(L, "AudioClip");

        LuaDLL.lua_pop(L, 1);

    }


}

}
