using System;
using UnityEngine;

/// <summary>
/// The base of the game's snaps, which fit an object to a container's widgets: Reposition does it
/// at Start and, unless runOnlyOnce, again every frame.
/// </summary>
public abstract class UISnap : MonoBehaviour
{
	public GameObject container;
	public bool runOnlyOnce = true;

	public abstract void Reposition();

	void Start() { Reposition(); }

	void Update() { if (!runOnlyOnce) Reposition(); }
}

/// <summary>A snap that gives this object's widget the size of the container's widgets and centres it on them.</summary>
public class UIResizedSnap : UISnap
{
	public override void Reposition()
	{
		if (container == null) return;
		Bounds to = NGUIMath.CalculateRelativeWidgetBounds(container.transform, transform.parent);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null)
		{
			w.width = (int)Math.Round(to.size.x);
			w.height = (int)Math.Round(to.size.y);
		}
		GameUITools.Shift(transform, GameUITools.ParentBounds(transform).center, to.center);
	}
}

/// <summary>A snap that scales this object evenly until its widgets fit the container's widgets, and centres it on them.</summary>
public class UIScaledSnap : UISnap
{
	public override void Reposition()
	{
		if (container == null) return;
		Bounds to = NGUIMath.CalculateRelativeWidgetBounds(container.transform, transform.parent);
		Bounds own = NGUIMath.CalculateRelativeWidgetBounds(transform, transform);
		if (own.size.x <= 0f || own.size.y <= 0f) return;
		float k = Math.Min(to.size.x / own.size.x, to.size.y / own.size.y);
		transform.localScale = new Vector3(k, k, transform.localScale.z);
		GameUITools.Shift(transform, GameUITools.ParentBounds(transform).center, to.center);
	}
}
