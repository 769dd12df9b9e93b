using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs a Lua script through the start, as example/ does, and keeps what it logs.</summary>
static class LuaRun
{
    /// <summary>Lua helpers for scene tests: child(parent, name) makes a child object; pos(go) gives its local "x,y".</summary>
    public const string Child = @"
            local function child(parent, name)
                local go = GameObject.GameObject(name)
                go:get_transform():set_parent(parent:get_transform())
                return go
            end
            local function pos(go) local p = go:get_transform():get_localPosition() return p.x .. ',' .. p.y end";

    public static List<string> Script(string lua, int frames = 1)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, lua);
        List<string> lines = ScriptAt(path, frames);
        File.Delete(path);
        return lines;
    }

    /// <summary>Runs the script at path, which need not exist, and keeps what it logs.</summary>
    public static List<string> ScriptAt(string path, int frames = 1)
    {
        List<string> lines = new List<string>();
        Application.RegisterLogCallback((message, stack, type) => lines.Add(type == LogType.Log ? message : "[" + type + "] " + message));
        GameObject main = new GameObject("Main");
        main.AddComponent<LuaMain>().scriptPath = path;
        for (int i = 0; i < frames; i++) Engine.Frame(1f / 60f);
        Object.Destroy(main);
        Application.RegisterLogCallback(null);
        return lines;
    }
}
