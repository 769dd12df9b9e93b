// Stand-in for NGUI's BMSymbol (not NGUI's code): a character sequence that a bitmap font prints
// as a sprite of an atlas (an emoticon, say). Its size and place come from the sprite when it is
// validated against the atlas.
using UnityEngine;

public partial class BMSymbol
{
    public string sequence, spriteName;
    bool m_validated;
    int m_offsetX, m_offsetY, m_width, m_height, m_advance;
    Rect m_uvRect;

    public int length { get { return string.IsNullOrEmpty(sequence) ? 0 : sequence.Length; } }
    public int offsetX { get { return m_offsetX; } }
    public int offsetY { get { return m_offsetY; } }
    public int width { get { return m_width; } }
    public int height { get { return m_height; } }
    public int advance { get { return m_advance; } }

    /// <summary>The sprite's part of the atlas texture, in texture coordinates.</summary>
    public Rect uvRect { get { return m_uvRect; } }

    /// <summary>The sprite is looked up again at the next Validate.</summary>
    public void MarkAsChanged() { m_validated = false; }

    /// <summary>Takes size and place from the sprite named spriteName in atlas; false if there is none.</summary>
    public bool Validate(UIAtlas atlas)
    {
        UISpriteData sd = atlas == null ? null : atlas.GetSprite(spriteName);
        if (sd == null) return false;
        if (m_validated) return true;
        m_offsetX = sd.paddingLeft;
        m_offsetY = sd.paddingTop;
        m_width = sd.width;
        m_height = sd.height;
        m_advance = sd.width + sd.paddingLeft + sd.paddingRight;
        Rect? uv = sd.TexCoords(atlas.texture);
        if (uv != null) m_uvRect = uv.Value;
        m_validated = true;
        return true;
    }
}
