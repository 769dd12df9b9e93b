// Stand-in for NGUI's value tweens (not NGUI's code): TweenAlpha, TweenColor, TweenFOV,
// TweenOrthoSize, TweenWidth, TweenHeight, TweenPosition, TweenScale, TweenTransform and
// TweenVolume. Each sets one value of a component on its object to from + (to - from) * factor
// as UITweener plays it (TweenTransform: position, rotation and scale between two transforms).
// Where the object lacks that component, the tween keeps the value itself. Begin(go, duration,
// to) plays the object's tween of that kind from the current value to `to`.
using System;
using UnityEngine;

/// <summary>Tweens the alpha of the widget or panel on its object.</summary>
public partial class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    float m_value = 1f;

    public UIRect cachedRect { get { return GetComponent<UIRect>(); } }

    public float value
    {
        get { UIRect r = cachedRect; return r != null ? r.alpha : m_value; }
        set { m_value = value; UIRect r = cachedRect; if (r != null) r.alpha = value; }
    }

    public float alpha { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = alpha; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the colour of the widget on its object.</summary>
public partial class TweenColor : UITweener
{
    public Color from = Color.white, to = Color.white;
    Color m_value = Color.white;

    public Color value
    {
        get { UIWidget w = GetComponent<UIWidget>(); return w != null ? w.color : m_value; }
        set { m_value = value; UIWidget w = GetComponent<UIWidget>(); if (w != null) w.color = value; }
    }

    public Color color { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
            from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = Begin<TweenColor>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = color; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the field of view of the camera on its object.</summary>
public partial class TweenFOV : UITweener
{
    public float from = 60f, to = 60f;
    float m_value = 60f;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public float value
    {
        get { Camera c = cachedCamera; return c != null ? c.fieldOfView : m_value; }
        set { m_value = value; Camera c = cachedCamera; if (c != null) c.fieldOfView = value; }
    }

    public float fov { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenFOV Begin(GameObject go, float duration, float to)
    {
        TweenFOV tween = Begin<TweenFOV>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = to; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the orthographic size of the camera on its object.</summary>
public partial class TweenOrthoSize : UITweener
{
    public float from = 5f, to = 5f;
    float m_value = 5f;

    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    public float value
    {
        get { Camera c = cachedCamera; return c != null ? c.orthographicSize : m_value; }
        set { m_value = value; Camera c = cachedCamera; if (c != null) c.orthographicSize = value; }
    }

    public float orthoSize { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenOrthoSize Begin(GameObject go, float duration, float to)
    {
        TweenOrthoSize tween = Begin<TweenOrthoSize>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = to; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the width of the widget on its object, in whole pixels.</summary>
public partial class TweenWidth : UITweener
{
    public int from = 100, to = 100;
    /// <summary>Kept as given: the stand-in's tween does not lay out a table above it again.</summary>
    public bool updateTable;
    int m_value = 100;

    public UIWidget cachedWidget { get { return GetComponent<UIWidget>(); } }

    public int value
    {
        get { UIWidget w = cachedWidget; return w != null ? w.width : m_value; }
        set { m_value = value; UIWidget w = cachedWidget; if (w != null) w.width = value; }
    }

    public int width { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = (int)Math.Round(from + (to - from) * factor); }

    public static TweenWidth Begin(UIWidget widget, float duration, int width)
    {
        TweenWidth tween = Begin<TweenWidth>(widget == null ? null : widget.gameObject, duration);
        if (tween != null) { tween.from = tween.value; tween.to = width; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the height of the widget on its object, in whole pixels.</summary>
public partial class TweenHeight : UITweener
{
    public int from = 100, to = 100;
    /// <summary>Kept as given: the stand-in's tween does not lay out a table above it again.</summary>
    public bool updateTable;
    int m_value = 100;

    public UIWidget cachedWidget { get { return GetComponent<UIWidget>(); } }

    public int value
    {
        get { UIWidget w = cachedWidget; return w != null ? w.height : m_value; }
        set { m_value = value; UIWidget w = cachedWidget; if (w != null) w.height = value; }
    }

    public int height { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = (int)Math.Round(from + (to - from) * factor); }

    public static TweenHeight Begin(UIWidget widget, float duration, int height)
    {
        TweenHeight tween = Begin<TweenHeight>(widget == null ? null : widget.gameObject, duration);
        if (tween != null) { tween.from = tween.value; tween.to = height; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the position of a transform (its object's unless set): local, or world with worldSpace.</summary>
public partial class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;
    Transform m_transform;

    public Transform cachedTransform { get { return m_transform != null ? m_transform : transform; } set { m_transform = value; } }

    public Vector3 value
    {
        get { return worldSpace ? cachedTransform.position : cachedTransform.localPosition; }
        set { if (worldSpace) cachedTransform.position = value; else cachedTransform.localPosition = value; }
    }

    public Vector3 position { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = pos; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>Tweens the local scale of a transform (its object's unless set).</summary>
public partial class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    Transform m_transform;

    public Transform cachedTransform { get { return m_transform != null ? m_transform : transform; } set { m_transform = value; } }

    public Vector3 value { get { return cachedTransform.localScale; } set { cachedTransform.localScale = value; } }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = scale; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}

/// <summary>
/// Moves, turns and scales its object from the transform `from` to the transform `to` (world
/// position and rotation, local scale). Without `from` it starts where the object was at Begin.
/// </summary>
public partial class TweenTransform : UITweener
{
    public Transform from, to;
    Vector3 m_startPos, m_startScale = Vector3.one;
    Quaternion m_startRot = Quaternion.identity;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (to == null) return;
        Vector3 pos = from != null ? from.position : m_startPos, scale = from != null ? from.localScale : m_startScale;
        Quaternion rot = from != null ? from.rotation : m_startRot;
        transform.position = pos + (to.position - pos) * factor;
        transform.rotation = Quaternion.Slerp(rot, to.rotation, factor);
        transform.localScale = scale + (to.localScale - scale) * factor;
    }

    public static TweenTransform Begin(GameObject go, float duration, Transform to) { return Begin(go, duration, null, to); }

    public static TweenTransform Begin(GameObject go, float duration, Transform from, Transform to)
    {
        TweenTransform tween = Begin<TweenTransform>(go, duration);
        if (tween == null) return null;
        tween.from = from;
        tween.to = to;
        tween.m_startPos = go.transform.position;
        tween.m_startRot = go.transform.rotation;
        tween.m_startScale = go.transform.localScale;
        return tween;
    }
}

/// <summary>Tweens the volume of the audio source on its object.</summary>
public partial class TweenVolume : UITweener
{
    public float from = 1f, to = 1f;
    float m_value = 1f;

    public AudioSource audioSource { get { return GetComponent<AudioSource>(); } }

    public float value
    {
        get { AudioSource a = audioSource; return a != null ? a.volume : m_value; }
        set { m_value = value; AudioSource a = audioSource; if (a != null) a.volume = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from + (to - from) * factor; }

    public static TweenVolume Begin(GameObject go, float duration, float targetVolume)
    {
        TweenVolume tween = Begin<TweenVolume>(go, duration);
        if (tween != null) { tween.from = tween.value; tween.to = targetVolume; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value; }
    public void SetEndToCurrentValue() { to = value; }
}
