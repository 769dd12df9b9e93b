// Stand-in for the Unity engine's KeyCode (not Unity's code): the keys that Input is asked about
// by number. No keyboard is attached, so only the type is needed.
namespace UnityEngine
{
    public enum KeyCode { None = 0 }
}
