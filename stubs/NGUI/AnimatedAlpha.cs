// Stand-in for NGUI's AnimatedAlpha and AnimatedColor (not NGUI's code): a value that an animation
// would drive, passed on each frame (LateUpdate) to the widget, or for alpha also the panel, on
// the same object.
using UnityEngine;

public partial class AnimatedAlpha : MonoBehaviour
{
    public float alpha = 1f;

    void LateUpdate()
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.alpha = alpha;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = alpha;
    }
}

public partial class AnimatedColor : MonoBehaviour
{
    public Color color = Color.white;

    void LateUpdate()
    {
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null) widget.color = color;
    }
}
