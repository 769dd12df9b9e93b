// Stand-in for NGUI's NGUIMath (not NGUI's code): rectangle and bounds arithmetic over widgets.
using UnityEngine;

public partial class NGUIMath
{
    /// <summary>
    /// The box round the corners of every widget on trans and below it, in relativeTo's space
    /// (world space if null); inactive or disabled widgets count only if considerInactive. An
    /// empty box at the origin if there are none.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform trans, Transform relativeTo, bool considerInactive)
    {
        if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
        bool any = false;
        Bounds b = new Bounds(Vector3.zero, Vector3.zero);
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !NGUITools.GetActive(w)) continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo == null ? corner : relativeTo.InverseTransformPoint(corner);
                if (any) b.Encapsulate(p);
                else { b = new Bounds(p, Vector3.zero); any = true; }
            }
        }
        return b;
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, Transform relativeTo)
    {
        return CalculateRelativeWidgetBounds(trans, relativeTo, false);
    }
}
