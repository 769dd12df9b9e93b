// Stand-in for the Unity engine's TextAsset (not Unity's code): a text file's raw bytes.
namespace UnityEngine
{
    public partial class TextAsset : Object
    {
        public byte[] bytes { get; set; }
    }
}
