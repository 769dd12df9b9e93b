// Stand-in for NGUI's UIPopupList (not NGUI's code), continued: a list of items of which one is
// selected. Choosing another item (by value or index) runs onChange with UIPopupList.current set to
// the list. A click opens the list (or closes it), Close closes it. The look (atlas, sprites, font,
// colours, position) is only kept: nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public partial class UIPopupList
{
    public enum Position { Auto = 0, Above = 1, Below = 2 }

    string m_selection;
    UIFont m_bitmapFont;
    Font m_trueTypeFont;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UIAtlas atlas;
    public int fontSize = 16;
    public FontStyle fontStyle = FontStyle.Normal;
    public string backgroundSprite, highlightSprite;
    public Position position = Position.Auto;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Left;
    public Vector2 padding = new Vector2(4f, 4f);
    public Color textColor = Color.white, backgroundColor = Color.white, highlightColor = new Color(0.88f, 0.78f, 0.6f, 1f);
    public bool isAnimated = true, isLocalized;

    /// <summary>Whether the list is open, showing its items.</summary>
    public bool isOpen { get; private set; }

    /// <summary>The selected item; a new one runs onChange.</summary>
    public string value
    {
        get { return m_selection; }
        set
        {
            if (m_selection == value) return;
            m_selection = value;
            EventDelegate.Execute(onChange, ref current, this);
        }
    }

    public string selection { get { return value; } set { this.value = value; } }

    /// <summary>The index of the selected item in items (-1 if none); set, it selects that item (out of range, nothing).</summary>
    public int selectIndex
    {
        get { return m_selection == null ? -1 : items.IndexOf(m_selection); }
        set { if (value >= 0 && value < items.Count) this.value = items[value]; }
    }

    /// <summary>The bitmap font; setting it drops the TrueType font.</summary>
    public UIFont bitmapFont { get { return m_bitmapFont; } set { m_bitmapFont = value; if (value != null) m_trueTypeFont = null; } }

    /// <summary>The TrueType font; setting it drops the bitmap font.</summary>
    public Font trueTypeFont { get { return m_trueTypeFont; } set { m_trueTypeFont = value; if (value != null) m_bitmapFont = null; } }

    /// <summary>Whichever font the list uses, bitmap or TrueType.</summary>
    public Object ambigiousFont
    {
        get { return m_bitmapFont != null ? (Object)m_bitmapFont : m_trueTypeFont; }
        set
        {
            UIFont bf = value as UIFont;
            if (bf != null) bitmapFont = bf;
            else { m_bitmapFont = null; trueTypeFont = value as Font; }
        }
    }

    public void Close() { isOpen = false; }

    /// <summary>UI event: a click opens the list, or closes it if open.</summary>
    void OnClick() { if (enabled) isOpen = !isOpen && items.Count > 0; }
}
