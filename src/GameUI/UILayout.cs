using UnityEngine;

/// <summary>
/// The base of the game's layouts (UIList, and NGUI's table in the game): it lays its children out
/// at Start, and on the next frame after repositionNow is set.
/// </summary>
public class UILayout : UIWidgetContainer
{
	public bool repositionNow;

	public virtual void Reposition() { }

	void Start() { Reposition(); }

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}
}
