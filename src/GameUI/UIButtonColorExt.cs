using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A button that tints the widgets of several objects at once: each target takes hover while the
/// pointer is over the button, pressed while it is held down and defaultColor otherwise, at once
/// or fading over duration seconds as frames pass. The targets are this object unless
/// tweenTargets names others; defaultColor is the first target widget's colour unless set.
/// </summary>
public class UIButtonColorExt : MonoBehaviour
{
	public List<GameObject> tweenTargets = new List<GameObject>();
	public Color hover = new Color(0.88f, 0.88f, 0.88f, 1f);
	public Color pressed = new Color(0.72f, 0.72f, 0.72f, 1f);
	public float duration = 0.2f;

	Color m_default;
	bool m_hasDefault, m_over, m_down;
	readonly Dictionary<UIWidget, Color> m_from = new Dictionary<UIWidget, Color>();
	Color m_to;
	float m_elapsed, m_fadeTime;

	List<UIWidget> Widgets
	{
		get
		{
			List<UIWidget> widgets = new List<UIWidget>();
			foreach (GameObject go in tweenTargets.Count > 0 ? tweenTargets : new List<GameObject> { gameObject })
			{
				UIWidget w = go == null ? null : go.GetComponent<UIWidget>();
				if (w != null) widgets.Add(w);
			}
			return widgets;
		}
	}

	public Color defaultColor
	{
		get
		{
			if (!m_hasDefault)
			{
				List<UIWidget> widgets = Widgets;
				m_default = widgets.Count > 0 ? widgets[0].color : Color.white;
				m_hasDefault = true;
			}
			return m_default;
		}
		set { m_default = value; m_hasDefault = true; }
	}

	/// <summary>UI event: the button was pressed or released.</summary>
	public void OnPress(bool isPressed)
	{
		if (!enabled) return;
		m_down = isPressed;
		Tint();
	}

	/// <summary>UI event: the pointer came over the button or left it.</summary>
	public void OnHover(bool isOver)
	{
		if (!enabled) return;
		m_over = isOver;
		Tint();
	}

	void Tint()
	{
		Color normal = defaultColor;
		Color to = m_down ? pressed : m_over ? hover : normal;
		m_from.Clear();
		foreach (UIWidget w in Widgets)
		{
			if (duration <= 0f) w.color = to;
			else m_from[w] = w.color;
		}
		m_to = to;
		m_elapsed = 0f;
		m_fadeTime = duration > 0f ? duration : 0f;
	}

	void Update()
	{
		if (m_fadeTime <= 0f) return;
		m_elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(m_elapsed / m_fadeTime);
		foreach (KeyValuePair<UIWidget, Color> f in m_from)
			if (f.Key != null) f.Key.color = new Color(Mathf.Lerp(f.Value.r, m_to.r, t), Mathf.Lerp(f.Value.g, m_to.g, t), Mathf.Lerp(f.Value.b, m_to.b, t), Mathf.Lerp(f.Value.a, m_to.a, t));
		if (t >= 1f) m_fadeTime = 0f;
	}
}
