// Stand-in for NGUI's UIButtonScale (not NGUI's code): while the button is hovered or pressed, its
// tween target is scaled by hover or pressed (times its own scale), reaching it over duration
// seconds as frames pass, and goes back to its own scale after.
using UnityEngine;

public partial class UIButtonScale : MonoBehaviour
{
    Transform m_target;
    Vector3 m_base, m_from, m_to;
    bool m_hasBase;
    float m_elapsed, m_time;

    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;

    /// <summary>The transform scaled; this object's unless another is given.</summary>
    public Transform tweenTarget { get { return m_target != null ? m_target : transform; } set { m_target = value; m_hasBase = false; } }

    void Go(Vector3 factor)
    {
        if (!m_hasBase) { m_base = tweenTarget.localScale; m_hasBase = true; }
        m_from = tweenTarget.localScale;
        m_to = Vector3.Scale(m_base, factor);
        m_elapsed = 0f;
        m_time = duration;
        if (duration <= 0f) tweenTarget.localScale = m_to;
    }

    void Update()
    {
        if (m_time <= 0f) return;
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_time);
        tweenTarget.localScale = m_from + (m_to - m_from) * t;
        if (t >= 1f) m_time = 0f;
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver) { if (enabled) Go(isOver ? hover : Vector3.one); }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed) { if (enabled) Go(isPressed ? pressed : (UICamera.IsHighlighted(gameObject) ? hover : Vector3.one)); }
}
