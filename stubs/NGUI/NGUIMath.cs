// Stand-in for NGUI's NGUIMath (not NGUI's code): rectangle and bounds arithmetic over widgets.
using System.Collections.Generic;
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
        List<Vector3> corners = new List<Vector3>();
        if (trans != null)
            foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>(considerInactive))
                if (considerInactive || NGUITools.GetActive(w)) corners.AddRange(w.worldCorners);
        return corners.Count == 0 ? new Bounds(Vector3.zero, Vector3.zero) : CalculateBounds(corners.ToArray(), relativeTo);
    }

    /// <summary>The box round world-space corners, in relativeTo's space (as they are if null).</summary>
    internal static Bounds CalculateBounds(Vector3[] corners, Transform relativeTo)
    {
        Bounds b = new Bounds();
        for (int i = 0; i < corners.Length; i++)
        {
            Vector3 p = relativeTo == null ? corners[i] : relativeTo.InverseTransformPoint(corners[i]);
            if (i == 0) b = new Bounds(p, Vector3.zero);
            else b.Encapsulate(p);
        }
        return b;
    }

    /// <summary>The middles of the left, top, right and bottom edges of the corners bottom-left, top-left, top-right, bottom-right.</summary>
    internal static Vector3[] GetSides(Vector3[] c)
    {
        return new[] { (c[0] + c[1]) * 0.5f, (c[1] + c[2]) * 0.5f, (c[2] + c[3]) * 0.5f, (c[3] + c[0]) * 0.5f };
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans, Transform relativeTo)
    {
        return CalculateRelativeWidgetBounds(trans, relativeTo, false);
    }
}
