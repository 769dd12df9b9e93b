// Stand-in for NGUI's UILabel (not NGUI's code): a widget holding text in a bitmap (UIFont) or
// TrueType font. Its processed text is the text broken into lines that fit the widget, as its
// overflow method says, measured by NGUIText; characters, words and links are found at positions
// of that layout. Nothing is drawn.
using System;
using UnityEngine;

public partial class UILabel : UIWidget
{
    /// <summary>What happens to text that does not fit the widget.</summary>
    public enum Overflow { ShrinkContent = 0, ClampContent = 1, ResizeFreely = 2, ResizeHeight = 3 }
    public enum Effect { None = 0, Shadow = 1, Outline = 2 }
    public enum Crispness { Never = 0, OnDesktop = 1, Always = 2 }

    string m_text = string.Empty, m_processedText = string.Empty;
    UIFont m_font;
    Font m_trueTypeFont;
    int m_fontSize = 16, m_finalFontSize = 16, m_spacingX, m_spacingY, m_maxLineCount;
    FontStyle m_fontStyle = FontStyle.Normal;
    NGUIText.Alignment m_alignment = NGUIText.Alignment.Automatic;
    Overflow m_overflow = Overflow.ShrinkContent;
    bool m_encoding = true, m_shouldProcess = true, m_processing;
    Vector2 m_printedSize;

    public bool applyGradient;
    public Color gradientTop = Color.white, gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    public NGUIText.SymbolStyle symbolStyle = NGUIText.SymbolStyle.Normal;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = new Vector2(1f, 1f);
    public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;

    public string text { get { return m_text; } set { m_text = value ?? string.Empty; MarkAsChanged(); } }

    /// <summary>The text's colour: the widget's colour.</summary>
    public Color textColor { get { return color; } set { color = value; } }

    /// <summary>The bitmap font; setting it drops the TrueType font.</summary>
    public UIFont bitmapFont { get { return m_font; } set { m_font = value; if (value != null) m_trueTypeFont = null; MarkAsChanged(); } }
    public UIFont font { get { return bitmapFont; } set { bitmapFont = value; } }

    /// <summary>The TrueType font; setting it drops the bitmap font.</summary>
    public Font trueTypeFont { get { return m_trueTypeFont; } set { m_trueTypeFont = value; if (value != null) m_font = null; MarkAsChanged(); } }

    /// <summary>Whichever font the label uses, bitmap or TrueType.</summary>
    public UnityEngine.Object ambigiousFont
    {
        get { return m_font != null ? (UnityEngine.Object)m_font : m_trueTypeFont; }
        set
        {
            UIFont bf = value as UIFont;
            if (bf != null) bitmapFont = bf;
            else trueTypeFont = value as Font;
        }
    }

    public override Material material { get { return m_font != null ? m_font.material : base.material; } set { base.material = value; } }

    /// <summary>The size the font was made for: the bitmap font's, or the label's own for a TrueType font.</summary>
    public int defaultFontSize { get { return m_trueTypeFont == null && m_font != null ? m_font.defaultSize : m_fontSize; } }

    public int fontSize { get { return m_fontSize; } set { m_fontSize = m_finalFontSize = value; MarkAsChanged(); } }
    public FontStyle fontStyle { get { return m_fontStyle; } set { m_fontStyle = value; MarkAsChanged(); } }
    public NGUIText.Alignment alignment { get { return m_alignment; } set { m_alignment = value; MarkAsChanged(); } }
    public int spacingX { get { return m_spacingX; } set { m_spacingX = value; MarkAsChanged(); } }
    public int spacingY { get { return m_spacingY; } set { m_spacingY = value; MarkAsChanged(); } }

    /// <summary>Whether [..] markup is read as colours and styles rather than printed.</summary>
    public bool supportEncoding { get { return m_encoding; } set { m_encoding = value; MarkAsChanged(); } }

    public Overflow overflowMethod { get { return m_overflow; } set { m_overflow = value; MarkAsChanged(); } }
    public bool shrinkToFit { get { return m_overflow == Overflow.ShrinkContent; } set { if (value) overflowMethod = Overflow.ShrinkContent; } }

    /// <summary>The widest a line may be: the widget's width.</summary>
    public int lineWidth { get { return width; } set { width = value; } }

    /// <summary>The height the lines fill: the widget's height.</summary>
    public int lineHeight { get { return height; } set { height = value; } }

    /// <summary>The most lines shown, 0 for any number.</summary>
    public int maxLineCount { get { return m_maxLineCount; } set { m_maxLineCount = Math.Max(value, 0); MarkAsChanged(); } }
    public bool multiLine { get { return m_maxLineCount != 1; } set { maxLineCount = value ? 0 : 1; } }

    public string processedText { get { if (m_shouldProcess) ProcessText(); return m_processedText; } }
    public Vector2 printedSize { get { if (m_shouldProcess) ProcessText(); return m_printedSize; } }

