// Stand-in for NGUI's EventDelegate (not NGUI's code): a callback kept in a control's list
// (onChange, onFinished, ...), which the control runs, in order, when its event happens.
using System.Collections.Generic;

public partial class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_callback;

    public EventDelegate(Callback call) { m_callback = call; }

    /// <summary>Runs every delegate of list, in order, past null entries; a null list runs nothing.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray()) if (d != null && d.m_callback != null) d.m_callback();
    }

    /// <summary>Runs list with the sender's class's current set to sender, then sets current back.</summary>
    internal static void Execute<T>(List<EventDelegate> list, ref T current, T sender)
    {
        T before = current;
        current = sender;
        Execute(list);
        current = before;
    }
}
