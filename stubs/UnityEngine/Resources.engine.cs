// Stand-in for the Unity engine's Resources, TextAsset and WWW's URL escaping (not Unity's code).
// Resources.Load(path) reads the file at path, with any extension, under the folder Resources
// beside the program (Application.dataPath + "/Resources"): a .png is a Texture2D, a .wav an
// AudioClip, anything else a TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace UnityEngine
{
    public partial class TextAsset : Object
    {
        byte[] m_bytes = new byte[0];

        public byte[] bytes { get { return (byte[])m_bytes.Clone(); } internal set { m_bytes = value; } }

        /// <summary>The bytes as UTF-8 text, without a byte order mark.</summary>
        public string text { get { return new System.Text.UTF8Encoding(false).GetString(m_bytes).TrimStart('\uFEFF'); } }

        public override string ToString() { return text; }
    }

    public sealed partial class Resources
    {
        static readonly Dictionary<string, Object> s_loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        static string Root { get { return Path.Combine(Application.dataPath, "Resources"); } }

        /// <summary>The asset at path (folders joined by "/", no extension), the same object each time; null if there is no such file.</summary>
        public static Object Load(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Object asset;
            if (s_loaded.TryGetValue(path, out asset) && asset != null) return asset;
            string dir = Path.Combine(Root, Path.GetDirectoryName(path.Replace('/', Path.DirectorySeparatorChar)) ?? string.Empty);
            string name = Path.GetFileName(path);
            if (!Directory.Exists(dir)) return null;
            string[] files = Array.FindAll(Directory.GetFiles(dir), f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
            if (files.Length == 0) return null;
            Array.Sort(files, StringComparer.Ordinal);
            byte[] data = File.ReadAllBytes(files[0]);
            string ext = Path.GetExtension(files[0]).ToLowerInvariant();
            if (ext == ".png")
            {
                Texture2D t = new Texture2D(2, 2) { name = name };
                asset = t.LoadImage(data) ? t : null;
            }
            else if (ext == ".wav") asset = AudioClip.FromWav(data, name);
            else asset = new TextAsset { name = name, bytes = data };
            if (asset != null) s_loaded[path] = asset;
            return asset;
        }

        /// <summary>The next Load of the asset reads its file again.</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_loaded))
                if (ReferenceEquals(p.Value, assetToUnload)) s_loaded.Remove(p.Key);
        }

        /// <summary>Forgets every loaded asset; those still held stay as they are.</summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            s_loaded.Clear();
            return new AsyncOperation();
        }
    }

    public sealed partial class WWW
    {
        /// <summary>Form encoding: spaces as "+", other reserved bytes of the UTF-8 text as %XX.</summary>
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
    }
}
