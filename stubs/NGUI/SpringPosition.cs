// Stand-in for NGUI's SpringPosition (not NGUI's code): pulls its object's position (local, or
// world with worldSpace) toward target each frame, closing the fraction 1 - e^(-strength * dt) of
// the gap, and stops, exactly on target, once it is within a hundredth of a unit.
using UnityEngine;

public partial class SpringPosition : MonoBehaviour
{
    /// <summary>Kept as it is set: the stand-in's springs run no finished handlers.</summary>
    public static SpringPosition current;

    public Vector3 target;
    public float strength = 10f;
    public bool worldSpace, ignoreTimeScale;
    /// <summary>Kept as given: the stand-in's spring does not update a scroll view above it.</summary>
    public bool updateScrollView;

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        bool arrived;
        Vector3 pos = NGUIMath.SpringStep(worldSpace ? transform.position : transform.localPosition, target, strength, delta, out arrived);
        if (arrived) enabled = false;
        if (worldSpace) transform.position = pos; else transform.localPosition = pos;
    }

    /// <summary>The spring of go (added if it has none) pulling it to pos with strength; null for no object.</summary>
    public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
    {
        if (go == null) return null;
        SpringPosition sp = NGUITools.AddMissingComponent<SpringPosition>(go);
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }
}
