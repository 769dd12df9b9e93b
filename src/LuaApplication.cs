/*
 * Exposes UnityEngine.Application's static properties and methods to Lua as C-callable functions.
 * Each one reads its arguments from the Lua stack, pushes its results and returns how many it
 * pushed. Register must run first: it gathers every function into one table, publishes it as the
 * global mtApplication, and publishes mtpApplication, a table whose __index points at that
 * function table. SetMtLink then reads mtApplication back and builds a table named "Application"
 * with a __gc handler. It calls the Lua global createcstable with the function table, that table
 * and a fresh third table, then installs the named table, with the third one as its metatable, as
 * the global Application.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

using Object = System.Object;

namespace LuaInterface
{

public class LuaApplication
{
    /// <summary>
    /// Holds the same dictionary instance as LuaStatic.objs, not a copy, so entries added through
    /// LuaStatic are visible here; LuaAudioClip.get_isnil shows that its keys are userdata
    /// addresses converted to long.
    /// </summary>
    public static readonly Dictionary<long, object> objs = LuaStatic.objs;
    /// <summary>
    /// Every binding follows the Lua C function convention: arguments are read from stack slots
    /// starting at 1, and the return value is the number of results pushed. Getters like this one
    /// push one value and return 1, while setters and void calls return 0. The attribute marks the
    /// method so it can be handed to native code as a LuaCSFunction callback.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_absoluteURL(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.absoluteURL);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_backgroundLoadingPriority(IntPtr L)
    {

        // Enum-typed properties reach Lua as their underlying integer, so Lua sees a number rather
        // than a member name; the setter below turns it back into an enum with a plain cast.
        LuaDLL.lua_pushinteger(L, (int)Application.backgroundLoadingPriority);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_backgroundLoadingPriority(IntPtr L)
    {

        // lua_tointeger yields 0 when the first argument is not a number or numeric string, and C#
        // enum casts do no range check, so passing 99 stores a ThreadPriority value that has no
        // named member.
        Application.backgroundLoadingPriority = (ThreadPriority)LuaDLL.lua_tointeger(L, 1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_dataPath(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.dataPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_genuine(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.genuine);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_genuineCheckAvailable(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.genuineCheckAvailable);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_internetReachability(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, (int)Application.internetReachability);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isEditor(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.isEditor);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isLoadingLevel(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.isLoadingLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isPlaying(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.isPlaying);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_isWebPlayer(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.isWebPlayer);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_levelCount(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, Application.levelCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_loadedLevel(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, Application.loadedLevel);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_loadedLevelName(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.loadedLevelName);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_persistentDataPath(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.persistentDataPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_platform(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, (int)Application.platform);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_runInBackground(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.runInBackground);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_runInBackground(IntPtr L)
    {

        // lua_toboolean follows Lua truthiness: only nil and false give false, so passing the
        // number 0 turns runInBackground on.
        Application.runInBackground = LuaDLL.lua_toboolean(L, 1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_srcValue(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.srcValue);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_streamedBytes(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, Application.streamedBytes);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_streamingAssetsPath(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.streamingAssetsPath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_systemLanguage(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, (int)Application.systemLanguage);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_targetFrameRate(IntPtr L)
    {

        LuaDLL.lua_pushinteger(L, Application.targetFrameRate);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_targetFrameRate(IntPtr L)
    {

        // A missing or non-numeric argument reads as 0, and that 0 is what gets stored as the
        // target frame rate.
        Application.targetFrameRate = LuaDLL.lua_tointeger(L, 1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_temporaryCachePath(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.temporaryCachePath);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_unityVersion(IntPtr L)
    {

        LuaDLL.lua_pushstring(L, Application.unityVersion);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_webSecurityEnabled(IntPtr L)
    {

        LuaDLL.lua_pushboolean(L, Application.webSecurityEnabled);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CancelQuit(IntPtr L)
    {

        Application.CancelQuit();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CanStreamedLevelBeLoaded(IntPtr L)
    {

        String levelName = null;

        // lua_tostring also converts a numeric argument to its string form, so
        // CanStreamedLevelBeLoaded(3) asks about a level named "3".
        levelName = LuaDLL.lua_tostring(L, 1);
        bool __retCount = Application.CanStreamedLevelBeLoaded(levelName);

        LuaDLL.lua_pushboolean(L, __retCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CaptureScreenshot(IntPtr L)
    {

        String filename = null;

        filename = LuaDLL.lua_tostring(L, 1);
        Application.CaptureScreenshot(filename);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetStreamProgressForLevel(IntPtr L)
    {

        String levelName = null;

        levelName = LuaDLL.lua_tostring(L, 1);
        float __retCount = Application.GetStreamProgressForLevel(levelName);

        // The float progress is widened to a Lua number.
        LuaDLL.lua_pushnumber(L, __retCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasProLicense(IntPtr L)
    {

        bool __retCount = Application.HasProLicense();

        LuaDLL.lua_pushboolean(L, __retCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int HasUserAuthorization(IntPtr L)
    {

        UserAuthorization authorizationType = 0;

        // The integer from Lua is cast straight to UserAuthorization, so callers pass the enum's
        // numeric value rather than a name.
        authorizationType = (UserAuthorization)LuaDLL.lua_tointeger(L, 1);
        bool __retCount = Application.HasUserAuthorization(authorizationType);

        LuaDLL.lua_pushboolean(L, __retCount);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevel(IntPtr L)
    {

        String levelName = null;

        levelName = LuaDLL.lua_tostring(L, 1);
        Application.LoadLevel(levelName);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevelAdditive(IntPtr L)
    {

        String levelName = null;

        levelName = LuaDLL.lua_tostring(L, 1);
        Application.LoadLevelAdditive(levelName);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevelAdditiveAsync(IntPtr L)
    {

        String levelName = null;

        levelName = LuaDLL.lua_tostring(L, 1);
        AsyncOperation __retObj = Application.LoadLevelAdditiveAsync(levelName);

        // The registration name defaults to the runtime type name of the returned operation, and
        // to an empty string when there is none.
        String reg = __retObj == null ? String.Empty : __retObj.GetType().Name;
        // A second argument overrides the name; lua_isstring is also true for numbers, so passing
        // 5 yields the name "5".
        if (LuaDLL.lua_isstring(L, 2))
        {
            reg = LuaDLL.lua_tostring(L, 2);
        }
        // Both branches rely on addGameObject2Lua leaving exactly one value on the stack, which
        // matches the 1 returned below; a null operation is passed on with an empty name, even if
        // a second argument was given.
        if (__retObj == null)
        {
            LuaStatic.addGameObject2Lua(L, null, String.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, __retObj, reg);
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LoadLevelAsync(IntPtr L)
    {

        String levelName = null;

        levelName = LuaDLL.lua_tostring(L, 1);
        // Same naming and hand-off flow as LoadLevelAdditiveAsync, differing only in the
        // Application call.
        AsyncOperation __retObj = Application.LoadLevelAsync(levelName);

        String reg = __retObj == null ? String.Empty : __retObj.GetType().Name;
        if (LuaDLL.lua_isstring(L, 2))
        {
            reg = LuaDLL.lua_tostring(L, 2);
        }
        if (__retObj == null)
        {
            LuaStatic.addGameObject2Lua(L, null, String.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, __retObj, reg);
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int OpenURL(IntPtr L)
    {

        String url = null;

        url = LuaDLL.lua_tostring(L, 1);
        Application.OpenURL(url);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Quit(IntPtr L)
    {

        Application.Quit();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RequestUserAuthorization(IntPtr L)
    {

        UserAuthorization mode = 0;

        mode = (UserAuthorization)LuaDLL.lua_tointeger(L, 1);
        // The mode is read as an integer, as in HasUserAuthorization, and the returned operation
        // reaches Lua by the same naming rule as the level loaders.
        AsyncOperation __retObj = Application.RequestUserAuthorization(mode);

        String reg = __retObj == null ? String.Empty : __retObj.GetType().Name;
        if (LuaDLL.lua_isstring(L, 2))
        {
            reg = LuaDLL.lua_tostring(L, 2);
        }
        if (__retObj == null)
        {
            LuaStatic.addGameObject2Lua(L, null, String.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, __retObj, reg);
        }

        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Creates the function table. Each setfield below targets index -2, which is this table
        // sitting just under the pushed function, and pops that function, so the table stays on
        // top throughout.
        LuaDLL.lua_newtable(L);

        LuaDLL.lua_pushstdcallcfunction(L, get_absoluteURL);
        LuaDLL.lua_setfield(L, -2, "get_absoluteURL");

        LuaDLL.lua_pushstdcallcfunction(L, get_backgroundLoadingPriority);
        LuaDLL.lua_setfield(L, -2, "get_backgroundLoadingPriority");

        LuaDLL.lua_pushstdcallcfunction(L, set_backgroundLoadingPriority);
        LuaDLL.lua_setfield(L, -2, "set_backgroundLoadingPriority");

        LuaDLL.lua_pushstdcallcfunction(L, get_dataPath);
        LuaDLL.lua_setfield(L, -2, "get_dataPath");

        LuaDLL.lua_pushstdcallcfunction(L, get_genuine);
        LuaDLL.lua_setfield(L, -2, "get_genuine");

        LuaDLL.lua_pushstdcallcfunction(L, get_genuineCheckAvailable);
        LuaDLL.lua_setfield(L, -2, "get_genuineCheckAvailable");

        LuaDLL.lua_pushstdcallcfunction(L, get_internetReachability);
        LuaDLL.lua_setfield(L, -2, "get_internetReachability");

        LuaDLL.lua_pushstdcallcfunction(L, get_isEditor);
        LuaDLL.lua_setfield(L, -2, "get_isEditor");

        LuaDLL.lua_pushstdcallcfunction(L, get_isLoadingLevel);
        LuaDLL.lua_setfield(L, -2, "get_isLoadingLevel");

        LuaDLL.lua_pushstdcallcfunction(L, get_isPlaying);
        LuaDLL.lua_setfield(L, -2, "get_isPlaying");

        LuaDLL.lua_pushstdcallcfunction(L, get_isWebPlayer);
        LuaDLL.lua_setfield(L, -2, "get_isWebPlayer");

        LuaDLL.lua_pushstdcallcfunction(L, get_levelCount);
        LuaDLL.lua_setfield(L, -2, "get_levelCount");

        LuaDLL.lua_pushstdcallcfunction(L, get_loadedLevel);
        LuaDLL.lua_setfield(L, -2, "get_loadedLevel");

        LuaDLL.lua_pushstdcallcfunction(L, get_loadedLevelName);
        LuaDLL.lua_setfield(L, -2, "get_loadedLevelName");

        LuaDLL.lua_pushstdcallcfunction(L, get_persistentDataPath);
        LuaDLL.lua_setfield(L, -2, "get_persistentDataPath");

        LuaDLL.lua_pushstdcallcfunction(L, get_platform);
        LuaDLL.lua_setfield(L, -2, "get_platform");

        LuaDLL.lua_pushstdcallcfunction(L, get_runInBackground);
        LuaDLL.lua_setfield(L, -2, "get_runInBackground");

        LuaDLL.lua_pushstdcallcfunction(L, set_runInBackground);
        LuaDLL.lua_setfield(L, -2, "set_runInBackground");

        LuaDLL.lua_pushstdcallcfunction(L, get_srcValue);
        LuaDLL.lua_setfield(L, -2, "get_srcValue");

        LuaDLL.lua_pushstdcallcfunction(L, get_streamedBytes);
        LuaDLL.lua_setfield(L, -2, "get_streamedBytes");

        LuaDLL.lua_pushstdcallcfunction(L, get_streamingAssetsPath);
        LuaDLL.lua_setfield(L, -2, "get_streamingAssetsPath");

        LuaDLL.lua_pushstdcallcfunction(L, get_systemLanguage);
        LuaDLL.lua_setfield(L, -2, "get_systemLanguage");

        LuaDLL.lua_pushstdcallcfunction(L, get_targetFrameRate);
        LuaDLL.lua_setfield(L, -2, "get_targetFrameRate");

        LuaDLL.lua_pushstdcallcfunction(L, set_targetFrameRate);
        LuaDLL.lua_setfield(L, -2, "set_targetFrameRate");

        LuaDLL.lua_pushstdcallcfunction(L, get_temporaryCachePath);
        LuaDLL.lua_setfield(L, -2, "get_temporaryCachePath");

        LuaDLL.lua_pushstdcallcfunction(L, get_unityVersion);
        LuaDLL.lua_setfield(L, -2, "get_unityVersion");

        LuaDLL.lua_pushstdcallcfunction(L, get_webSecurityEnabled);
        LuaDLL.lua_setfield(L, -2, "get_webSecurityEnabled");

        LuaDLL.lua_pushstdcallcfunction(L, CancelQuit);
        LuaDLL.lua_setfield(L, -2, "CancelQuit");

        LuaDLL.lua_pushstdcallcfunction(L, CanStreamedLevelBeLoaded);
        LuaDLL.lua_setfield(L, -2, "CanStreamedLevelBeLoaded");

        LuaDLL.lua_pushstdcallcfunction(L, CaptureScreenshot);
        LuaDLL.lua_setfield(L, -2, "CaptureScreenshot");

        LuaDLL.lua_pushstdcallcfunction(L, GetStreamProgressForLevel);
        LuaDLL.lua_setfield(L, -2, "GetStreamProgressForLevel");

        LuaDLL.lua_pushstdcallcfunction(L, HasProLicense);
        LuaDLL.lua_setfield(L, -2, "HasProLicense");

        LuaDLL.lua_pushstdcallcfunction(L, HasUserAuthorization);
        LuaDLL.lua_setfield(L, -2, "HasUserAuthorization");

        LuaDLL.lua_pushstdcallcfunction(L, LoadLevel);
        LuaDLL.lua_setfield(L, -2, "LoadLevel");

        LuaDLL.lua_pushstdcallcfunction(L, LoadLevelAdditive);
        LuaDLL.lua_setfield(L, -2, "LoadLevelAdditive");

        LuaDLL.lua_pushstdcallcfunction(L, LoadLevelAdditiveAsync);
        LuaDLL.lua_setfield(L, -2, "LoadLevelAdditiveAsync");

        LuaDLL.lua_pushstdcallcfunction(L, LoadLevelAsync);
        LuaDLL.lua_setfield(L, -2, "LoadLevelAsync");

        LuaDLL.lua_pushstdcallcfunction(L, OpenURL);
        LuaDLL.lua_setfield(L, -2, "OpenURL");

        LuaDLL.lua_pushstdcallcfunction(L, Quit);
        LuaDLL.lua_setfield(L, -2, "Quit");

        LuaDLL.lua_pushstdcallcfunction(L, RequestUserAuthorization);
        LuaDLL.lua_setfield(L, -2, "RequestUserAuthorization");

        // The unbind entry points at LuaStatic.removeGameObjectFrameCache rather than at a method
        // of this class.
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
        LuaDLL.lua_setfield(L, -2, "unbind");

        // The copy is consumed by setglobal, leaving the original table on the stack for the
        // mtpApplication step.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtApplication");


        // mtpApplication is a separate table whose __index is the function table, so it can act as
        // a metatable that forwards lookups such as get_dataPath to mtApplication.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");


        // setglobal pops the mtp table and leaves the function table, which the final pop removes
        // so the stack ends at its starting height.
        LuaDLL.lua_setglobal(L, "mtpApplication");

        LuaDLL.lua_pop(L, 1);
    }

    public static void SetMtLink(IntPtr L)
    {

        // Reads back the table Register published, so Register must already have run on this Lua
        // state; it stays at the bottom of this method's stack work until the final pop.
        LuaDLL.lua_getglobal(L, "mtApplication");
        //metatable:
        LuaDLL.lua_newtable(L);
        //set name
        LuaDLL.lua_pushstring(L, "Application");
        LuaDLL.lua_setfield(L, -2, "name");
        //set __gc
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");

        // A fresh table that is passed to createcstable and afterwards becomes the metatable of
        // the named table.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        //push 3 func
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        // pcall with 0 results consumes the function and its three arguments, leaving
        // mtApplication, the named table and the fresh table when the call succeeds.
        LuaDLL.lua_pcall(L, 3, 0, 0);

        // Pops the fresh table and makes it the metatable of the table holding name and __gc.
        LuaDLL.lua_setmetatable(L, -2);

        // That named table, not mtApplication, becomes the global Application.
        LuaDLL.lua_setglobal(L, "Application");

        // Removes mtApplication, returning the stack to its starting height.
        LuaDLL.lua_pop(L, 1);
    }


}

}
