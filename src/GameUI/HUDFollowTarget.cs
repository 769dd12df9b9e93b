using UnityEngine;

/// <summary>
/// Keeps a HUD object (a name or a health bar) over a target that the game camera sees: each frame
/// the point offset above the target is seen through gameCamera and the object goes to the same
/// place of uiCamera's view. The target counts as out of sight behind the camera, off the screen,
/// farther than cullDistance or deeper than cullZDepth (0: no limit). The object's children show
/// while SetVisible allows it and, if disableIfInvisible, while the target is in sight; shown
/// again they are all switched on if enableAll, else only those that were on when they were hidden.
/// </summary>
public class HUDFollowTarget : MonoBehaviour
{
	public static Camera gameCamera, uiCamera;
	public static float cullDistance, cullZDepth;

	public Transform target;
	public bool disableIfInvisible = true;
	public bool enableAll = true;
	public Vector3 offset = new Vector3(0f, 0f, 0f);

	bool m_wanted = true, m_inSight = true, m_shown = true;
	readonly System.Collections.Generic.List<GameObject> m_wereOn = new System.Collections.Generic.List<GameObject>();

	public void SetVisible(bool visible)
	{
		m_wanted = visible;
		Apply();
	}

	void LateUpdate()
	{
		if (target == null || gameCamera == null) return;
		Vector3 world = target.position + offset;
		Vector3 vp = GameUITools.FollowOnScreen(transform, world, gameCamera, uiCamera);
		m_inSight = GameUITools.OnScreen(vp)
			&& (cullDistance <= 0f || (world - gameCamera.transform.position).magnitude <= cullDistance)
			&& (cullZDepth <= 0f || vp.z <= cullZDepth);
		Apply();
	}

	void Apply()
	{
		bool show = m_wanted && (m_inSight || !disableIfInvisible);
		if (show == m_shown) return;
		m_shown = show;
		if (!show)
		{
			m_wereOn.Clear();
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (child.activeSelf) m_wereOn.Add(child);
				child.SetActive(false);
			}
		}
		else if (enableAll) NGUITools.SetActiveChildren(gameObject, true);
		else foreach (GameObject child in m_wereOn) if (child != null) child.SetActive(true);
	}
}
