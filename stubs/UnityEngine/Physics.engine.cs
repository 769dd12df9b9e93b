// Stand-in for the Unity engine's Collider, BoxCollider, PhysicMaterial, RaycastHit and Physics
// (not Unity's code): colliders have their real shapes in the world, and rays are cast against the
// colliders of the scene. Nothing is simulated.
using System;

namespace UnityEngine
{
    public partial class PhysicMaterial : Object
    {
        internal PhysicMaterial(PhysicMaterial source) { name = source.name + " (Instance)"; }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        /// <summary>Only triangles have barycentric coordinates; a box hit has none.</summary>
        public Vector3 barycentricCoordinate { get; set; }
    }

    public partial class Collider
    {
        PhysicMaterial m_instance;

        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }

        /// <summary>This collider's own copy of its shared material, made on first use.</summary>
        public PhysicMaterial material
        {
            get
            {
                if (sharedMaterial != null && sharedMaterial != m_instance) sharedMaterial = m_instance = new PhysicMaterial(sharedMaterial);
                return sharedMaterial;
            }
            set { sharedMaterial = m_instance = value; }
        }

        /// <summary>The rigidbody on this object or the nearest parent.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        /// <summary>The collider's shape in its own space: a point, unless a kind of collider says more.</summary>
        internal virtual Bounds LocalBox() { return new Bounds(Vector3.zero, Vector3.zero); }

        /// <summary>The box along the world's axes that holds the collider.</summary>
        public Bounds bounds { get { return EngineMath.Transform(transform.localToWorldMatrix, LocalBox()); } }

        public Vector3 ClosestPointOnBounds(Vector3 position)
        {
            Bounds b = bounds;
            return Vector3.Max(b.min, Vector3.Min(b.max, position));
        }

        /// <summary>Where a ray from origin along the unit direction first enters the shape, within maxDistance.</summary>
        internal bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Bounds box = LocalBox();
            if (box.size == Vector3.zero) return false;
            Matrix4x4 toLocal = transform.worldToLocalMatrix;
            Vector3 o = EngineMath.Point3x4(toLocal, origin), d = EngineMath.Direction(toLocal, direction);
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            float[] oo = { o.x, o.y, o.z }, dd = { d.x, d.y, d.z }, lo = { box.min.x, box.min.y, box.min.z }, hi = { box.max.x, box.max.y, box.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-12f)
                {
                    if (oo[i] < lo[i] || oo[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - oo[i]) / dd[i], t2 = (hi[i] - oo[i]) / dd[i];
                if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            // a ray that starts inside the shape does not hit it
            if (axis < 0 || enter > exit || enter < 0f || enter > maxDistance) return false;
            Vector3 n = Vector3.zero;
            float sign = dd[axis] > 0 ? -1f : 1f;
            if (axis == 0) n.x = sign; else if (axis == 1) n.y = sign; else n.z = sign;
            hit.point = origin + direction * enter;
            hit.normal = transform.TransformDirection(n).normalized;
            hit.distance = enter;
            hit.collider = this;
            return true;
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Bounds LocalBox() { return new Bounds(center, size); }
    }

    public static partial class Physics
    {
        /// <summary>
        /// The nearest enabled collider, on an active object in a layer of layerMask, that the ray
        /// from origin along direction meets within distance.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            Vector3 dir = direction.normalized;
            if (dir == Vector3.zero) return false;
            foreach (GameObject go in GameObject.s_all)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.m_components)
                {
                    Collider col = c as Collider;
                    RaycastHit hit;
                    if (col == null || !col.enabled || !col.Raycast(origin, dir, distance, out hit)) continue;
                    if (found && hit.distance >= hitInfo.distance) continue;
                    hitInfo = hit;
                    found = true;
                }
            }
            return found;
        }
    }
}
