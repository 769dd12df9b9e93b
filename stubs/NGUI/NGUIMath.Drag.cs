// Stand-in for NGUI's NGUIMath (not NGUI's code), continued: the stand-in's own helper for the drag
// controls, turning a drag on the screen into a move in the scene.
using UnityEngine;

public partial class NGUIMath
{
    /// <summary>
    /// The move in t's parent space that follows a drag of delta screen pixels, through the camera
    /// that draws t's layer; without one, a pixel is taken as a unit of world space.
    /// </summary>
    internal static Vector3 ScreenDeltaToParent(Transform t, Vector2 delta)
    {
        Camera cam = NGUITools.FindCameraForLayer(t.gameObject.layer);
        Vector3 world = new Vector3(delta.x, delta.y, 0f);
        if (cam != null)
        {
            Vector3 sp = cam.WorldToScreenPoint(t.position);
            world = cam.ScreenToWorldPoint(sp + world) - t.position;
        }
        if (t.parent == null) return world;
        return t.parent.InverseTransformPoint(t.position + world) - t.parent.InverseTransformPoint(t.position);
    }
}
