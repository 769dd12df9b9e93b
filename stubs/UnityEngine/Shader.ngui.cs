// Stand-in for the Unity engine's Shader (not Unity's code): only the type, with the name every
// Object has; nothing is rendered or played.
namespace UnityEngine
{
    public partial class Shader : Object { }
}
