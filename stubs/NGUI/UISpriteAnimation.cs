// Stand-in for NGUI's UISpriteAnimation (not NGUI's code): steps the UISprite on its object
// through the atlas sprites whose names start with namePrefix, in name order, framesPerSecond
// frames a second of game time; it stops on the last frame unless it loops.
using System.Collections.Generic;
using UnityEngine;

public partial class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = string.Empty;
    public bool loop = true;

    readonly List<string> m_names = new List<string>();
    int m_index;
    float m_delta;
    bool m_active = true;

    /// <summary>How many sprites the list holds.</summary>
    public int frames { get { return m_names.Count; } }

    public bool isPlaying { get { return m_active; } }

    void Start() { RebuildSpriteList(); }

    void Update()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (!m_active || m_names.Count < 2 || framesPerSecond <= 0 || sprite == null) return;
        m_delta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (m_active && m_delta >= rate)
        {
            m_delta -= rate;
            if (++m_index < m_names.Count) continue;
            if (loop) m_index = 0;
            else { m_index = m_names.Count - 1; m_active = false; }
        }
        sprite.spriteName = m_names[m_index];
    }

    /// <summary>Lists the sprites of the sprite's atlas that make the frames.</summary>
    public void RebuildSpriteList()
    {
        m_names.Clear();
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null || sprite.atlas == null) return;
        foreach (UISpriteData sd in sprite.atlas.spriteList)
            if (sd != null && (string.IsNullOrEmpty(namePrefix) || sd.name.StartsWith(namePrefix))) m_names.Add(sd.name);
        m_names.Sort(string.CompareOrdinal);
    }

    /// <summary>Back to the first frame, playing.</summary>
    public void Reset()
    {
        m_active = true;
        m_index = 0;
        m_delta = 0f;
        UISprite sprite = GetComponent<UISprite>();
        if (sprite != null && m_names.Count > 0) sprite.spriteName = m_names[0];
    }
}
