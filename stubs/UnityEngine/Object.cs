// Stand-in for the Unity engine's Object (not Unity's code): names, instance ids, and
// destruction, after which the object compares equal to null as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HideFlags { }

    public partial class Object
    {
        static int s_lastId;
        int m_id = ++s_lastId;
        string m_name = string.Empty;
        internal bool m_destroyed;

        public HideFlags hideFlags { get; set; }

        public virtual string name { get { return m_name; } set { m_name = value; } }

        public int GetInstanceID() { return m_id; }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_destroyed; }
        public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return m_id; }

        /// <summary>What destroying does to this kind of object; after it the object is null.</summary>
        internal virtual void OnDestroyed() { m_destroyed = true; }

        /// <summary>Destroys obj now, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            if (t > 0f) Engine.DestroyLater(obj, Time.time + t);
            else obj.OnDestroyed();
        }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void DestroyImmediate(Object obj) { Destroy(obj, 0f); }
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { Destroy(obj, 0f); }

        /// <summary>Scenes are not loaded or unloaded here, so every object already outlives them.</summary>
        public static void DontDestroyOnLoad(Object target) { }

        /// <summary>A copy of original: a GameObject with its components and children, or the object itself copied.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject go = original as GameObject;
            if (go != null) return go.Clone();
            Component c = original as Component;
            if (c != null) return ((GameObject)Instantiate(c.gameObject)).GetComponent(c.GetType());
            Object o = original.Copy();
            o.m_name += "(Clone)";
            return o;
        }

        /// <summary>A copy of this object's fields, with an instance id of its own.</summary>
        internal Object Copy()
        {
            Object o = (Object)MemberwiseClone();
            o.m_id = ++s_lastId;
            return o;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            return o;
        }
    }
}
