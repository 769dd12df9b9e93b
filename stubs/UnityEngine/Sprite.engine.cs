// Stand-in for the Unity engine's Sprite (not Unity's code): SpriteRenderer only holds one.
namespace UnityEngine
{
    public partial class Sprite : Object { }
}