    /// <summary>The text is laid out again when next read; a label that resizes to its text (and has a font) takes its size at once.</summary>
    public override void MarkAsChanged()
    {
        base.MarkAsChanged();
        m_shouldProcess = true;
        if (!m_processing && (m_overflow == Overflow.ResizeFreely || m_overflow == Overflow.ResizeHeight) && ambigiousFont != null) ProcessText();
    }

    /// <summary>Loads this label's settings into NGUIText, at the font size the text is printed at.</summary>
    public void UpdateNGUIText() { UpdateNGUIText(m_finalFontSize); }

    void UpdateNGUIText(int size)
    {
        NGUIText.bitmapFont = m_font;
        NGUIText.dynamicFont = m_trueTypeFont;
        NGUIText.fontSize = size;
        NGUIText.fontScale = m_trueTypeFont == null && m_font != null && !m_font.isDynamic && m_font.defaultSize > 0 ? (float)size / m_font.defaultSize : 1f;
        NGUIText.pixelDensity = 1f;
        NGUIText.fontStyle = m_fontStyle;
        NGUIText.alignment = m_alignment;
        NGUIText.tint = color;
        NGUIText.rectWidth = width;
        NGUIText.rectHeight = height;
        NGUIText.maxLines = m_maxLineCount;
        NGUIText.gradient = applyGradient;
        NGUIText.gradientTop = gradientTop;
        NGUIText.gradientBottom = gradientBottom;
        NGUIText.encoding = m_encoding;
        NGUIText.premultiply = m_font != null && m_font.premultipliedAlphaShader;
        NGUIText.symbolStyle = symbolStyle;
        NGUIText.spacingX = m_spacingX;
        NGUIText.spacingY = m_spacingY;
        NGUIText.Update(false);
    }

    /// <summary>
    /// Lays the text out: broken into lines that fit the width and, clamped, only the lines that
    /// fit the height; shrunk, at the largest font size at which all of it fits; resized, with the
    /// widget's width and height (or height alone) following the text.
    /// </summary>
    public void ProcessText()
    {
        m_processing = true;
        m_finalFontSize = m_fontSize;
        string processed;
        for (;;)
        {
            UpdateNGUIText();
            if (m_overflow == Overflow.ResizeFreely) NGUIText.rectWidth = NGUIText.rectHeight = 1000000;
            if (m_overflow == Overflow.ResizeHeight) NGUIText.rectHeight = 1000000;
            bool fits = NGUIText.WrapText(m_text, out processed);
            if (m_overflow != Overflow.ShrinkContent || fits || m_finalFontSize <= 1) break;
            m_finalFontSize--;
        }
        m_processedText = processed;
        m_printedSize = NGUIText.CalculatePrintedSize(processed);
        if (m_overflow == Overflow.ResizeFreely) width = (int)Math.Ceiling(m_printedSize.x);
        if (m_overflow == Overflow.ResizeFreely || m_overflow == Overflow.ResizeHeight) height = (int)Math.Ceiling(m_printedSize.y);
        m_shouldProcess = m_processing = false;
    }

    /// <summary>Sizes the widget to the text printed without breaking its lines.</summary>
    public void AssumeNaturalSize()
    {
        UpdateNGUIText(m_fontSize);
        Vector2 size = NGUIText.CalculatePrintedSize(m_text);
        width = (int)Math.Ceiling(size.x);
        height = (int)Math.Ceiling(size.y);
    }

