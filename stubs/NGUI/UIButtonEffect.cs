// Not a stand-in for an NGUI class: the stand-in's own base of UIButtonOffset, UIButtonScale and
// UIButtonRotation. While the button is hovered or pressed, a value of its tween target (of type T)
// goes from where it is to its resting value changed by hover or pressed, reaching it over duration
// seconds as frames pass (at once for no duration), and goes back to rest after.
using UnityEngine;

public abstract partial class UIButtonEffect<T> : MonoBehaviour
{
    Transform m_target;
    T m_rest, m_from, m_to;
    bool m_hasRest;
    float m_elapsed, m_time;

    public Vector3 hover, pressed;
    public float duration = 0.2f;

    /// <summary>The transform changed; this object's unless another is given.</summary>
    public Transform tweenTarget { get { return m_target != null ? m_target : transform; } set { m_target = value; m_hasRest = false; } }

    /// <summary>The change that leaves the value at rest.</summary>
    protected abstract Vector3 none { get; }
    protected abstract T Get(Transform t);
    protected abstract void Set(Transform t, T value);
    /// <summary>The resting value rest changed by change.</summary>
    protected abstract T Change(T rest, Vector3 change);
    protected abstract T Lerp(T from, T to, float f);

    void Go(Vector3 change)
    {
        if (!m_hasRest) { m_rest = Get(tweenTarget); m_hasRest = true; }
        m_from = Get(tweenTarget);
        m_to = Change(m_rest, change);
        m_elapsed = 0f;
        m_time = duration;
        if (duration <= 0f) Set(tweenTarget, m_to);
    }

    void Update()
    {
        if (m_time <= 0f) return;
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_time);
        Set(tweenTarget, Lerp(m_from, m_to, t));
        if (t >= 1f) m_time = 0f;
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver) { if (enabled) Go(isOver ? hover : none); }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed) { if (enabled) Go(isPressed ? pressed : (UICamera.IsHighlighted(gameObject) ? hover : none)); }
}
