// Stand-in for the Unity engine's Texture (not Unity's code): a texture keeps its size in pixels;
// it holds no pixels.
namespace UnityEngine
{
    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }
}
