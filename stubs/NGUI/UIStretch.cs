// Stand-in for NGUI's UIStretch (not NGUI's code): the settings of a script that stretches an
// object to a container or to the camera's view, kept as given.
using UnityEngine;

public partial class UIStretch : MonoBehaviour
{
    public enum Style { None = 0, Horizontal = 1, Vertical = 2, Both = 3, BasedOnHeight = 4, FillKeepingRatio = 5, FitInternalKeepingRatio = 6 }

    public Camera uiCamera;
    public GameObject container;
    public Style style = Style.None;
    public bool runOnlyOnce = true;
    public Vector2 relativeSize = new Vector2(1f, 1f), initialSize = new Vector2(1f, 1f), borderPadding;
}
