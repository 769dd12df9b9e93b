// Stand-in for the Unity engine's BoxCollider (not Unity's code): a box, its centre and size in the
// object's own space; nothing is simulated.
namespace UnityEngine
{
    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
}
