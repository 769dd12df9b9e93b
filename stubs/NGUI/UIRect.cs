// Stand-in for NGUI's UIRect (not NGUI's code): the base of widgets and panels, a rectangle with
// corners, an alpha that multiplies down the hierarchy, and anchors that place its four sides
// relative to other objects. Corners and sides are in this order: corners bottom-left, top-left,
// top-right, bottom-right; sides left, top, right, bottom (the middle of each edge).
using System;
using UnityEngine;

public abstract partial class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: the side sits at relative (0 the target's left or bottom, 1 its right or top) plus absolute pixels.</summary>
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint(float relative) { this.relative = relative; }
    }

    /// <summary>When the anchors are applied.</summary>
    public enum AnchorUpdate { OnEnable = 0, OnUpdate = 1, OnStart = 2 }

    public AnchorPoint leftAnchor = new AnchorPoint(0f);
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint(0f);
    public AnchorPoint topAnchor = new AnchorPoint(1f);
    public AnchorUpdate updateAnchors = AnchorUpdate.OnUpdate;

    /// <summary>The alpha worked out by the last CalculateFinalAlpha.</summary>
    public float finalAlpha = 1f;

    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }

    /// <summary>The camera that draws this rect's layer.</summary>
    public Camera anchorCamera { get { return NGUITools.FindCameraForLayer(gameObject.layer); } }

    static bool HasTarget(AnchorPoint a) { return a != null && a.target != null; }

    public bool isAnchoredHorizontally { get { return HasTarget(leftAnchor) || HasTarget(rightAnchor); } }
    public bool isAnchoredVertically { get { return HasTarget(bottomAnchor) || HasTarget(topAnchor); } }
    public bool isAnchored { get { return isAnchoredHorizontally || isAnchoredVertically; } }
    public bool isFullyAnchored { get { return HasTarget(leftAnchor) && HasTarget(rightAnchor) && HasTarget(bottomAnchor) && HasTarget(topAnchor); } }
    public virtual bool canBeAnchored { get { return true; } }

    /// <summary>The nearest rect above this one in the hierarchy.</summary>
    public UIRect parent { get { return NGUITools.FindInParents<UIRect>(transform.parent); } }

    /// <summary>The UI root this rect is under.</summary>
    public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(gameObject); } }

    public abstract float alpha { get; set; }
    public abstract Vector3[] localCorners { get; }
    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            for (int i = 0; i < 4; i++) c[i] = transform.TransformPoint(c[i]);
            return c;
        }
    }

    /// <summary>Places the rect at x, y (its bottom-left corner) with the given size, in its parent's space.</summary>
    public abstract void SetRect(float x, float y, float width, float height);

    /// <summary>This rect's alpha times the final alpha of the rect above it.</summary>
    public float CalculateFinalAlpha(int frameID)
    {
        UIRect p = parent;
        finalAlpha = p == null ? alpha : p.CalculateFinalAlpha(frameID) * alpha;
        return finalAlpha;
    }

    /// <summary>Works the final alpha out again, and that of every rect below if includeChildren.</summary>
    public void Invalidate(bool includeChildren)
    {
        CalculateFinalAlpha(Time.frameCount);
        if (!includeChildren) return;
        foreach (UIRect r in GetComponentsInChildren<UIRect>(true))
            if (r != this) r.CalculateFinalAlpha(Time.frameCount);
    }

    /// <summary>The middles of the four edges, in relativeTo's space (world space if null).</summary>
    public Vector3[] GetSides(Transform relativeTo)
    {
        Vector3[] sides = NGUIMath.GetSides(worldCorners);
        if (relativeTo != null)
            for (int i = 0; i < 4; i++) sides[i] = relativeTo.InverseTransformPoint(sides[i]);
        return sides;
    }

    /// <summary>The rect looks up its parent afresh on every call, so there is nothing to refresh.</summary>
    public virtual void ParentHasChanged() { }

    void Start() { if (updateAnchors == AnchorUpdate.OnStart) UpdateAnchors(); }
    void OnEnable() { if (updateAnchors == AnchorUpdate.OnEnable) UpdateAnchors(); }

    /// <summary>Each frame, anchors set to follow their targets are applied.</summary>
    public void Update() { if (updateAnchors == AnchorUpdate.OnUpdate) UpdateAnchors(); }

    /// <summary>Moves each anchored side to its place on its target; the other sides stay.</summary>
    public void UpdateAnchors()
    {
        if (!isAnchored) return;
        Transform space = transform.parent;
        Vector3[] own = GetSides(space);
        float left = Side(leftAnchor, space, true, own[0].x), right = Side(rightAnchor, space, true, own[2].x);
        float bottom = Side(bottomAnchor, space, false, own[3].y), top = Side(topAnchor, space, false, own[1].y);
        SetRect(left, bottom, right - left, top - bottom);
    }

    static float Side(AnchorPoint a, Transform space, bool horizontal, float current)
    {
        if (!HasTarget(a)) return current;
        UIRect rect = a.target.GetComponent<UIRect>();
        Vector3[] s;
        if (rect != null) s = rect.GetSides(space);
        else
        {
            Vector3 p = space == null ? a.target.position : space.InverseTransformPoint(a.target.position);
            s = new[] { p, p, p, p };
        }
        float from = horizontal ? s[0].x : s[3].y, to = horizontal ? s[2].x : s[1].y;
        return from + (to - from) * a.relative + a.absolute;
    }

    /// <summary>Anchors all four sides to t, so that the rect covers it.</summary>
    public void SetAnchor(Transform t)
    {
        leftAnchor = new AnchorPoint(0f) { target = t };
        rightAnchor = new AnchorPoint(1f) { target = t };
        bottomAnchor = new AnchorPoint(0f) { target = t };
        topAnchor = new AnchorPoint(1f) { target = t };
        UpdateAnchors();
    }

    public void SetAnchor(GameObject go) { SetAnchor(go == null ? null : go.transform); }

    /// <summary>Anchors the sides to go's sides, each moved in by the given pixels.</summary>
    public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
    {
        SetAnchor(go);
        leftAnchor.absolute = left;
        bottomAnchor.absolute = bottom;
        rightAnchor.absolute = right;
        topAnchor.absolute = top;
        UpdateAnchors();
    }

    /// <summary>Anchor targets are looked up on every update, so nothing is kept to reset.</summary>
    public void ResetAnchors() { }
}
