// Stand-in for NGUI's UIButtonOffset (not NGUI's code): while the button is hovered or pressed, its
// tween target is moved by hover or pressed (from its own position), reaching it over duration
// seconds as frames pass, and goes back to its own position after (UIButtonEffect does the timing).
using UnityEngine;

public partial class UIButtonOffset : UIButtonEffect<Vector3>
{
    public UIButtonOffset() { pressed = new Vector3(2f, -2f, 0f); }

    protected override Vector3 none { get { return Vector3.zero; } }
    protected override Vector3 Get(Transform t) { return t.localPosition; }
    protected override void Set(Transform t, Vector3 value) { t.localPosition = value; }
    protected override Vector3 Change(Vector3 rest, Vector3 offset) { return rest + offset; }
    protected override Vector3 Lerp(Vector3 from, Vector3 to, float f) { return from + (to - from) * f; }
}
