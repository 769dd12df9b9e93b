// Stand-in for NGUI's UIButtonActivate (not NGUI's code): a click on the button makes its target
// object active (state true) or inactive (state false).
using UnityEngine;

public partial class UIButtonActivate : MonoBehaviour
{
    public GameObject target;
    public bool state = true;

    /// <summary>UI event: the button was clicked.</summary>
    void OnClick() { if (target != null) NGUITools.SetActive(target, state); }
}
