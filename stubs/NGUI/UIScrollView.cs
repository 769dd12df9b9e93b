// Stand-in for NGUI's UIScrollView (not NGUI's code): content under a clipped panel that scrolls.
// Moving it moves the panel's object and its clip offset the other way, so the clipped view stays
// where it is while the content slides under it. Drag amounts run from 0 to 1: horizontally from the
// content's left edge at the view's left to its right edge at the view's right, vertically from its
// top at the view's top to its bottom at the view's bottom. Scroll bars show the amount and move the
// content when they change; the tip objects show while content lies beyond that edge. A press,
// drags and a release move it by the current touch, with momentum after and, if restricted, back
// within the view. Nothing is drawn.
using UnityEngine;

public partial class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal = 0, Vertical = 1, Unrestricted = 2, Custom = 3 }
    public enum DragEffect { None = 0, Momentum = 1, MomentumAndSpring = 2 }
    public enum ShowCondition { Always = 0, OnlyIfNeeded = 1, WhenDragging = 2 }

    /// <summary>Every enabled scroll view.</summary>
    public static BetterList<UIScrollView> list = new BetterList<UIScrollView>();

    UIProgressBar m_hBar, m_vBar;
    bool m_pressed, m_updatingBars;
    Vector2 m_lastTouch;

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public bool restrictWithinPanel = true, disableDragIfFits, smoothDragStart = true, iOSDragEmulation = true;
    public float scrollWheelFactor = 0.25f;

    /// <summary>After a release the content goes on at this percentage of its last drag speed, slowing down.</summary>
    public float momentumAmount = 35f;

    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;
    public Vector2 customMovement = new Vector2(1f, 0f);
    public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
    public GameObject verticalTipTop, verticalTipBottom, horizontalTipLeft, horizontalTipRight;

    /// <summary>The speed, in units a second, at which the content goes on after a release.</summary>
    public Vector3 currentMomentum = Vector3.zero;

    public UIPanel panel { get { return GetComponent<UIPanel>(); } }
    public bool isDragging { get; private set; }

    /// <summary>The box round the content's widgets, in the panel's space (worked out on each read).</summary>
    public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

    public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
    public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }

    /// <summary>True if the view can move sideways and the content is wider than the view.</summary>
    public bool shouldMoveHorizontally { get { return canMoveHorizontally && panel != null && bounds.size.x > Clip.z + 0.5f; } }

    /// <summary>True if the view can move up and down and the content is higher than the view.</summary>
    public bool shouldMoveVertically { get { return canMoveVertically && panel != null && bounds.size.y > Clip.w + 0.5f; } }

    /// <summary>Setting a scroll bar makes the content follow it when it changes.</summary>
    public UIProgressBar horizontalScrollBar { get { return m_hBar; } set { m_hBar = value; Follow(value); } }
    public UIProgressBar verticalScrollBar { get { return m_vBar; } set { m_vBar = value; Follow(value); } }

    void Follow(UIProgressBar bar) { if (bar != null) bar.onChange.Add(new EventDelegate(OnScrollBar)); }

    /// <summary>The clip region in the panel's space: centre (x, y) and size (z, w).</summary>
    Vector4 Clip { get { UIPanel p = panel; return p == null ? new Vector4(0f, 0f, 0f, 0f) : p.finalClipRegion; } }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>Moves the content without touching the scroll bars.</summary>
    void Move(Vector3 relative)
    {
        transform.localPosition += relative;
        UIPanel p = panel;
        if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - relative.x, p.clipOffset.y - relative.y);
    }

    /// <summary>Moves the content by relative, in the parent's space.</summary>
    public void MoveRelative(Vector3 relative)
    {
        Move(relative);
        UpdateScrollbars(false);
    }

    /// <summary>Moves the content so that the panel's object sits at the local position pos.</summary>
    public void MoveAbsolute(Vector3 pos) { MoveRelative(pos - transform.localPosition); }

    /// <summary>Where the panel's object would sit for the view's left and top edges at x and y from the content's left and top.</summary>
    Vector3 PositionFor(float x, float y)
    {
        Bounds b = bounds;
        Vector4 c = Clip;
        Vector3 v = Vector3.zero;
        if (canMoveHorizontally) v.x = c.x - (b.min.x + c.z * 0.5f + x);
        if (canMoveVertically) v.y = c.y - (b.max.y - c.w * 0.5f - y);
        return transform.localPosition + v;
    }

    public Vector3 CalcPosByDragAmount(float x, float y)
    {
        Bounds b = bounds;
        Vector4 c = Clip;
        return PositionFor(x * (b.size.x - c.z), y * (b.size.y - c.w));
    }

    /// <summary>Where the panel's object would sit with the content scrolled by x and y pixels from its left and top.</summary>
    public Vector3 CalcPosByDragDistance(float x, float y) { return PositionFor(x, y); }

    public void SetDragAmount(float x, float y, bool updateScrollbars)
    {
        Move(CalcPosByDragAmount(x, y) - transform.localPosition);
        if (updateScrollbars) UpdateScrollbars(false);
    }

    public void SetDragDistance(float x, float y, bool updateScrollbars)
    {
        Move(CalcPosByDragDistance(x, y) - transform.localPosition);
        if (updateScrollbars) UpdateScrollbars(false);
    }

    /// <summary>The drag amounts the content is at now.</summary>
    Vector2 DragAmount
    {
        get
        {
            Bounds b = bounds;
            Vector4 c = Clip;
            float rx = b.size.x - c.z, ry = b.size.y - c.w;
            return new Vector2(rx > 0f ? (c.x - c.z * 0.5f - b.min.x) / rx : 0f, ry > 0f ? (b.max.y - c.y - c.w * 0.5f) / ry : 0f);
        }
    }

    public void UpdateScrollbars() { UpdateScrollbars(true); }

    /// <summary>
    /// The scroll bars take the drag amounts (and a scroll bar's size the part of the content in
    /// view), shown as showScrollBars says; the tips show where content lies beyond the view. The
    /// bounds are worked out on each read, so recalculateBounds changes nothing.
    /// </summary>
    public void UpdateScrollbars(bool recalculateBounds)
    {
        if (m_updatingBars || panel == null) return;
        m_updatingBars = true;
        Bounds b = bounds;
        Vector4 c = Clip;
        Vector2 amount = DragAmount;
        UpdateBar(m_hBar, amount.x, b.size.x > 0f ? c.z / b.size.x : 1f, shouldMoveHorizontally);
        UpdateBar(m_vBar, amount.y, b.size.y > 0f ? c.w / b.size.y : 1f, shouldMoveVertically);
        Tip(horizontalTipLeft, b.min.x < c.x - c.z * 0.5f - 0.5f);
        Tip(horizontalTipRight, b.max.x > c.x + c.z * 0.5f + 0.5f);
        Tip(verticalTipTop, b.max.y > c.y + c.w * 0.5f + 0.5f);
        Tip(verticalTipBottom, b.min.y < c.y - c.w * 0.5f - 0.5f);
        m_updatingBars = false;
    }

    void UpdateBar(UIProgressBar bar, float amount, float size, bool needed)
    {
        if (bar == null) return;
        bar.value = bar.MinValue + Mathf.Clamp01(amount) * (bar.MaxValue - bar.MinValue);
        UIScrollBar sb = bar as UIScrollBar;
        if (sb != null) sb.barSize = size;
        bool show = showScrollBars == ShowCondition.Always || (showScrollBars == ShowCondition.OnlyIfNeeded ? needed : isDragging);
        bar.alpha = show ? 1f : 0f;
    }

    static void Tip(GameObject tip, bool show) { if (tip != null) tip.SetActive(show); }

    /// <summary>A scroll bar changed: the content goes to the bars' drag amounts.</summary>
    public void OnScrollBar()
    {
        if (m_updatingBars) return;
        Vector2 amount = DragAmount;
        SetDragAmount(m_hBar != null ? m_hBar.normalizedValue : amount.x, m_vBar != null ? m_vBar.normalizedValue : amount.y, false);
    }

    public bool RestrictWithinBounds(bool instant) { return RestrictWithinBounds(instant, true, true); }

    /// <summary>
    /// Moves the content (at once if instant, else by a spring) the least way that brings it within
    /// the view on the allowed axes, or, larger than the view, that leaves no part of the view
    /// empty; true if it had to move.
    /// </summary>
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        UIPanel p = panel;
        if (p == null) return false;
        Bounds b = bounds;
        Vector3[] r = p.localCorners;
        Vector3 offset = new Vector3(Keep(b.min.x, b.max.x, r[0].x, r[2].x), Keep(b.min.y, b.max.y, r[0].y, r[2].y), 0f);
        if (!horizontal || !canMoveHorizontally) offset.x = 0f;
        if (!vertical || !canMoveVertically) offset.y = 0f;
        if (offset.sqrMagnitude < 0.01f) return false;
        if (instant || dragEffect != DragEffect.MomentumAndSpring) MoveRelative(offset);
        else SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
        return true;
    }

    /// <summary>
    /// How far content from min to max must move to lie within the area from areaMin to areaMax if
    /// it fits in it, or else to leave no part of the area uncovered.
    /// </summary>
    internal static float Keep(float min, float max, float areaMin, float areaMax)
    {
        bool fits = max - min <= areaMax - areaMin;
        if (fits ? min < areaMin : min > areaMin) return areaMin - min;
        if (fits ? max > areaMax : max < areaMax) return areaMax - max;
        return 0f;
    }

    public void DisableSpring()
    {
        SpringPanel sp = GetComponent<SpringPanel>();
        if (sp != null) sp.enabled = false;
    }

    /// <summary>The clip region as a box in the panel's space.</summary>
    public Bounds GetClipBounds()
    {
        Vector4 c = Clip;
        return new Bounds(new Vector3(c.x, c.y, 0f), new Vector3(c.z, c.w, 0f));
    }

    /// <summary>The bounds are worked out on each read, so nothing is kept to throw away.</summary>
    public void InvalidateBounds() { }

    /// <summary>The content goes to where contentPivot says: top left to drag amounts (0, 0), bottom right to (1, 1).</summary>
    public void ResetPosition()
    {
        int p = (int)contentPivot;
        SetDragAmount((p % 3) * 0.5f, (p / 3) * 0.5f, true);
    }

    /// <summary>After the content changed: where it fits it goes to contentPivot, where it does not it stays at its drag amount.</summary>
    public void UpdatePosition()
    {
        int p = (int)contentPivot;
        Vector2 amount = DragAmount;
        SetDragAmount(shouldMoveHorizontally ? Mathf.Clamp01(amount.x) : (p % 3) * 0.5f, shouldMoveVertically ? Mathf.Clamp01(amount.y) : (p / 3) * 0.5f, true);
    }

    /// <summary>Moves the content the least way that brings target's widgets, with padding round them, into the view.</summary>
    public void DragToMakeVisible(Transform target, float padding)
    {
        UIPanel p = panel;
        if (target == null || p == null) return;
        Bounds tb = NGUIMath.CalculateRelativeWidgetBounds(target, transform);
        if (tb.size == Vector3.zero) tb = new Bounds(transform.InverseTransformPoint(target.position), Vector3.zero);
        Vector3 offset = p.CalculateConstrainOffset(new Vector2(tb.min.x - padding, tb.min.y - padding), new Vector2(tb.max.x + padding, tb.max.y + padding));
        if (!canMoveHorizontally) offset.x = 0f;
        if (!canMoveVertically) offset.y = 0f;
        if (offset.sqrMagnitude > 0f) MoveRelative(offset);
    }

    bool Fits { get { return !shouldMoveHorizontally && !shouldMoveVertically; } }

    Vector2 TouchPos { get { return UICamera.currentTouch != null ? UICamera.currentTouch.pos : new Vector2(0f, 0f); } }

    /// <summary>A press stops the content; a release lets it go on with its momentum, or brings it back within the view.</summary>
    public void Press(bool pressed)
    {
        if (!enabled || (disableDragIfFits && Fits)) return;
        if (pressed)
        {
            m_pressed = true;
            isDragging = false;
            currentMomentum = Vector3.zero;
            DisableSpring();
            m_lastTouch = TouchPos;
            return;
        }
        m_pressed = false;
        isDragging = false;
        if (restrictWithinPanel && currentMomentum == Vector3.zero) RestrictWithinBounds(dragEffect == DragEffect.None);
        UpdateScrollbars(false);
    }

    Vector3 Allowed(Vector3 v)
    {
        if (movement == Movement.Custom) { v.x *= customMovement.x; v.y *= customMovement.y; }
        if (!canMoveHorizontally) v.x = 0f;
        if (!canMoveVertically) v.y = 0f;
        v.z = 0f;
        return v;
    }

    /// <summary>While pressed, the content follows the current touch from where it was last.</summary>
    public void Drag()
    {
        if (!m_pressed || !enabled) return;
        Vector2 pos = TouchPos;
        Vector3 move = Allowed(NGUIMath.ScreenDeltaToParent(transform, new Vector2(pos.x - m_lastTouch.x, pos.y - m_lastTouch.y)));
        m_lastTouch = pos;
        if (move == Vector3.zero) return;
        isDragging = true;
        MoveRelative(move);
        currentMomentum = dragEffect == DragEffect.None ? Vector3.zero : NGUIMath.DragMomentum(move, momentumAmount);
    }

    /// <summary>The scroll wheel: delta times scrollWheelFactor of the view's size, up and down if it can, else sideways.</summary>
    public void Scroll(float delta)
    {
        if (!enabled || (disableDragIfFits && Fits)) return;
        Vector4 c = Clip;
        Vector3 move = canMoveVertically ? new Vector3(0f, -delta * scrollWheelFactor * c.w, 0f) : new Vector3(delta * scrollWheelFactor * c.z, 0f, 0f);
        MoveRelative(Allowed(move));
        if (restrictWithinPanel) RestrictWithinBounds(true);
    }

    /// <summary>After a release the momentum carries the content on, slowing down; when it stops the content comes back within the view.</summary>
    void Update()
    {
        if (m_pressed || currentMomentum == Vector3.zero) return;
        MoveRelative(Allowed(NGUIMath.Coast(ref currentMomentum, 1f)));
        if (currentMomentum == Vector3.zero && restrictWithinPanel) RestrictWithinBounds(false);
    }
}
