// Stand-in for NGUI's UIButtonOffset (not NGUI's code): while the button is hovered or pressed, its
// tween target is moved by hover or pressed (from its own position), reaching it over duration
// seconds as frames pass, and goes back to its own position after.
using UnityEngine;

public partial class UIButtonOffset : MonoBehaviour
{
    Transform m_target;
    Vector3 m_base, m_from, m_to;
    bool m_hasBase;
    float m_elapsed, m_time;

    public Vector3 hover = Vector3.zero;
    public Vector3 pressed = new Vector3(2f, -2f, 0f);
    public float duration = 0.2f;

    /// <summary>The transform moved; this object's unless another is given.</summary>
    public Transform tweenTarget { get { return m_target != null ? m_target : transform; } set { m_target = value; m_hasBase = false; } }

    void Go(Vector3 offset)
    {
        if (!m_hasBase) { m_base = tweenTarget.localPosition; m_hasBase = true; }
        m_from = tweenTarget.localPosition;
        m_to = m_base + offset;
        m_elapsed = 0f;
        m_time = duration;
        if (duration <= 0f) tweenTarget.localPosition = m_to;
    }

    void Update()
    {
        if (m_time <= 0f) return;
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_time);
        tweenTarget.localPosition = m_from + (m_to - m_from) * t;
        if (t >= 1f) m_time = 0f;
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver) { if (enabled) Go(isOver ? hover : Vector3.zero); }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed) { if (enabled) Go(isPressed ? pressed : (UICamera.IsHighlighted(gameObject) ? hover : Vector3.zero)); }
}
