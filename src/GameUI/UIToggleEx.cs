using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's toggle: a check box or, in a group (group != 0), a radio button, as NGUI's toggle,
/// that also shows inactiveSprite while it is off and plays activeAnimation when it turns on and
/// inactiveAnimation when it turns off. Checking one toggle of a group unchecks the others; the
/// group's last checked toggle stays checked unless optionCanBeNone. Each change runs onChange
/// with UIToggleEx.current set to the toggle.
/// </summary>
public class UIToggleEx : UIWidgetContainer
{
	/// <summary>Every enabled toggle, in the order they were enabled.</summary>
	public static BetterList<UIToggleEx> list = new BetterList<UIToggleEx>();

	/// <summary>The toggle whose onChange is running.</summary>
	public static UIToggleEx current;

	public int group;
	public UIWidget activeSprite, inactiveSprite;
	public Animation activeAnimation, inactiveAnimation;
	public bool startsActive, instantTween, optionCanBeNone;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool m_value;

	/// <summary>The checked toggle of group, or null.</summary>
	public static UIToggleEx GetActiveToggle(int group)
	{
		foreach (UIToggleEx t in list)
			if (t != null && t.group == group && t.m_value) return t;
		return null;
	}

	public bool value { get { return m_value; } set { Set(value); } }

	public bool isChecked { get { return value; } set { this.value = value; } }

	void Set(bool state)
	{
		if (state == m_value) return;
		if (!state && group != 0 && !optionCanBeNone && CheckedInGroup() == 1) return;
		m_value = state;
		if (state && group != 0)
			foreach (UIToggleEx t in new List<UIToggleEx>(list))
				if (t != null && t != this && t.group == group) t.Set(false);
		Show();
		Animation play = state ? activeAnimation : inactiveAnimation;
		if (play != null) play.Play();
		UIToggleEx before = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = before;
	}

	void Show()
	{
		if (activeSprite != null) activeSprite.alpha = m_value ? 1f : 0f;
		if (inactiveSprite != null) inactiveSprite.alpha = m_value ? 0f : 1f;
	}

	int CheckedInGroup()
	{
		int n = 0;
		foreach (UIToggleEx t in list) if (t != null && t.group == group && t.m_value) n++;
		return n;
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }
	void OnDestroy() { list.Remove(this); }

	/// <summary>A toggle that startsActive is checked when it starts.</summary>
	void Start()
	{
		Show();
		if (startsActive) Set(true);
	}

	/// <summary>UI event: a click flips the toggle (a checked radio button stays checked).</summary>
	void OnClick() { if (enabled) value = !value; }
}
