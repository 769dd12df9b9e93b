// Stand-in for NGUI's UIAtlas (not NGUI's code): a material whose texture holds many sprites, and
// the list of those sprites, found by name. An atlas with a replacement stands for that atlas.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UIAtlas : MonoBehaviour
{
    Material m_material;
    List<UISpriteData> m_sprites = new List<UISpriteData>();
    float m_pixelSize = 1f;

    public UIAtlas replacement;

    /// <summary>The game's own flag for an atlas that stands alone, kept as given.</summary>
    public bool alone;

    /// <summary>Where the image of the material given by SetExternalMaterial came from.</summary>
    public string externalMaterialImagePath { get; private set; }

    public Material spriteMaterial
    {
        get { return replacement != null ? replacement.spriteMaterial : m_material; }
        set { if (replacement != null) replacement.spriteMaterial = value; else m_material = value; }
    }

    public Texture texture { get { Material m = spriteMaterial; return m == null ? null : m.mainTexture; } }

    /// <summary>True when the material's shader is one for premultiplied alpha, by its name.</summary>
    public bool premultipliedAlpha
    {
        get { Material m = spriteMaterial; return m != null && m.shader != null && m.shader.name.Contains("Premultiplied"); }
    }

    public float pixelSize
    {
        get { return replacement != null ? replacement.pixelSize : m_pixelSize; }
        set { if (replacement != null) replacement.pixelSize = value; else m_pixelSize = value; }
    }

    public List<UISpriteData> spriteList
    {
        get { return replacement != null ? replacement.spriteList : m_sprites; }
        set { if (replacement != null) replacement.spriteList = value; else m_sprites = value ?? new List<UISpriteData>(); }
    }

    /// <summary>The sprite called name, or null.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        foreach (UISpriteData sd in spriteList)
            if (sd != null && sd.name == name) return sd;
        return null;
    }

    public void SortAlphabetically() { spriteList.Sort((a, b) => string.CompareOrdinal(a.name, b.name)); }

    /// <summary>Uses material, whose image came from path, as the sprite material.</summary>
    public void SetExternalMaterial(Material material, string path)
    {
        spriteMaterial = material;
        externalMaterialImagePath = path;
    }

    /// <summary>The sprites and fonts that use this atlas are marked as changed.</summary>
    public void MarkAsChanged()
    {
        foreach (UISprite s in NGUITools.FindAll<UISprite>())
            if (CheckIfRelated(s.atlas, this)) s.MarkAsChanged();
        foreach (UIFont f in NGUITools.FindAll<UIFont>())
            if (CheckIfRelated(f.atlas, this)) f.MarkAsChanged();
    }

    static bool References(UIAtlas a, UIAtlas b)
    {
        for (; a != null; a = a.replacement) if (a == b) return true;
        return false;
    }

    /// <summary>True if a and b are the same atlas or one stands for the other through replacements.</summary>
    public static bool CheckIfRelated(UIAtlas a, UIAtlas b)
    {
        return a != null && b != null && (References(a, b) || References(b, a));
    }
}
