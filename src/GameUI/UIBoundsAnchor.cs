using UnityEngine;

/// <summary>
/// Keeps an object at a side of a container's widgets (or, with no container, of what uiCamera
/// sees): the point of the object's own widgets that boundsPivot names goes to the point of the
/// container's box that side names, moved by relativeOffset (a share of the box's size) and
/// pixelOffset. It does so at Start and, unless runOnlyOnce, again every frame.
/// </summary>
public class UIBoundsAnchor : MonoBehaviour
{
	public enum Side { BottomLeft = 0, Left = 1, TopLeft = 2, Top = 3, TopRight = 4, Right = 5, BottomRight = 6, Bottom = 7, Center = 8 }

	static readonly float[] SideX = { 0f, 0f, 0f, 0.5f, 1f, 1f, 1f, 0.5f, 0.5f };
	static readonly float[] SideY = { 0f, 0.5f, 1f, 1f, 1f, 0.5f, 0f, 0f, 0.5f };

	public Camera uiCamera;
	public GameObject container;
	public Side side = Side.Center;
	public UIWidget.Pivot boundsPivot = UIWidget.Pivot.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = new Vector2(0f, 0f), pixelOffset = new Vector2(0f, 0f);

	void Start() { Reposition(); }

	void Update() { if (!runOnlyOnce) Reposition(); }

	void Reposition()
	{
		Transform space = transform.parent;
		Bounds area;
		if (container != null) area = NGUIMath.CalculateRelativeWidgetBounds(container.transform, space);
		else if (uiCamera != null)
		{
			Vector3[] c = NGUITools.GetWorldCorners(uiCamera);
			area = new Bounds(GameUITools.ToSpace(space, c[0]), Vector3.zero);
			area.Encapsulate(GameUITools.ToSpace(space, c[2]));
		}
		else return;
		int s = (int)side;
		if (s < 0 || s >= SideX.Length) s = (int)Side.Center;
		Vector3 size = area.size;
		Vector3 to = new Vector3(area.min.x + (SideX[s] + relativeOffset.x) * size.x + pixelOffset.x,
			area.min.y + (SideY[s] + relativeOffset.y) * size.y + pixelOffset.y, 0f);
		Bounds own = GameUITools.ParentBounds(transform);
		int p = (int)boundsPivot;
		Vector3 at = new Vector3(own.min.x + (p % 3) * 0.5f * own.size.x, own.max.y - (p / 3) * 0.5f * own.size.y, 0f);
		GameUITools.Shift(transform, at, to);
	}
}
