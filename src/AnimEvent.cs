using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Hands the animation events of its object to Lua. SetMsgTable gives it, as registry references,
/// the Lua object that receives them and its message table, which maps message names to
/// functions. An animation event names OnAnimEvent with the message in its string parameter;
/// the function of that name is called with the receiver and the event, as
/// msgs[name](receiver, event). A name without a function is passed over.
/// </summary>
public class AnimEvent : MonoBehaviour
{
    const int NoRef = -2;

    int m_receiver = NoRef;
    int m_msgs = NoRef;

    public void SetMsgTable(int receiver, int msgs)
    {
        Release();
        m_receiver = receiver;
        m_msgs = msgs;
    }

    void OnAnimEvent(AnimationEvent e)
    {
        IntPtr L = LUACALLBACKFUNC.L;
        if (m_msgs == NoRef || e == null || L == IntPtr.Zero) return;
        int top = LuaDLL.lua_gettop(L);
        LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, m_msgs);
        LuaDLL.lua_getfield(L, -1, e.stringParameter);
        if (LuaDLL.lua_isfunction(L, -1))
        {
            LuaDLL.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, m_receiver);
            LuaStatic.addGameObject2Lua(L, e, "AnimationEvent");
            if (LuaDLL.lua_pcall(L, 2, 0, 0) != 0) Debug.LogError(LuaDLL.lua_tostring(L, -1));
        }
        LuaDLL.lua_settop(L, top);
    }

    void Release()
    {
        if (m_msgs == NoRef) return;
        LuaDLL.luaL_unref(LUACALLBACKFUNC.L, LuaIndexes.LUA_REGISTRYINDEX, m_receiver);
        LuaDLL.luaL_unref(LUACALLBACKFUNC.L, LuaIndexes.LUA_REGISTRYINDEX, m_msgs);
        m_receiver = m_msgs = NoRef;
    }

    void OnDestroy()
    {
        Release();
    }
}
