// Stand-in for NGUI's UIButtonScale (not NGUI's code): while the button is hovered or pressed, its
// tween target is scaled by hover or pressed (times its own scale), reaching it over duration
// seconds as frames pass, and goes back to its own scale after (UIButtonEffect does the timing).
using UnityEngine;

public partial class UIButtonScale : UIButtonEffect<Vector3>
{
    public UIButtonScale()
    {
        hover = new Vector3(1.1f, 1.1f, 1.1f);
        pressed = new Vector3(1.05f, 1.05f, 1.05f);
    }

    protected override Vector3 none { get { return Vector3.one; } }
    protected override Vector3 Get(Transform t) { return t.localScale; }
    protected override void Set(Transform t, Vector3 value) { t.localScale = value; }
    protected override Vector3 Change(Vector3 rest, Vector3 factor) { return Vector3.Scale(rest, factor); }
    protected override Vector3 Lerp(Vector3 from, Vector3 to, float f) { return from + (to - from) * f; }
}
