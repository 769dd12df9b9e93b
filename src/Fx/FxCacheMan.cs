using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// The effect cache (one in the scene, Instance). RequestFx gives out an effect of a resource
/// path: one given back earlier if there is one, else a new one, under the cache's object.
/// GiveBack takes it back: it stops, and waits, hidden, for the next request of its path, unless
/// maxUnusedFxCount effects wait already (then it is destroyed); RemoveFx destroys it.
/// At most maxFxCount effects are out at once, and at most the budget of their cost level at
/// the current LOD (Get/SetMaxLodCostLevelCount; no limit until one is set); past either, a
/// request gives null. RenderHide hides every effect that is out.
/// </summary>
public class FxCacheMan : MonoBehaviour
{
    public static FxCacheMan Instance { get; private set; }

    /// <summary>The effect quality the game runs at; HighLodLevel and MidLodLevel are where high and middle quality begin.</summary>
    public static int lodLevel = 2;
    public static int HighLodLevel = 2;
    public static int MidLodLevel = 1;

    /// <summary>The quality the effects show at: 2 high, 1 middle, 0 low.</summary>
    public static int LodIndex { get { return lodLevel >= HighLodLevel ? 2 : lodLevel >= MidLodLevel ? 1 : 0; } }

    static readonly Dictionary<long, int> s_maxCost = new Dictionary<long, int>();
    static readonly Dictionary<long, int> s_curCost = new Dictionary<long, int>();

    static long Key(int level, int lodLevel) { return ((long)level << 32) | (uint)lodLevel; }

    /// <summary>How many effects of cost level level may be out at LOD index lodLevel; -1: no limit.</summary>
    public static int GetMaxLodCostLevelCount(int level, int lodLevel)
    {
        int v;
        return s_maxCost.TryGetValue(Key(level, lodLevel), out v) ? v : -1;
    }

    public static void SetMaxLodCostLevelCount(int level, int lodLevel, int value) { s_maxCost[Key(level, lodLevel)] = value; }

    /// <summary>How many effects of cost level level are out at LOD index lodLevel.</summary>
    public static int GetCurLodCostLevelCount(int level, int lodLevel)
    {
        int v;
        return s_curCost.TryGetValue(Key(level, lodLevel), out v) ? v : 0;
    }

    public static void SetCurLodCostLevelCount(int level, int lodLevel, int value) { s_curCost[Key(level, lodLevel)] = value; }

    public int maxFxCount = 64;
    public int maxUnusedFxCount = 32;

    readonly List<FxOne> m_used = new List<FxOne>();
    readonly List<FxOne> m_unused = new List<FxOne>();
    bool m_renderHide;

    public bool RenderHide
    {
        get { return m_renderHide; }
        set
        {
            m_renderHide = value;
            foreach (FxOne fx in m_used) LuaStatic.RenderHide(fx.gameObject, value);
        }
    }

    void Awake() { Instance = this; }

    /// <summary>The effects out go with the cache: they are counted off.</summary>
    void OnDestroy()
    {
        foreach (FxOne fx in m_used.ToArray()) TakeBack(fx);
        if (Instance == this) Instance = null;
    }

    /// <summary>
    /// An effect of resPath, out for life milliseconds (then it comes back by itself, unless it is
    /// Stable) or, with life 0, until it is given back; null past the counts.
    /// </summary>
    public FxOne RequestFx(string resPath, int life)
    {
        if (m_used.Count >= maxFxCount) return null;
        int lod = LodIndex;
        FxOne fx = m_unused.Find(f => f != null && f.m_path == resPath);
        if (fx != null)
        {
            // given out again, it starts as a new one would
            m_unused.Remove(fx);
            fx.Stable = false;
            fx.id = 0;
        }
        else
        {
            Object prefab = Resources.Load(resPath);
            GameObject go = prefab is GameObject ? (GameObject)Object.Instantiate(prefab) : new GameObject(resPath);
            go.transform.SetParent(transform, false);
            fx = go.GetComponent<FxOne>() ?? go.AddComponent<FxOne>();
            fx.m_path = resPath;
        }
        int max = GetMaxLodCostLevelCount(fx.costLevel, lod);
        if (max >= 0 && GetCurLodCostLevelCount(fx.costLevel, lod) >= max)
        {
            Park(fx);
            return null;
        }
        fx.gameObject.SetActive(true);
        fx.m_lod = lod;
        fx.m_dieAt = life > 0 ? Time.time + life / 1000f : float.PositiveInfinity;
        SetCurLodCostLevelCount(fx.costLevel, lod, GetCurLodCostLevelCount(fx.costLevel, lod) + 1);
        LuaStatic.RenderHide(fx.gameObject, m_renderHide);
        m_used.Add(fx);
        return fx;
    }

    /// <summary>Stops fx and takes it back, if it is out (one destroyed meanwhile is only counted off).</summary>
    public void GiveBack(FxOne fx)
    {
        if (TakeBack(fx)) Park(fx);
    }

    /// <summary>fx waits, hidden, for a request of its path, or is destroyed if maxUnusedFxCount wait already.</summary>
    void Park(FxOne fx)
    {
        if (fx == null) return;
        if (m_unused.Count >= maxUnusedFxCount)
        {
            Object.Destroy(fx.gameObject);
            return;
        }
        fx.gameObject.SetActive(false);
        m_unused.Add(fx);
    }

    /// <summary>Stops fx and destroys it, whether it is out or waits in the cache.</summary>
    public void RemoveFx(FxOne fx)
    {
        if (fx == null) return;
        TakeBack(fx);
        m_unused.Remove(fx);
        Object.Destroy(fx.gameObject);
    }

    bool TakeBack(FxOne fx)
    {
        if (ReferenceEquals(fx, null) || !m_used.Remove(fx)) return false;
        fx.Stop();
        SetCurLodCostLevelCount(fx.costLevel, fx.m_lod, GetCurLodCostLevelCount(fx.costLevel, fx.m_lod) - 1);
        return true;
    }

    void Update()
    {
        foreach (FxOne fx in m_used.ToArray())
            if (fx == null) TakeBack(fx);
            else if (!fx.Stable && Time.time >= fx.m_dieAt) GiveBack(fx);
    }
}
