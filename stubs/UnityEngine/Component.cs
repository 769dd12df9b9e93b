// Stand-in for the Unity engine's Component, Behaviour and MonoBehaviour (not Unity's code):
// components belong to one GameObject and reach it and its other components.
using System;

namespace UnityEngine
{
    public partial class Component : Object
    {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }
        public Transform transform { get { return m_gameObject.transform; } }
        public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }
        /// <summary>
        /// Any string is taken as a tag in this stub, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return m_gameObject.GetComponent(type); }
        public Component GetComponentInChildren(Type type) { return m_gameObject.GetComponentInChildren(type); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return m_gameObject.GetComponentsInChildren(type, includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
        public bool CompareTag(string tag) { return m_gameObject.CompareTag(tag); }
        public void SendMessage(string methodName, object value, SendMessageOptions options) { m_gameObject.SendMessage(methodName, value, options); }

        internal override void OnDestroyed()
        {
            // a Transform goes only with its GameObject, which marks it destroyed itself
            if (this is Transform) return;
            Engine.Call(this, "OnDestroy");
            m_gameObject.m_components.Remove(this);
            base.OnDestroyed();
        }

        internal virtual Component CloneFor(GameObject go)
        {
            Component c = (Component)Copy();
            c.m_gameObject = go;
            return c;
        }

        public Renderer renderer { get { return m_gameObject.renderer; } }
        public Animation animation { get { return m_gameObject.animation; } }
        public AudioSource audio { get { return m_gameObject.audio; } }
        public Camera camera { get { return m_gameObject.camera; } }
        public Collider collider { get { return m_gameObject.collider; } }
        public Collider2D collider2D { get { return m_gameObject.collider2D; } }
        public Light light { get { return m_gameObject.light; } }
        public Rigidbody rigidbody { get { return m_gameObject.rigidbody; } }
        public Rigidbody2D rigidbody2D { get { return m_gameObject.rigidbody2D; } }
        public ParticleSystem particleSystem { get { return m_gameObject.particleSystem; } }
        public ParticleEmitter particleEmitter { get { return m_gameObject.particleEmitter; } }
        public HingeJoint hingeJoint { get { return m_gameObject.hingeJoint; } }
        public GUIText guiText { get { return m_gameObject.guiText; } }
        public GUITexture guiTexture { get { return m_gameObject.guiTexture; } }
        public ConstantForce constantForce { get { return m_gameObject.constantForce; } }
    }

    public partial class Behaviour : Component
    {
        bool m_enabled = true;

        /// <summary>An enabled behaviour on an active object gets Start and Update from the frames.</summary>
        public bool enabled
        {
            get { return m_enabled; }
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && gameObject.activeInHierarchy; } }
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool m_awake, m_started;

        /// <summary>A copy wakes and starts on its own, as a new behaviour does.</summary>
        internal override Component CloneFor(GameObject go)
        {
            MonoBehaviour b = (MonoBehaviour)base.CloneFor(go);
            b.m_awake = b.m_started = false;
            return b;
        }
    }
}
