// Plays Unity's part for the start, and no more: a GameObject with LuaMain on it (AddComponent
// runs its Awake), the script's path, then frames (the first runs Start), then the end.
// Usage: Example <script.lua> [frames, 60 by default] [-batchmode --consoleoutput host:port]
using System;
using UnityEngine;

static class Example
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: Example <script.lua> [frames] [-batchmode --consoleoutput host:port]");
            return 2;
        }
        int frames;
        if (args.Length < 2 || !int.TryParse(args[1], out frames)) frames = 60;

        GameObject main = new GameObject("Main");
        main.AddComponent<LuaMain>().scriptPath = args[0];
        for (int i = 0; i < frames; i++) Engine.Frame(1f / 60f);
        UnityEngine.Object.Destroy(main);
        return 0;
    }
}
