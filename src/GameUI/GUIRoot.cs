using UnityEngine;

/// <summary>
/// The game's UI root: put on the object with the UIRoot, it makes that root the one the static
/// getters give (the last one awake, until it is destroyed), with the camera below it.
/// </summary>
public class GUIRoot : MonoBehaviour
{
	static GUIRoot s_current;

	void Awake() { s_current = this; }

	void OnDestroy() { if (s_current == this) s_current = null; }

	public static GameObject GetUIRootObj() { return s_current != null ? s_current.gameObject : null; }

	public static UIRoot GetUIRoot() { return s_current != null ? s_current.GetComponent<UIRoot>() : null; }

	public static Camera GetCamera()
	{
		return s_current != null ? s_current.GetComponentInChildren(typeof(Camera)) as Camera : null;
	}

	public static GameObject GetCameraObj() { Camera c = GetCamera(); return c != null ? c.gameObject : null; }

	public static UICamera GetUICamera() { Camera c = GetCamera(); return c != null ? c.GetComponent<UICamera>() : null; }
}
