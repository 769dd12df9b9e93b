using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A grid that keeps its own ordered list of items: items are added at the end or the top, inserted
/// or removed (and destroyed), and Reposition puts them in a column going down, in cells as large
/// as the largest item. With cullContent, items whose cell lies outside the clipped view of the
/// grid's panel are switched off.
/// </summary>
public class UIBetterGrid : MonoBehaviour
{
	public bool cullContent;

	readonly List<Transform> m_children = new List<Transform>();

	public BetterList<Transform> GetChildList()
	{
		BetterList<Transform> list = new BetterList<Transform>();
		foreach (Transform t in m_children) list.Add(t);
		return list;
	}

	public int GetChildListCount() { return m_children.Count; }
	public Transform GetChild(int i) { return i >= 0 && i < m_children.Count ? m_children[i] : null; }
	public int GetIndex(Transform t) { return m_children.IndexOf(t); }

	/// <summary>Puts t under the grid, last or (topAdd) first, and lays the grid out.</summary>
	public void AddChild(Transform t, bool topAdd)
	{
		InsertChild(t, topAdd ? 0 : m_children.Count);
	}

	public void InsertChild(Transform t, int index)
	{
		if (t == null || m_children.Contains(t)) return;
		t.SetParent(transform, false);
		m_children.Insert(Math.Max(0, Math.Min(index, m_children.Count)), t);
		Reposition();
	}

	public void AddChildList(Transform[] list)
	{
		foreach (Transform t in list)
		{
			if (t == null || m_children.Contains(t)) continue;
			t.SetParent(transform, false);
			m_children.Add(t);
		}
		Reposition();
	}

	/// <summary>Takes t out of the grid, destroys it and closes up.</summary>
	public void Remove(Transform t)
	{
		if (t == null || !m_children.Remove(t)) return;
		UnityEngine.Object.Destroy(t.gameObject);
		Reposition();
	}

	public void RemoveAt(int index) { Remove(GetChild(index)); }

	public void RemoveAll()
	{
		foreach (Transform t in m_children) if (t != null) UnityEngine.Object.Destroy(t.gameObject);
		m_children.Clear();
	}

	public void Reposition()
	{
		float w = 0f, h = 0f;
		foreach (Transform t in m_children)
		{
			if (t == null) continue;
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t);
			w = Math.Max(w, b.size.x);
			h = Math.Max(h, b.size.y);
		}
		UIPanel panel = cullContent ? UIPanel.Find(transform) : null;
		for (int i = 0; i < m_children.Count; i++)
		{
			Transform t = m_children[i];
			if (t == null) continue;
			t.localPosition = new Vector3(0f, -i * h, t.localPosition.z);
			if (panel == null) continue;
			Vector3 a = transform.TransformPoint(new Vector3(0f, -i * h, 0f));
			Vector3 c = transform.TransformPoint(new Vector3(w, -(i + 1) * h, 0f));
			t.gameObject.SetActive(panel.IsVisible(a, new Vector3(c.x, a.y, a.z), c, new Vector3(a.x, c.y, a.z)));
		}
	}

	/// <summary>Scrolls the scroll view the grid is in until the item at childIndex, with padding, is in view.</summary>
	public void DragToMakeVisible(int childIndex, float padding)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		Transform child = GetChild(childIndex);
		if (sv != null && child != null) sv.DragToMakeVisible(child, padding);
	}

	/// <summary>Scrolls the scroll view the grid is in to its last item.</summary>
	public void AutoScrollDown() { DragToMakeVisible(m_children.Count - 1, 0f); }
}
