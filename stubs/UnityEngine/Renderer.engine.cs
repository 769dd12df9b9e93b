// Stand-in for the Unity engine's Renderer and its kinds, and StaticBatchingUtility (not Unity's
// code): renderers keep their materials and settings; a renderer's own material is a copy made
// on first use, as in Unity; bounds are worked out from what the renderer holds. Nothing is
// drawn, so no renderer is ever visible.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Renderer
    {
        Material[] m_sharedMaterials = new Material[0];
        // the shared materials that this renderer has already copied for itself
        HashSet<Material> m_own = new HashSet<Material>();

        public Material[] sharedMaterials { get { return (Material[])m_sharedMaterials.Clone(); } set { m_sharedMaterials = value == null ? new Material[0] : (Material[])value.Clone(); } }

        public Material sharedMaterial
        {
            get { return m_sharedMaterials.Length > 0 ? m_sharedMaterials[0] : null; }
            set
            {
                if (m_sharedMaterials.Length == 0) m_sharedMaterials = new Material[1];
                m_sharedMaterials[0] = value;
            }
        }

        Material Own(int i)
        {
            Material m = m_sharedMaterials[i];
            if (m == null || m_own.Contains(m)) return m;
            m = new Material(m);
            m.name += " (Instance)";
            m_own.Add(m);
            m_sharedMaterials[i] = m;
            return m;
        }

        /// <summary>This renderer's own copy of its first material.</summary>
        public Material material
        {
            get { return m_sharedMaterials.Length > 0 ? Own(0) : null; }
            set { sharedMaterial = value; if (value != null) m_own.Add(value); }
        }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < m_sharedMaterials.Length; i++) Own(i);
                return sharedMaterials;
            }
            set
            {
                sharedMaterials = value;
                foreach (Material m in m_sharedMaterials) if (m != null) m_own.Add(m);
            }
        }

        public bool castShadows { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public bool useLightProbes { get; set; }
        public Transform lightProbeAnchor { get; set; }
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapTilingOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }

        /// <summary>Set by StaticBatchingUtility.Combine.</summary>
        public bool isPartOfStaticBatch { get; internal set; }

        /// <summary>No camera renders, so no renderer is seen.</summary>
        public bool isVisible { get { return false; } }

        public Matrix4x4 localToWorldMatrix { get { return transform.localToWorldMatrix; } }
        public Matrix4x4 worldToLocalMatrix { get { return transform.worldToLocalMatrix; } }

        /// <summary>What the renderer draws, in its own space: nothing but its origin unless a kind says more.</summary>
        internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.zero); }

        /// <summary>The box along the world's axes that holds what the renderer draws.</summary>
        public Bounds bounds { get { return EngineMath.Transform(localToWorldMatrix, LocalBounds()); } }

        internal override Component CloneFor(GameObject go)
        {
            Renderer r = (Renderer)base.CloneFor(go);
            r.m_sharedMaterials = (Material[])m_sharedMaterials.Clone();
            r.m_own = new HashSet<Material>();
            return r;
        }
    }

    /// <summary>A line through points: its bounds hold the points.</summary>
    public partial class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[2];
        public bool useWorldSpace { get; set; } = true;
        float m_startWidth = 1f, m_endWidth = 1f;

        public void SetVertexCount(int count) { Array.Resize(ref m_positions, Math.Max(0, count)); }
        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
        public void SetWidth(float start, float end) { m_startWidth = start; m_endWidth = end; }
        /// <summary>Nothing is drawn, so the colours are not kept.</summary>
        public void SetColors(Color start, Color end) { }

        internal override Bounds LocalBounds()
        {
            if (m_positions.Length == 0) return base.LocalBounds();
            Matrix4x4 toLocal = useWorldSpace ? worldToLocalMatrix : EngineMath.Identity;
            Bounds b = new Bounds(EngineMath.Point3x4(toLocal, m_positions[0]), Vector3.zero);
            foreach (Vector3 p in m_positions) b.Encapsulate(EngineMath.Point3x4(toLocal, p));
            b.Expand(Math.Max(m_startWidth, m_endWidth));
            return b;
        }

        internal override Component CloneFor(GameObject go)
        {
            LineRenderer r = (LineRenderer)base.CloneFor(go);
            r.m_positions = (Vector3[])m_positions.Clone();
            return r;
        }
    }

    /// <summary>A mesh bent by bones; nothing animates the bones here, so the baked mesh is the shared one.</summary>
    public partial class SkinnedMeshRenderer
    {
        Dictionary<int, float> m_blendShapeWeights = new Dictionary<int, float>();

        public Transform[] bones { get; set; } = new Transform[0];
        public Mesh sharedMesh { get; set; }
        public SkinQuality quality { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }

        internal override Bounds LocalBounds() { return localBounds; }

        public void BakeMesh(Mesh mesh) { mesh.CopyFrom(sharedMesh); }

        public float GetBlendShapeWeight(int index) { float w; return m_blendShapeWeights.TryGetValue(index, out w) ? w : 0f; }
        public void SetBlendShapeWeight(int index, float value) { m_blendShapeWeights[index] = value; }

        internal override Component CloneFor(GameObject go)
        {
            SkinnedMeshRenderer r = (SkinnedMeshRenderer)base.CloneFor(go);
            r.m_blendShapeWeights = new Dictionary<int, float>(m_blendShapeWeights);
            return r;
        }
    }

    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public partial class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode { get; set; }
        public float lengthScale { get; set; } = 2f;
        public float velocityScale { get; set; }
        public float cameraVelocityScale { get; set; }
        public float maxParticleSize { get; set; } = 0.5f;
        public Mesh mesh { get; set; }
    }

    /// <summary>Marks mesh renderers as batched together; their meshes are left as they are.</summary>
    public sealed partial class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot)
        {
            foreach (Component r in staticBatchRoot.GetComponentsInChildren(typeof(MeshRenderer))) ((Renderer)r).isPartOfStaticBatch = true;
        }

        public static void Combine(GameObject[] gos, GameObject staticBatchRoot)
        {
            foreach (GameObject go in gos)
            {
                if (go == null) continue;
                MeshRenderer r = go.GetComponent<MeshRenderer>();
                if (r != null) r.isPartOfStaticBatch = true;
            }
        }
    }
}
