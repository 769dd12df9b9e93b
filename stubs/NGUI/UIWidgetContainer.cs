// Stand-in for NGUI's UIWidgetContainer (not NGUI's code): the base of NGUI's input widgets (buttons, sliders and the like); it adds nothing itself.
using UnityEngine;

public partial class UIWidgetContainer : MonoBehaviour
{
}
