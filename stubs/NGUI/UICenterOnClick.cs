// Stand-in for NGUI's UICenterOnClick (not NGUI's code): a click on the object centres the view on
// it: through the UICenterOnChild above it, or else by a spring on the panel above it.
using UnityEngine;

public partial class UICenterOnClick : MonoBehaviour
{
    /// <summary>UI event: the object was clicked.</summary>
    void OnClick()
    {
        if (transform.parent == null) return;
        UICenterOnChild center = NGUITools.FindInParents<UICenterOnChild>(transform.parent);
        if (center != null) { center.CenterOn(transform); return; }
        UIPanel panel = NGUITools.FindInParents<UIPanel>(gameObject);
        if (panel != null) SpringPanel.Begin(panel.gameObject, UICenterOnChild.CentredPosition(panel, transform), 10f);
    }
}
