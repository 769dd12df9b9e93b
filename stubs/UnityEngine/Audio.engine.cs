// Stand-in for the Unity engine's AudioSource and AudioClip (not Unity's code). A source keeps its
// settings, and its playhead moves with the frames' unscaled time (as the audio clock would),
// stopping at the clip's end unless it loops; no sound is made, so the output it reports is
// silence. A clip knows its channels, rate and samples (Resources.Load reads them from a WAV file).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed partial class AudioClip : Object
    {
        public int channels { get; internal set; }
        public int frequency { get; internal set; }
        public int samples { get; internal set; }
        public float length { get { return frequency > 0 ? (float)samples / frequency : 0f; } }
        public bool isReadyToPlay { get { return true; } }

        /// <summary>The clip of a RIFF WAVE file: its format and data chunks give channels, rate and length; null if it is not one.</summary>
        internal static AudioClip FromWav(byte[] data, string name)
        {
            if (data.Length < 12 || System.Text.Encoding.ASCII.GetString(data, 0, 4) != "RIFF" || System.Text.Encoding.ASCII.GetString(data, 8, 4) != "WAVE") return null;
            AudioClip clip = new AudioClip { name = name };
            int blockAlign = 0;
            for (int pos = 12; pos + 8 <= data.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(data, pos, 4);
                int size = BitConverter.ToInt32(data, pos + 4);
                if (id == "fmt ")
                {
                    clip.channels = BitConverter.ToInt16(data, pos + 10);
                    clip.frequency = BitConverter.ToInt32(data, pos + 12);
                    blockAlign = BitConverter.ToInt16(data, pos + 20);
                }
                else if (id == "data" && blockAlign > 0) clip.samples = Math.Min(size, data.Length - pos - 8) / blockAlign;
                pos += 8 + size + (size & 1);
            }
            return blockAlign > 0 ? clip : null;
        }
    }

    public partial class AudioSource
    {
        bool m_playing, m_paused;
        double m_start = double.NaN, m_end = double.PositiveInfinity;
        float m_pausedTime, m_pitch = 1f;
        List<double> m_oneShotEnds = new List<double>();

        static double Clock { get { return Time.unscaledTime; } }

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float pan { get; set; }
        public float panLevel { get; set; } = 1f;
        public float spread { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool ignoreListenerPause { get; set; }
        public bool ignoreListenerVolume { get; set; }

        /// <summary>The playback rate; changing it keeps the playhead where it is.</summary>
        public float pitch
        {
            get { return m_pitch; }
            set { float t = time; m_pitch = value; if (m_playing) Seek(t); }
        }

        float Length { get { return clip == null ? 0f : clip.length; } }

        /// <summary>Ends playback that has run past the clip's end or the scheduled end, and drops finished one-shots.</summary>
        void Update()
        {
            double now = Clock;
            m_oneShotEnds.RemoveAll(end => end <= now);
            if (!m_playing) return;
            if (now >= m_end || (!loop && (now - m_start) * m_pitch >= Length)) { m_playing = false; m_start = double.NaN; }
        }

        void Seek(float t) { m_start = Clock - t / (m_pitch == 0f ? 1f : m_pitch); }

        public bool isPlaying { get { Update(); return m_playing || m_oneShotEnds.Count > 0; } }

        /// <summary>Seconds into the clip; 0 while stopped or before a delayed start.</summary>
        public float time
        {
            get
            {
                Update();
                if (m_paused) return m_pausedTime;
                if (!m_playing || Clock < m_start) return 0f;
                float t = (float)((Clock - m_start) * m_pitch);
                return loop && Length > 0f ? t % Length : t;
            }
            set { if (m_playing) Seek(value); else m_pausedTime = value; }
        }

        public int timeSamples
        {
            get { return clip == null ? 0 : (int)(time * clip.frequency); }
            set { if (clip != null) time = (float)value / clip.frequency; }
        }

        /// <summary>Plays the clip from the start, or on from where Pause left it.</summary>
        public void Play()
        {
            if (clip == null) return;
            Seek(m_paused ? m_pausedTime : 0f);
            m_paused = false;
            m_playing = true;
            m_end = double.PositiveInfinity;
        }

        public void PlayDelayed(float delay) { Play(); m_start += delay; }

        /// <summary>Starts at the audio clock's time (Time.unscaledTime here).</summary>
        public void PlayScheduled(double time) { Play(); m_start = time; }
        public void SetScheduledStartTime(double time) { if (m_playing) m_start = time; }
        public void SetScheduledEndTime(double time) { m_end = time; }

        public void Stop()
        {
            m_playing = m_paused = false;
            m_start = double.NaN;
            m_pausedTime = 0f;
            m_oneShotEnds.Clear();
        }

        public void Pause()
        {
            if (!isPlaying || !m_playing) return;
            m_pausedTime = time;
            m_paused = true;
            m_playing = false;
        }

        /// <summary>Plays clip once alongside the source's own clip, which it leaves as it is.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (clip != null) m_oneShotEnds.Add(Clock + clip.length / (m_pitch == 0f ? 1f : m_pitch));
        }

        /// <summary>No sound is made: the output is silence.</summary>
        public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window) { Array.Clear(samples, 0, samples.Length); }

        /// <summary>A "One shot audio" object at position that plays clip and is destroyed when it has played.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            if (clip == null) return;
            GameObject go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.volume = volume;
            source.Play();
            Object.Destroy(go, clip.length * Math.Max(0.01f, Time.timeScale));
        }

        internal override Component CloneFor(GameObject go)
        {
            AudioSource a = (AudioSource)base.CloneFor(go);
            a.m_oneShotEnds = new List<double>();
            a.Stop();
            return a;
        }
    }
}
