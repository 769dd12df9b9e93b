using LuaInterface;
using UnityEngine;

/// <summary>
/// Tells a Lua function of its object's life: the function that SetCallBack gives is called with
/// the event's name ("Start", "OnEnable", "OnDisable", "OnDestroy") and the object. A new
/// function, or nil, frees the one before; destroying the object frees it after "OnDestroy".
/// </summary>
public class ECMonoEventBehavor : MonoBehaviour
{
	LUACALLBACKFUNC m_callback;

	public void SetCallBack(LUACALLBACKFUNC callback)
	{
		if (m_callback != null) m_callback.Release();
		m_callback = callback;
	}

	void Tell(string name)
	{
		if (m_callback != null) m_callback.Call(name, gameObject);
	}

	void Start() { Tell("Start"); }
	void OnEnable() { Tell("OnEnable"); }
	void OnDisable() { Tell("OnDisable"); }

	void OnDestroy()
	{
		Tell("OnDestroy");
		SetCallBack(null);
	}
}
