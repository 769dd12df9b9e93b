// Stand-in for NGUI's UIButtonRotation (not NGUI's code): while the button is hovered or pressed,
// its tween target is turned by the Euler angles hover or pressed (from its own rotation), reaching
// them over duration seconds as frames pass, and turns back after.
using UnityEngine;

public partial class UIButtonRotation : MonoBehaviour
{
    Transform m_target;
    Quaternion m_base, m_from, m_to;
    bool m_hasBase;
    float m_elapsed, m_time;

    public Vector3 hover = Vector3.zero;
    public Vector3 pressed = Vector3.zero;
    public float duration = 0.2f;

    /// <summary>The transform turned; this object's unless another is given.</summary>
    public Transform tweenTarget { get { return m_target != null ? m_target : transform; } set { m_target = value; m_hasBase = false; } }

    void Go(Vector3 angles)
    {
        if (!m_hasBase) { m_base = tweenTarget.localRotation; m_hasBase = true; }
        m_from = tweenTarget.localRotation;
        m_to = m_base * Quaternion.Euler(angles);
        m_elapsed = 0f;
        m_time = duration;
        if (duration <= 0f) tweenTarget.localRotation = m_to;
    }

    void Update()
    {
        if (m_time <= 0f) return;
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_time);
        tweenTarget.localRotation = Quaternion.Slerp(m_from, m_to, t);
        if (t >= 1f) m_time = 0f;
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver) { if (enabled) Go(isOver ? hover : Vector3.zero); }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed) { if (enabled) Go(isPressed ? pressed : (UICamera.IsHighlighted(gameObject) ? hover : Vector3.zero)); }
}
