using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Hands the UI events of the objects it touches to Lua. SetMsgTable gives two Lua tables: msg2fun,
/// from an event's name (OnClick, OnPress, OnHover, OnSelect, OnDoubleClick, OnDrop, OnScroll,
/// OnKey) to the function that handles it, called with the object and the event's
/// value; and fun2msg, its other way round, kept with it for the script. Touch makes an object's
/// events come here, UnTouch stops them. The tables are freed when new ones are given and when
/// the handler is destroyed.
/// </summary>
public class GUIMsgHandler : MonoBehaviour
{
	int m_msg2fun = -1, m_fun2msg = -1;
	readonly List<GameObject> m_touched = new List<GameObject>();

	public void SetMsgTable(int msg2fun, int fun2msg)
	{
		Release();
		m_msg2fun = msg2fun;
		m_fun2msg = fun2msg;
	}

	void Release()
	{
		if (m_msg2fun >= 0) LuaDLL.luaL_unref(LUACALLBACKFUNC.L, LuaIndexes.LUA_REGISTRYINDEX, m_msg2fun);
		if (m_fun2msg >= 0) LuaDLL.luaL_unref(LUACALLBACKFUNC.L, LuaIndexes.LUA_REGISTRYINDEX, m_fun2msg);
		m_msg2fun = m_fun2msg = -1;
	}

	public void Touch(GameObject go)
	{
		if (go == null) return;
		Listener l = go.GetComponent<Listener>() ?? go.AddComponent<Listener>();
		l.handler = this;
		if (!m_touched.Contains(go)) m_touched.Add(go);
	}

	public void UnTouch(GameObject go)
	{
		if (go == null) return;
		Listener l = go.GetComponent<Listener>();
		if (l != null && l.handler == this) Object.Destroy(l);
		m_touched.Remove(go);
	}

	/// <summary>Calls msg2fun[msg](go, value), if the table has such a function.</summary>
	void Handle(GameObject go, string msg, object value)
	{
		if (m_msg2fun < 0) return;
		System.IntPtr L = LUACALLBACKFUNC.L;
		LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, m_msg2fun);
		LuaDLL.lua_getfield(L, -1, msg);
		LuaDLL.lua_remove(L, -2);
		if (!LuaDLL.lua_isfunction(L, -1))
		{
			LuaDLL.lua_pop(L, 1);
			return;
		}
		int r = LuaDLL.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
		LUACALLBACKFUNC f = new LUACALLBACKFUNC(r);
		f.Call(go, value);
		f.Release();
	}

	void OnDestroy()
	{
		foreach (GameObject go in m_touched.ToArray()) UnTouch(go);
		Release();
	}

	/// <summary>Put on a touched object: passes its UI events to the handler.</summary>
	public class Listener : MonoBehaviour
	{
		public GUIMsgHandler handler;

		void Send(string msg, object value) { if (handler != null) handler.Handle(gameObject, msg, value); }

		void OnClick() { Send("OnClick", null); }
		void OnDoubleClick() { Send("OnDoubleClick", null); }
		void OnPress(bool isPressed) { Send("OnPress", isPressed); }
		void OnHover(bool isOver) { Send("OnHover", isOver); }
		void OnSelect(bool selected) { Send("OnSelect", selected); }
		void OnDrop(GameObject dropped) { Send("OnDrop", dropped); }
		void OnScroll(float delta) { Send("OnScroll", delta); }
		void OnKey(KeyCode key) { Send("OnKey", (int)key); }
	}
}
