using UnityEngine;

/// <summary>
/// The "press again to quit" hint: ShowQuitHint shows the object's children (the hint) for
/// HintSeconds; asked again while they show, it quits the application.
/// </summary>
public class ShowQuitTips : MonoBehaviour
{
	const float HintSeconds = 2f;

	float m_shownAt = -1f;

	public void ShowQuitHint()
	{
		if (m_shownAt >= 0f)
		{
			Application.Quit();
			return;
		}
		m_shownAt = Time.unscaledTime;
		NGUITools.SetActiveChildren(gameObject, true);
	}

	void Start() { if (m_shownAt < 0f) NGUITools.SetActiveChildren(gameObject, false); }

	void Update()
	{
		if (m_shownAt < 0f || Time.unscaledTime - m_shownAt < HintSeconds) return;
		m_shownAt = -1f;
		NGUITools.SetActiveChildren(gameObject, false);
	}
}
