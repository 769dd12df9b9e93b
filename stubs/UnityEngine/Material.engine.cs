// Stand-in for the Unity engine's Material, Shader and ComputeBuffer (not Unity's code): a
// material keeps its shader, named properties and keywords, and hands them back. No shader
// source exists here, so Shader.Find gives a blank placeholder shader of that name, with one pass
// and no tags, that declares no properties of its own.
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_found = new Dictionary<string, Shader>();

        /// <summary>The placeholder shader named name, the same one on every call.</summary>
        public static Shader Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Shader s;
            if (!s_found.TryGetValue(name, out s) || s == null) s_found[name] = s = new Shader { name = name };
            return s;
        }

        /// <summary>No shader is compiled, so there is nothing to warm up.</summary>
        public static void WarmupAllShaders() { }
    }

    public partial class ComputeBuffer { }

    public partial class Material : Object
    {
        // Colours and vectors share one store, as in Unity: a colour set reads back as a vector.
        readonly Dictionary<string, Vector4> m_vectors = new Dictionary<string, Vector4>();
        readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();
        readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Vector2> m_scales = new Dictionary<string, Vector2>();
        readonly Dictionary<string, Matrix4x4> m_matrices = new Dictionary<string, Matrix4x4>();
        List<string> m_keywords = new List<string>();
        int m_renderQueue = -1;

        public Material(Shader shader) { this.shader = shader; }

        /// <summary>A copy of source: its shader, properties and keywords.</summary>
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            CopyPropertiesFromMaterial(source);
        }

        public Shader shader { get; set; }

        /// <summary>The queue set on the material, else the placeholder shader's: geometry (2000).</summary>
        public int renderQueue { get { return m_renderQueue >= 0 ? m_renderQueue : 2000; } set { m_renderQueue = value; } }

        public int passCount { get { return 1; } }
        public bool SetPass(int pass) { return pass >= 0 && pass < passCount; }

        /// <summary>The placeholder shader has no tags, so the default answers.</summary>
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) { return defaultValue; }

        public string[] shaderKeywords { get { return m_keywords.ToArray(); } set { m_keywords = new List<string>(value ?? new string[0]); } }
        public void EnableKeyword(string keyword) { if (!m_keywords.Contains(keyword)) m_keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_keywords.Remove(keyword); }

        /// <summary>Whether the material holds a value for the property.</summary>
        public bool HasProperty(string propertyName)
        {
            return m_vectors.ContainsKey(propertyName) || m_floats.ContainsKey(propertyName) || m_textures.ContainsKey(propertyName) || m_matrices.ContainsKey(propertyName);
        }

        public void SetVector(string propertyName, Vector4 vector) { m_vectors[propertyName] = vector; }
        public Vector4 GetVector(string propertyName) { Vector4 v; return m_vectors.TryGetValue(propertyName, out v) ? v : new Vector4(0f, 0f, 0f, 0f); }
        public void SetColor(string propertyName, Color color) { SetVector(propertyName, new Vector4(color.r, color.g, color.b, color.a)); }
        public Color GetColor(string propertyName) { Vector4 v = GetVector(propertyName); return new Color(v.x, v.y, v.z, v.w); }
        public void SetFloat(string propertyName, float value) { m_floats[propertyName] = value; }
        public float GetFloat(string propertyName) { float f; return m_floats.TryGetValue(propertyName, out f) ? f : 0f; }
        public void SetInt(string propertyName, int value) { SetFloat(propertyName, value); }
        public int GetInt(string propertyName) { return (int)GetFloat(propertyName); }
        public void SetMatrix(string propertyName, Matrix4x4 matrix) { m_matrices[propertyName] = matrix; }
        public Matrix4x4 GetMatrix(string propertyName) { Matrix4x4 m; return m_matrices.TryGetValue(propertyName, out m) ? m : EngineMath.Identity; }
        public void SetTexture(string propertyName, Texture texture) { m_textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName) { Texture t; return m_textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_offsets[propertyName] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return m_offsets.TryGetValue(propertyName, out v) ? v : new Vector2(0f, 0f); }
        public void SetTextureScale(string propertyName, Vector2 scale) { m_scales[propertyName] = scale; }
        public Vector2 GetTextureScale(string propertyName) { Vector2 v; return m_scales.TryGetValue(propertyName, out v) ? v : new Vector2(1f, 1f); }
        /// <summary>No shader runs to read a buffer, so none is kept.</summary>
        public void SetBuffer(string propertyName, ComputeBuffer buffer) { }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var p in mat.m_vectors) m_vectors[p.Key] = p.Value;
            foreach (var p in mat.m_floats) m_floats[p.Key] = p.Value;
            foreach (var p in mat.m_textures) m_textures[p.Key] = p.Value;
            foreach (var p in mat.m_offsets) m_offsets[p.Key] = p.Value;
            foreach (var p in mat.m_scales) m_scales[p.Key] = p.Value;
            foreach (var p in mat.m_matrices) m_matrices[p.Key] = p.Value;
            m_keywords = new List<string>(mat.m_keywords);
            m_renderQueue = mat.m_renderQueue;
        }

        /// <summary>The colours, vectors and numbers that both start and end hold, t of the way from start to end.</summary>
        public void Lerp(Material start, Material end, float t)
        {
            t = Mathf.Clamp01(t);
            foreach (var p in start.m_vectors)
            {
                Vector4 a = p.Value, b;
                if (!end.m_vectors.TryGetValue(p.Key, out b)) continue;
                m_vectors[p.Key] = new Vector4(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
            }
            foreach (var p in start.m_floats)
            {
                float b;
                if (end.m_floats.TryGetValue(p.Key, out b)) m_floats[p.Key] = p.Value + (b - p.Value) * t;
            }
        }
    }
}
