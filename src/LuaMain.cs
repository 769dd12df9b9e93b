using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The start, the behaviour Unity calls: Awake makes the Lua state with every binding of the
/// build, Start runs the script at scriptPath, and each Update gives the script's global
/// tick(deltaTime) a frame, if the script defines one.
/// </summary>
public class LuaMain : MonoBehaviour
{
    /// <summary>The Lua script that Start runs.</summary>
    public string scriptPath;

    IntPtr L;

    // createcstable(mt, meta, cls), which every SetMtLink calls: the global class table meta
    // reaches mt's functions through its metatable cls, and the metamethods that meta carries
    // (__gc, __eq) go to mtp<name>, the metatable of the type's handles. print goes to Debug.Log.
    const string Prelude = @"
local log = ...
function createcstable(mt, meta, cls)
    cls.__index = mt
    local mtp = _G['mtp' .. meta.name]
    for k, v in pairs(meta) do
        if mtp and type(k) == 'string' and k:sub(1, 2) == '__' then mtp[k] = v end
    end
end
function print(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    log(table.concat(t, '\t'))
end";

    void Awake()
    {
        L = LuaDLL.luaL_newstate();
        LuaDLL.luaL_openlibs(L);
        LUACALLBACKFUNC.L = L;
        LuaDLL.luaL_loadstring(L, Prelude, "=prelude");
        LuaDLL.lua_pushstdcallcfunction(L, Log);
        LuaDLL.lua_call(L, 1, 0);

        List<Type> bindings = new List<Type>();
        foreach (Type t in typeof(LuaMain).Assembly.GetTypes())
        {
            if (t.GetMethod("Register", new[] { typeof(IntPtr) }) != null && t.GetMethod("SetMtLink", new[] { typeof(IntPtr) }) != null) bindings.Add(t);
        }
        bindings.Sort((a, b) => string.CompareOrdinal(a.FullName, b.FullName));
        foreach (Type t in bindings) t.GetMethod("Register", new[] { typeof(IntPtr) }).Invoke(null, new object[] { L });
        foreach (Type t in bindings) t.GetMethod("SetMtLink", new[] { typeof(IntPtr) }).Invoke(null, new object[] { L });

        ConsoleOutput.InitializeInBatchMode();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Log(IntPtr L)
    {
        Debug.Log(LuaDLL.lua_tostring(L, 1));
        return 0;
    }

    /// <summary>Calls the function under the nargs arguments on the stack; an error goes to Debug.LogError.</summary>
    void Call(int nargs)
    {
        if (LuaDLL.lua_pcall(L, nargs, 0, 0) != 0)
        {
            Debug.LogError(LuaDLL.lua_tostring(L, -1));
            LuaDLL.lua_pop(L, 1);
        }
    }

    void Start()
    {
        if (!File.Exists(scriptPath))
        {
            Debug.LogError("no script at " + scriptPath);
            return;
        }
        if (LuaDLL.luaL_loadstring(L, File.ReadAllText(scriptPath), "@" + scriptPath) != 0)
        {
            Debug.LogError(LuaDLL.lua_tostring(L, -1));
            LuaDLL.lua_pop(L, 1);
            return;
        }
        Call(0);
    }

    void Update()
    {
        LuaDLL.lua_getglobal(L, "tick");
        if (!LuaDLL.lua_isfunction(L, -1))
        {
            LuaDLL.lua_pop(L, 1);
            return;
        }
        LuaDLL.lua_pushnumber(L, Time.deltaTime);
        Call(1);
    }

    void OnDestroy()
    {
        ConsoleOutput.Shutdown();
        LuaDLL.lua_close(L);
    }
}
