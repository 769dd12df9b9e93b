using System.Collections.Generic;
using UnityEngine;

namespace WDE
{
    /// <summary>
    /// A drama (a scripted scene): the events on its object and on the objects under it (its own
    /// first, then its children's, depth first), played one after another from its first frame.
    /// An event runs until it finishes; then the next one starts. After the last, the drama is over.
    /// </summary>
    public class WDrama : MonoBehaviour
    {
        /// <summary>Which drama this is, as the game names it.</summary>
        public string identity;

        List<WEvent> m_events = new List<WEvent>();
        int m_current = -1;

        void Start()
        {
            if (m_current >= 0) return; // stopped before its first frame
            m_events = new List<WEvent>(GetComponentsInChildren<WEvent>(true));
            Next();
        }

        void Next()
        {
            m_current++;
            if (m_current < m_events.Count) m_events[m_current].Begin(this);
        }

        /// <summary>An event of this drama has finished: the next one starts.</summary>
        internal void Finished(WEvent e)
        {
            if (m_current < m_events.Count && m_events[m_current] == e) Next();
        }

        /// <summary>Ends the running event, and no later event runs.</summary>
        protected void Halt()
        {
            if (m_current >= 0 && m_current < m_events.Count && m_events[m_current] != null) m_events[m_current].End();
            m_current = m_events.Count;
        }

        /// <summary>Stops the drama and destroys its events; the drama itself stays.</summary>
        public void ReleaseResource()
        {
            Halt();
            foreach (WEvent e in GetComponentsInChildren<WEvent>(true)) Object.Destroy(e);
            m_events.Clear();
        }
    }

    /// <summary>
    /// A step of a drama. It runs from when its drama starts it until it finishes (Finish), or
    /// until the drama stops; while it runs it gets every frame.
    /// </summary>
    public class WEvent : MonoBehaviour
    {
        WDrama m_drama;
        bool m_running;

        internal void Begin(WDrama drama)
        {
            m_drama = drama;
            m_running = true;
            OnBegin();
        }

        /// <summary>Ends the event if it runs, and its drama goes on to the next one.</summary>
        public void Finish()
        {
            if (!m_running) return;
            End();
            if (m_drama != null) m_drama.Finished(this);
        }

        internal void End()
        {
            if (!m_running) return;
            m_running = false;
            OnEnd();
        }

        void Update()
        {
            if (m_running) OnTick();
        }

        protected virtual void OnBegin() { }
        protected virtual void OnTick() { }
        protected virtual void OnEnd() { }
    }

    /// <summary>
    /// A move: while it runs, mTarget is where mDriver is, and turned as it is (the driver, such as
    /// a marker the scene moves, carries the target, such as an actor or the camera, with it).
    /// </summary>
    public class WEventMove : WEvent
    {
        public Transform mTarget;
        public Transform mDriver;

        protected override void OnBegin() { OnTick(); }

        protected override void OnTick()
        {
            if (mTarget == null || mDriver == null) return;
            mTarget.position = mDriver.position;
            mTarget.rotation = mDriver.rotation;
        }
    }
}
