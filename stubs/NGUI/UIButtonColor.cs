// Stand-in for NGUI's UIButtonColor (not NGUI's code): a button that tints the widget of its tween
// target with one colour per state (normal, hovered, pressed, disabled). The colour changes at once
// or fades over duration seconds as frames pass. Nothing is drawn.
using UnityEngine;

public partial class UIButtonColor : UIWidgetContainer
{
    public enum State { Normal = 0, Hover = 1, Pressed = 2, Disabled = 3 }

    GameObject m_tweenTarget;
    Color m_defaultColor;
    bool m_hasDefault, m_enabled = true;
    Color m_from, m_to;
    float m_elapsed, m_fadeTime;

    public Color hover = new Color(0.88f, 0.88f, 0.88f, 1f);
    public Color pressed = new Color(0.72f, 0.72f, 0.72f, 1f);
    public Color disabledColor = Color.grey;
    public float duration = 0.2f;
    public State state = State.Normal;

    /// <summary>The object whose widget is tinted; this object unless another is given.</summary>
    public GameObject tweenTarget
    {
        get { return m_tweenTarget != null ? m_tweenTarget : gameObject; }
        set { m_tweenTarget = value; m_hasDefault = false; }
    }

    UIWidget TargetWidget { get { return tweenTarget.GetComponent<UIWidget>(); } }

    /// <summary>The normal colour: the target widget's colour when the button starts (or first changes it), unless set.</summary>
    public Color defaultColor
    {
        get
        {
            if (!m_hasDefault) ResetDefaultColor();
            return m_defaultColor;
        }
        set { m_defaultColor = value; m_hasDefault = true; }
    }

    /// <summary>A disabled button stays in the Disabled state and ignores hover and press.</summary>
    public bool isEnabled
    {
        get { return enabled && m_enabled; }
        set
        {
            if (m_enabled == value) return;
            m_enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    /// <summary>The default colour becomes the target widget's colour now (white without a widget).</summary>
    public void ResetDefaultColor()
    {
        UIWidget w = TargetWidget;
        m_defaultColor = w != null ? w.color : Color.white;
        m_hasDefault = true;
    }

    void Start() { if (!m_hasDefault) ResetDefaultColor(); }

    public void SetState(State state, bool instant)
    {
        this.state = state;
        UpdateColor(instant);
    }

    Color StateColor(State s)
    {
        switch (s)
        {
            case State.Hover: return hover;
            case State.Pressed: return pressed;
            case State.Disabled: return disabledColor;
        }
        return defaultColor;
    }

    /// <summary>The target widget takes the colour of the current state, at once or over duration.</summary>
    public void UpdateColor(bool instant)
    {
        UIWidget w = TargetWidget;
        if (w == null) return;
        if (!m_hasDefault) ResetDefaultColor();
        Color to = StateColor(state);
        if (instant || duration <= 0f)
        {
            m_fadeTime = 0f;
            w.color = to;
            return;
        }
        m_from = w.color;
        m_to = to;
        m_elapsed = 0f;
        m_fadeTime = duration;
    }

    void Update()
    {
        if (m_fadeTime <= 0f) return;
        UIWidget w = TargetWidget;
        if (w == null) { m_fadeTime = 0f; return; }
        m_elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(m_elapsed / m_fadeTime);
        w.color = new Color(Mathf.Lerp(m_from.r, m_to.r, t), Mathf.Lerp(m_from.g, m_to.g, t), Mathf.Lerp(m_from.b, m_to.b, t), Mathf.Lerp(m_from.a, m_to.a, t));
        if (t >= 1f) m_fadeTime = 0f;
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver)
    {
        if (isEnabled && state != State.Pressed) SetState(isOver ? State.Hover : State.Normal, false);
    }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed)
    {
        if (isEnabled) SetState(isPressed ? State.Pressed : (UICamera.IsHighlighted(gameObject) ? State.Hover : State.Normal), false);
    }
}
