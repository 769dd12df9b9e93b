// Stand-in for NGUI's UIFollowTarget (not NGUI's code): the settings of a script that keeps a UI
// object over a target seen by the game camera, kept as given.
using UnityEngine;

public partial class UIFollowTarget : MonoBehaviour
{
    public Transform target;
    public Camera gameCamera, uiCamera;
    public bool disableIfInvisible = true;
}
