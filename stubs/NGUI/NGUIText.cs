// Stand-in for NGUI's NGUIText (not NGUI's code): the shared text settings a label loads before
// measuring, and the measuring itself: glyph widths from the bitmap font's glyphs (with no glyph
// metrics, as for a dynamic font, which nothing rasterises here, every character is half the font
// size wide), lines wrapped to the rectangle, and the [..] markup for colours and styles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public partial class NGUIText
{
    public enum Alignment { Automatic = 0, Left = 1, Center = 2, Right = 3, Justified = 4 }
    public enum SymbolStyle { None = 0, Normal = 1, Colored = 2 }

    /// <summary>One character's box (v0 bottom left, v1 top right, from the pen on the line's top) and advance.</summary>
    public class GlyphInfo
    {
        public Vector2 v0, v1;
        public float advance;
        public int channel;
    }

    public static UIFont bitmapFont;
    public static Font dynamicFont;
    public static GlyphInfo glyph = new GlyphInfo();
    public static int fontSize = 16;
    public static float fontScale = 1f, pixelDensity = 1f;
    public static FontStyle fontStyle = FontStyle.Normal;
    public static Alignment alignment = Alignment.Left;
    public static Color tint = Color.white;
    public static int rectWidth = 1000000, rectHeight = 1000000, maxLines;
    public static bool gradient;
    public static Color gradientBottom = Color.white, gradientTop = Color.white;
    public static bool encoding, premultiply, useSymbols;
    public static float spacingX, spacingY;
    public static SymbolStyle symbolStyle = SymbolStyle.Normal;
    public static int finalSize = 16;
    public static float finalSpacingX, finalLineHeight = 16f, baseline;

    public static void Update() { Update(true); }

    /// <summary>
    /// Works out the final size, spacing and line height from the settings. request would ask a
    /// dynamic font for its characters; nothing is rasterised here, so there is nothing to ask.
    /// </summary>
    public static void Update(bool request)
    {
        finalSize = dynamicFont != null ? (int)Math.Round(fontSize / pixelDensity) : fontSize;
        finalSpacingX = spacingX * fontScale;
        finalLineHeight = finalSize + spacingY * fontScale;
        BMFont bm = BitmapGlyphs();
        baseline = bm != null ? bm.baseOffset * fontScale : finalSize;
        useSymbols = bitmapFont != null && bitmapFont.hasSymbols && encoding && symbolStyle != SymbolStyle.None;
    }

    /// <summary>A dynamic font would be asked for text's characters; nothing is rasterised here.</summary>
    public static void Prepare(string text) { }

    static BMFont BitmapGlyphs()
    {
        if (bitmapFont == null || bitmapFont.isDynamic || bitmapFont.bmFont == null || !bitmapFont.bmFont.isValid) return null;
        return bitmapFont.bmFont;
    }

    /// <summary>The bitmap font's symbol (emoticon and the like) that starts text at offset, or null.</summary>
    public static BMSymbol GetSymbol(string text, int index, int textLength)
    {
        return bitmapFont == null ? null : bitmapFont.MatchSymbol(text, index, textLength);
    }

    /// <summary>How far ch moves the pen after prev (0: none), kerning included.</summary>
    public static float GetGlyphWidth(int ch, int prev)
    {
        BMFont bm = BitmapGlyphs();
        if (bm == null) return finalSize * 0.5f;
        BMGlyph g = bm.GetGlyph(ch);
        return g == null ? 0f : (g.advance + (prev != 0 ? g.GetKerning(prev) : 0)) * fontScale;
    }

    /// <summary>ch's box and advance after prev, also kept in glyph; null if the bitmap font has no such glyph.</summary>
    public static GlyphInfo GetGlyph(int ch, int prev)
    {
        BMFont bm = BitmapGlyphs();
        GlyphInfo info = new GlyphInfo();
        if (bm == null)
        {
            info.v0 = new Vector2(0f, -finalSize);
            info.v1 = new Vector2(finalSize * 0.5f, 0f);
        }
        else
        {
            BMGlyph g = bm.GetGlyph(ch);
            if (g == null) return null;
            info.v0 = new Vector2(g.offsetX * fontScale, -(g.offsetY + g.height) * fontScale);
            info.v1 = new Vector2((g.offsetX + g.width) * fontScale, -g.offsetY * fontScale);
            info.channel = g.channel;
        }
        info.advance = GetGlyphWidth(ch, prev);
        glyph = info;
        return info;
    }

    static int HexByte(string text, int offset) { return int.Parse(text.Substring(offset, 2), NumberStyles.HexNumber); }
    static string Hex(float v) { return ((int)Math.Round(Mathf.Clamp01(v) * 255f)).ToString("X2"); }

    /// <summary>The alpha written as two hex digits at offset.</summary>
    public static float ParseAlpha(string text, int offset) { return HexByte(text, offset) / 255f; }

    /// <summary>The colour written as RRGGBB at offset.</summary>
    public static Color ParseColor(string text, int offset) { return ParseColor24(text, offset); }

    public static Color ParseColor24(string text, int offset)
    {
        return new Color(HexByte(text, offset) / 255f, HexByte(text, offset + 2) / 255f, HexByte(text, offset + 4) / 255f);
    }

    /// <summary>The colour written as RRGGBBAA at offset.</summary>
    public static Color ParseColor32(string text, int offset)
    {
        return new Color(HexByte(text, offset) / 255f, HexByte(text, offset + 2) / 255f, HexByte(text, offset + 4) / 255f, HexByte(text, offset + 6) / 255f);
    }

    public static string EncodeAlpha(float a) { return Hex(a); }
    public static string EncodeColor(Color c) { return EncodeColor24(c); }
    public static string EncodeColor24(Color c) { return Hex(c.r) + Hex(c.g) + Hex(c.b); }
    public static string EncodeColor32(Color c) { return Hex(c.r) + Hex(c.g) + Hex(c.b) + Hex(c.a); }

    static readonly string[] s_tags = { "[-]", "[b]", "[/b]", "[i]", "[/i]", "[u]", "[/u]", "[s]", "[/s]", "[c]", "[/c]", "[sub]", "[/sub]", "[sup]", "[/sup]", "[/url]" };

    static bool IsHex(string text, int from, int count)
    {
        for (int i = from; i < from + count; i++)
            if (!Uri.IsHexDigit(text[i])) return false;
        return true;
    }

    /// <summary>
    /// If markup starts at index ([RRGGBB], [RRGGBBAA], [AA] alpha, [-], [b], [i], [u], [s], [c],
    /// [sub], [sup], their closing tags, [url=...] and [/url]), its length; otherwise 0.
    /// </summary>
    internal static int MarkupLength(string text, int index)
    {
        if (text[index] != '[') return 0;
        foreach (string tag in s_tags)
            if (string.CompareOrdinal(text, index, tag, 0, tag.Length) == 0) return tag.Length;
        int close = text.IndexOf(']', index);
        if (close < 0) return 0;
        int inner = close - index - 1;
        if ((inner == 2 || inner == 6 || inner == 8) && IsHex(text, index + 1, inner)) return inner + 2;
        if (string.CompareOrdinal(text, index, "[url=", 0, 5) == 0) return close - index + 1;
        return 0;
    }

    /// <summary>text without its markup.</summary>
    public static string StripSymbols(string text)
    {
        if (text == null) return null;
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < text.Length; i++)
        {
            int skip = MarkupLength(text, i);
            if (skip > 0) i += skip - 1;
            else sb.Append(text[i]);
        }
        return sb.ToString();
    }

    /// <summary>
    /// Where the pen is before each character of one line of text, and after the last: characters,
    /// symbols and spacing move it; markup does not when encoding is on.
    /// </summary>
    internal static float[] PenPositions(string text)
    {
        float[] x = new float[text.Length + 1];
        float pen = 0f;
        int prev = 0;
        for (int i = 0; i < text.Length; i++)
        {
            x[i] = pen;
            int skip = encoding ? MarkupLength(text, i) : 0;
            BMSymbol symbol = skip == 0 && useSymbols ? GetSymbol(text, i, text.Length) : null;
            if (skip == 0 && symbol != null) skip = symbol.length;
            if (skip > 0)
            {
                if (symbol != null) { pen += symbol.advance * fontScale + finalSpacingX; prev = 0; }
                int first = i;
                for (int j = 1; j < skip && i + 1 < text.Length; j++) x[++i] = x[first];
                continue;
            }
            pen += GetGlyphWidth(text[i], prev) + finalSpacingX;
            prev = text[i];
        }
        x[text.Length] = pen > 0f ? pen - finalSpacingX : 0f;
        return x;
    }

    /// <summary>The width of one line of text.</summary>
    internal static float LineWidth(string text) { float[] x = PenPositions(text); return x[text.Length]; }

    /// <summary>The size of text as printed, its lines broken only at its own line breaks.</summary>
    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return new Vector2(0f, 0f);
        string[] lines = text.Split('\n');
        float w = 0f;
        foreach (string line in lines) w = Math.Max(w, LineWidth(line));
        return new Vector2(w, lines.Length * finalLineHeight - spacingY * fontScale);
    }

    /// <summary>Where the end of text that fits on one line of rectWidth begins.</summary>
    public static int CalculateOffsetToFit(string text)
    {
        if (string.IsNullOrEmpty(text) || rectWidth < 1) return 0;
        int offset = text.Length;
        while (offset > 0 && LineWidth(text.Substring(offset - 1)) <= rectWidth) offset--;
        return offset;
    }

    /// <summary>The end of text that fits on one line of rectWidth.</summary>
    public static string GetEndOfLineThatFits(string text)
    {
        return string.IsNullOrEmpty(text) ? text : text.Substring(CalculateOffsetToFit(text));
    }

    /// <summary>
    /// Breaks text into lines of at most rectWidth, between words where it can, and keeps as many
    /// lines as rectHeight and maxLines (0: any number) allow; false if some text was left out.
    /// </summary>
    internal static bool WrapText(string text, out string final)
    {
        List<string> lines = new List<string>();
        foreach (string paragraph in (text ?? string.Empty).Split('\n'))
        {
            string line = string.Empty;
            foreach (string word in paragraph.Split(' '))
            {
                string candidate = line.Length == 0 ? word : line + " " + word;
                if (LineWidth(candidate) <= rectWidth) { line = candidate; continue; }
                if (line.Length > 0) lines.Add(line);
                string rest = word;
                while (rest.Length > 1 && LineWidth(rest) > rectWidth)
                {
                    int n = 1;
                    while (n < rest.Length - 1 && LineWidth(rest.Substring(0, n + 1)) <= rectWidth) n++;
                    lines.Add(rest.Substring(0, n));
                    rest = rest.Substring(n);
                }
                line = rest;
            }
            lines.Add(line);
        }
        int fit = finalLineHeight > 0f ? (int)Math.Floor((rectHeight + spacingY * fontScale) / finalLineHeight) : 0;
        if (maxLines > 0) fit = Math.Min(fit, maxLines);
        bool all = lines.Count <= fit;
        if (!all) lines.RemoveRange(Math.Max(fit, 0), lines.Count - Math.Max(fit, 0));
        final = string.Join("\n", lines);
        return all;
    }
}
