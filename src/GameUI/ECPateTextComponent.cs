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
		Vector3 vp = GameUITools.FollowOnScreen(transform, m_character.position + delatPos, gameCamera, uiCamera);
		bool visible = GameUITools.OnScreen(vp);
		if (visible != _isVisible) NGUITools.SetActiveChildren(gameObject, visible);
		_isVisible = visible;
	}
}
