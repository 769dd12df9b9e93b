// Stand-in for NGUI's UIOrthoCamera (not NGUI's code): a script that keeps an orthographic camera's size matched to the screen; nothing is rendered, so it keeps nothing.
using UnityEngine;

public partial class UIOrthoCamera : MonoBehaviour
{
}
