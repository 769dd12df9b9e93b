// Stand-in for NGUI's UIViewport (not NGUI's code): the settings of a script that fits a camera's
// view between two corner objects; kept as given, as nothing is rendered.
using UnityEngine;

public partial class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft, bottomRight;
    public float fullSize = 1f;
}
