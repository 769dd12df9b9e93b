// Stand-in for NGUI's NGUIMath (not NGUI's code), continued: the stand-in's own helpers for the drag
// controls and springs: a drag on the screen turned into a move in the scene, the momentum a drag
// leaves and the coasting on it after the release, and a spring's step.
using System;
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

    /// <summary>The speed a drag of move in this frame leaves behind: momentumAmount percent of the drag's speed.</summary>
    internal static Vector3 DragMomentum(Vector3 move, float momentumAmount)
    {
        return move * (momentumAmount * 0.01f / Math.Max(Time.deltaTime, 0.001f));
    }

    /// <summary>The move of one frame coasting at momentum, which then slows down, to zero below minSpeed.</summary>
    internal static Vector3 Coast(ref Vector3 momentum, float minSpeed)
    {
        float dt = Time.deltaTime;
        Vector3 move = momentum * dt;
        momentum = momentum * (float)Math.Exp(-9f * dt);
        if (momentum.magnitude < minSpeed) momentum = Vector3.zero;
        return move;
    }

    /// <summary>
    /// One frame of a spring from `from` toward `to`: it closes the fraction 1 - e^(-strength * dt)
    /// of the gap, and lands exactly on `to` (arrived) once within a hundredth of a unit.
    /// </summary>
    internal static Vector3 SpringStep(Vector3 from, Vector3 to, float strength, float dt, out bool arrived)
    {
        Vector3 p = from + (to - from) * (1f - (float)Math.Exp(-strength * dt));
        arrived = (to - p).magnitude < 0.01f;
        return arrived ? to : p;
    }
}
