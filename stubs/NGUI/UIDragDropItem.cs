// Stand-in for NGUI's UIDragDropItem (not NGUI's code): an item dragged and dropped, by the UI
// event messages OnDragStart, OnDrag and OnDragEnd. The drag lifts the item (or, with cloneOnDrag,
// a copy of it) under UIDragDropRoot.root, if there is one; Horizontal and Vertical restrictions
// keep it to that axis, PressAndHold makes a drag wait until it has been pressed pressAndHoldDelay
// seconds. Dropped over (UICamera.hoveredObject) an object in a UIDragDropContainer, it goes under
// the container's reparentTarget (or the container); else it goes back where it was (a copy is
// destroyed). A grid or table it leaves or joins is laid out again.
using UnityEngine;

public partial class UIDragDropItem : MonoBehaviour
{
    public enum Restriction { None = 0, Horizontal = 1, Vertical = 2, PressAndHold = 3 }

    Transform m_dragged, m_from;
    Vector3 m_fromPosition;
    float m_pressTime;

    public Restriction restriction = Restriction.None;
    public bool cloneOnDrag;
    public float pressAndHoldDelay = 1f;

    static void Relayout(Transform t)
    {
        if (t == null) return;
        UIGrid grid = t.GetComponent<UIGrid>();
        if (grid != null) grid.Reposition();
        UITable table = t.GetComponent<UITable>();
        if (table != null) table.Reposition();
    }

    void OnPress(bool pressed) { if (pressed) m_pressTime = RealTime.time; }

    void OnDragStart()
    {
        if (!enabled || m_dragged != null) return;
        if (restriction == Restriction.PressAndHold && RealTime.time - m_pressTime < pressAndHoldDelay) return;
        m_from = transform.parent;
        m_fromPosition = transform.localPosition;
        if (cloneOnDrag)
        {
            GameObject copy = (GameObject)Object.Instantiate(gameObject);
            copy.transform.SetParent(m_from, false);
            copy.GetComponent<UIDragDropItem>().cloneOnDrag = false;
            m_dragged = copy.transform;
        }
        else m_dragged = transform;
        if (UIDragDropRoot.root != null) m_dragged.SetParent(UIDragDropRoot.root, true);
        if (!cloneOnDrag) Relayout(m_from);
    }

    void OnDrag(Vector2 delta)
    {
        if (m_dragged == null) return;
        if (restriction == Restriction.Horizontal) delta.y = 0f;
        if (restriction == Restriction.Vertical) delta.x = 0f;
        m_dragged.localPosition += NGUIMath.ScreenDeltaToParent(m_dragged, delta);
    }

    void OnDragEnd()
    {
        if (m_dragged == null) return;
        Transform dragged = m_dragged;
        m_dragged = null;
        GameObject surface = UICamera.hoveredObject;
        UIDragDropContainer container = surface == null ? null : NGUITools.FindInParents<UIDragDropContainer>(surface);
        if (container != null)
        {
            Transform to = container.reparentTarget != null ? container.reparentTarget : container.transform;
            dragged.SetParent(to, true);
            Relayout(to);
        }
        else if (dragged != transform) NGUITools.Destroy(dragged.gameObject);
        else
        {
            dragged.SetParent(m_from, false);
            dragged.localPosition = m_fromPosition;
        }
        Relayout(m_from);
    }
}
