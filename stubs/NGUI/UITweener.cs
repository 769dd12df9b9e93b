// Stand-in for NGUI's UITweener (not NGUI's code): the base of the tweens. A tween moves its
// factor from 0 to 1 (forward) or 1 to 0 (reverse) over duration seconds, after delay seconds, as
// the frames pass (Update, from the Unity stand-in's Engine.Frame); each frame the eased factor
// goes to OnUpdate, where the tween class sets its value between from and to. A tween played once
// clamps at its end, disables itself and runs onFinished; Loop starts again, PingPong turns back.
using System;
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public abstract partial class UITweener : MonoBehaviour
{
    /// <summary>How the factor is eased before it reaches the value.</summary>
    public enum Method { Linear = 0, EaseIn = 1, EaseOut = 2, EaseInOut = 3, BounceIn = 4, BounceOut = 5 }

    /// <summary>What happens at the end: stop (Once), start again (Loop) or turn back (PingPong).</summary>
    public enum Style { Once = 0, Loop = 1, PingPong = 2 }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Kept as given: the Unity stand-in does not evaluate curves, so the eased factor is used as it is.</summary>
    public AnimationCurve animationCurve;
    /// <summary>True: the tween runs on real (unscaled) frame time; false: on game time.</summary>
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    /// <summary>The easing methods use a cube instead of a square.</summary>
    public bool steeperCurves;
    /// <summary>UIPlayTween plays the tweens of its group.</summary>
    public int tweenGroup;
    /// <summary>Run, in order, when a tween played once reaches its end.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float m_factor, m_amountPerDelta = 1f, m_durationOfAmount = float.NaN, m_startTime;
    bool m_started;

    /// <summary>Factor change per second: 1 / duration, negative while playing in reverse.</summary>
    public float amountPerDelta
    {
        get
        {
            if (m_durationOfAmount != duration)
            {
                m_durationOfAmount = duration;
                float amount = duration > 0f ? 1f / duration : 1000f;
                m_amountPerDelta = m_amountPerDelta < 0f ? -amount : amount;
            }
            return m_amountPerDelta;
        }
        set { m_amountPerDelta = value; }
    }

    /// <summary>How far the tween is, 0 (from) to 1 (to).</summary>
    public float tweenFactor { get { return m_factor; } set { m_factor = Mathf.Clamp01(value); } }

    public Direction direction { get { return amountPerDelta < 0f ? Direction.Reverse : Direction.Forward; } }

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
        if (!m_started)
        {
            m_started = true;
            m_startTime = time + delay;
        }
        if (time < m_startTime) return;

        m_factor += amountPerDelta * delta;
        if (style == Style.Loop && (m_factor > 1f || m_factor < 0f)) m_factor -= (float)Math.Floor(m_factor);
        else if (style == Style.PingPong && (m_factor > 1f || m_factor < 0f))
        {
            m_factor = m_factor > 1f ? 2f - m_factor : -m_factor;
            m_factor = Mathf.Clamp01(m_factor);
            m_amountPerDelta = -m_amountPerDelta;
        }

        if (style == Style.Once && (duration <= 0f || m_factor > 1f || m_factor < 0f))
        {
            m_factor = Mathf.Clamp01(m_factor);
            Sample(m_factor, true);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else Sample(m_factor, false);
    }

    /// <summary>Sets the value for factor (0 to 1), eased by method.</summary>
    public void Sample(float factor, bool isFinished)
    {
        float f = Mathf.Clamp01(factor), p = steeperCurves ? 3f : 2f;
        switch (method)
        {
            case Method.EaseIn: f = (float)Math.Pow(f, p); break;
            case Method.EaseOut: f = 1f - (float)Math.Pow(1f - f, p); break;
            case Method.EaseInOut: f = f < 0.5f ? 0.5f * (float)Math.Pow(2f * f, p) : 1f - 0.5f * (float)Math.Pow(2f - 2f * f, p); break;
            case Method.BounceIn: f = 1f - BounceOut(1f - f); break;
            case Method.BounceOut: f = BounceOut(f); break;
        }
        OnUpdate(f, isFinished);
    }

    /// <summary>Falls to 1 like a ball dropped on the floor: three bounces, each lower.</summary>
    static float BounceOut(float t)
    {
        const float k = 7.5625f, w = 2.75f;
        if (t < 1f / w) return k * t * t;
        if (t < 2f / w) { t -= 1.5f / w; return k * t * t + 0.75f; }
        if (t < 2.5f / w) { t -= 2.25f / w; return k * t * t + 0.9375f; }
        t -= 2.625f / w;
        return k * t * t + 0.984375f;
    }

    /// <summary>Sets the tween's value for the eased factor (0 is from, 1 is to).</summary>
    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>Plays on from where the tween is, forward (towards to) or in reverse (towards from).</summary>
    public void Play(bool forward)
    {
        float amount = Math.Abs(amountPerDelta);
        m_amountPerDelta = forward ? amount : -amount;
        enabled = true;
    }

    public void Play() { Play(true); }
    public void PlayForward() { Play(true); }
    public void PlayReverse() { Play(false); }

    /// <summary>Plays the other way from where the tween is.</summary>
    public void Toggle() { Play(amountPerDelta < 0f); }

    /// <summary>Back to the start of the way it plays (from going forward, to in reverse); the delay counts again.</summary>
    public void ResetToBeginning()
    {
        m_started = false;
        m_factor = amountPerDelta < 0f ? 1f : 0f;
        Sample(m_factor, false);
    }

    /// <summary>
    /// The tween of type T on go (added if go has none) set to play forward from its start over
    /// duration seconds; null for no object. A zero duration reaches the end at the next frame.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        if (go == null) return null;
        T tween = NGUITools.AddMissingComponent<T>(go);
        tween.duration = duration;
        tween.m_started = false;
        tween.m_factor = 0f;
        tween.m_amountPerDelta = Math.Abs(tween.amountPerDelta);
        tween.enabled = true;
        return tween;
    }
}
