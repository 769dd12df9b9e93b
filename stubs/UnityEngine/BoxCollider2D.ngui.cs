// Stand-in for the Unity engine's BoxCollider2D (not Unity's code): a flat box, its offset and size
// in the object's own space; nothing is simulated.
namespace UnityEngine
{
    public partial class BoxCollider2D : Collider2D
    {
        public Vector2 offset { get; set; }
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }
}
