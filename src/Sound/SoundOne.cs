using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// A sound that the sound cache gives out (SoundCacheMan.RequestSound): its clip on one or more
/// AudioSources, so that it can play over itself. Play fades it in from silence to volume over the
/// fade time, Stop fades it out and then stops it; currentVolume is the volume it has now.
/// When it has stopped (played to its end, or stopped), the callbacks given to Play are called
/// once. m_playing: it was told to play and has not ended; IsPlaying: a source of it plays (as of
/// the last frame); m_type: its type, as it was requested.
/// </summary>
public class SoundOne : MonoBehaviour
{
    public bool IsPlaying;
    public bool m_playing;
    public string m_type;
    public float volume = 1f;
    public float currentVolume;

    internal string m_path;
    internal AudioClip m_clip;

    readonly List<AudioSource> m_sources = new List<AudioSource>();
    readonly List<LUACALLBACKFUNC> m_onEnd = new List<LUACALLBACKFUNC>();
    bool m_mute;
    float m_minDistance = 1f, m_maxDistance = 500f;
    float m_fadeFrom, m_fadeTo, m_fadeTime, m_fadeLeft;
    bool m_stopAfterFade;

    public bool mute
    {
        get { return m_mute; }
        set { m_mute = value; foreach (AudioSource s in m_sources) s.mute = value; }
    }

    public float minDistance
    {
        get { return m_minDistance; }
        set { m_minDistance = value; foreach (AudioSource s in m_sources) s.minDistance = value; }
    }

    public float maxDistance
    {
        get { return m_maxDistance; }
        set { m_maxDistance = value; foreach (AudioSource s in m_sources) s.maxDistance = value; }
    }

    /// <summary>Gives the sound count AudioSources of its clip.</summary>
    internal void SetSources(int count)
    {
        while (m_sources.Count < count)
        {
            AudioSource s = gameObject.AddComponent<AudioSource>();
            s.playOnAwake = false;
            s.clip = m_clip;
            s.mute = m_mute;
            s.minDistance = m_minDistance;
            s.maxDistance = m_maxDistance;
            m_sources.Add(s);
        }
        while (m_sources.Count > count)
        {
            Object.Destroy(m_sources[m_sources.Count - 1]);
            m_sources.RemoveAt(m_sources.Count - 1);
        }
    }

    /// <summary>Plays the clip on a source that is free (else the first one, from the start), fading in over fadeTime seconds.</summary>
    public void Play(float fadeTime, bool loop, LUACALLBACKFUNC callback)
    {
        if (callback != null) m_onEnd.Add(callback);
        if (m_sources.Count == 0) SetSources(1);
        AudioSource source = m_sources.Find(s => !s.isPlaying) ?? m_sources[0];
        source.loop = loop;
        source.Play();
        m_playing = IsPlaying = true;
        m_stopAfterFade = false;
        Fade(fadeTime > 0f ? 0f : volume, volume, fadeTime);
    }

    /// <summary>Fades out over fadeTime seconds, then stops; at once with 0.</summary>
    public void Stop(float fadeTime)
    {
        if (!m_playing) return;
        if (fadeTime > 0f)
        {
            Fade(currentVolume, 0f, fadeTime);
            m_stopAfterFade = true;
            return;
        }
        foreach (AudioSource s in m_sources) s.Stop();
        Ended();
    }

    void Fade(float from, float to, float time)
    {
        m_fadeFrom = from;
        m_fadeTo = to;
        m_fadeTime = m_fadeLeft = time;
        SetVolume(time > 0f ? from : to);
    }

    void SetVolume(float v)
    {
        currentVolume = v;
        foreach (AudioSource s in m_sources) s.volume = v;
    }

    void Update()
    {
        if (!m_playing) return;
        if (m_fadeLeft > 0f)
        {
            m_fadeLeft -= Time.unscaledDeltaTime;
            SetVolume(m_fadeLeft > 0f ? m_fadeTo + (m_fadeFrom - m_fadeTo) * m_fadeLeft / m_fadeTime : m_fadeTo);
            if (m_fadeLeft <= 0f && m_stopAfterFade)
            {
                Stop(0f);
                return;
            }
        }
        else if (!m_stopAfterFade) SetVolume(volume);
        IsPlaying = m_sources.Exists(s => s.isPlaying);
        if (!IsPlaying) Ended();
    }

    void Ended()
    {
        m_playing = IsPlaying = false;
        m_stopAfterFade = false;
        SetVolume(0f);
        LUACALLBACKFUNC[] callbacks = m_onEnd.ToArray();
        m_onEnd.Clear();
        foreach (LUACALLBACKFUNC c in callbacks)
        {
            c.Call();
            c.Release();
        }
    }

    void OnDestroy()
    {
        foreach (LUACALLBACKFUNC c in m_onEnd) c.Release();
        m_onEnd.Clear();
    }
}