    /// <summary>Whole pixels and unit scale, then the text laid out again.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        ProcessText();
    }

    /// <summary>Where a line of text starts, from the widget's left, as alignment (or, automatic, the pivot) places it.</summary>
    float LineStart(string line)
    {
        int column = (int)rawPivot % 3;
        NGUIText.Alignment a = m_alignment;
        if (a == NGUIText.Alignment.Automatic) a = column == 0 ? NGUIText.Alignment.Left : column == 1 ? NGUIText.Alignment.Center : NGUIText.Alignment.Right;
        float free = width - NGUIText.LineWidth(line);
        return a == NGUIText.Alignment.Center ? free * 0.5f : a == NGUIText.Alignment.Right ? free : 0f;
    }

    /// <summary>The index in processedText of the character nearest a point in the label's own space.</summary>
    public int GetCharacterIndexAtPosition(Vector2 localPos)
    {
        string s = processedText;
        if (s.Length == 0) return 0;
        UpdateNGUIText();
        string[] lines = s.Split('\n');
        Vector3[] c = localCorners;
        float top = (int)rawPivot / 3 * 0.5f * (height - m_printedSize.y); // the pivot's row places the text down the widget
        int li = (int)Math.Floor((c[1].y - top - localPos.y) / NGUIText.finalLineHeight);
        li = Math.Max(0, Math.Min(lines.Length - 1, li));
        int start = 0;
        for (int k = 0; k < li; k++) start += lines[k].Length + 1;
        float[] pen = NGUIText.PenPositions(lines[li]);
        float x = localPos.x - c[0].x - LineStart(lines[li]);
        for (int i = 0; i < lines[li].Length; i++)
            if (x < (pen[i] + pen[i + 1]) * 0.5f) return start + i;
        return start + lines[li].Length;
    }

    public int GetCharacterIndexAtPosition(Vector3 worldPos)
    {
        Vector3 p = transform.InverseTransformPoint(worldPos);
        return GetCharacterIndexAtPosition(new Vector2(p.x, p.y));
    }

    public int GetCharacterIndex(Vector3 worldPos) { return GetCharacterIndexAtPosition(worldPos); }
    public int GetCharacterIndex(Vector2 localPos) { return GetCharacterIndexAtPosition(localPos); }

    /// <summary>Where the caret goes from currentIndex in processedText when key is pressed.</summary>
    public int GetCharacterIndex(int currentIndex, KeyCode key)
    {
        string s = processedText;
        currentIndex = Math.Max(0, Math.Min(s.Length, currentIndex));
        int lineStart = currentIndex == 0 ? 0 : s.LastIndexOf('\n', currentIndex - 1) + 1;
        int lineEnd = s.IndexOf('\n', currentIndex);
        if (lineEnd < 0) lineEnd = s.Length;
        int column = currentIndex - lineStart;
        switch (key)
        {
            case KeyCode.LeftArrow: return Math.Max(0, currentIndex - 1);
            case KeyCode.RightArrow: return Math.Min(s.Length, currentIndex + 1);
            case KeyCode.Home: return lineStart;
            case KeyCode.End: return lineEnd;
            case KeyCode.UpArrow:
                if (lineStart == 0) return 0;
                int prevStart = lineStart == 1 ? 0 : s.LastIndexOf('\n', lineStart - 2) + 1;
                return Math.Min(prevStart + column, lineStart - 1);
            case KeyCode.DownArrow:
                if (lineEnd == s.Length) return s.Length;
                int nextEnd = s.IndexOf('\n', lineEnd + 1);
                return Math.Min(lineEnd + 1 + column, nextEnd < 0 ? s.Length : nextEnd);
        }
        return currentIndex;
    }

    /// <summary>The word of processedText at index, without markup or surrounding punctuation; null if none.</summary>
    public string GetWordAtCharacterIndex(int characterIndex)
    {
        string s = processedText;
        if (characterIndex < 0 || characterIndex >= s.Length || char.IsWhiteSpace(s[characterIndex])) return null;
        int start = characterIndex, end = characterIndex;
        while (start > 0 && !char.IsWhiteSpace(s[start - 1])) start--;
        while (end < s.Length && !char.IsWhiteSpace(s[end])) end++;
        string word = s.Substring(start, end - start);
        if (m_encoding) word = NGUIText.StripSymbols(word);
        word = word.Trim(".,;:!?\"'()".ToCharArray());
        return word.Length == 0 ? null : word;
    }

    public string GetWordAtPosition(Vector3 worldPos) { return GetWordAtCharacterIndex(GetCharacterIndexAtPosition(worldPos)); }
    public string GetWordAtPosition(Vector2 localPos) { return GetWordAtCharacterIndex(GetCharacterIndexAtPosition(localPos)); }

    /// <summary>The link of the [url=...] markup around index in processedText; null if none.</summary>
    public string GetUrlAtCharacterIndex(int characterIndex)
    {
        string s = processedText;
        if (characterIndex < 0 || characterIndex >= s.Length) return null;
        int open = s.LastIndexOf("[url=", Math.Min(s.Length - 1, characterIndex + 4), StringComparison.Ordinal);
        if (open < 0) return null;
        int close = s.IndexOf("[/url]", open, StringComparison.Ordinal);
        if (close >= 0 && close < characterIndex) return null;
        int end = s.IndexOf(']', open);
        return end < 0 ? null : s.Substring(open + 5, end - open - 5);
    }

    public string GetUrlAtPosition(Vector3 worldPos) { return GetUrlAtCharacterIndex(GetCharacterIndexAtPosition(worldPos)); }
    public string GetUrlAtPosition(Vector2 localPos) { return GetUrlAtCharacterIndex(GetCharacterIndexAtPosition(localPos)); }

    /// <summary>Would draw the caret and selection between start and end into the geometries; nothing is drawn.</summary>
    public void PrintOverlay(int start, int end, UIGeometry caret, UIGeometry highlight, Color caretColor, Color highlightColor) { }

    /// <summary>Where the end of text that fits on one line of this label, at its font size, begins (the layout of its own text stays).</summary>
    public int CalculateOffsetToFit(string text)
    {
        UpdateNGUIText(m_fontSize);
        return NGUIText.CalculateOffsetToFit(text);
    }

    /// <summary>The text becomes the value of the progress bar sending the event, with two decimals.</summary>
    public void SetCurrentProgress()
    {
        if (UIProgressBar.current != null) text = UIProgressBar.current.value.ToString("F2");
    }

    /// <summary>The text becomes the value of the progress bar sending the event, as a whole percentage.</summary>
    public void SetCurrentPercent()
    {
        if (UIProgressBar.current != null) text = Math.Round(UIProgressBar.current.value * 100f) + "%";
    }

    /// <summary>The text becomes the selection of the popup list sending the event.</summary>
    public void SetCurrentSelection()
    {
        if (UIPopupList.current != null) text = UIPopupList.current.value;
    }
}
