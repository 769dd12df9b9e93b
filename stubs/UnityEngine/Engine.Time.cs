// Stand-in for the Unity engine's Time, Debug and Application (not Unity's code): time moves
// with the frames that Engine.Frame runs; logs reach the callback Application registered.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static partial class Time
    {
        static readonly Stopwatch s_clock = Stopwatch.StartNew();

        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeSinceLevelLoad { get { return time; } }
        /// <summary>
        /// Unlike Unity, where fixedTime moves in steps of fixedDeltaTime, this stub gives the
        /// frame time, and smoothDeltaTime below is the raw deltaTime.
        /// </summary>
        public static float fixedTime { get { return time; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }
        public static int renderedFrameCount { get { return frameCount; } }
        /// <summary>
        /// Kept but never read by Advance; in Unity a non-zero value fixes each frame at 1 /
        /// captureFramerate seconds.
        /// </summary>
        public static int captureFramerate { get; set; }
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }

        /// <summary>One frame of unscaledDelta seconds, capped at maximumDeltaTime and scaled by timeScale.</summary>
        internal static void Advance(float unscaledDelta)
        {
            unscaledDeltaTime = unscaledDelta;
            unscaledTime += unscaledDelta;
            deltaTime = Math.Min(unscaledDelta, maximumDeltaTime) * timeScale;
            time += deltaTime;
            frameCount++;
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        internal static LogCallback s_logCallback;

        /// <summary>Every later Debug log goes to handler instead of the standard output.</summary>
        public static void RegisterLogCallback(LogCallback handler) { s_logCallback = handler; }
    }

    public static partial class Debug
    {
        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            if (Application.s_logCallback != null) Application.s_logCallback(text, Environment.StackTrace, type);
            else Console.WriteLine(text);
        }

        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
    }
}
