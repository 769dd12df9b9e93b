using UnityEngine;

/// <summary>Small scene helpers that the game's UI components share.</summary>
static class GameUITools
{
	/// <summary>A world point in space's local space (world space if space is null).</summary>
	internal static Vector3 ToSpace(Transform space, Vector3 world)
	{
		return space == null ? world : space.InverseTransformPoint(world);
	}

	/// <summary>The box round the widgets of t and below, in the space of t's parent.</summary>
	internal static Bounds ParentBounds(Transform t)
	{
		return NGUIMath.CalculateRelativeWidgetBounds(t, t.parent);
	}

	/// <summary>Moves t so that the point at of its parent's space goes to to.</summary>
	internal static void Shift(Transform t, Vector3 at, Vector3 to)
	{
		t.localPosition += new Vector3(to.x - at.x, to.y - at.y, 0f);
	}

	/// <summary>
	/// Where game sees world, as a viewport point; t goes to the same place of ui's view (its local z
	/// 0), unless ui is null.
	/// </summary>
	internal static Vector3 FollowOnScreen(Transform t, Vector3 world, Camera game, Camera ui)
	{
		Vector3 vp = game.WorldToViewportPoint(world);
		if (ui != null)
		{
			t.position = ui.ViewportToWorldPoint(new Vector3(vp.x, vp.y, 0f));
			Vector3 p = t.localPosition;
			t.localPosition = new Vector3(p.x, p.y, 0f);
		}
		return vp;
	}

	/// <summary>Whether the viewport point vp is in front of the camera and on the screen.</summary>
	internal static bool OnScreen(Vector3 vp)
	{
		return vp.z > 0f && vp.x >= 0f && vp.x <= 1f && vp.y >= 0f && vp.y <= 1f;
	}
}
