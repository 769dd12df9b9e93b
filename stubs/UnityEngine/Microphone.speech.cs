// Stand-in for the Unity engine's Microphone and the sample data of an AudioClip (not Unity's
// code). There is one device, "Microphone"; recording fills a clip of lengthSec seconds at
// frequency, once or looping, and its position moves with the frames' unscaled time. Nothing is
// heard here, so what it records is silence. A clip made by Create keeps the samples set on it.
using System;

namespace UnityEngine
{
    public sealed partial class Microphone
    {
        static AudioClip s_clip;
        static bool s_loop;
        static float s_start;

        public static string[] devices { get { return new[] { "Microphone" }; } }

        /// <summary>Starts recording into a new clip of lengthSec seconds; null if the length or frequency is not above 0.</summary>
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            if (lengthSec <= 0 || frequency <= 0)
            {
                Debug.LogError("Microphone.Start: length and frequency must be above 0");
                return null;
            }
            s_clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            s_loop = loop;
            s_start = Time.unscaledTime;
            return s_clip;
        }

        public static void End(string deviceName) { s_clip = null; }

        /// <summary>True while recording: a clip that does not loop ends when it is full.</summary>
        public static bool IsRecording(string deviceName)
        {
            if (s_clip != null && !s_loop && Elapsed() >= s_clip.samples) s_clip = null;
            return s_clip != null;
        }

        static long Elapsed() { return (long)((Time.unscaledTime - s_start) * s_clip.frequency); }

        /// <summary>The sample the recording is at in its clip; 0 when not recording.</summary>
        public static int GetPosition(string deviceName)
        {
            if (!IsRecording(deviceName) || s_clip.samples == 0) return 0;
            long n = Elapsed();
            return (int)(s_loop ? n % s_clip.samples : Math.Min(n, s_clip.samples));
        }
    }

    public sealed partial class AudioClip
    {
        float[] m_data;

        /// <summary>A clip of lengthSamples samples of silence, which SetData fills.</summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[Math.Max(0, lengthSamples * channels)] };
        }

        /// <summary>Copies the samples from offsetSamples on into data, going round to the start; false for a clip with no samples kept.</summary>
        public bool GetData(float[] data, int offsetSamples)
        {
            if (m_data == null || m_data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++) data[i] = m_data[(offsetSamples * channels + i) % m_data.Length];
            return true;
        }

        public bool SetData(float[] data, int offsetSamples)
        {
            if (m_data == null || m_data.Length == 0) return false;
            for (int i = 0; i < data.Length; i++) m_data[(offsetSamples * channels + i) % m_data.Length] = data[i];
            return true;
        }
    }
}
