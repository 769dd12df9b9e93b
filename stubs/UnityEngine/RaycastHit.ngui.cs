// Stand-in for the Unity engine's RaycastHit (not Unity's code): where a ray met a collider; only
// the type, as the stand-in has no physics to fill it in.
namespace UnityEngine
{
    public partial struct RaycastHit { }
}
