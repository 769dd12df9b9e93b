// Stand-in for NGUI's UIDrawCall (not NGUI's code): the batch a panel would draw its widgets in,
// and the ways a panel clips them. Nothing is drawn, so no draw call is ever made here.
using UnityEngine;

public partial class UIDrawCall : MonoBehaviour
{
    /// <summary>How a panel clips its widgets (only SoftClip cuts anything off).</summary>
    public enum Clipping { None = 0, SoftClip = 3, ConstrainButDontClip = 4 }
}
