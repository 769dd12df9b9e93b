// Stand-in for NGUI's UIGrid (not NGUI's code): lays its children out in cells of cellWidth by
// cellHeight: in rows (Horizontal) or columns (Vertical) of maxPerLine (0 for one line), the first
// cell at the grid's origin, rows going down; the pivot then places the whole block round the
// origin. Reposition does it (at Start, and on the next frame after repositionNow is set), in the
// order sorting gives. Children are placed at once: animateSmoothly is kept as given, as nothing
// animates here.
using System;
using UnityEngine;

public partial class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal = 0, Vertical = 1 }
    public enum Sorting { None = 0, Alphabetic = 1, Horizontal = 2, Vertical = 3, Custom = 4 }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
    public int maxPerLine;
    public float cellWidth = 200f, cellHeight = 200f;
    public bool animateSmoothly, hideInactive = true, keepWithinPanel, repositionNow;

    static int NullFirst(Transform a, Transform b) { return (a == null ? 0 : 1) - (b == null ? 0 : 1); }

    public static int SortByName(Transform a, Transform b)
    {
        return a == null || b == null ? NullFirst(a, b) : string.CompareOrdinal(a.name, b.name);
    }

    /// <summary>Left to right.</summary>
    public static int SortHorizontal(Transform a, Transform b)
    {
        return a == null || b == null ? NullFirst(a, b) : a.localPosition.x.CompareTo(b.localPosition.x);
    }

    /// <summary>Top to bottom.</summary>
    public static int SortVertical(Transform a, Transform b)
    {
        return a == null || b == null ? NullFirst(a, b) : b.localPosition.y.CompareTo(a.localPosition.y);
    }

    /// <summary>The children of parent (the active ones if hideInactive), in the order sorting gives (UITable's sorting has the same values).</summary>
    internal static BetterList<Transform> ChildList(Transform parent, bool hideInactive, Sorting sorting)
    {
        BetterList<Transform> list = new BetterList<Transform>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform t = parent.GetChild(i);
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        }
        if (sorting == Sorting.Alphabetic) list.Sort(SortByName);
        else if (sorting == Sorting.Horizontal) list.Sort(SortHorizontal);
        else if (sorting == Sorting.Vertical) list.Sort(SortVertical);
        return list;
    }

    /// <summary>The children laid out (the active ones if hideInactive), in sorting's order.</summary>
    public BetterList<Transform> GetChildList() { return ChildList(transform, hideInactive, sorting); }

    public int GetChildListCount() { return GetChildList().size; }

    public Transform GetChild(int index)
    {
        BetterList<Transform> list = GetChildList();
        return index >= 0 && index < list.size ? list[index] : null;
    }

    public int GetIndex(Transform t) { return GetChildList().IndexOf(t); }

    public void AddChild(Transform t) { AddChild(t, true); }

    /// <summary>Puts t under the grid; with sort the grid is laid out again at once.</summary>
    public void AddChild(Transform t, bool sort)
    {
        if (t == null) return;
        t.SetParent(transform, false);
        if (sort) Reposition();
    }

    /// <summary>Takes t out of the grid (to the top of the scene, where it is) and closes up; false if it was not in it.</summary>
    public bool RemoveChild(Transform t)
    {
        if (t == null || t.parent != transform) return false;
        t.SetParent(null, true);
        Reposition();
        return true;
    }

    public void Reposition()
    {
        repositionNow = false;
        BetterList<Transform> list = GetChildList();
        int lastCol = 0, lastRow = 0;
        Vector3[] at = new Vector3[list.size];
        for (int i = 0; i < list.size; i++)
        {
            int along = maxPerLine > 0 ? i % maxPerLine : i, across = maxPerLine > 0 ? i / maxPerLine : 0;
            int col = arrangement == Arrangement.Horizontal ? along : across, row = arrangement == Arrangement.Horizontal ? across : along;
            lastCol = Math.Max(lastCol, col);
            lastRow = Math.Max(lastRow, row);
            at[i] = new Vector3(col * cellWidth, -row * cellHeight, list[i].localPosition.z);
        }
        int p = (int)pivot;
        Vector3 shift = new Vector3(-(p % 3) * 0.5f * lastCol * cellWidth, (p / 3) * 0.5f * lastRow * cellHeight, 0f);
        for (int i = 0; i < list.size; i++) list[i].localPosition = at[i] + shift;
        if (keepWithinPanel) ConstrainWithinPanel();
    }

    /// <summary>Moves the grid so that its widgets lie within its panel's view.</summary>
    public void ConstrainWithinPanel()
    {
        UIPanel panel = UIPanel.Find(transform);
        if (panel != null) panel.ConstrainTargetToBounds(transform, true);
    }

    /// <summary>Scrolls the scroll view the grid is in until the child at childIndex, with padding, is in view.</summary>
    public void DragToMakeVisible(int childIndex, float padding)
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        Transform child = GetChild(childIndex);
        if (sv != null && child != null) sv.DragToMakeVisible(child, padding);
    }

    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}
