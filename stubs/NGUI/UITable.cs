// Stand-in for NGUI's UITable (not NGUI's code): lays its children out in a table of columns
// (0 for one row): each column as wide as its widest child and each row as high as its highest,
// with padding round every cell; the first row at the table's origin and the next ones going down
// (or up). Each child's widgets sit at the top left of their cell, or at its centre if center.
// Reposition does it (at Start, and on the next frame after repositionNow is set), in the order
// sorting gives.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UITable : UIWidgetContainer
{
    public enum Direction { Down = 0, Up = 1 }
    public enum Sorting { None = 0, Alphabetic = 1, Horizontal = 2, Vertical = 3, Custom = 4 }

    public int columns;
    public Direction direction = Direction.Down;
    public Sorting sorting = Sorting.None;
    public bool hideInactive = true, keepWithinPanel, center, repositionNow;
    public Vector2 padding = new Vector2(0f, 0f);

    /// <summary>The children laid out (the active ones if hideInactive), in sorting's order.</summary>
    public List<Transform> children { get { return new List<Transform>(UIGrid.ChildList(transform, hideInactive, (UIGrid.Sorting)sorting)); } }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> list = children;
        int cols = columns > 0 ? columns : Math.Max(1, list.Count);
        int rows = (list.Count + cols - 1) / cols;
        Bounds[] b = new Bounds[list.Count];
        float[] width = new float[cols], height = new float[rows];
        for (int i = 0; i < list.Count; i++)
        {
            b[i] = NGUIMath.CalculateRelativeWidgetBounds(list[i], list[i]);
            width[i % cols] = Math.Max(width[i % cols], b[i].size.x);
            height[i / cols] = Math.Max(height[i / cols], b[i].size.y);
        }
        for (int i = 0; i < list.Count; i++)
        {
            int col = i % cols, row = i / cols;
            float left = padding.x, edge = padding.y;
            for (int c = 0; c < col; c++) left += width[c] + padding.x * 2f;
            for (int r = 0; r < row; r++) edge += height[r] + padding.y * 2f;
            float dx = center ? (width[col] - b[i].size.x) * 0.5f : 0f, dy = center ? (height[row] - b[i].size.y) * 0.5f : 0f;
            float x = left + dx - b[i].min.x;
            float y = direction == Direction.Down ? -edge - dy - b[i].max.y : edge + dy - b[i].min.y;
            list[i].localPosition = new Vector3(x, y, list[i].localPosition.z);
        }
        if (!keepWithinPanel) return;
        UIPanel panel = UIPanel.Find(transform);
        if (panel != null) panel.ConstrainTargetToBounds(transform, true);
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}
