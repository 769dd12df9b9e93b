using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list of items made from a template: Resize makes itemCount copies of the template under the
/// list (renamed by their index if renameControl), and Reposition lays the items out in rows of
/// columns (0: one row) of equal cells, each as large as the largest item, padding apart, the
/// first row at the list's origin and the next ones going down (or up).
/// </summary>
public class UIList : UILayout
{
	public enum Direction { Down = 0, Up = 1 }

	public int columns;
	public Direction direction = Direction.Down;
	public GameObject template;
	public int itemCount;
	public bool renameControl = true;
	public bool keepWithinPanel;
	public Vector2 padding = new Vector2(0f, 0f);

	/// <summary>The items: the list's children other than the template, in order.</summary>
	public List<GameObject> children
	{
		get
		{
			List<GameObject> list = new List<GameObject>();
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject go = transform.GetChild(i).gameObject;
				if (go != template) list.Add(go);
			}
			return list;
		}
	}

	/// <summary>Adds copies of the template, or destroys items from the end, until there are itemCount, then lays them out.</summary>
	public void Resize()
	{
		List<GameObject> items = children;
		for (int i = items.Count - 1; i >= Math.Max(0, itemCount); i--) UnityEngine.Object.Destroy(items[i]);
		for (int i = items.Count; i < itemCount && template != null; i++)
		{
			GameObject item = (GameObject)UnityEngine.Object.Instantiate(template);
			item.transform.SetParent(transform, false);
			item.name = template.name;
			item.SetActive(true);
			items.Add(item);
		}
		if (renameControl)
			for (int i = 0; i < Math.Min(itemCount, items.Count); i++) items[i].name = i.ToString();
		Reposition();
	}

	public override void Reposition()
	{
		repositionNow = false;
		List<GameObject> items = children;
		int cols = columns > 0 ? columns : Math.Max(1, items.Count);
		Bounds[] b = new Bounds[items.Count];
		float cellW = 0f, cellH = 0f;
		for (int i = 0; i < items.Count; i++)
		{
			b[i] = NGUIMath.CalculateRelativeWidgetBounds(items[i].transform, items[i].transform);
			cellW = Math.Max(cellW, b[i].size.x);
			cellH = Math.Max(cellH, b[i].size.y);
		}
		for (int i = 0; i < items.Count; i++)
		{
			float x = (i % cols) * (cellW + padding.x) - b[i].min.x;
			float edge = (i / cols) * (cellH + padding.y);
			float y = direction == Direction.Down ? -edge - b[i].max.y : edge - b[i].min.y;
			items[i].transform.localPosition = new Vector3(x, y, items[i].transform.localPosition.z);
		}
		if (!keepWithinPanel) return;
		UIPanel panel = UIPanel.Find(transform);
		if (panel != null) panel.ConstrainTargetToBounds(transform, true);
	}

	/// <summary>Scrolls the scroll view the list is in until the item at index, with padding, is in view.</summary>
	public void DragToMakeVisible(int index, float pad)
	{
		List<GameObject> items = children;
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv != null && index >= 0 && index < items.Count) sv.DragToMakeVisible(items[index].transform, pad);
	}
}
