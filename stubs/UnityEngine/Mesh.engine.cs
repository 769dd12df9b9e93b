// Stand-in for the Unity engine's Mesh, CombineInstance and BoneWeight (not Unity's code): a mesh
// keeps its vertex data and sub-meshes, and works out its bounds, normals and combinations for
// real. Nothing is uploaded to a graphics card.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public int subMeshIndex { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public partial struct BoneWeight { }

    public sealed partial class Mesh : Object
    {
        Vector3[] m_vertices = new Vector3[0], m_normals = new Vector3[0];
        Vector4[] m_tangents = new Vector4[0];
        Vector2[] m_uv = new Vector2[0], m_uv2 = new Vector2[0];
        Color[] m_colors = new Color[0];
        List<int[]> m_indices = new List<int[]> { new int[0] };
        List<MeshTopology> m_topology = new List<MeshTopology> { MeshTopology.Triangles };

        public Mesh() { }

        public bool isReadable { get; private set; } = true;
        public int vertexCount { get { return m_vertices.Length; } }
        public Bounds bounds { get; set; }
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];

        /// <summary>Blend shapes come only from imported art, so a mesh made here has none.</summary>
        public int blendShapeCount { get { return 0; } }
        public string GetBlendShapeName(int index) { throw new ArgumentOutOfRangeException("index", "the mesh has no blend shapes"); }
        public int GetBlendShapeIndex(string blendShapeName) { return -1; }

        public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = (Vector3[])value.Clone(); } }
        public Vector3[] normals { get { return (Vector3[])m_normals.Clone(); } set { m_normals = (Vector3[])value.Clone(); } }
        public Vector4[] tangents { get { return (Vector4[])m_tangents.Clone(); } set { m_tangents = (Vector4[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = (Vector2[])value.Clone(); } }
        /// <summary>uv1 and uv2 are two names of the second set of texture coordinates.</summary>
        public Vector2[] uv2 { get { return (Vector2[])m_uv2.Clone(); } set { m_uv2 = (Vector2[])value.Clone(); } }
        public Vector2[] uv1 { get { return uv2; } set { uv2 = value; } }
        public Color[] colors { get { return (Color[])m_colors.Clone(); } set { m_colors = (Color[])value.Clone(); } }
        public Color32[] colors32 { get { return Array.ConvertAll(m_colors, c => (Color32)c); } set { m_colors = Array.ConvertAll(value, c => (Color)c); } }

        public int subMeshCount
        {
            get { return m_indices.Count; }
            set
            {
                while (m_indices.Count > Math.Max(1, value)) { m_indices.RemoveAt(m_indices.Count - 1); m_topology.RemoveAt(m_topology.Count - 1); }
                while (m_indices.Count < value) { m_indices.Add(new int[0]); m_topology.Add(MeshTopology.Triangles); }
            }
        }

        /// <summary>The triangles of every sub-mesh; setting them makes one sub-mesh of them.</summary>
        public int[] triangles
        {
            get
            {
                List<int> all = new List<int>();
                for (int i = 0; i < m_indices.Count; i++) all.AddRange(GetTriangles(i));
                return all.ToArray();
            }
            set
            {
                subMeshCount = 1;
                SetTriangles(value, 0);
            }
        }

        /// <summary>Indices out of the vertex range, or triangles not in threes, are refused with an error in the log.</summary>
        public void SetIndices(int[] indices, MeshTopology topology, int submesh)
        {
            if (Array.Exists(indices, i => i < 0 || i >= m_vertices.Length)) { Debug.LogError("Mesh.SetIndices: some indices are out of the vertex range"); return; }
            if (topology == MeshTopology.Triangles && indices.Length % 3 != 0) { Debug.LogError("Mesh.SetIndices: the number of triangle indices must be a multiple of 3"); return; }
            m_indices[submesh] = (int[])indices.Clone();
            m_topology[submesh] = topology;
            RecalculateBounds();
        }

        public int[] GetIndices(int submesh) { return (int[])m_indices[submesh].Clone(); }
        public MeshTopology GetTopology(int submesh) { return m_topology[submesh]; }

        public void SetTriangles(int[] triangles, int submesh) { SetIndices(triangles, MeshTopology.Triangles, submesh); }

        /// <summary>The sub-mesh's triangles; a sub-mesh of quads gives two triangles a quad, other topologies none.</summary>
        public int[] GetTriangles(int submesh)
        {
            int[] ix = m_indices[submesh];
            if (m_topology[submesh] == MeshTopology.Triangles) return (int[])ix.Clone();
            if (m_topology[submesh] != MeshTopology.Quads) return new int[0];
            List<int> tris = new List<int>();
            for (int q = 0; q + 3 < ix.Length; q += 4) tris.AddRange(new[] { ix[q], ix[q + 1], ix[q + 2], ix[q], ix[q + 2], ix[q + 3] });
            return tris.ToArray();
        }

        /// <summary>A strip is kept as the triangles it makes, every other one turned to keep the winding.</summary>
        public void SetTriangleStrip(int[] triangles, int submesh)
        {
            List<int> tris = new List<int>();
            for (int i = 0; i + 2 < triangles.Length; i++)
            {
                int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
                if (a == b || b == c || a == c) continue;
                if (i % 2 == 0) tris.AddRange(new[] { a, b, c }); else tris.AddRange(new[] { b, a, c });
            }
            SetTriangles(tris.ToArray(), submesh);
        }

        /// <summary>The sub-mesh's triangles, as SetTriangleStrip keeps them.</summary>
        public int[] GetTriangleStrip(int submesh) { return GetTriangles(submesh); }

        public void Clear(bool keepVertexLayout)
        {
            m_vertices = new Vector3[0]; m_normals = new Vector3[0]; m_tangents = new Vector4[0];
            m_uv = new Vector2[0]; m_uv2 = new Vector2[0]; m_colors = new Color[0];
            m_indices = new List<int[]> { new int[0] };
            m_topology = new List<MeshTopology> { MeshTopology.Triangles };
            bindposes = new Matrix4x4[0]; boneWeights = new BoneWeight[0];
            bounds = new Bounds();
        }

        public void Clear() { Clear(true); }

        /// <summary>The box that holds every vertex.</summary>
        public void RecalculateBounds()
        {
            if (m_vertices.Length == 0) { bounds = new Bounds(); return; }
            Bounds b = new Bounds(m_vertices[0], Vector3.zero);
            foreach (Vector3 v in m_vertices) b.Encapsulate(v);
            bounds = b;
        }

        /// <summary>Each vertex's normal: the sum of the normals of its triangles, weighted by their area.</summary>
        public void RecalculateNormals()
        {
            Vector3[] n = new Vector3[m_vertices.Length];
            int[] t = triangles;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 face = Vector3.Cross(m_vertices[t[i + 1]] - m_vertices[t[i]], m_vertices[t[i + 2]] - m_vertices[t[i]]);
                n[t[i]] += face; n[t[i + 1]] += face; n[t[i + 2]] += face;
            }
            for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
            m_normals = n;
        }

        /// <summary>Appends the meshes of combine, moved by their matrices if useMatrices, into one sub-mesh or one each.</summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            List<Vector3> v = new List<Vector3>(), n = new List<Vector3>();
            List<Vector2> uv = new List<Vector2>(), uv2 = new List<Vector2>();
            List<Color> col = new List<Color>();
            List<int[]> subs = new List<int[]>();
            List<int> merged = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                Mesh m = ci.mesh;
                if (m == null) continue;
                int start = v.Count;
                Matrix4x4 tr = useMatrices ? ci.transform : EngineMath.Identity;
                foreach (Vector3 p in m.m_vertices) v.Add(EngineMath.Point3x4(tr, p));
                for (int i = 0; i < m.m_vertices.Length; i++)
                {
                    n.Add(i < m.m_normals.Length ? EngineMath.Direction(tr, m.m_normals[i]).normalized : Vector3.zero);
                    uv.Add(i < m.m_uv.Length ? m.m_uv[i] : new Vector2(0f, 0f));
                    uv2.Add(i < m.m_uv2.Length ? m.m_uv2[i] : new Vector2(0f, 0f));
                    col.Add(i < m.m_colors.Length ? m.m_colors[i] : Color.white);
                }
                int[] tris = Array.ConvertAll(m.GetTriangles(ci.subMeshIndex), i => i + start);
                if (mergeSubMeshes) merged.AddRange(tris); else subs.Add(tris);
            }
            if (mergeSubMeshes) subs = new List<int[]> { merged.ToArray() };
            Clear();
            m_vertices = v.ToArray(); m_normals = n.ToArray(); m_uv = uv.ToArray(); m_uv2 = uv2.ToArray(); m_colors = col.ToArray();
            subMeshCount = Math.Max(1, subs.Count);
            for (int i = 0; i < subs.Count; i++) SetTriangles(subs[i], i);
            RecalculateBounds();
        }

        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes) { CombineMeshes(combine, mergeSubMeshes, true); }
        public void CombineMeshes(CombineInstance[] combine) { CombineMeshes(combine, true, true); }

        /// <summary>Nothing is uploaded, so there is nothing to reorder or keep ready for changes.</summary>
        public void Optimize() { }
        public void MarkDynamic() { }

        /// <summary>The data stays here; markNoLogerReadable only marks it so.</summary>
        public void UploadMeshData(bool markNoLogerReadable) { if (markNoLogerReadable) isReadable = false; }

        /// <summary>Makes this a copy of source's data (SkinnedMeshRenderer.BakeMesh).</summary>
        internal void CopyFrom(Mesh source)
        {
            Clear();
            if (source == null) return;
            m_vertices = source.vertices; m_normals = source.normals; m_tangents = source.tangents;
            m_uv = source.uv; m_uv2 = source.uv2; m_colors = source.colors;
            m_indices = source.m_indices.ConvertAll(a => (int[])a.Clone());
            m_topology = new List<MeshTopology>(source.m_topology);
            bounds = source.bounds;
        }
    }
}
