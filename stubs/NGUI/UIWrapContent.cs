// Stand-in for NGUI's UIWrapContent (not NGUI's code): a few children, itemSize apart along the
// movement of the scroll view above, that stand for an endless list: a child that scrolls more than
// half the row's length away from the centre of the view is moved to the other end. With
// cullContent, children outside the view are made inactive. It wraps each frame.
using UnityEngine;

public partial class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public bool cullContent = true;

    UIScrollView ScrollView { get { return NGUITools.FindInParents<UIScrollView>(gameObject); } }
    bool Horizontal { get { UIScrollView sv = ScrollView; return sv == null || sv.movement != UIScrollView.Movement.Vertical; } }

    /// <summary>Orders the children by where they are along the movement (left to right, top to bottom) and lines them up.</summary>
    public void SortBasedOnScrollMovement()
    {
        LineUp(UIGrid.ChildList(transform, false, Horizontal ? UIGrid.Sorting.Horizontal : UIGrid.Sorting.Vertical));
    }

    /// <summary>Orders the children by name and lines them up.</summary>
    public void SortAlphabetically() { LineUp(UIGrid.ChildList(transform, false, UIGrid.Sorting.Alphabetic)); }

    void LineUp(BetterList<Transform> list)
    {
        for (int i = 0; i < list.size; i++)
        {
            Vector3 p = list[i].localPosition;
            list[i].localPosition = Horizontal ? new Vector3(i * itemSize, 0f, p.z) : new Vector3(0f, -i * itemSize, p.z);
        }
        WrapContent();
    }

    /// <summary>Moves the children that are too far from the centre of the view to the other end, and culls.</summary>
    public void WrapContent()
    {
        UIScrollView sv = ScrollView;
        UIPanel panel = sv != null ? sv.panel : null;
        BetterList<Transform> list = UIGrid.ChildList(transform, false, UIGrid.Sorting.None);
        if (panel == null || list.size == 0 || itemSize <= 0) return;
        Vector3[] c = panel.worldCorners;
        for (int i = 0; i < 4; i++) c[i] = transform.InverseTransformPoint(c[i]);
        Vector3 centre = (c[0] + c[2]) * 0.5f;
        float extent = itemSize * list.size * 0.5f, halfView = (Horizontal ? c[2].x - c[0].x : c[2].y - c[0].y) * 0.5f;
        foreach (Transform t in list)
        {
            Vector3 p = t.localPosition;
            float d = Horizontal ? p.x - centre.x : p.y - centre.y;
            while (d < -extent) d += extent * 2f;
            while (d > extent) d -= extent * 2f;
            t.localPosition = Horizontal ? new Vector3(centre.x + d, p.y, p.z) : new Vector3(p.x, centre.y + d, p.z);
            if (cullContent) NGUITools.SetActive(t.gameObject, System.Math.Abs(d) <= halfView + itemSize * 0.5f, false);
        }
    }

    void Start() { SortBasedOnScrollMovement(); }
    void Update() { WrapContent(); }
}
