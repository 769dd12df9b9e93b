// Stand-in for NGUI's ActiveAnimation (not NGUI's code): plays a clip of an Animation forward or
// in reverse, watches it over the frames and, when it has played out, may deactivate the object
// and runs onFinished. It lives on the animation's object. With an Animator it tells the Animator
// which state to play; the Unity stand-in's Animator states have no length, so such a play is over
// at the next frame.
using System;
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public partial class ActiveAnimation : MonoBehaviour
{
    /// <summary>The one whose onFinished is running.</summary>
    public static ActiveAnimation current;

    /// <summary>Run, in order, when the play is over; each play starts with an empty list.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    Animation m_anim;
    Animator m_animator;
    string m_clip;
    Direction m_lastDirection = Direction.Reverse, m_disableDirection = Direction.Toggle;
    bool m_notify;

    /// <summary>The states this plays: the one named, or the animation's default clip.</summary>
    IEnumerable<AnimationState> States()
    {
        if (m_anim == null) yield break;
        string name = string.IsNullOrEmpty(m_clip) ? (m_anim.clip == null ? null : m_anim.clip.name) : m_clip;
        AnimationState s = name == null ? null : m_anim[name];
        if (s != null) yield return s;
    }

    /// <summary>A state played in reverse stops when it is back at its start.</summary>
    bool Playing(AnimationState s)
    {
        if (!s.enabled) return false;
        if (s.speed >= 0f || s.time > 0f) return true;
        m_anim.Stop(s.name);
        return false;
    }

    public bool isPlaying
    {
        get
        {
            foreach (AnimationState s in States()) if (Playing(s)) return true;
            return false;
        }
    }

    /// <summary>Stops the play now; the next frame finishes it (deactivation, onFinished).</summary>
    public void Finish()
    {
        foreach (AnimationState s in States()) m_anim.Stop(s.name);
    }

    /// <summary>Back to the start of the way it plays.</summary>
    public void Reset()
    {
        foreach (AnimationState s in States()) s.time = s.speed < 0f ? s.length : 0f;
    }

    void Update()
    {
        if (!m_notify || isPlaying) return;
        m_notify = false;
        if (m_disableDirection != Direction.Toggle && m_lastDirection == m_disableDirection) NGUITools.SetActive(gameObject, false);
        EventDelegate.Execute(onFinished, ref current, this);
    }

    void Play(string clipName, Direction dir)
    {
        if (dir == Direction.Toggle) dir = m_lastDirection == Direction.Forward ? Direction.Reverse : Direction.Forward;
        m_clip = clipName;
        m_lastDirection = dir;
        m_notify = true;
        enabled = true;
        if (m_animator != null)
        {
            m_animator.Play(clipName, 0, dir == Direction.Forward ? 0f : 1f);
            return;
        }
        foreach (AnimationState s in States())
        {
            bool wasPlaying = Playing(s);
            m_anim.Play(s.name);
            s.speed = Math.Abs(s.speed) * (dir == Direction.Reverse ? -1f : 1f);
            if (!wasPlaying) s.time = dir == Direction.Reverse ? s.length : 0f;
        }
    }

    /// <summary>
    /// Plays anim (an Animation or an Animator) through the ActiveAnimation of its object; null
    /// when there is no anim, or its object is inactive and may not be activated.
    /// </summary>
    static ActiveAnimation Play(Component anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        if (anim == null) return null;
        GameObject go = anim.gameObject;
        if (!go.activeInHierarchy)
        {
            if (enableBeforePlay != EnableCondition.EnableThenPlay) return null;
            NGUITools.SetActive(go, true);
        }
        ActiveAnimation aa = NGUITools.AddMissingComponent<ActiveAnimation>(go);
        aa.m_disableDirection = (Direction)(int)disableCondition;
        aa.onFinished = new List<EventDelegate>();
        aa.m_anim = anim as Animation;
        aa.m_animator = anim as Animator;
        aa.Play(clipName, playDirection);
        return aa;
    }

    /// <summary>Plays the clip named clipName (the default clip if none) of anim in direction dir.</summary>
    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        return Play((Component)anim, clipName, playDirection, enableBeforePlay, disableCondition);
    }

    public static ActiveAnimation Play(Animation anim, string clipName, Direction playDirection)
    {
        return Play(anim, clipName, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
    }

    public static ActiveAnimation Play(Animation anim, Direction playDirection)
    {
        return Play(anim, null, playDirection, EnableCondition.DoNothing, DisableCondition.DoNotDisable);
    }

    /// <summary>Tells anim to play the state named clipName from its start (forward) or end (reverse).</summary>
    public static ActiveAnimation Play(Animator anim, string clipName, Direction playDirection, EnableCondition enableBeforePlay, DisableCondition disableCondition)
    {
        return Play((Component)anim, clipName, playDirection, enableBeforePlay, disableCondition);
    }
}
