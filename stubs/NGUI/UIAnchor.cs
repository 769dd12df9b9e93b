// Stand-in for NGUI's UIAnchor (not NGUI's code): the settings of a script that keeps an object at
// a side of a container or of the camera's view, kept as given.
using UnityEngine;

public partial class UIAnchor : MonoBehaviour
{
    public enum Side { BottomLeft = 0, Left = 1, TopLeft = 2, Top = 3, TopRight = 4, Right = 5, BottomRight = 6, Bottom = 7, Center = 8 }

    public Camera uiCamera;
    public GameObject container;
    public Side side = Side.Center;
    public bool runOnlyOnce = true;
    public Vector2 relativeOffset, pixelOffset;
}
