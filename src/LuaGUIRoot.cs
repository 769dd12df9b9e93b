/*
 * Exposes GUIRoot's UI root, camera and UI camera lookups to Lua as C callbacks. Each getter
 * fetches its object, tags it with a type name (its runtime class name or a string passed from
 * Lua), pushes it through LuaStatic.addGameObject2Lua and returns one value. Register builds the
 * function table and publishes it as globals mtGUIRoot and mtpGUIRoot. SetMtLink must run after
 * Register, because it reads mtGUIRoot back to build the global GUIRoot.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

namespace LuaInterface
{
public class LuaGUIRoot
{
    /// <summary>
    /// Holds the same dictionary instance as LuaStatic.objs, so both names see the same entries.
    /// </summary>
    public static readonly Dictionary<Int64, object> objs = LuaStatic.objs;

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetUIRootObj(IntPtr L)
    {
        GameObject obj = GUIRoot.GetUIRootObj();
        // Unity's overloaded comparison treats destroyed objects as null too. The default tag is
        // the runtime class name, for example "GameObject".
        string type = null != obj ? obj.GetType().Name : string.Empty;
        // An optional string at argument 1 replaces the default tag. In the standard Lua API a
        // number also passes this check.
        if (LuaDLL.lua_isstring(L, 1))
        {
            type = LuaDLL.lua_tostring(L, 1);
        }
        if (null == obj)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj, type);
        }
        // Reports the single value addGameObject2Lua pushed, in both the null and non-null cases.
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetUIRoot(IntPtr L)
    {
        UIRoot obj = GUIRoot.GetUIRoot();
        string type = null != obj ? obj.GetType().Name : string.Empty;
        if (LuaDLL.lua_isstring(L, 1))
        {
            type = LuaDLL.lua_tostring(L, 1);
        }
        if (null == obj)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj, type);
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCameraObj(IntPtr L)
    {
        GameObject obj = GUIRoot.GetCameraObj();
        string type = null != obj ? obj.GetType().Name : string.Empty;
        if (LuaDLL.lua_isstring(L, 1))
        {
            type = LuaDLL.lua_tostring(L, 1);
        }
        if (null == obj)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj, type);
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetCamera(IntPtr L)
    {
        Camera obj = GUIRoot.GetCamera();
        string type = null != obj ? obj.GetType().Name : string.Empty;
        if (LuaDLL.lua_isstring(L, 1))
        {
            type = LuaDLL.lua_tostring(L, 1);
        }
        if (null == obj)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj, type);
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int GetUICamera(IntPtr L)
    {
        UICamera obj = GUIRoot.GetUICamera();
        string type = null != obj ? obj.GetType().Name : string.Empty;
        if (LuaDLL.lua_isstring(L, 1))
        {
            type = LuaDLL.lua_tostring(L, 1);
        }
        if (null == obj)
        {
            LuaStatic.addGameObject2Lua(L, null, string.Empty);
        }
        else
        {
            LuaStatic.addGameObject2Lua(L, obj, type);
        }
        return 1;
    }


    public static void Register(System.IntPtr L)
    {
        // The stack is now [funcs]. Each setfield below pops the pushed function into this table,
        // leaving the table on top.
        LuaDLL.lua_newtable(L);

        LuaDLL.lua_pushstdcallcfunction(L, GetUIRootObj);
        LuaDLL.lua_setfield(L, -2, "GetUIRootObj");

        LuaDLL.lua_pushstdcallcfunction(L, GetUIRoot);
        LuaDLL.lua_setfield(L, -2, "GetUIRoot");

        LuaDLL.lua_pushstdcallcfunction(L, GetCameraObj);
        LuaDLL.lua_setfield(L, -2, "GetCameraObj");

        LuaDLL.lua_pushstdcallcfunction(L, GetCamera);
        LuaDLL.lua_setfield(L, -2, "GetCamera");

        LuaDLL.lua_pushstdcallcfunction(L, GetUICamera);
        LuaDLL.lua_setfield(L, -2, "GetUICamera");

        // Lua reaches LuaStatic.removeGameObjectFrameCache under the name "unbind".
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.removeGameObjectFrameCache);
        LuaDLL.lua_setfield(L, -2, "unbind");

        // Publishes a copy, so the original stays on the stack for the __index step.
        LuaDLL.lua_pushvalue(L, -1);
        LuaDLL.lua_setglobal(L, "mtGUIRoot");

        // Builds mtpGUIRoot = { __index = mtGUIRoot }, so lookups on tables using it fall through
        // to these functions.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushvalue(L, -2);
        LuaDLL.lua_setfield(L, -2, "__index");
        LuaDLL.lua_setglobal(L, "mtpGUIRoot");

        // Pops the function table, so the Lua stack is left as it was found.
        LuaDLL.lua_pop(L, 1);
    }

    public static void SetMtLink(IntPtr L)
    {
        LuaDLL.lua_getglobal(L, "mtGUIRoot");

        // The stack is now [mtGUIRoot, meta], and meta gets a name and a __gc hook.
        LuaDLL.lua_newtable(L);
        LuaDLL.lua_pushstring(L, "GUIRoot");
        LuaDLL.lua_setfield(L, -2, "name");
        LuaDLL.lua_pushstdcallcfunction(L, LuaStatic.GameObjectGC);
        LuaDLL.lua_setfield(L, -2, "__gc");

        LuaDLL.lua_newtable(L);
        LuaDLL.lua_getglobal(L, "createcstable");
        // Each -4 refers to a different slot as the stack grows. The call is
        // createcstable(mtGUIRoot, meta, newTable), and it keeps no results.
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pushvalue(L, -4);
        LuaDLL.lua_pcall(L, 3, 0, 0);
        // Makes the new table meta's metatable. Meta is then stored as global GUIRoot, and the
        // final pop drops mtGUIRoot.
        LuaDLL.lua_setmetatable(L, -2);
        LuaDLL.lua_setglobal(L, "GUIRoot");
        LuaDLL.lua_pop(L, 1);
    }
}
}
