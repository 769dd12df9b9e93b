// Stand-in for the Unity engine's KeyCode (not Unity's code): the keys NGUI's stand-in names, with
// Unity's numbers for them.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Return = 13, Escape = 27, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Home = 278, End = 279, JoystickButton0 = 330, JoystickButton1 = 331
    }
}
