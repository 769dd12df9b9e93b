// Stand-in for NGUI's UIToggle (not NGUI's code): a check box or, in a group (group != 0), a radio
// button. A click flips it; checking one toggle of a group unchecks the others; a group's last
// checked toggle stays checked unless optionCanBeNone. Each change shows or hides activeSprite and
// runs onChange with UIToggle.current set to the toggle. Nothing is drawn; activeAnimation and
// instantTween are kept as given, as nothing is animated here.
using System.Collections.Generic;
using UnityEngine;

public partial class UIToggle : UIWidgetContainer
{
    /// <summary>Every enabled toggle, in the order they were enabled.</summary>
    public static BetterList<UIToggle> list = new BetterList<UIToggle>();

    /// <summary>The toggle whose onChange is running.</summary>
    public static UIToggle current;

    bool m_value;

    public int group;
    public UIWidget activeSprite;
    public Animation activeAnimation;
    public bool startsActive, instantTween, optionCanBeNone;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    /// <summary>The checked toggle of group, or null.</summary>
    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
            if (t != null && t.group == group && t.m_value) return t;
        return null;
    }

    /// <summary>Whether the toggle is checked.</summary>
    public bool value { get { return m_value; } set { Set(value); } }

    public bool isChecked { get { return value; } set { this.value = value; } }

    void Set(bool state)
    {
        if (state == m_value) return;
        if (!state && group != 0 && !optionCanBeNone && OthersInGroupChecked() == 0) return;
        m_value = state;
        if (state && group != 0)
            foreach (UIToggle t in new List<UIToggle>(list))
                if (t != null && t != this && t.group == group) t.Set(false);
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        EventDelegate.Execute(onChange, ref current, this);
    }

    int OthersInGroupChecked()
    {
        int n = 0;
        foreach (UIToggle t in list) if (t != null && t != this && t.group == group && t.m_value) n++;
        return n;
    }

    void OnEnable() { if (!list.Contains(this)) list.Add(this); }
    void OnDisable() { list.Remove(this); }
    void OnDestroy() { list.Remove(this); }

    /// <summary>A toggle that startsActive is checked when it starts.</summary>
    void Start()
    {
        if (activeSprite != null) activeSprite.alpha = m_value ? 1f : 0f;
        if (startsActive) Set(true);
    }

    /// <summary>UI event: a click flips the toggle (a checked radio button stays checked).</summary>
    void OnClick() { if (enabled) value = !value; }
}
