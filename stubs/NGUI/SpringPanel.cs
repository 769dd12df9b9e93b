// Stand-in for NGUI's SpringPanel (not NGUI's code): moves a panel's object toward a target local
// position, faster the greater its strength, as frames pass; its clip offset moves the other way,
// so the clipped view stays where it is while the content slides. It stops at the target.
using UnityEngine;

public partial class SpringPanel : MonoBehaviour
{
    /// <summary>The spring that last reached its target.</summary>
    public static SpringPanel current;

    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    /// <summary>Starts (or retargets) the spring on go toward local position pos.</summary>
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        if (go == null) return null;
        SpringPanel sp = NGUITools.AddMissingComponent<SpringPanel>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 before = transform.localPosition;
        bool done;
        Vector3 after = NGUIMath.SpringStep(before, target, strength, Time.deltaTime, out done);
        transform.localPosition = after;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = new Vector2(panel.clipOffset.x - (after.x - before.x), panel.clipOffset.y - (after.y - before.y));
        UIScrollView sv = GetComponent<UIScrollView>();
        if (sv != null) sv.UpdateScrollbars(false);
        if (!done) return;
        enabled = false;
        current = this;
    }
}
