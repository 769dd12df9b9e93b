using UnityEngine;

/// <summary>A drama that the Lua scripts run: it plays as every drama does, and a script can stop it.</summary>
public class CGLuaDrama : WDE.WDrama
{
    /// <summary>Ends the running event; no later event runs.</summary>
    public void Stop()
    {
        Halt();
    }
}

/// <summary>An event whose end is up to the Lua script: it runs until the script calls Finish.</summary>
public class CGLuaEvent : WDE.WEvent
{
}

/// <summary>
/// An event that plays the animation of its object (its Animation's clip) and ends at the end
/// time, seconds after it began; without an end time (0), it ends when the animation has played.
/// The animation stops when the event ends.
/// </summary>
public class CGLuaEventPlayAni : CGLuaEvent
{
    float m_endTime;
    float m_begin;

    public void SetEndTime(float t)
    {
        m_endTime = t;
    }

    protected override void OnBegin()
    {
        m_begin = Time.time;
        Animation anim = GetComponent<Animation>();
        if (anim != null) anim.Play();
    }

    protected override void OnTick()
    {
        Animation anim = GetComponent<Animation>();
        if (m_endTime > 0f ? Time.time - m_begin >= m_endTime : anim == null || !anim.isPlaying) Finish();
    }

    protected override void OnEnd()
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null) anim.Stop();
    }
}
