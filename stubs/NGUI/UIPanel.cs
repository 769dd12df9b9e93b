// Stand-in for NGUI's UIPanel (not NGUI's code): a panel keeps its depth; nothing is drawn.
using UnityEngine;

public partial class UIPanel : UIRect
{
    public int depth { get; set; }
}
