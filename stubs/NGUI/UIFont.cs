// Stand-in for NGUI's UIFont (not NGUI's code): a font for labels, either a bitmap font (BMFont
// glyphs drawn from a texture, or from one sprite of an atlas) with symbols printed as sprites,
// or a dynamic TrueType font. A font with a replacement stands for that font.
using System.Collections.Generic;
using UnityEngine;

public partial class UIFont : MonoBehaviour
{
    BMFont m_font = new BMFont();
    UIAtlas m_atlas;
    Material m_material;
    Font m_dynamicFont;
    FontStyle m_dynamicFontStyle = FontStyle.Normal;
    int m_dynamicFontSize = 16;
    List<BMSymbol> m_symbols = new List<BMSymbol>();

    public UIFont replacement;

    /// <summary>The part of the texture the glyphs are in, in texture coordinates.</summary>
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    UIFont real { get { return replacement != null ? replacement.real : this; } }

    public BMFont bmFont { get { return real.m_font; } set { real.m_font = value; } }
    public int texWidth { get { return bmFont.texWidth; } set { bmFont.texWidth = value; } }
    public int texHeight { get { return bmFont.texHeight; } set { bmFont.texHeight = value; } }
    public List<BMSymbol> symbols { get { return real.m_symbols; } }
    public bool hasSymbols { get { return symbols.Count != 0; } }
    public UIAtlas atlas { get { return real.m_atlas; } set { real.m_atlas = value; MarkAsChanged(); } }

    /// <summary>The atlas's material, or the font's own.</summary>
    public Material material
    {
        get { UIFont f = real; return f.m_atlas != null ? f.m_atlas.spriteMaterial : f.m_material; }
        set { real.m_material = value; }
    }

    bool ShaderNamed(string part) { Material m = material; return m != null && m.shader != null && m.shader.name.Contains(part); }
    public bool premultipliedAlphaShader { get { return ShaderNamed("Premultiplied"); } }
    public bool packedFontShader { get { return ShaderNamed("Packed"); } }

    public Texture texture { get { Material m = material; return m == null ? null : m.mainTexture; } }

    /// <summary>The atlas sprite the glyphs are in.</summary>
    public string spriteName { get { return bmFont.spriteName; } set { bmFont.spriteName = value; } }
    public UISpriteData sprite { get { UIAtlas a = atlas; return a == null ? null : a.GetSprite(spriteName); } }

    public Font dynamicFont { get { return real.m_dynamicFont; } set { real.m_dynamicFont = value; } }
    public FontStyle dynamicFontStyle { get { return real.m_dynamicFontStyle; } set { real.m_dynamicFontStyle = value; } }
    public bool isDynamic { get { return dynamicFont != null; } }
    public bool isValid { get { return isDynamic || bmFont.isValid; } }

    /// <summary>The size the font was made at: the bitmap font's character size, or the dynamic font's size.</summary>
    public int defaultSize
    {
        get { UIFont f = real; return !f.isDynamic && f.m_font.isValid ? f.m_font.charSize : f.m_dynamicFontSize; }
        set { real.m_dynamicFontSize = value; }
    }

    public int size { get { return defaultSize; } set { defaultSize = value; } }

    /// <summary>The labels that use this font are marked as changed, and its symbols looked up again.</summary>
    public void MarkAsChanged()
    {
        foreach (BMSymbol s in symbols) s.MarkAsChanged();
        foreach (UILabel l in NGUITools.FindAll<UILabel>())
            if (CheckIfRelated(l.bitmapFont, this)) l.MarkAsChanged();
    }

    /// <summary>uvRect becomes the sprite's part of the atlas texture, when the font's glyphs are in an atlas sprite.</summary>
    public void UpdateUVRect()
    {
        UISpriteData sd = sprite;
        Rect? uv = sd == null ? null : sd.TexCoords(texture);
        if (uv != null) uvRect = uv.Value;
    }

    BMSymbol GetSymbol(string sequence, bool createIfMissing)
    {
        foreach (BMSymbol s in symbols) if (s.sequence == sequence) return s;
        if (!createIfMissing) return null;
        BMSymbol symbol = new BMSymbol { sequence = sequence };
        symbols.Add(symbol);
        return symbol;
    }

    /// <summary>The longest symbol whose sequence starts text at offset (within textLength) and whose sprite is in the atlas.</summary>
    public BMSymbol MatchSymbol(string text, int offset, int textLength)
    {
        BMSymbol best = null;
        foreach (BMSymbol s in symbols)
        {
            int len = s.length;
            if (len == 0 || offset + len > textLength || (best != null && len <= best.length)) continue;
            if (string.CompareOrdinal(text, offset, s.sequence, 0, len) == 0 && s.Validate(atlas)) best = s;
        }
        return best;
    }

    public void AddSymbol(string sequence, string spriteName)
    {
        GetSymbol(sequence, true).spriteName = spriteName;
        MarkAsChanged();
    }

    public void RemoveSymbol(string sequence)
    {
        BMSymbol s = GetSymbol(sequence, false);
        if (s != null) symbols.Remove(s);
        MarkAsChanged();
    }

    public void RenameSymbol(string sequence, string newName)
    {
        BMSymbol s = GetSymbol(sequence, false);
        if (s != null) s.sequence = newName;
        MarkAsChanged();
    }

    /// <summary>True if the font's glyphs or one of its symbols use sprite s.</summary>
    public bool UsesSprite(string s)
    {
        if (string.IsNullOrEmpty(s)) return false;
        if (s == spriteName) return true;
        foreach (BMSymbol sym in symbols) if (sym.spriteName == s) return true;
        return false;
    }

    static bool References(UIFont a, UIFont b)
    {
        for (; a != null; a = a.replacement) if (a == b) return true;
        return false;
    }

    /// <summary>True if a and b are the same font or one stands for the other through replacements.</summary>
    public static bool CheckIfRelated(UIFont a, UIFont b)
    {
        return a != null && b != null && (References(a, b) || References(b, a));
    }
}
