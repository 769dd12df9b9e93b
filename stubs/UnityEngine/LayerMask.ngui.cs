// Stand-in for the Unity engine's LayerMask (not Unity's code): a set of layers, one bit a layer.
namespace UnityEngine
{
    public partial struct LayerMask
    {
        public int value { get; set; }
        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { value = mask }; }
    }
}
