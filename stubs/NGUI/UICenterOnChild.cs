// Stand-in for NGUI's UICenterOnChild (not NGUI's code): brings one child of its object to the
// centre of the view of the panel above it: Recenter picks the child nearest that centre, CenterOn
// a given one. A SpringPanel moves the panel there, at springStrength, as frames pass.
using UnityEngine;

public partial class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    /// <summary>Kept as it is given: nothing here pages through the children.</summary>
    public float nextPageThreshold;

    /// <summary>The child last centred on.</summary>
    public GameObject centeredObject { get; private set; }

    UIPanel Panel { get { return NGUITools.FindInParents<UIPanel>(transform.parent); } }

    /// <summary>The centre of panel's view, in world space.</summary>
    internal static Vector3 ViewCentre(UIPanel panel)
    {
        Vector4 c = panel.finalClipRegion;
        return panel.transform.TransformPoint(new Vector3(c.x, c.y, 0f));
    }

    /// <summary>Where panel's object must go (local position) to bring target to the centre of its view, on the axes its scroll view moves along.</summary>
    internal static Vector3 CentredPosition(UIPanel panel, Transform target)
    {
        Transform pt = panel.transform;
        Vector3 from = target.position, to = ViewCentre(panel);
        if (pt.parent != null) { from = pt.parent.InverseTransformPoint(from); to = pt.parent.InverseTransformPoint(to); }
        Vector3 move = to - from;
        move.z = 0f;
        UIScrollView sv = panel.GetComponent<UIScrollView>();
        if (sv != null && !sv.canMoveHorizontally) move.x = 0f;
        if (sv != null && !sv.canMoveVertically) move.y = 0f;
        return pt.localPosition + move;
    }

    /// <summary>Centres on the active child nearest the centre of the view.</summary>
    public void Recenter()
    {
        UIPanel panel = Panel;
        if (panel == null) return;
        Vector3 centre = ViewCentre(panel);
        Transform best = null;
        float bestDistance = float.MaxValue;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            if (!t.gameObject.activeInHierarchy) continue;
            float d = (t.position - centre).sqrMagnitude;
            if (d < bestDistance) { bestDistance = d; best = t; }
        }
        if (best != null) CenterOn(best);
    }

    public void CenterOn(Transform target)
    {
        UIPanel panel = Panel;
        if (panel == null || target == null) return;
        centeredObject = target.gameObject;
        SpringPanel.Begin(panel.gameObject, CentredPosition(panel, target), springStrength);
    }
}
