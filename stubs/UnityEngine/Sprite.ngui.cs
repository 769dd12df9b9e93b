// Stand-in for the Unity engine's Sprite (not Unity's code): only the type, with the name every
// Object has; nothing is rendered or played.
namespace UnityEngine
{
    public partial class Sprite : Object { }
}
