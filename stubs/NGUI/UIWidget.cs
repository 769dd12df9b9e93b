// Stand-in for NGUI's UIWidget (not NGUI's code): a rectangle of width by height pixels placed
// around its pivot, with a colour, an alpha, a depth and the panel it belongs to. Nothing is drawn:
// geometry and draw calls are only kept as they are given.
using System;
using UnityEngine;

public partial class UIWidget : UIRect
{
    /// <summary>The point of the rectangle that sits at the widget's position.</summary>
    public enum Pivot { TopLeft = 0, Top = 1, TopRight = 2, Left = 3, Center = 4, Right = 5, BottomLeft = 6, Bottom = 7, BottomRight = 8 }

    /// <summary>Which side, if any, the other follows through aspectRatio.</summary>
    public enum AspectRatioSource { Free = 0, BasedOnWidth = 1, BasedOnHeight = 2 }

    Color m_color = Color.white;
    int m_width = 100, m_height = 100, m_depth;
    Pivot m_pivot = Pivot.Center;
    UIPanel m_panel;
    Material m_material;
    Texture m_mainTexture;
    Shader m_shader;
    bool m_changed = true, m_visibleByAlpha = true, m_visibleByPanel = true;

    public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);
    public GameObject modelGameObject;
    public bool autoResizeBoxCollider, hideIfOffScreen, fillGeometry = true;
    public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
    public float aspectRatio = 1f;
    public UIGeometry geometry = new UIGeometry();
    public UIDrawCall drawCall;

    /// <summary>Whether CheckLayer may move the widget to its panel's layer.</summary>
    public bool IsLayerChanglable { get; set; } = true;

    public Color color { get { return m_color; } set { m_color = value; MarkAsChanged(); } }
    public override float alpha { get { return m_color.a; } set { m_color.a = value; MarkAsChanged(); } }

    /// <summary>The width, at least minWidth; with keepAspectRatio BasedOnWidth the height follows.</summary>
    public int width
    {
        get { return m_width; }
        set
        {
            m_width = Math.Max(value, minWidth);
            if (keepAspectRatio == AspectRatioSource.BasedOnWidth) m_height = Math.Max((int)Math.Round(m_width / aspectRatio), minHeight);
            MarkAsChanged();
        }
    }

    /// <summary>The height, at least minHeight; with keepAspectRatio BasedOnHeight the width follows.</summary>
    public int height
    {
        get { return m_height; }
        set
        {
            m_height = Math.Max(value, minHeight);
            if (keepAspectRatio == AspectRatioSource.BasedOnHeight) m_width = Math.Max((int)Math.Round(m_height * aspectRatio), minWidth);
            MarkAsChanged();
        }
    }

    public virtual int minWidth { get { return 2; } }
    public virtual int minHeight { get { return 2; } }

    /// <summary>The pivot, set without moving the widget's position: the rectangle moves round it.</summary>
    public Pivot rawPivot { get { return m_pivot; } set { m_pivot = value; MarkAsChanged(); } }

    /// <summary>The pivot, set so that the rectangle stays where it is and the position moves.</summary>
    public Pivot pivot
    {
        get { return m_pivot; }
        set
        {
            Vector3 before = worldCorners[0];
            rawPivot = value;
            transform.position += before - worldCorners[0];
        }
    }

    /// <summary>Where the pivot lies in the rectangle: (0, 0) bottom left to (1, 1) top right.</summary>
    public Vector2 pivotOffset
    {
        get
        {
            int p = (int)m_pivot;
            return new Vector2((p % 3) * 0.5f, 1f - (p / 3) * 0.5f);
        }
    }

    public int depth { get { return m_depth; } set { m_depth = value; MarkAsChanged(); } }

    /// <summary>The order in which widgets are hit: the panel's depth first, then the widget's.</summary>
    public int raycastDepth { get { UIPanel p = panel; return (p != null ? p.depth * 1000 : 0) + m_depth; } }

    public override Vector3[] localCorners
    {
        get
        {
            Vector2 po = pivotOffset;
            float x0 = -po.x * m_width, y0 = -po.y * m_height, x1 = x0 + m_width, y1 = y0 + m_height;
            return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public Vector2 localSize { get { Vector3[] c = localCorners; return new Vector2(c[2].x - c[0].x, c[2].y - c[0].y); } }
    public Vector3 localCenter { get { Vector3[] c = localCorners; return (c[0] + c[2]) * 0.5f; } }
    public Vector3 worldCenter { get { return transform.TransformPoint(localCenter); } }

    /// <summary>Sizes are kept in width and height, so the size relative to them is one.</summary>
    public Vector2 relativeSize { get { return new Vector2(1f, 1f); } }

    /// <summary>The part of the rectangle given by drawRegion, as left, bottom, right, top.</summary>
    public Vector4 drawingDimensions
    {
        get
        {
            Vector3[] c = localCorners;
            float w = c[2].x - c[0].x, h = c[2].y - c[0].y;
            return new Vector4(c[0].x + drawRegion.x * w, c[0].y + drawRegion.y * h, c[0].x + drawRegion.z * w, c[0].y + drawRegion.w * h);
        }
    }

    public virtual Material material { get { return m_material; } set { m_material = value; } }
    public virtual Texture mainTexture { get { return m_mainTexture ?? (material != null ? material.mainTexture : null); } set { m_mainTexture = value; } }
    public virtual Shader shader { get { return m_shader ?? (material != null ? material.shader : null); } set { m_shader = value; } }

    /// <summary>Left, bottom, right and top borders, in pixels.</summary>
    public virtual Vector4 border { get; set; }

    public bool hasBoxCollider { get { return GetComponent<BoxCollider>() != null || GetComponent<BoxCollider2D>() != null; } }

    /// <summary>Nothing is drawn, so no widget has vertices.</summary>
    public bool hasVertices { get { return false; } }

    /// <summary>Visible while its alpha and its panel say so and its final alpha is above 0.001.</summary>
    public bool isVisible { get { return m_visibleByAlpha && m_visibleByPanel && CalculateFinalAlpha(Time.frameCount) > 0.001f; } }

    /// <summary>The panel the widget belongs to: the one given, or the first above it, which it then joins.</summary>
    public UIPanel panel
    {
        get
        {
            if (m_panel == null)
            {
                m_panel = UIPanel.Find(transform);
                if (m_panel != null) m_panel.AddWidget(this);
            }
            return m_panel;
        }
        set { m_panel = value; }
    }

    public void SetDimensions(int w, int h) { width = w; height = h; }

    /// <summary>The widget's own alpha times that of the widgets above it, stopping at its panel.</summary>
    public float CalculateCumulativeAlpha(int frameID)
    {
        UIWidget above = parent as UIWidget;
        return above == null ? alpha : above.CalculateCumulativeAlpha(frameID) * alpha;
    }

    public override void SetRect(float x, float y, float width, float height)
    {
        Vector2 po = pivotOffset;
        this.width = (int)Math.Round(width);
        this.height = (int)Math.Round(height);
        transform.localPosition = new Vector3(x + po.x * width, y + po.y * height, transform.localPosition.z);
    }

    /// <summary>Fits the box collider on the widget's object to the widget.</summary>
    public void ResizeCollider() { NGUITools.UpdateWidgetCollider(gameObject); }

    /// <summary>Orders widgets by their panels, then within a panel.</summary>
    public static int FullCompareFunc(UIWidget left, UIWidget right)
    {
        int byPanel = UIPanel.CompareFunc(left == null ? null : left.panel, right == null ? null : right.panel);
        return byPanel != 0 ? byPanel : PanelCompareFunc(left, right);
    }

    /// <summary>Orders widgets within a panel by depth; a missing widget comes first.</summary>
    public static int PanelCompareFunc(UIWidget left, UIWidget right)
    {
        if (left == null || right == null) return (left == null ? 0 : 1) - (right == null ? 0 : 1);
        return left.m_depth.CompareTo(right.m_depth);
    }

    /// <summary>The box round the widget's corners, in its own space.</summary>
    public Bounds CalculateBounds() { return CalculateBounds(null); }

    /// <summary>The box round the widget's corners, in relativeTo's space (its own if null).</summary>
    public Bounds CalculateBounds(Transform relativeTo)
    {
        return NGUIMath.CalculateBounds(relativeTo == null ? localCorners : worldCorners, relativeTo);
    }

    /// <summary>Marks the widget as changed, as MarkAsChanged does.</summary>
    public void SetDirty() { MarkAsChanged(); }

    /// <summary>Marks the widget as changed; the next UpdateGeometry reports it.</summary>
    public virtual void MarkAsChanged() { m_changed = true; }

    /// <summary>The widget's panel, made (with a UI root if need be) when there is none above it.</summary>
    public UIPanel CreatePanel()
    {
        if (panel == null) m_panel = UIPanel.Find(transform, true, gameObject.layer);
        return m_panel;
    }

    /// <summary>Moves the widget to its panel's layer when they differ and IsLayerChanglable allows it.</summary>
    public void CheckLayer()
    {
        UIPanel p = panel;
        if (p != null && p.gameObject.layer != gameObject.layer && IsLayerChanglable) gameObject.layer = p.gameObject.layer;
    }

    /// <summary>The widget's panel is looked up again, as the widget may have moved under another.</summary>
    public override void ParentHasChanged()
    {
        if (m_panel != null) m_panel.RemoveWidget(this);
        m_panel = null;
    }

    /// <summary>Records whether alpha and panel let the widget be seen; true if that changed.</summary>
    public bool UpdateVisibility(bool visibleByAlpha, bool visibleByPanel)
    {
        bool changed = m_visibleByAlpha != visibleByAlpha || m_visibleByPanel != visibleByPanel;
        m_visibleByAlpha = visibleByAlpha;
        m_visibleByPanel = visibleByPanel;
        return changed;
    }

    /// <summary>True if the transform moved since the last call.</summary>
    public bool UpdateTransform(int frame)
    {
        bool moved = transform.hasChanged;
        transform.hasChanged = false;
        return moved;
    }

    /// <summary>True if the widget changed since the last call (nothing is built: nothing is drawn).</summary>
    public bool UpdateGeometry(int frame)
    {
        bool changed = m_changed;
        m_changed = false;
        return changed;
    }

    /// <summary>Puts the widget on whole pixels: position rounded and unit scale.</summary>
    public virtual void MakePixelPerfect()
    {
        transform.localPosition = NGUITools.Round(transform.localPosition);
        transform.localScale = new Vector3(1f, 1f, transform.localScale.z);
    }
}
