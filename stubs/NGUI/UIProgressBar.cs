// Stand-in for NGUI's UIProgressBar (not NGUI's code), continued: a bar whose value lies between
// MinValue and MaxValue (0 and 1 unless set), snapped to numberOfSteps when there are more than
// one. A new value runs onChange with UIProgressBar.current set to the bar, and the foreground
// widget shows the filled part (its fill amount if it is a filled sprite, else its draw region),
// the thumb sitting at the end of it. AutoProgress runs the value from one number to another over
// some seconds as frames pass. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public partial class UIProgressBar
{
    public enum FillDirection { LeftToRight = 0, RightToLeft = 1, BottomToTop = 2, TopToBottom = 3 }

    float m_value;
    float m_autoFrom, m_autoTo, m_autoTime, m_autoElapsed;

    public float MinValue = 0f, MaxValue = 1f;
    public UIWidget foregroundWidget, backgroundWidget;
    public Transform thumb;
    public FillDirection fillDirection = FillDirection.LeftToRight;
    public int numberOfSteps;

    /// <summary>Whether the value is running by itself, as AutoProgress started it.</summary>
    public bool autoprogress;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    public Transform cachedTransform { get { return transform; } }

    /// <summary>The camera that draws the bar's layer.</summary>
    public Camera cachedCamera { get { return NGUITools.FindCameraForLayer(gameObject.layer); } }

    float Fraction(float v) { return MaxValue > MinValue ? Mathf.Clamp01((v - MinValue) / (MaxValue - MinValue)) : 0f; }

    /// <summary>Where the value lies from MinValue (0) to MaxValue (1).</summary>
    public float normalizedValue { get { return Fraction(m_value); } }

    /// <summary>The value, kept between MinValue and MaxValue and on a step; a change updates the widgets and runs onChange.</summary>
    public float value
    {
        get { return m_value; }
        set
        {
            float f = Fraction(value);
            if (numberOfSteps > 1) f = (float)System.Math.Round(f * (numberOfSteps - 1)) / (numberOfSteps - 1);
            float v = MaxValue > MinValue ? MinValue + f * (MaxValue - MinValue) : MinValue;
            if (v == m_value) return;
            m_value = v;
            ForceUpdate();
            EventDelegate.Execute(onChange, ref current, this);
        }
    }

    /// <summary>The alpha of the foreground (or background) widget; set, that of both.</summary>
    public float alpha
    {
        get
        {
            UIWidget w = foregroundWidget != null ? foregroundWidget : backgroundWidget;
            return w != null ? w.alpha : 1f;
        }
        set
        {
            if (foregroundWidget != null) foregroundWidget.alpha = value;
            if (backgroundWidget != null) backgroundWidget.alpha = value;
        }
    }

    bool Horizontal { get { return fillDirection == FillDirection.LeftToRight || fillDirection == FillDirection.RightToLeft; } }
    bool Inverted { get { return fillDirection == FillDirection.RightToLeft || fillDirection == FillDirection.TopToBottom; } }

    /// <summary>The part of the foreground shown from start to end (0 to 1 along the fill direction), and the thumb at its end.</summary>
    protected void Show(float start, float end)
    {
        if (Inverted) { float s = 1f - end; end = 1f - start; start = s; }
        UIBasicSprite sprite = foregroundWidget as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
        {
            sprite.fillDirection = Horizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
            sprite.invert = Inverted;
            sprite.fillAmount = end - start;
        }
        else if (foregroundWidget != null)
        {
            foregroundWidget.drawRegion = Horizontal ? new Vector4(start, 0f, end, 1f) : new Vector4(0f, start, 1f, end);
            foregroundWidget.MarkAsChanged();
        }
        UIWidget along = backgroundWidget != null ? backgroundWidget : foregroundWidget;
        if (thumb == null || along == null) return;
        Vector3[] sides = along.GetSides(null);
        Vector3 from = Horizontal ? sides[0] : sides[3], to = Horizontal ? sides[2] : sides[1];
        thumb.position = from + (to - from) * (Inverted ? start : end);
    }

    /// <summary>The widgets show the value now.</summary>
    public virtual void ForceUpdate() { Show(0f, normalizedValue); }

    /// <summary>With on, the value runs from from to to over duration seconds of frames (at once if 0); without, it stops.</summary>
    public void AutoProgress(bool on, float from, float to, float duration)
    {
        autoprogress = on;
        if (!on) return;
        m_autoFrom = from;
        m_autoTo = to;
        m_autoTime = duration;
        m_autoElapsed = 0f;
        value = from;
        if (duration <= 0f) { value = to; autoprogress = false; }
    }

    protected void Update()
    {
        if (!autoprogress) return;
        m_autoElapsed += Time.deltaTime;
        float t = m_autoTime > 0f ? Mathf.Clamp01(m_autoElapsed / m_autoTime) : 1f;
        value = m_autoFrom + (m_autoTo - m_autoFrom) * t;
        if (t >= 1f) autoprogress = false;
    }
}
