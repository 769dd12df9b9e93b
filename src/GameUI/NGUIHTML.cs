using System;
using System.Collections.Generic;
using HTMLEngine;
using HTMLEngine.NGUI;
using UnityEngine;

/// <summary>
/// Html text in the UI: the html is laid out by HTMLEngine in lines at most maxLineWidth wide
/// (0: no limit), each run of text becomes a label under this object (with the depth, overflow,
/// crispness and font set here) and each link a clickable object made by NGUIGameObject, kept by
/// its id (the link's id, else its href) and reused when the text is laid out again. Setting
/// html lays the text out on the next frame (as does forceUpdateNow); ForceUpdate and
/// ForceHtmlText do it at once. width and height are the size of the laid-out text. While it is
/// drawn the current* statics hold this text's settings, for the objects that draw it.
/// </summary>
public class NGUIHTML : MonoBehaviour
{
	/// <summary>Where the scroll view the text is in goes after the text is laid out.</summary>
	public enum AutoScrollType { None = 0, Top = 1, Bottom = 2 }

	public static UIRoot currentRoot;
	public static int currentDepth;
	public static UILabel.Overflow currentLabelOverflow = UILabel.Overflow.ResizeFreely;
	public static UILabel.Crispness currentLabelCrispness = UILabel.Crispness.OnDesktop;
	public static Font currentDefaultFont;

	/// <summary>The font size of the labels, in pixels.</summary>
	const int FontSize = 16;

	public string _html = string.Empty;
	public int maxLineWidth;
	public AutoScrollType autoScroll;
	public int depth;
	public UILabel.Overflow labelOverflow = UILabel.Overflow.ResizeFreely;
	public UILabel.Crispness labelCrispness = UILabel.Crispness.OnDesktop;
	public Font defaultFont;
	public int width, height;

	/// <summary>The object told, with the link's object, when a link without a command of its own is clicked.</summary>
	public Transform target;

	public bool forceUpdateNow;

	/// <summary>The links' objects by id, and those the last drawing used.</summary>
	public Dictionary<string, GameObject> gameobjs = new Dictionary<string, GameObject>();
	public Dictionary<string, GameObject> gameobjinuse = new Dictionary<string, GameObject>();

	readonly List<GameObject> m_labels = new List<GameObject>();
	bool m_changed;

	public string html
	{
		get { return _html; }
		set { _html = value ?? string.Empty; m_changed = true; }
	}

	public void ForceHtmlText(string text)
	{
		_html = text ?? string.Empty;
		ForceUpdate();
	}

	public int TotlaHeight() { if (m_changed) ForceUpdate(); return height; }
	public int TotalWidth() { if (m_changed) ForceUpdate(); return width; }

	void Update()
	{
		if (m_changed || forceUpdateNow) ForceUpdate();
	}

	int Measure(string text)
	{
		NGUIText.bitmapFont = null;
		NGUIText.dynamicFont = defaultFont;
		NGUIText.fontSize = FontSize;
		NGUIText.fontScale = NGUIText.pixelDensity = 1f;
		NGUIText.spacingX = NGUIText.spacingY = 0f;
		NGUIText.encoding = false;
		NGUIText.Update(false);
		return (int)Math.Ceiling(NGUIText.CalculatePrintedSize(text).x);
	}

	/// <summary>Lays the html out and draws it now.</summary>
	public void ForceUpdate()
	{
		m_changed = forceUpdateNow = false;
		foreach (GameObject label in m_labels) UnityEngine.Object.Destroy(label);
		m_labels.Clear();
		gameobjinuse.Clear();

		HtEngine engine = new HtEngine(Measure, FontSize, text => new Text(text, this), Link);
		engine.Compile(_html, maxLineWidth);
		width = engine.CompiledWidth;
		height = engine.CompiledHeight;

		currentRoot = NGUITools.FindInParents<UIRoot>(gameObject);
		currentDepth = depth;
		currentLabelOverflow = labelOverflow;
		currentLabelCrispness = labelCrispness;
		currentDefaultFont = defaultFont;
		engine.Draw(transform);

		foreach (KeyValuePair<string, GameObject> link in gameobjs)
			if (link.Value != null) link.Value.SetActive(gameobjinuse.ContainsKey(link.Key));

		UIScrollView sv = autoScroll == AutoScrollType.None ? null : NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv != null) sv.SetDragAmount(0f, autoScroll == AutoScrollType.Bottom ? 1f : 0f, false);
	}

	static HtGameObject Link(IDictionary<string, string> attributes)
	{
		string command, component, param;
		attributes.TryGetValue("command", out command);
		attributes.TryGetValue("component", out component);
		if (!attributes.TryGetValue("param", out param)) attributes.TryGetValue("href", out param);
		return new NGUIGameObject(command, true, component, param);
	}

	/// <summary>A link without a command was clicked: target is told.</summary>
	void OnHtmlLink(GameObject link)
	{
		if (target != null && target != transform)
			target.gameObject.SendMessage(HtEngine.LinkFunctionName, link, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A run of text: a label at its rectangle, with the current settings.</summary>
	class Text : HtGameObject
	{
		readonly string m_text;
		readonly NGUIHTML m_owner;

		public Text(string text, NGUIHTML owner) { m_text = text; m_owner = owner; }

		public override void Draw(string id, HtRect rect, object userData)
		{
			Transform t = userData as Transform;
			if (t == null) return;
			GameObject go = new GameObject(id);
			go.layer = t.gameObject.layer;
			go.transform.SetParent(t, false);
			UILabel label = go.AddComponent<UILabel>();
			label.rawPivot = UIWidget.Pivot.TopLeft;
			go.transform.localPosition = new Vector3(rect.X, -rect.Y, 0f);
			label.supportEncoding = false;
			label.trueTypeFont = currentDefaultFont;
			label.fontSize = FontSize;
			label.depth = currentDepth;
			label.overflowMethod = currentLabelOverflow;
			label.keepCrispWhenShrunk = currentLabelCrispness;
			label.width = rect.Width;
			label.height = rect.Height;
			label.text = m_text;
			m_owner.m_labels.Add(go);
		}
	}
}
