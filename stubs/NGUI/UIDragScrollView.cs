// Stand-in for NGUI's UIDragScrollView (not NGUI's code): presses, drags and the scroll wheel on
// this object (UI event messages) scroll its scroll view, or else the one above it.
using UnityEngine;

public partial class UIDragScrollView : MonoBehaviour
{
    UIScrollView m_scrollView;

    public UIScrollView scrollView
    {
        get { return m_scrollView != null ? m_scrollView : NGUITools.FindInParents<UIScrollView>(gameObject); }
        set { m_scrollView = value; }
    }

    void OnPress(bool pressed) { UIScrollView sv = scrollView; if (enabled && sv != null) sv.Press(pressed); }
    void OnDrag(Vector2 delta) { UIScrollView sv = scrollView; if (enabled && sv != null) sv.Drag(); }
    void OnScroll(float delta) { UIScrollView sv = scrollView; if (enabled && sv != null) sv.Scroll(delta); }
}
