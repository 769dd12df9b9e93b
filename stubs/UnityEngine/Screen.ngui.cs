// Stand-in for the Unity engine's Screen (not Unity's code): the size of a screen nothing is drawn
// on, 1280 by 720 pixels unless the host sets another.
namespace UnityEngine
{
    public static partial class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }
}
