// Stand-in for NGUI's UISprite (not NGUI's code): a widget showing one sprite, found by name in its
// atlas's sprite list; its borders, material and pixel size come from the atlas. Nothing is drawn.
using UnityEngine;

public partial class UISprite : UIBasicSprite
{
    UIAtlas m_atlas;
    string m_spriteName;

    /// <summary>The game's own UV adjustment for the sprite, kept as given.</summary>
    public bool isCustomUV;
    public float customUScale = 1f, customVScale = 1f, customUOffset, customVOffset;

    public UIAtlas atlas { get { return m_atlas; } set { m_atlas = value; MarkAsChanged(); } }
    public string spriteName { get { return m_spriteName; } set { m_spriteName = value; MarkAsChanged(); } }

    /// <summary>The sprite named spriteName in the atlas, or null.</summary>
    public UISpriteData GetAtlasSprite() { return m_atlas == null ? null : m_atlas.GetSprite(m_spriteName); }

    public bool isValid { get { return GetAtlasSprite() != null; } }

    public override Material material { get { return m_atlas == null ? base.material : m_atlas.spriteMaterial; } }
    public override Texture mainTexture { get { return m_atlas == null ? base.mainTexture : m_atlas.texture; } }
    public override bool premultipliedAlpha { get { return m_atlas != null && m_atlas.premultipliedAlpha; } }
    public override float pixelSize { get { return m_atlas == null ? 1f : m_atlas.pixelSize; } }

    /// <summary>The sprite's borders (left, bottom, right, top) from the atlas.</summary>
    public override Vector4 border
    {
        get
        {
            UISpriteData sp = GetAtlasSprite();
            return sp == null ? base.border : new Vector4(sp.borderLeft, sp.borderBottom, sp.borderRight, sp.borderTop);
        }
    }

    /// <summary>A simple or filled sprite takes the size of its sprite, padding included, times the pixel size.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        UISpriteData sp = GetAtlasSprite();
        if (sp == null || (type != Type.Simple && type != Type.Filled)) return;
        width = (int)System.Math.Round((sp.width + sp.paddingLeft + sp.paddingRight) * pixelSize);
        height = (int)System.Math.Round((sp.height + sp.paddingBottom + sp.paddingTop) * pixelSize);
    }
}
