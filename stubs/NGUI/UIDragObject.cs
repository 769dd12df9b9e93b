// Stand-in for NGUI's UIDragObject (not NGUI's code): dragging the object moves its target by the
// drag (scaled per axis by dragMovement); after the release the target goes on with momentum,
// slowing down, and, if restrictWithinPanel, is then brought back within its panel's view (its
// contentRect's corners, if given, else its widgets; if larger, so that they cover the view). The
// scroll wheel moves it by scrollMomentum per notch. The UI events (OnPress, OnDrag, OnScroll) reach
// it as messages.
using UnityEngine;

public partial class UIDragObject : MonoBehaviour
{
    public enum DragEffect { None = 0, Momentum = 1, MomentumAndSpring = 2 }

    Vector3 m_momentum;
    bool m_pressed;

    public Transform target;
    public Vector3 dragMovement = Vector3.one;
    public Vector3 scrollMomentum = Vector3.zero;
    public bool restrictWithinPanel;
    public UIRect contentRect;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;

    /// <summary>After a release the target goes on at this percentage of its last drag speed.</summary>
    public float momentumAmount = 35f;

    /// <summary>Stops the momentum.</summary>
    public void CancelMovement() { m_momentum = Vector3.zero; }

    /// <summary>The target is brought back within the panel at once, so there is no spring to stop.</summary>
    public void CancelSpring() { }

    void Restrict()
    {
        UIPanel panel = target == null ? null : UIPanel.Find(target);
        if (panel == null) return;
        Transform pt = panel.transform;
        Bounds b = contentRect != null ? NGUIMath.CalculateBounds(contentRect.worldCorners, pt) : NGUIMath.CalculateRelativeWidgetBounds(target, pt);
        Vector3[] r = panel.localCorners;
        Vector3 offset = new Vector3(UIScrollView.Keep(b.min.x, b.max.x, r[0].x, r[2].x), UIScrollView.Keep(b.min.y, b.max.y, r[0].y, r[2].y), 0f);
        if (offset.sqrMagnitude > 0f) target.position += pt.TransformPoint(offset) - pt.TransformPoint(Vector3.zero);
    }

    void OnPress(bool pressed)
    {
        m_pressed = pressed;
        if (pressed) CancelMovement();
        else if (restrictWithinPanel && m_momentum == Vector3.zero) Restrict();
    }

    void OnDrag(Vector2 delta)
    {
        if (!enabled || target == null) return;
        Vector3 move = Vector3.Scale(NGUIMath.ScreenDeltaToParent(target, delta), dragMovement);
        target.localPosition += move;
        m_momentum = dragEffect == DragEffect.None ? Vector3.zero : NGUIMath.DragMomentum(move, momentumAmount);
    }

    void OnScroll(float delta)
    {
        if (enabled && target != null) target.localPosition += scrollMomentum * delta;
    }

    void Update()
    {
        if (m_pressed || target == null || m_momentum == Vector3.zero) return;
        target.localPosition += NGUIMath.Coast(ref m_momentum, 1f);
        if (m_momentum == Vector3.zero && restrictWithinPanel) Restrict();
    }
}
