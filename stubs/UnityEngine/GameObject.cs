// Stand-in for the Unity engine's GameObject (not Unity's code): the scene's objects with their
// names, tags, layers, active flags and components, found by name and reached by messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
    public enum PrimitiveType { Sphere = 0, Capsule = 1, Cylinder = 2, Cube = 3, Plane = 4, Quad = 5 }

    public sealed partial class GameObject : Object
    {
        /// <summary>Every live GameObject, in the order made.</summary>
        internal static readonly List<GameObject> s_all = new List<GameObject>();
        internal readonly List<Component> m_components = new List<Component>();
        bool m_active = true;

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            s_all.Add(this);
            AddComponent(typeof(Transform));
        }

        public int layer { get; set; }
        public string tag { get; set; }
        public bool isStatic { get; set; }
        public Transform transform { get { return (Transform)m_components[0]; } }

        public bool activeSelf { get { return m_active; } }
        public bool activeInHierarchy { get { return m_active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool wasActive = activeInHierarchy;
            m_active = value;
            if (activeInHierarchy != wasActive) Engine.ActiveChanged(this, !wasActive);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_gameObject = this;
            m_components.Add(c);
            Engine.Added(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>Adds the component class named className, from any loaded assembly; null if there is none.</summary>
        public Component AddComponent(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (Type t in a.GetTypes())
                    if (t.Name == className && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) return AddComponent(t);
            return null;
        }

        /// <summary>The first component whose class, or a base class of it, is named type.</summary>
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
                for (Type t = c.GetType(); t != null; t = t.BaseType) if (t.Name == type) return c;
            return null;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components) if (type.IsInstanceOfType(c)) return c;
            return null;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component[] GetComponents(Type type) { return m_components.FindAll(type.IsInstanceOfType).ToArray(); }

        /// <summary>The first component of type on this object or an active descendant, depth first.</summary>
        public Component GetComponentInChildren(Type type)
        {
            Component[] all = GetComponentsInChildren(type, false);
            return all.Length > 0 ? all[0] : null;
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            List<Component> found = new List<Component>();
            CollectInChildren(type, includeInactive, found);
            return found.ToArray();
        }

        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
        }

        void CollectInChildren(Type type, bool includeInactive, List<Component> found)
        {
            if (!includeInactive && !activeInHierarchy) return;
            found.AddRange(GetComponents(type));
            foreach (Transform child in transform.m_children) child.gameObject.CollectInChildren(type, includeInactive, found);
        }

        /// <summary>
        /// Calls the method named methodName, with value if it takes one argument, on every
        /// component of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            // Unity sends no message to an inactive object, but this stub calls the receivers
            // whether or not the object is active in the hierarchy.
            bool received = false;
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed) continue;
                for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                {
                    MethodInfo m = FindMessage(t, methodName, value);
                    if (m == null) continue;
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
                    received = true;
                    break;
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static MethodInfo FindMessage(Type t, string methodName, object value)
        {
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (m.Name != methodName) continue;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 0 || (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))) return m;
            }
            return null;
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        /// <summary>
        /// The active object named name, or at the path name ("a/b/c"; a leading "/" starts at a
        /// root object).
        /// </summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in s_all)
            {
                if (!go.activeInHierarchy || go.name != parts[0]) continue;
                if (name.StartsWith("/") && go.transform.parent != null) continue;
                if (parts.Length == 1) return go;
                Transform t = go.transform.Find(parts[1]);
                if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that no live active object carries gives null here and an empty array below, and
        /// the tag setter takes any string. Unity throws for a tag missing from its tag list.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return s_all.Find(go => go.activeInHierarchy && go.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return s_all.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray(); }

        /// <summary>An object named after the shape, with a MeshRenderer; nothing is drawn.</summary>
        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            // Unity also gives a primitive a MeshFilter holding the shape's mesh and a matching
            // collider. This stub adds only the MeshRenderer, so collider stays null.
            GameObject go = new GameObject(type.ToString());
            go.AddComponent<MeshRenderer>();
            return go;
        }

        /// <summary>Animation curves are not evaluated here: sampling leaves the object as it is.</summary>
        public void SampleAnimation(AnimationClip clip, float time) { }

        internal override void OnDestroyed()
        {
            foreach (Transform child in transform.m_children.ToArray()) child.gameObject.OnDestroyed();
            foreach (Component c in m_components.ToArray()) c.OnDestroyed();
            transform.SetParent(null, false);
            s_all.Remove(this);
            m_destroyed = true;
            transform.m_destroyed = true;
        }

        /// <summary>A copy of this object with copies of its components and children; they wake once the whole copy is built.</summary>
        internal GameObject Clone()
        {
            List<Component> copies = new List<Component>();
            GameObject go = Clone(null, copies);
            foreach (Component c in copies) Engine.Added(c);
            return go;
        }

        GameObject Clone(Transform parent, List<Component> copies)
        {
            GameObject go = new GameObject(parent == null ? name + "(Clone)" : name);
            go.layer = layer;
            go.tag = tag;
            go.m_active = m_active;
            go.transform.CopyLocal(transform);
            go.transform.SetParent(parent, false);
            foreach (Component c in m_components)
            {
                if (c is Transform) continue;
                Component copy = c.CloneFor(go);
                go.m_components.Add(copy);
                copies.Add(copy);
            }
            foreach (Transform child in transform.m_children) child.gameObject.Clone(go.transform, copies);
            return go;
        }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public Light light { get { return GetComponent<Light>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
        public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
        public ConstantForce constantForce { get { return GetComponent<ConstantForce>(); } }
    }
}
