// Stand-in for NGUI's UIDragCamera (not NGUI's code): presses, drags and the scroll wheel on this
// object (UI event messages) move its draggable camera.
using UnityEngine;

public partial class UIDragCamera : MonoBehaviour
{
    public UIDraggableCamera draggableCamera;

    void OnPress(bool pressed) { if (enabled && draggableCamera != null) draggableCamera.Press(pressed); }
    void OnDrag(Vector2 delta) { if (enabled && draggableCamera != null) draggableCamera.Drag(delta); }
    void OnScroll(float delta) { if (enabled && draggableCamera != null) draggableCamera.Scroll(delta); }
}
