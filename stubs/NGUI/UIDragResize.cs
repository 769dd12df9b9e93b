// Stand-in for NGUI's UIDragResize (not NGUI's code): dragging the object moves the side or corner
// of the target widget that pivot names (Center moves the whole widget), keeping its size within
// minWidth..maxWidth and minHeight..maxHeight. The drag reaches it as the OnDrag message.
using System;
using UnityEngine;

public partial class UIDragResize : MonoBehaviour
{
    public UIWidget target;
    public UIWidget.Pivot pivot = UIWidget.Pivot.BottomRight;
    public int minWidth = 100, minHeight = 100, maxWidth = 100000, maxHeight = 100000;

    void OnDrag(Vector2 delta)
    {
        if (!enabled || target == null) return;
        Vector3 move = NGUIMath.ScreenDeltaToParent(target.transform, delta);
        Vector3[] c = target.localCorners;
        Vector3 at = target.transform.localPosition;
        float left = at.x + c[0].x, bottom = at.y + c[0].y, right = at.x + c[2].x, top = at.y + c[2].y;
        int col = (int)pivot % 3, row = (int)pivot / 3;
        if (pivot == UIWidget.Pivot.Center) { left += move.x; right += move.x; bottom += move.y; top += move.y; }
        if (col == 0) left = Math.Min(Math.Max(left + move.x, right - maxWidth), right - minWidth);
        if (col == 2) right = Math.Max(Math.Min(right + move.x, left + maxWidth), left + minWidth);
        if (row == 0) top = Math.Max(Math.Min(top + move.y, bottom + maxHeight), bottom + minHeight);
        if (row == 2) bottom = Math.Min(Math.Max(bottom + move.y, top - maxHeight), top - minHeight);
        target.SetRect(left, bottom, right - left, top - bottom);
    }
}
