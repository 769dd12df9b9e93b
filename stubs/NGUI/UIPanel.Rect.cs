// Stand-in for NGUI's UIPanel (not NGUI's code), continued from UIPanel.cs: a panel is the rect
// its widgets belong to. With clipping, its rect is the clip region (baseClipRegion: centre and
// size, moved by clipOffset) and only what lies in it is visible; without, it covers the screen.
// It keeps the list of widgets that joined it. Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UIPanel
{
    public enum RenderQueue { Automatic = 0, StartAt = 1, Explicit = 2 }

    float m_alpha = 1f;
    List<UIWidget> m_widgets = new List<UIWidget>();

    public bool showInPanelTool = true, generateNormals, widgetsAreStatic, cullWhileDragging = true, alwaysOnScreen, anchorOffset;
    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public int sortingOrder;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Vector2 clipOffset;
    public Vector2 clipSoftness = new Vector2(4f, 4f);

    /// <summary>The clip region's centre (x, y) and size (z, w) in the panel's space.</summary>
    public Vector4 baseClipRegion;

    /// <summary>One more than the highest depth of any panel in the scene.</summary>
    public static int nextUnusedDepth
    {
        get
        {
            int next = 0;
            foreach (UIPanel p in NGUITools.FindAll<UIPanel>()) next = Math.Max(next, p.depth + 1);
            return next;
        }
    }

    public override float alpha { get { return m_alpha; } set { m_alpha = Mathf.Clamp01(value); } }

    /// <summary>Only a clipped panel has sides of its own to anchor.</summary>
    public override bool canBeAnchored { get { return clipping != UIDrawCall.Clipping.None; } }

    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }

    /// <summary>Nothing is drawn, so no half-pixel shift is needed and the draw calls sit at the panel.</summary>
    public bool halfPixelOffset { get { return false; } }
    public Vector3 drawCallOffset { get { return Vector3.zero; } }

    /// <summary>True when the camera that draws the panel's layer is orthographic, as a UI camera is.</summary>
    public bool usedForUI { get { Camera c = anchorCamera; return c != null && c.orthographic; } }

    public UIPanel parentPanel { get { return NGUITools.FindInParents<UIPanel>(transform.parent); } }

    /// <summary>How many panels, this one and those above it, clip.</summary>
    public int clipCount
    {
        get
        {
            int n = 0;
            for (UIPanel p = this; p != null; p = p.parentPanel) if (p.clipping == UIDrawCall.Clipping.SoftClip) n++;
            return n;
        }
    }

    public bool hasClipping { get { return clipping == UIDrawCall.Clipping.SoftClip; } }
    public bool hasCumulativeClipping { get { return clipCount != 0; } }

    /// <summary>The region the panel covers: the clip region moved by clipOffset, or the view round the panel.</summary>
    public Vector4 finalClipRegion
    {
        get
        {
            if (clipping != UIDrawCall.Clipping.None)
                return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w);
            Vector2 view = GetViewSize();
            return new Vector4(0f, 0f, view.x, view.y);
        }
    }

    public override Vector3[] localCorners
    {
        get
        {
            Vector4 r = finalClipRegion;
            float x0 = r.x - r.z * 0.5f, y0 = r.y - r.w * 0.5f, x1 = x0 + r.z, y1 = y0 + r.w;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    /// <summary>A clipped panel's clip region becomes the rect, given in the parent's space.</summary>
    public override void SetRect(float x, float y, float width, float height)
    {
        if (clipping == UIDrawCall.Clipping.None) return;
        Vector3 centre = new Vector3(x + width * 0.5f, y + height * 0.5f, 0f);
        if (transform.parent != null) centre = transform.parent.TransformPoint(centre);
        centre = transform.InverseTransformPoint(centre);
        baseClipRegion = new Vector4(centre.x - clipOffset.x, centre.y - clipOffset.y, width, height);
    }

    /// <summary>True if the quad with world corners a, b, c, d overlaps the clip region (always, unclipped).</summary>
    public bool IsVisible(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        if (!hasClipping) return true;
        Vector3 min = transform.InverseTransformPoint(a), max = min;
        foreach (Vector3 p in new[] { b, c, d })
        {
            Vector3 l = transform.InverseTransformPoint(p);
            min = Vector3.Min(min, l);
            max = Vector3.Max(max, l);
        }
        Vector3[] r = localCorners;
        return max.x >= r[0].x && min.x <= r[2].x && max.y >= r[0].y && min.y <= r[2].y;
    }

    /// <summary>True if the world point lies in the clip region (always, unclipped).</summary>
    public bool IsVisible(Vector3 worldPos) { return IsVisible(worldPos, worldPos, worldPos, worldPos); }

    public bool IsVisible(UIWidget w)
    {
        if (w == null) return false;
        Vector3[] c = w.worldCorners;
        return IsVisible(c[0], c[1], c[2], c[3]);
    }

    /// <summary>True if w belongs to this panel.</summary>
    public bool Affects(UIWidget w) { return w != null && w.panel == this; }

    public void AddWidget(UIWidget w)
    {
        if (w == null || m_widgets.Contains(w)) return;
        m_widgets.Add(w);
        w.panel = this;
    }

    public void RemoveWidget(UIWidget w) { m_widgets.Remove(w); }

    /// <summary>The panel's widgets in depth order.</summary>
    public void SortWidgets() { m_widgets.Sort(UIWidget.PanelCompareFunc); }

    /// <summary>The draw call of one of the panel's widgets; none is ever made, as nothing is drawn.</summary>
    public UIDrawCall FindDrawCall(UIWidget w) { return m_widgets.Contains(w) ? w.drawCall : null; }

    /// <summary>Marks every widget of the panel as changed.</summary>
    public void SetDirty()
    {
        foreach (UIWidget w in m_widgets) w.MarkAsChanged();
    }

    /// <summary>The panel's widgets are gathered again from the objects below it, sorted and marked as changed.</summary>
    public void Refresh()
    {
        m_widgets = new List<UIWidget>();
        foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true))
            if (w.panel == this) AddWidget(w);
        SortWidgets();
        SetDirty();
    }

    static float Constrain(float min, float max, float areaMin, float areaMax, bool alignMax)
    {
        if (max - min > areaMax - areaMin) return alignMax ? areaMax - max : areaMin - min;
        if (min < areaMin) return areaMin - min;
        if (max > areaMax) return areaMax - max;
        return 0f;
    }

    /// <summary>How far content from min to max (panel space) must move to lie in the clip region; too wide it keeps its left, too high its top.</summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector3[] r = localCorners;
        return new Vector3(Constrain(min.x, max.x, r[0].x, r[2].x, false), Constrain(min.y, max.y, r[0].y, r[2].y, true), 0f);
    }

    /// <summary>
    /// Moves target so that its widgets lie in the clip region; true if it had to move. It moves
    /// at once whether or not immediate is set, as nothing animates it here.
    /// </summary>
    public bool ConstrainTargetToBounds(Transform target, bool immediate)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(target, transform);
        Vector3 offset = CalculateConstrainOffset(new Vector2(b.min.x, b.min.y), new Vector2(b.max.x, b.max.y));
        if (offset.sqrMagnitude <= 0f) return false;
        target.localPosition += offset;
        return true;
    }

    public static UIPanel Find(Transform trans) { return Find(trans, false, -1); }
    public static UIPanel Find(Transform trans, bool createIfMissing) { return Find(trans, createIfMissing, -1); }

    /// <summary>The panel on trans or above it; if none and createIfMissing, a UI is made for trans on layer.</summary>
    public static UIPanel Find(Transform trans, bool createIfMissing, int layer)
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(trans);
        if (panel == null && createIfMissing) panel = NGUITools.CreateUI(trans, false, layer);
        return panel;
    }

    /// <summary>The clip region's size, or the screen's scaled by the UI root.</summary>
    public Vector2 GetViewSize()
    {
        if (clipping != UIDrawCall.Clipping.None) return new Vector2(baseClipRegion.z, baseClipRegion.w);
        Vector2 size = NGUITools.screenSize;
        UIRoot rt = root;
        float scale = rt == null ? 1f : rt.GetPixelSizeAdjustment((int)Math.Round(size.y));
        return new Vector2(size.x * scale, size.y * scale);
    }

    /// <summary>Orders panels by depth; a missing panel comes first.</summary>
    public static int CompareFunc(UIPanel a, UIPanel b)
    {
        if (a == null || b == null) return (a == null ? 0 : 1) - (b == null ? 0 : 1);
        return a.depth != b.depth ? a.depth.CompareTo(b.depth) : a.GetInstanceID().CompareTo(b.GetInstanceID());
    }
}
