// Stand-in for NGUI's UIDraggableCamera (not NGUI's code): a camera moved by dragging: a drag of
// some screen pixels moves it the other way by as much of the world (times scale per axis), so the
// scene follows the pointer; after the release it goes on with momentum, slowing down. With
// rootForBounds, ConstrainToBounds keeps its view within the widgets under that root, at once or by
// a spring over frames. The scroll wheel moves it up and down by scrollWheelFactor of its view.
using UnityEngine;

public partial class UIDraggableCamera : MonoBehaviour
{
    bool m_pressed, m_springing;
    Vector3 m_springTo;

    public Transform rootForBounds;
    public Vector2 scale = new Vector2(1f, 1f);
    public float scrollWheelFactor;
    public UIDragObject.DragEffect dragEffect = UIDragObject.DragEffect.MomentumAndSpring;
    public bool smoothDragStart = true;

    /// <summary>After a release the camera goes on at this percentage of its last drag speed.</summary>
    public float momentumAmount = 35f;

    /// <summary>The speed, in world units a second, at which the camera goes on after a release.</summary>
    public Vector2 currentMomentum = new Vector2(0f, 0f);

    Camera Cam { get { return GetComponent<Camera>(); } }

    /// <summary>The world move of a drag of delta screen pixels (a pixel a unit without a camera).</summary>
    Vector3 WorldDelta(Vector2 delta)
    {
        Camera cam = Cam;
        if (cam == null) return new Vector3(delta.x, delta.y, 0f);
        Vector3 sp = cam.WorldToScreenPoint(transform.position + transform.forward);
        return cam.ScreenToWorldPoint(sp + new Vector3(delta.x, delta.y, 0f)) - cam.ScreenToWorldPoint(sp);
    }

    /// <summary>
    /// Moves the camera the least way that keeps its view within the widgets under rootForBounds
    /// (centred on them where the view is larger); at once if immediate, else by a spring. True if
    /// it has to move.
    /// </summary>
    public bool ConstrainToBounds(bool immediate)
    {
        Camera cam = Cam;
        if (rootForBounds == null || cam == null) return false;
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(rootForBounds, null);
        Vector3[] v = NGUITools.GetWorldCorners(cam);
        Vector3 offset = new Vector3(Fit(v[0].x, v[2].x, b.min.x, b.max.x), Fit(v[0].y, v[2].y, b.min.y, b.max.y), 0f);
        if (offset.sqrMagnitude < 1e-6f) return false;
        if (immediate) { transform.position += offset; m_springing = false; }
        else { m_springTo = transform.position + offset; m_springing = true; }
        return true;
    }

    static float Fit(float viewMin, float viewMax, float min, float max)
    {
        if (viewMax - viewMin > max - min) return (min + max) * 0.5f - (viewMin + viewMax) * 0.5f;
        if (viewMin < min) return min - viewMin;
        if (viewMax > max) return max - viewMax;
        return 0f;
    }

    /// <summary>A press stops the camera; a release lets it go on with its momentum, or brings it within bounds.</summary>
    public void Press(bool isPressed)
    {
        m_pressed = isPressed;
        if (isPressed) { currentMomentum = new Vector2(0f, 0f); m_springing = false; return; }
        if (currentMomentum.x == 0f && currentMomentum.y == 0f) ConstrainToBounds(dragEffect != UIDragObject.DragEffect.MomentumAndSpring);
    }

    public void Drag(Vector2 delta)
    {
        Vector3 w = WorldDelta(delta);
        Vector3 move = new Vector3(-w.x * scale.x, -w.y * scale.y, 0f);
        transform.position += move;
        Vector3 m = dragEffect == UIDragObject.DragEffect.None ? Vector3.zero : NGUIMath.DragMomentum(move, momentumAmount);
        currentMomentum = new Vector2(m.x, m.y);
    }

    public void Scroll(float delta)
    {
        Camera cam = Cam;
        Vector3[] v = cam != null ? NGUITools.GetWorldCorners(cam) : null;
        float view = v != null ? v[1].y - v[0].y : 1f;
        transform.position += new Vector3(0f, delta * scrollWheelFactor * view, 0f);
        if (rootForBounds != null) ConstrainToBounds(true);
    }

    void Update()
    {
        if (m_springing)
        {
            bool arrived;
            transform.position = NGUIMath.SpringStep(transform.position, m_springTo, 13f, Time.deltaTime, out arrived);
            m_springing = !arrived;
        }
        if (m_pressed || (currentMomentum.x == 0f && currentMomentum.y == 0f)) return;
        Vector3 m = new Vector3(currentMomentum.x, currentMomentum.y, 0f);
        transform.position += NGUIMath.Coast(ref m, 0.01f);
        currentMomentum = new Vector2(m.x, m.y);
        if (m != Vector3.zero) return;
        ConstrainToBounds(dragEffect != UIDragObject.DragEffect.MomentumAndSpring);
    }
}
