// The Unity stand-in's own frame loop (not a Unity API): what the engine does between frames
// for the project's MonoBehaviours. A host, such as example/, calls Frame once a frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<float, Object>> s_destroyLater = new List<KeyValuePair<float, Object>>();

        /// <summary>Calls the method named message, taking no arguments, if target's class has one.</summary>
        internal static void Call(Component target, string message)
        {
            for (Type t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) { m.Invoke(target, null); return; }
            }
        }

        /// <summary>A new component: a MonoBehaviour on an active object wakes at once, as in Unity.</summary>
        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            s_behaviours.Add(b);
            if (b.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.m_awake) { b.m_awake = true; Call(b, "Awake"); }
            if (b.enabled && !b.m_destroyed) Call(b, "OnEnable");
        }

        /// <summary>go and its children became active or inactive in the hierarchy.</summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null) continue;
                if (active) Wake(b);
                else if (b.enabled) Call(b, "OnDisable");
            }
            foreach (Transform child in go.transform.m_children.ToArray())
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, active);
        }

        internal static void DestroyLater(Object obj, float time)
        {
            s_destroyLater.Add(new KeyValuePair<float, Object>(time, obj));
        }

        /// <summary>
        /// One frame of deltaTime seconds: time moves on, then every enabled MonoBehaviour on an
        /// active object gets Start (the first time), Update and LateUpdate, and objects whose
        /// delayed Destroy is due are destroyed.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            s_behaviours.RemoveAll(b => b.m_destroyed);
            MonoBehaviour[] live = s_behaviours.ToArray();
            foreach (MonoBehaviour b in live)
            {
                if (b.m_destroyed || !b.isActiveAndEnabled || b.m_started) continue;
                b.m_started = true;
                Call(b, "Start");
            }
            foreach (string message in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in live)
                    if (!b.m_destroyed && b.m_started && b.isActiveAndEnabled) Call(b, message);
            foreach (KeyValuePair<float, Object> due in s_destroyLater.FindAll(p => p.Key <= Time.time))
            {
                s_destroyLater.Remove(due);
                Object.Destroy(due.Value);
            }
        }
    }
}
