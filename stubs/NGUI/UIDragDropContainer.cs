// Stand-in for NGUI's UIDragDropContainer (not NGUI's code): marks an object on which drag and drop
// items may be dropped; they go under reparentTarget, or the container itself if none is given.
using UnityEngine;

public partial class UIDragDropContainer : MonoBehaviour
{
    public Transform reparentTarget;
}
