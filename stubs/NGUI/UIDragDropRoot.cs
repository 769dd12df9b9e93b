// Stand-in for NGUI's UIDragDropRoot (not NGUI's code): the object that items being dragged are
// lifted under while they are dragged: the last UIDragDropRoot enabled.
using UnityEngine;

public partial class UIDragDropRoot : MonoBehaviour
{
    public static Transform root;

    void OnEnable() { root = transform; }
    void OnDisable() { if (root == transform) root = null; }
    void OnDestroy() { OnDisable(); }
}
