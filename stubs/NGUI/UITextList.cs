// Stand-in for NGUI's UITextList (not NGUI's code): a text label that keeps the last
// paragraphHistory paragraphs added and shows as many of their lines as fit its height (one line
// per font size plus spacing). scrollValue (0 to 1) scrolls through them: in Text style 0 shows the
// first lines, in Chat style 0 shows the newest at the bottom. A scroll bar shows it and scrolls it.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UITextList : MonoBehaviour
{
    public enum Style { Text = 0, Chat = 1 }

    readonly List<string> m_paragraphs = new List<string>();
    UIProgressBar m_bar;
    float m_scroll;
    bool m_updating;

    public UILabel textLabel;
    public Style style = Style.Text;
    public int paragraphHistory = 100;

    /// <summary>Setting a scroll bar makes the list follow it when it changes.</summary>
    public UIProgressBar scrollBar
    {
        get { return m_bar; }
        set
        {
            m_bar = value;
            if (value != null) value.onChange.Add(new EventDelegate(() => { if (!m_updating) scrollValue = m_bar.normalizedValue; }));
        }
    }

    public float scrollValue
    {
        get { return m_scroll; }
        set { m_scroll = Mathf.Clamp01(value); UpdateVisibleText(); }
    }

    /// <summary>True with a label that has a font.</summary>
    public bool isValid { get { return textLabel != null && textLabel.ambigiousFont != null; } }

    public void Clear()
    {
        m_paragraphs.Clear();
        m_scroll = 0f;
        UpdateVisibleText();
    }

    /// <summary>Adds a paragraph, dropping the oldest beyond paragraphHistory (0 for no limit).</summary>
    public void Add(string text)
    {
        m_paragraphs.Add(text ?? string.Empty);
        while (paragraphHistory > 0 && m_paragraphs.Count > paragraphHistory) m_paragraphs.RemoveAt(0);
        UpdateVisibleText();
    }

    void UpdateVisibleText()
    {
        List<string> lines = new List<string>();
        foreach (string p in m_paragraphs) lines.AddRange(p.Split('\n'));
        int inView = textLabel == null ? lines.Count : Math.Max(1, textLabel.height / Math.Max(1, textLabel.fontSize + textLabel.spacingY));
        int hidden = Math.Max(0, lines.Count - inView);
        int offset = (int)Math.Round(m_scroll * hidden);
        int start = style == Style.Chat ? hidden - offset : offset;
        if (textLabel != null) textLabel.text = string.Join("\n", lines.GetRange(start, Math.Min(inView, lines.Count - start)).ToArray());
        if (m_bar == null) return;
        m_updating = true;
        m_bar.value = m_bar.MinValue + m_scroll * (m_bar.MaxValue - m_bar.MinValue);
        UIScrollBar sb = m_bar as UIScrollBar;
        if (sb != null) sb.barSize = lines.Count > 0 ? Math.Min(1f, (float)inView / lines.Count) : 1f;
        m_updating = false;
    }
}
