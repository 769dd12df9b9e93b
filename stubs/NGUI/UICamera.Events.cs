// Stand-in for NGUI's UICamera (not NGUI's code), continued: the first event camera tells objects
// when the hovered object changes, by the messages OnHover(false) to the one left and OnHover(true)
// to the one now hovered (set by Raycast or by a script).
using UnityEngine;

public partial class UICamera
{
    static GameObject s_lastHovered;

    void Update()
    {
        if (eventHandler != this || hoveredObject == s_lastHovered) return;
        GameObject left = s_lastHovered;
        s_lastHovered = hoveredObject;
        if (left != null) Notify(left, "OnHover", false);
        if (s_lastHovered != null) Notify(s_lastHovered, "OnHover", true);
    }
}
