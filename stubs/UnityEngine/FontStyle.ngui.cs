// Stand-in for the Unity engine's FontStyle (not Unity's code).
namespace UnityEngine
{
    public enum FontStyle { Normal = 0 }
}
