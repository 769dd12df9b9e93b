// Stand-in for NGUI's UITooltip (not NGUI's code): the one tooltip of the UI. ShowText puts the text
// in its label, sizes its background round the printed text (plus the sprite's border) and moves it
// to the last touch position seen through uiCamera; its widgets then fade in (or, for no text, out)
// at appearSpeed a second as frames pass, growing from a quarter of its size if scalingTransitions.
using System;
using UnityEngine;

public partial class UITooltip : MonoBehaviour
{
    static UITooltip s_instance;

    float m_current, m_target;

    public Camera uiCamera;
    public UILabel text;
    public UISprite background;
    public float appearSpeed = 10f;
    public bool scalingTransitions = true;

    /// <summary>True while the tooltip shows text.</summary>
    public static bool isVisible { get { return s_instance != null && s_instance.m_target > 0f; } }

    /// <summary>Shows tooltipText in the tooltip; null or empty hides it.</summary>
    public static void ShowText(string tooltipText)
    {
        if (s_instance != null) s_instance.SetText(tooltipText);
    }

    void SetText(string tooltipText)
    {
        if (text == null || string.IsNullOrEmpty(tooltipText)) { m_target = 0f; return; }
        m_target = 1f;
        text.text = tooltipText;
        if (background != null)
        {
            Vector2 size = text.printedSize;
            Vector4 border = background.border;
            background.SetDimensions((int)Math.Ceiling(size.x + border.x + border.z), (int)Math.Ceiling(size.y + border.y + border.w));
        }
        if (uiCamera != null)
        {
            Vector3 p = uiCamera.ScreenToWorldPoint(new Vector3(UICamera.lastTouchPosition.x, UICamera.lastTouchPosition.y, 0f));
            transform.position = new Vector3(p.x, p.y, transform.position.z);
        }
    }

    void Apply()
    {
        if (text != null) text.alpha = m_current;
        if (background != null) background.alpha = m_current;
        if (scalingTransitions) transform.localScale = Vector3.one * (0.25f + 0.75f * m_current);
    }

    void Awake() { s_instance = this; }
    void OnDestroy() { if (s_instance == this) s_instance = null; }
    void Start() { Apply(); }

    void Update()
    {
        if (m_current == m_target) return;
        float step = appearSpeed * Time.deltaTime;
        m_current = m_current < m_target ? Math.Min(m_target, m_current + step) : Math.Max(m_target, m_current - step);
        Apply();
    }
}
