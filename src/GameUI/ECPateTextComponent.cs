using UnityEngine;

/// <summary>
/// The text over a character's head (name, title): put on the text's object under the character,
/// it moves the object to hudRoot at Start and from then on keeps it where the point delatPos
/// above the character shows through gameCamera, at the same place of uiCamera's view.
/// _isVisible says whether that point is in sight (in front of the camera and on the screen);
/// the object's children are shown only while it is.
/// </summary>
public class ECPateTextComponent : MonoBehaviour
{
	public static Camera gameCamera, uiCamera;
	public static Transform hudRoot;
	public static Vector3 delatPos = new Vector3(0f, 2f, 0f);

	public bool _isVisible = true;

	Transform m_character;

	void Start()
	{
		m_character = transform.parent;
		if (hudRoot != null) transform.SetParent(hudRoot, false);
	}

	void LateUpdate()
	{
		if (m_character == null || gameCamera == null) return;
		Vector3 vp = gameCamera.WorldToViewportPoint(m_character.position + delatPos);
		bool visible = vp.z > 0f && vp.x >= 0f && vp.x <= 1f && vp.y >= 0f && vp.y <= 1f;
		if (uiCamera != null)
		{
			transform.position = uiCamera.ViewportToWorldPoint(new Vector3(vp.x, vp.y, 0f));
			Vector3 p = transform.localPosition;
			transform.localPosition = new Vector3(p.x, p.y, 0f);
		}
		if (visible != _isVisible) GameUITools.SetChildrenActive(transform, visible);
		_isVisible = visible;
	}
}
