// Stand-in for NGUI's BMFont (not NGUI's code): a bitmap font's glyphs, found by character code,
// with the size the font was made at.
using System.Collections.Generic;

public partial class BMFont
{
    public int charSize = 16, baseOffset, texWidth, texHeight;
    public string spriteName;
    public List<BMGlyph> glyphs = new List<BMGlyph>();

    public bool isValid { get { return glyphs.Count > 0; } }
    public int glyphCount { get { return glyphs.Count; } }

    public BMGlyph GetGlyph(int index) { return GetGlyph(index, false); }

    /// <summary>The glyph of character index; a new one is added if it is missing and createIfMissing.</summary>
    public BMGlyph GetGlyph(int index, bool createIfMissing)
    {
        foreach (BMGlyph g in glyphs) if (g.index == index) return g;
        if (!createIfMissing) return null;
        BMGlyph glyph = new BMGlyph { index = index };
        glyphs.Add(glyph);
        return glyph;
    }

    public void Clear() { glyphs.Clear(); }

    /// <summary>Trims every glyph to the rectangle.</summary>
    public void Trim(int xMin, int yMin, int xMax, int yMax)
    {
        foreach (BMGlyph g in glyphs) g.Trim(xMin, yMin, xMax, yMax);
    }
}
