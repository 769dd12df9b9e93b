// Stand-in for NGUI's BMGlyph (not NGUI's code): one character of a bitmap font, its rectangle in
// the font texture, offsets, advance and kerning against the characters before it.
using System.Collections.Generic;

public partial class BMGlyph
{
    public int index, x, y, width, height, offsetX, offsetY, advance, channel;

    /// <summary>Pairs: a previous character, then the kerning after it.</summary>
    public List<int> kerning = new List<int>();

    /// <summary>The kerning after previousChar, 0 if none.</summary>
    public int GetKerning(int previousChar)
    {
        for (int i = 0; i + 1 < kerning.Count; i += 2)
            if (kerning[i] == previousChar) return kerning[i + 1];
        return 0;
    }

    public void SetKerning(int previousChar, int amount)
    {
        for (int i = 0; i + 1 < kerning.Count; i += 2)
            if (kerning[i] == previousChar) { kerning[i + 1] = amount; return; }
        kerning.Add(previousChar);
        kerning.Add(amount);
    }

    /// <summary>Cuts the glyph's rectangle to xMin..xMax by yMin..yMax, moving its offsets by what is cut from the left and top.</summary>
    public void Trim(int xMin, int yMin, int xMax, int yMax)
    {
        int x1 = x + width, y1 = y + height;
        if (x < xMin) { offsetX += xMin - x; x = xMin; }
        if (y < yMin) { offsetY += yMin - y; y = yMin; }
        width = System.Math.Max(0, System.Math.Min(x1, xMax) - x);
        height = System.Math.Max(0, System.Math.Min(y1, yMax) - y);
    }
}
