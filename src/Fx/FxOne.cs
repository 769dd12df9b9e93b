using UnityEngine;

/// <summary>
/// An effect that the effect cache gives out (FxCacheMan.RequestFx). It plays from Play until
/// Stop, starting after the delay given; id is whatever number the script gives it. A Stable
/// effect stays out until it is given back, however long the life it was given out for.
/// </summary>
public class FxOne : MonoBehaviour
{
    /// <summary>How costly the effect is to show, as its prefab sets it (0 for an effect without one); the budgets count by it.</summary>
    public int costLevel;

    public bool Stable;
    public int id;

    internal string m_path;
    internal int m_lod;
    internal float m_dieAt;

    bool m_playing;
    bool m_unscaled;
    float m_startAt;

    float Now { get { return m_unscaled ? Time.unscaledTime : Time.time; } }

    public void Play(float delay)
    {
        Play2(delay, false);
    }

    /// <summary>Plays after delay seconds; with time, the delay is counted in real time, which the time scale does not slow.</summary>
    public void Play2(float delay, bool time)
    {
        m_unscaled = time;
        m_startAt = Now + delay;
        m_playing = true;
    }

    public void Stop()
    {
        m_playing = false;
    }

    /// <summary>Whether it plays: after Play, once the delay is over, and until Stop.</summary>
    public bool IsPlaying()
    {
        return m_playing && Now >= m_startAt;
    }
}
