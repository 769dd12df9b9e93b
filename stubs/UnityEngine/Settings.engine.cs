// Stand-in for the Unity engine's Application (the members the Application binding calls),
// Screen, Resolution, Input, QualitySettings, RenderSettings, SystemInfo and AsyncOperation (not
// Unity's code). Settings keep what they are given; facts about the machine (platform, language,
// processors, memory, network) are read from it. The program is a player, not the editor or a
// web player; no scene files are loaded; no screen, keyboard, mouse, touch or sensor is attached,
// so nothing is pressed and nothing is drawn.
using System;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    /// <summary>An asynchronous load or request; here each one has finished when it is returned.</summary>
    public partial class AsyncOperation { }

    public static partial class Application
    {
        /// <summary>The folder of the program; Resources and StreamingAssets live under it.</summary>
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); } }
        public static string streamingAssetsPath { get { return Path.Combine(dataPath, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Program"); } }
        public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), "Program"); } }
        /// <summary>Only a web player has a page URL or source value.</summary>
        public static string absoluteURL { get { return string.Empty; } }
        public static string srcValue { get { return string.Empty; } }
        /// <summary>The Unity API level that the bindings were made against.</summary>
        public static string unityVersion { get { return "4.6"; } }

        public static bool isEditor { get { return false; } }
        public static bool isWebPlayer { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static bool isLoadingLevel { get { return false; } }
        public static bool genuine { get { return true; } }
        public static bool genuineCheckAvailable { get { return false; } }
        public static bool webSecurityEnabled { get { return false; } }
        /// <summary>Nothing is streamed: every level is in the program from the start.</summary>
        public static int streamedBytes { get { return 0; } }

        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

        public static RuntimePlatform platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) return RuntimePlatform.WindowsPlayer;
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX)) return RuntimePlatform.OSXPlayer;
                return RuntimePlatform.LinuxPlayer;
            }
        }

        /// <summary>The language of the user's culture; Unknown where it has none.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                while (!c.Parent.Equals(CultureInfo.InvariantCulture) && !c.Equals(CultureInfo.InvariantCulture)) c = c.Parent;
                SystemLanguage l;
                return Enum.TryParse(c.EnglishName.Split(' ')[0], out l) ? l : SystemLanguage.Unknown;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        // The scene that the host built is the one level; loading a level by name records the
        // name, and the objects already in the scene stay.
        public static int levelCount { get { return 1; } }
        public static int loadedLevel { get { return 0; } }
        public static string loadedLevelName { get; private set; } = string.Empty;
        public static void LoadLevel(string name) { loadedLevelName = name; }
        public static void LoadLevelAdditive(string name) { }
        public static AsyncOperation LoadLevelAsync(string levelName) { LoadLevel(levelName); return new AsyncOperation(); }
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName) { return new AsyncOperation(); }
        public static bool CanStreamedLevelBeLoaded(string levelName) { return true; }
        public static float GetStreamProgressForLevel(string levelName) { return 1f; }

        /// <summary>A player has no licence of its own to show.</summary>
        public static bool HasProLicense() { return false; }

        /// <summary>Outside a web player every authorization is granted.</summary>
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation(); }

        /// <summary>Set by Quit, cleared by CancelQuit; the host that runs the frames decides when to stop.</summary>
        internal static bool s_quitRequested;
        public static void Quit() { s_quitRequested = true; }
        public static void CancelQuit() { s_quitRequested = false; }

        /// <summary>No browser is started.</summary>
        public static void OpenURL(string url) { }

        /// <summary>Nothing is drawn, so the screenshot is a blank (black) PNG of the screen's size.</summary>
        public static void CaptureScreenshot(string filename)
        {
            Texture2D shot = new Texture2D(Screen.width, Screen.height);
            Color[] black = new Color[Screen.width * Screen.height];
            for (int i = 0; i < black.Length; i++) black[i] = Color.black;
            shot.SetPixels(black);
            File.WriteAllBytes(filename, shot.EncodeToPNG());
        }
    }

    public partial struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
    }

    /// <summary>The screen the program would draw on: its size and flags are what the script set.</summary>
    public static partial class Screen
    {
        static Resolution s_current = new Resolution { width = 1280, height = 720, refreshRate = 60 };

        public static int width { get { return s_current.width; } }
        public static int height { get { return s_current.height; } }
        public static Resolution currentResolution { get { return s_current; } }
        /// <summary>The one resolution there is: the current one.</summary>
        public static Resolution[] resolutions { get { return new[] { s_current }; } }
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get; set; }
        public static bool lockCursor { get; set; }
        public static bool showCursor { get; set; } = true;
        public static int sleepTimeout { get; set; } = -2;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
        {
            s_current = new Resolution { width = width, height = height, refreshRate = preferredRefreshRate > 0 ? preferredRefreshRate : s_current.refreshRate };
            fullScreen = fullscreen;
        }
    }

    public partial struct Touch { }
    public partial struct AccelerationEvent { }
    public partial class Compass { }
    public partial class Gyroscope { }

    /// <summary>Input with no device attached: no key, button or touch is down and the pointer rests at the origin.</summary>
    public static partial class Input
    {
        public static bool compensateSensors { get; set; } = true;
        public static bool isGyroAvailable { get { return false; } }
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static Compass compass { get; } = new Compass();
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector3 mouseScrollDelta { get { return Vector3.zero; } }
        public static bool mousePresent { get { return false; } }
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }
        public static string inputString { get { return string.Empty; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static AccelerationEvent[] accelerationEvents { get { return new AccelerationEvent[0]; } }
        public static int accelerationEventCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static bool eatKeyPressOnTextFieldFocus { get; set; } = true;
        public static bool touchSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.Unknown; } }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static string compositionString { get { return string.Empty; } }
        public static bool imeIsSelected { get { return false; } }
        public static Vector2 compositionCursorPos { get; set; }

        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static string[] GetJoystickNames() { return new string[0]; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static void ResetInputAxes() { }

        /// <summary>There are no events or touches, so every index is out of range.</summary>
        public static AccelerationEvent GetAccelerationEvent(int index) { return accelerationEvents[index]; }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    /// <summary>The quality levels by name, and the settings the script gave.</summary>
    public sealed partial class QualitySettings : Object
    {
        static readonly string[] s_names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int s_level = 3;

        public static string[] names { get { return (string[])s_names.Clone(); } }
        public static int GetQualityLevel() { return s_level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { s_level = Math.Max(0, Math.Min(s_names.Length - 1, index)); }
        public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
        public static void IncreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_level + 1, applyExpensiveChanges); }
        public static void IncreaseLevel() { IncreaseLevel(false); }
        public static void DecreaseLevel(bool applyExpensiveChanges) { SetQualityLevel(s_level - 1, applyExpensiveChanges); }
        public static void DecreaseLevel() { DecreaseLevel(false); }
        public static QualityLevel currentLevel { get { return (QualityLevel)s_level; } set { SetQualityLevel((int)value); } }

        public static int pixelLightCount { get; set; } = 2;
        public static ShadowProjection shadowProjection { get; set; } = ShadowProjection.StableFit;
        public static int shadowCascades { get; set; } = 2;
        public static float shadowDistance { get; set; } = 70f;
        public static int masterTextureLimit { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
        public static float lodBias { get; set; } = 1f;
        public static int maximumLODLevel { get; set; }
        public static int particleRaycastBudget { get; set; } = 256;
        public static bool softVegetation { get; set; }
        public static int maxQueuedFrames { get; set; } = -1;
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
        public static ColorSpace desiredColorSpace { get { return ColorSpace.Gamma; } }
        public static ColorSpace activeColorSpace { get { return ColorSpace.Gamma; } }
        public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
    }

    /// <summary>The scene's fog, ambient light and skybox, as the script set them.</summary>
    public sealed partial class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
        public static float haloStrength { get; set; } = 0.5f;
        public static float flareStrength { get; set; } = 1f;
        public static float flareFadeSpeed { get; set; } = 3f;
        public static Material skybox { get; set; }
    }

    /// <summary>The machine the program runs on; it has no graphics device, so the graphics facts are those of none.</summary>
    public sealed partial class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString(); } }
        /// <summary>A hex digest of the machine's name, the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] hash = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName));
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }

        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return string.Empty; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static int graphicsMemorySize { get { return 0; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int graphicsPixelFillrate { get { return -1; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsRenderToCubemap { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supports3DTextures { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        public static bool supportsSparseTextures { get { return false; } }
        public static int supportedRenderTargetCount { get { return 0; } }
        public static int supportsStencil { get { return 0; } }
        public static bool supportsVertexPrograms { get { return false; } }
        public static NPOTSupport npotSupport { get { return NPOTSupport.None; } }
        public static int maxTextureSize { get { return 0; } }
        public static bool SupportsRenderTextureFormat(RenderTextureFormat format) { return false; }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsVibration { get { return false; } }
    }
}
