// Stand-in for the Unity engine's built-in components (not Unity's code). They keep what they are
// given; nothing renders, plays or simulates.
namespace UnityEngine
{
    public partial class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer { }
    public partial class Animation : Behaviour { }
    public partial class AudioSource : Behaviour { }
    public partial class Camera : Behaviour { }
    public partial class Light : Behaviour { }
    public partial class Collider : Component { }
    public partial class Collider2D : Behaviour { }
    public partial class Rigidbody : Component { }
    public partial class Rigidbody2D : Component { }
    public partial class ParticleSystem : Component { }
    public partial class ParticleEmitter : Component { }
    public partial class HingeJoint : Component { }
    public partial class GUIText : Behaviour { }
    public partial class GUITexture : Behaviour { }
    public partial class ConstantForce : Behaviour { }
    public partial class AnimationClip : Object { }
}
