// Stand-in for NGUI's UIButtonRotation (not NGUI's code): while the button is hovered or pressed,
// its tween target is turned by the Euler angles hover or pressed (from its own rotation), reaching
// them over duration seconds as frames pass, and turns back after (UIButtonEffect does the timing).
using UnityEngine;

public partial class UIButtonRotation : UIButtonEffect<Quaternion>
{
    protected override Vector3 none { get { return Vector3.zero; } }
    protected override Quaternion Get(Transform t) { return t.localRotation; }
    protected override void Set(Transform t, Quaternion value) { t.localRotation = value; }
    protected override Quaternion Change(Quaternion rest, Vector3 angles) { return rest * Quaternion.Euler(angles); }
    protected override Quaternion Lerp(Quaternion from, Quaternion to, float f) { return Quaternion.Slerp(from, to, f); }
}
