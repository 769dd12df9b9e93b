// Stand-in for the Unity engine's Material (not Unity's code): a material keeps its shader and main
// texture; nothing is rendered.
namespace UnityEngine
{
    public partial class Material : Object
    {
        public Shader shader { get; set; }
        public Texture mainTexture { get; set; }
    }
}
