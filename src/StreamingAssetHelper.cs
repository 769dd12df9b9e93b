using System;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;

/// <summary>
/// The files that ship with the game (streaming assets), read by name under a base folder: the
/// StreamingAssets folder beside the program, or the folder SetDebugBaseDir sets.
/// </summary>
public static class StreamingAssetHelper
{
    static string s_debugBaseDir;

    /// <summary>Files are read under dir from now on; null or "" goes back to StreamingAssets.</summary>
    public static void SetDebugBaseDir(string dir)
    {
        s_debugBaseDir = string.IsNullOrEmpty(dir) ? null : dir;
    }

    /// <summary>The path of the file name under the base folder.</summary>
    public static string MakePath(string name)
    {
        string baseDir = s_debugBaseDir ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets");
        return Path.Combine(baseDir, name);
    }

    /// <summary>The text of the file name under the base folder; null if there is no such file.</summary>
    public static string ReadFileText(string name)
    {
        string path = MakePath(name);
        return File.Exists(path) ? File.ReadAllText(path) : null;
    }

    /// <summary>
    /// The JSON file name under the base folder read as a T (its fields too; enums by name or
    /// number); null if there is no such file or it is no T.
    /// </summary>
    internal static T ReadJson<T>(string name) where T : class
    {
        string text = ReadFileText(name);
        if (text == null) return null;
        JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        options.Converters.Add(new JsonStringEnumConverter());
        try
        {
            return JsonSerializer.Deserialize<T>(text, options);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
