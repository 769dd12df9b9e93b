// Stand-in for NGUI's BetterList (not NGUI's code): a growable list of items, in order, that
// foreach walks.
using System.Collections;
using System.Collections.Generic;

public partial class BetterList<T> : IEnumerable<T>
{
    readonly List<T> m_items = new List<T>();

    public int size { get { return m_items.Count; } }
    public T this[int i] { get { return m_items[i]; } set { m_items[i] = value; } }

    public void Add(T item) { m_items.Add(item); }
    public bool Remove(T item) { return m_items.Remove(item); }
    public bool Contains(T item) { return m_items.Contains(item); }
    public int IndexOf(T item) { return m_items.IndexOf(item); }
    /// <summary>Sorts the items, keeping the order of those that compare equal.</summary>
    public void Sort(System.Comparison<T> comparer)
    {
        List<T> sorted = new List<T>(System.Linq.Enumerable.OrderBy(m_items, x => x, Comparer<T>.Create(comparer)));
        m_items.Clear();
        m_items.AddRange(sorted);
    }

    public IEnumerator<T> GetEnumerator() { return m_items.GetEnumerator(); }
    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
