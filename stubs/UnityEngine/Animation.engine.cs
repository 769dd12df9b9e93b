// Stand-in for the Unity engine's legacy Animation with its AnimationStates, AnimationClip,
// AnimationEvent, AnimationCurve, AnimationInfo, Animator and TrackedReference (not Unity's code).
// States play by name: their time, weight and fades follow game time (Time.time), worked out
// whenever they are asked; queued states start when the others of their layer have finished.
// Curves and events are not kept, as nothing evaluates or fires them: nothing in the scene moves.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A reference to something an engine object owns; it compares equal to null once that is gone.</summary>
    public partial class TrackedReference
    {
        internal bool m_gone;

        static bool IsNull(TrackedReference r) { return ReferenceEquals(r, null) || r.m_gone; }
        public static bool operator ==(TrackedReference a, TrackedReference b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(TrackedReference a, TrackedReference b) { return !(a == b); }
        public override bool Equals(object o) { return this == (o as TrackedReference); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public partial class AnimationCurve { }

    public partial struct AnimationInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public sealed partial class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; } = string.Empty;
        public string stringParameter { get; set; } = string.Empty;
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public SendMessageOptions messageOptions { get; set; }
        /// <summary>The state that fired the event; none fire here.</summary>
        public AnimationState animationState { get; internal set; }
    }

    public partial class AnimationClip
    {
        public float frameRate { get; set; } = 60f;
        /// <summary>Seconds; a clip made here has the frames it was cut to (Animation.AddClip).</summary>
        public float length { get; internal set; }
        public WrapMode wrapMode { get; set; }
        public Bounds localBounds { get; set; }

        public void AddEvent(AnimationEvent evt) { }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { }
        public void ClearCurves() { }

        /// <summary>Rotation curves are not evaluated here, so there is nothing to make continuous.</summary>
        public void EnsureQuaternionContinuity() { }
    }

    public sealed partial class AnimationState : TrackedReference
    {
        internal Animation m_owner;
        internal bool m_enabled, m_waiting, m_stopAtFadeEnd;
        internal float m_time, m_weight, m_fadeFrom, m_fadeTo, m_fadeStart, m_fadeLength, m_queuedFade;
        internal string m_queuedFrom;
        int m_layer;
        float m_speed = 1f;
        WrapMode m_wrapMode;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            m_owner = owner;
            this.clip = clip;
            this.name = name;
            wrapMode = clip != null && clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        // a change of these takes effect from the moment it is made: the state is brought up to date first
        public int layer { get { return m_layer; } set { m_owner.Step(); m_layer = value; } }
        public float speed { get { return m_speed; } set { m_owner.Step(); m_speed = value; } }
        public WrapMode wrapMode { get { return m_wrapMode; } set { m_owner.Step(); m_wrapMode = value; } }
        public AnimationBlendMode blendMode { get; set; }
        public float length { get { return clip == null ? 0f : clip.length; } }

        public bool enabled { get { m_owner.Step(); return m_enabled; } set { m_owner.Step(); m_enabled = value; } }
        public float time { get { m_owner.Step(); return m_time; } set { m_owner.Step(); m_time = value; } }
        public float weight { get { m_owner.Step(); return m_weight; } set { m_owner.Step(); m_weight = value; m_fadeLength = 0f; } }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        public float normalizedSpeed { get { return length > 0f ? speed / length : 0f; } set { speed = value * length; } }

        /// <summary>Mixing transforms choose the bones a state moves; no bone moves here.</summary>
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }

        internal void Start(float time)
        {
            m_enabled = true;
            m_waiting = false;
            m_time = time;
            m_weight = 1f;
            m_fadeLength = 0f;
        }

        internal void Halt()
        {
            m_enabled = false;
            m_time = 0f;
            m_fadeLength = 0f;
            m_stopAtFadeEnd = false;
        }

        internal void FadeTo(float target, float length, bool stopAtEnd)
        {
            if (length <= 0f)
            {
                m_weight = target;
                m_fadeLength = 0f;
                if (stopAtEnd) Halt();
                return;
            }
            m_fadeFrom = m_weight;
            m_fadeTo = target;
            m_fadeStart = Time.time;
            m_fadeLength = length;
            m_stopAtFadeEnd = stopAtEnd;
        }

        /// <summary>
        /// Moves the state on by dt seconds, ending at game time now. Gives the game time at which
        /// it finished, or NaN if it plays on.
        /// </summary>
        internal float Advance(float dt, float now)
        {
            if (!m_enabled) return float.NaN;
            m_time += dt * speed;
            if (m_fadeLength > 0f)
            {
                float t = Math.Min(1f, (now - m_fadeStart) / m_fadeLength), end = m_fadeStart + m_fadeLength;
                m_weight = m_fadeFrom + (m_fadeTo - m_fadeFrom) * t;
                if (t >= 1f)
                {
                    m_fadeLength = 0f;
                    if (m_stopAtFadeEnd) { Halt(); return end; }
                }
            }
            bool once = wrapMode == WrapMode.Default || wrapMode == WrapMode.Once;
            if (once && speed > 0f && m_time >= length)
            {
                float end = now - (m_time - length) / speed;
                Halt();
                return end;
            }
            return float.NaN;
        }
    }

    public partial class Animation : IEnumerable
    {
        List<AnimationState> m_states = new List<AnimationState>();
        WrapMode m_wrapMode;
        float m_stamp = float.NaN;

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public bool animatePhysics { get; set; }
        public bool animateOnlyIfVisible { get; set; } = true;
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }

        /// <summary>Setting it sets every state's wrap mode.</summary>
        public WrapMode wrapMode
        {
            get { return m_wrapMode; }
            set { m_wrapMode = value; foreach (AnimationState s in m_states) s.wrapMode = value; }
        }

        /// <summary>Brings every state up to the current game time and starts queued states whose turn has come.</summary>
        internal void Step()
        {
            float now = Time.time, dt = float.IsNaN(m_stamp) ? 0f : now - m_stamp;
            m_stamp = now;
            Dictionary<int, float> ended = new Dictionary<int, float>();
            foreach (AnimationState s in m_states.ToArray())
            {
                float end = s.Advance(dt, now);
                if (float.IsNaN(end)) continue;
                float before;
                ended[s.layer] = ended.TryGetValue(s.layer, out before) ? Math.Max(before, end) : end;
                if (s.m_queuedFrom != null) Remove(s);
            }
            foreach (AnimationState q in m_states.ToArray())
            {
                if (!q.m_waiting || m_states.Exists(s => s.m_enabled && s.layer == q.layer)) continue;
                float start;
                if (!ended.TryGetValue(q.layer, out start)) start = now;
                q.Start(0f);
                if (q.m_queuedFade > 0f) { q.m_weight = 0f; q.FadeTo(1f, q.m_queuedFade, false); q.m_fadeStart = start; }
                q.Advance(now - start, now);
            }
        }

        void Remove(AnimationState s)
        {
            s.m_gone = true;
            m_states.Remove(s);
        }

        public AnimationState this[string name] { get { Step(); return m_states.Find(s => s.name == name); } }

        public bool isPlaying { get { Step(); return m_states.Exists(s => s.m_enabled); } }

        public bool IsPlaying(string name)
        {
            Step();
            return m_states.Exists(s => s.m_enabled && (s.name == name || s.m_queuedFrom == name));
        }

        /// <summary>Stops the other states of state's layer, or of every layer with StopAll; queued states not yet started go.</summary>
        void StopOthers(AnimationState state, PlayMode mode, float fadeLength)
        {
            foreach (AnimationState s in m_states.ToArray())
            {
                if (s == state || (mode != PlayMode.StopAll && s.layer != state.layer)) continue;
                if (s.m_waiting) Remove(s);
                else if (fadeLength > 0f && s.m_enabled) s.FadeTo(0f, fadeLength, true);
                else s.Halt();
            }
        }

        AnimationState DefaultState()
        {
            if (clip == null) return null;
            AnimationState s = m_states.Find(x => x.clip == clip && x.m_queuedFrom == null);
            if (s == null) { AddClip(clip, clip.name); s = m_states[m_states.Count - 1]; }
            return s;
        }

        bool Play(AnimationState state, PlayMode mode)
        {
            if (state == null) return false;
            StopOthers(state, mode, 0f);
            if (!state.m_enabled) state.Start(0f);
            state.m_weight = 1f;
            state.m_fadeLength = 0f;
            return true;
        }

        public bool Play(string animation, PlayMode mode) { Step(); return Play(m_states.Find(s => s.name == animation), mode); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }
        public bool Play(PlayMode mode) { Step(); return Play(DefaultState(), mode); }
        public bool Play() { return Play(PlayMode.StopSameLayer); }

        /// <summary>The older play modes: Stop plays alone, Queue after the others, Mix alongside them.</summary>
        public bool Play(string animation, AnimationPlayMode mode)
        {
            if (mode == AnimationPlayMode.Queue) return PlayQueued(animation) != null;
            if (mode == AnimationPlayMode.Mix) { Blend(animation, 1f, 0f); return this[animation] != null; }
            return Play(animation);
        }

        public bool Play(AnimationPlayMode mode) { return clip != null && Play(DefaultState().name, mode); }

        public void Stop() { Step(); foreach (AnimationState s in m_states.ToArray()) { if (s.m_waiting) Remove(s); else s.Halt(); } }

        public void Stop(string name) { Step(); foreach (AnimationState s in m_states) if (s.name == name) s.Halt(); }

        public void Rewind(string name) { Step(); foreach (AnimationState s in m_states) if (s.name == name) s.m_time = 0f; }
        public void Rewind() { Step(); foreach (AnimationState s in m_states) s.m_time = 0f; }

        /// <summary>Curves are not evaluated, so sampling leaves the scene as it is.</summary>
        public void Sample() { }

        /// <summary>Fades the state in to full weight over fadeLength seconds and the others of its layer out.</summary>
        public void CrossFade(string animation, float fadeLength, PlayMode mode)
        {
            Step();
            AnimationState state = m_states.Find(s => s.name == animation);
            if (state == null) return;
            StopOthers(state, mode, fadeLength);
            if (!state.m_enabled) { state.Start(0f); state.m_weight = 0f; }
            state.FadeTo(1f, fadeLength, false);
        }

        public void CrossFade(string animation, float fadeLength) { CrossFade(animation, fadeLength, PlayMode.StopSameLayer); }
        public void CrossFade(string animation) { CrossFade(animation, 0.3f); }

        /// <summary>Fades the state to targetWeight over fadeLength seconds, leaving the others playing.</summary>
        public void Blend(string animation, float targetWeight, float fadeLength)
        {
            Step();
            AnimationState state = m_states.Find(s => s.name == animation);
            if (state == null) return;
            if (!state.m_enabled) { state.Start(0f); state.m_weight = 0f; }
            state.FadeTo(targetWeight, fadeLength, false);
        }

        public void Blend(string animation, float targetWeight) { Blend(animation, targetWeight, 0.3f); }
        public void Blend(string animation) { Blend(animation, 1f); }

        /// <summary>
        /// A copy of the named state that plays once the others of its layer have finished
        /// (CompleteOthers) or at once (PlayNow), and goes when it has played.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode)
        {
            Step();
            AnimationState original = m_states.Find(s => s.name == animation && s.m_queuedFrom == null);
            if (original == null) return null;
            AnimationState copy = new AnimationState(this, original.clip, animation + " - Queued Clone")
            {
                layer = original.layer, speed = original.speed, wrapMode = original.wrapMode, blendMode = original.blendMode,
                m_queuedFrom = animation, m_queuedFade = fadeLength,
            };
            m_states.Add(copy);
            if (queue == QueueMode.PlayNow)
            {
                StopOthers(copy, mode, fadeLength);
                copy.Start(0f);
                if (fadeLength > 0f) { copy.m_weight = 0f; copy.FadeTo(1f, fadeLength, false); }
            }
            else
            {
                copy.m_waiting = true;
                Step();
            }
            return copy;
        }

        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return CrossFadeQueued(animation, fadeLength, queue, PlayMode.StopSameLayer); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation, fadeLength, QueueMode.CompleteOthers); }
        public AnimationState CrossFadeQueued(string animation) { return CrossFadeQueued(animation, 0.3f); }
        public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode) { return CrossFadeQueued(animation, 0f, queue, mode); }
        public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }
        public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers); }

        /// <summary>A state named newName for clip, replacing any state of that name.</summary>
        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip == null) throw new ArgumentNullException("clip");
            Step();
            AnimationState old = m_states.Find(s => s.name == newName);
            if (old != null) Remove(old);
            m_states.Add(new AnimationState(this, clip, newName));
        }

        /// <summary>A state named newName for the frames firstFrame to lastFrame of clip (one frame more with addLoopFrame).</summary>
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame)
        {
            if (clip == null) throw new ArgumentNullException("clip");
            AnimationClip part = new AnimationClip { name = newName, frameRate = clip.frameRate, wrapMode = clip.wrapMode, localBounds = clip.localBounds };
            part.length = (lastFrame - firstFrame + (addLoopFrame ? 1 : 0)) / clip.frameRate;
            AddClip(part, newName);
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName, firstFrame, lastFrame, false); }

        public void RemoveClip(AnimationClip clip) { Step(); foreach (AnimationState s in m_states.ToArray()) if (s.clip == clip) Remove(s); }
        public void RemoveClip(string clipName) { Step(); foreach (AnimationState s in m_states.ToArray()) if (s.name == clipName) Remove(s); }

        /// <summary>The states added with AddClip (queued copies are not counted).</summary>
        public int GetClipCount() { return m_states.FindAll(s => s.m_queuedFrom == null).Count; }

        public AnimationClip GetClip(string name) { AnimationState s = this[name]; return s == null ? null : s.clip; }

        /// <summary>Puts the playing states of layer at the same point of their clips: that of the heaviest.</summary>
        public void SyncLayer(int layer)
        {
            Step();
            List<AnimationState> playing = m_states.FindAll(s => s.m_enabled && s.layer == layer);
            if (playing.Count == 0) return;
            playing.Sort((a, b) => b.m_weight.CompareTo(a.m_weight));
            float t = playing[0].normalizedTime;
            foreach (AnimationState s in playing) s.normalizedTime = t;
        }

        /// <summary>The states, in the order added.</summary>
        public IEnumerator GetEnumerator() { Step(); return m_states.ToArray().GetEnumerator(); }

        internal override Component CloneFor(GameObject go)
        {
            Animation a = (Animation)base.CloneFor(go);
            a.m_states = new List<AnimationState>();
            foreach (AnimationState s in m_states) if (s.m_queuedFrom == null) a.AddClip(s.clip, s.name);
            return a;
        }

        internal override void OnDestroyed()
        {
            foreach (AnimationState s in m_states) s.m_gone = true;
            m_states.Clear();
            base.OnDestroyed();
        }
    }

    /// <summary>The newer animation component: it keeps its parameters; no state machine runs, so Play changes nothing.</summary>
    public partial class Animator : Behaviour
    {
        Dictionary<string, object> m_parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { m_parameters[name] = value; }
        public void SetFloat(string name, float value) { m_parameters[name] = value; }
        public void SetInteger(string name, int value) { m_parameters[name] = value; }
        public bool GetBool(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is bool && (bool)v; }
        public float GetFloat(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        public int GetInteger(string name) { object v; return m_parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void Play(string stateName, int layer, float normalizedTime) { }

        internal override Component CloneFor(GameObject go)
        {
            Animator a = (Animator)base.CloneFor(go);
            a.m_parameters = new Dictionary<string, object>(m_parameters);
            return a;
        }
    }
}
