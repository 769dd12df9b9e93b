// Stand-in for the Unity engine's enumerations that the engine, rendering, animation and audio
// bindings name (not Unity's code). Scripts pass them as integers; only the values that the
// stand-in itself names are listed, with Unity's numbers.

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }
    public enum SystemLanguage { Afrikaans = 0, Arabic = 1, Basque = 2, Belarusian = 3, Bulgarian = 4, Catalan = 5, Chinese = 6, Czech = 7, Danish = 8, Dutch = 9, English = 10, Estonian = 11, Faroese = 12, Finnish = 13, French = 14, German = 15, Greek = 16, Hebrew = 17, Hungarian = 18, Icelandic = 19, Indonesian = 20, Italian = 21, Japanese = 22, Korean = 23, Latvian = 24, Lithuanian = 25, Norwegian = 26, Polish = 27, Portuguese = 28, Romanian = 29, Russian = 30, SerboCroatian = 31, Slovak = 32, Slovenian = 33, Spanish = 34, Swedish = 35, Thai = 36, Turkish = 37, Ukrainian = 38, Vietnamese = 39, Unknown = 40 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }
    public enum ThreadPriority { BelowNormal = 1 }
    /// <summary>
    /// An enum with no members here names no value at all, so a cast integer still passes but
    /// prints only as its number.
    /// </summary>
    public enum UserAuthorization { }
    public enum ScreenOrientation { LandscapeLeft = 3 }
    public enum DeviceOrientation { Unknown = 0 }
    public enum IMECompositionMode { }
    public enum QualityLevel { }
    public enum ShadowProjection { StableFit = 1 }
    public enum AnisotropicFiltering { Enable = 1 }
    public enum BlendWeights { TwoBones = 2 }
    public enum ColorSpace { Gamma = 0 }
    public enum FogMode { ExponentialSquared = 3 }
    public enum NPOTSupport { None = 0 }
    public enum DeviceType { Desktop = 3 }

    public enum CameraClearFlags { Skybox = 1 }
    public enum DepthTextureMode { }
    public enum RenderingPath { UsePlayerSettings = -1, Forward = 1 }
    public enum TransparencySortMode { }
    public enum FilterMode { Bilinear = 1 }
    public enum TextureWrapMode { Clamp = 1 }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12 }
    public enum RenderTextureFormat { Default = 7 }
    public enum RenderTextureReadWrite { Default = 0, sRGB = 2 }
    public enum MeshTopology { Triangles = 0, Quads = 2 }
    public enum SkinQuality { }
    public enum ParticleSystemRenderMode { }

    public enum WrapMode { Default = 0, Once = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationPlayMode { Stop = 0, Queue = 1, Mix = 2 }
    public enum AnimationBlendMode { }
    public enum AnimationCullingType { }

    public enum AudioRolloffMode { }
    public enum AudioVelocityUpdateMode { }
    public enum FFTWindow { }
}
