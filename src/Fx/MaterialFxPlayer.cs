using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays material effects on a model: the renderers of its object and the objects under it. While
/// effects play, every material of those renderers is the material of the effect played last;
/// when none plays, they have their own (original) materials again.
/// </summary>
public class MaterialFxPlayer : MonoBehaviour
{
    Renderer[] m_renderers;
    Material[][] m_oris;
    readonly List<MaterialFxV2> m_playing = new List<MaterialFxV2>();
    bool m_showOris;

    void Awake()
    {
        Collect();
    }

    /// <summary>Takes the renderers of the model as they are now, and their materials as the originals.</summary>
    void Collect()
    {
        m_renderers = GetComponentsInChildren<Renderer>(true);
        m_oris = new Material[m_renderers.Length][];
        for (int i = 0; i < m_renderers.Length; i++) m_oris[i] = m_renderers[i].sharedMaterials;
    }

    /// <summary>With true the model shows its original materials, though effects play; with false, the effect again.</summary>
    public void SetMaterialToOris(bool isOri)
    {
        m_showOris = isOri;
        Apply();
    }

    public void Play(MaterialFxV2 fx)
    {
        if (fx == null) return;
        m_playing.Remove(fx);
        m_playing.Add(fx);
        Apply();
    }

    public void Stop(MaterialFxV2 fx)
    {
        m_playing.Remove(fx);
        Apply();
    }

    /// <summary>The model changed (other renderers or materials): takes them as the originals and shows the effect on them.</summary>
    public void OnModelChanged()
    {
        Collect();
        Apply();
    }

    void Apply()
    {
        if (m_renderers == null) Collect();
        m_playing.RemoveAll(f => f == null);
        Material fx = m_playing.Count > 0 && !m_showOris ? m_playing[m_playing.Count - 1].material : null;
        for (int i = 0; i < m_renderers.Length; i++)
        {
            if (m_renderers[i] == null) continue;
            if (fx == null) m_renderers[i].sharedMaterials = m_oris[i];
            else
            {
                Material[] mats = new Material[m_oris[i].Length];
                for (int j = 0; j < mats.Length; j++) mats[j] = fx;
                m_renderers[i].sharedMaterials = mats;
            }
        }
    }
}

/// <summary>A material effect: the material that the renderer of its object carries, which a MaterialFxPlayer puts on a model.</summary>
public class MaterialFxV2 : MonoBehaviour
{
    public Material material
    {
        get
        {
            Renderer r = GetComponent<Renderer>();
            return r != null ? r.sharedMaterial : null;
        }
    }
}
