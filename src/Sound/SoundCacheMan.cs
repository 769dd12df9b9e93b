using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The sound cache (one in the scene, Instance). RequestSound gives out a sound of the clip at a
/// resource path, of a type id ("music", "voice", ...): one given back earlier if there is one,
/// else a new one, under the cache's object. GiveBack takes it back: it stops, and waits for the
/// next request of its path, unless maxUnusedSoundCount sounds wait already (then it is
/// destroyed). A type may have at most the count SetVolumeMaxCount gives it out at once, and a
/// type can be muted.
/// </summary>
public class SoundCacheMan : MonoBehaviour
{
    public static SoundCacheMan Instance { get; private set; }

    public int maxUnusedSoundCount = 16;

    readonly List<SoundOne> m_used = new List<SoundOne>();
    readonly List<SoundOne> m_unused = new List<SoundOne>();
    readonly Dictionary<string, bool> m_mute = new Dictionary<string, bool>();
    readonly Dictionary<string, int> m_maxCount = new Dictionary<string, int>();

    void Awake() { Instance = this; }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    /// <summary>
    /// A sound of the clip at path, of type id, that can play additionalSource more times over
    /// itself (one AudioSource each); null if there is no such clip or the type has its count out.
    /// </summary>
    public SoundOne RequestSound(string path, string id, int additionalSource)
    {
        m_used.RemoveAll(s => s == null);
        int max;
        if (m_maxCount.TryGetValue(id ?? string.Empty, out max) && m_used.FindAll(s => s.m_type == id).Count >= max) return null;
        SoundOne sound = m_unused.Find(s => s != null && s.m_path == path);
        if (sound != null)
        {
            // given out again, it starts as a new one would
            m_unused.Remove(sound);
            sound.gameObject.SetActive(true);
            sound.volume = 1f;
            sound.minDistance = 1f;
            sound.maxDistance = 500f;
        }
        else
        {
            AudioClip clip = Resources.Load(path) as AudioClip;
            if (clip == null) return null;
            GameObject go = new GameObject(path);
            go.transform.SetParent(transform, false);
            sound = go.AddComponent<SoundOne>();
            sound.m_path = path;
            sound.m_clip = clip;
        }
        sound.SetSources(1 + System.Math.Max(0, additionalSource));
        sound.m_type = id;
        sound.mute = GetMute(id);
        m_used.Add(sound);
        return sound;
    }

    /// <summary>Stops the sound and takes it back, if it is out.</summary>
    public void GiveBack(SoundOne sound)
    {
        if (ReferenceEquals(sound, null) || !m_used.Remove(sound) || sound == null) return;
        sound.Stop(0f);
        if (m_unused.Count >= maxUnusedSoundCount)
        {
            Object.Destroy(sound.gameObject);
            return;
        }
        sound.gameObject.SetActive(false);
        m_unused.Add(sound);
    }

    /// <summary>Destroys the sounds of path waiting in the cache, and lets their clip go.</summary>
    public void RemoveSound(string path)
    {
        foreach (SoundOne s in m_unused.FindAll(s => s == null || s.m_path == path))
        {
            m_unused.Remove(s);
            if (s == null) continue;
            Resources.UnloadAsset(s.m_clip);
            Object.Destroy(s.gameObject);
        }
    }

    /// <summary>Whether sounds of type id come muted.</summary>
    public bool GetMute(string id)
    {
        bool mute;
        return id != null && m_mute.TryGetValue(id, out mute) && mute;
    }

    /// <summary>Mutes (or unmutes) the sounds of type id that are out; with saveMute, those given out later too.</summary>
    public void SetMute(string id, bool bMute, bool saveMute)
    {
        if (saveMute && id != null) m_mute[id] = bMute;
        foreach (SoundOne s in m_used) if (s != null && s.m_type == id) s.mute = bMute;
    }

    /// <summary>At most size sounds of type id are out at once.</summary>
    public void SetVolumeMaxCount(string id, int size)
    {
        m_maxCount[id ?? string.Empty] = size;
    }
}
