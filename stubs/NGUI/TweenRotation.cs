// Stand-in for NGUI's TweenRotation (not NGUI's code): tweens the local rotation of a transform
// (its object's unless set) between the Euler angles `from` and `to`. The rotation at a factor is
// the spherical blend of the two orientations, so it turns the shorter way round: 0 to 360
// degrees is no turn at all.
using UnityEngine;

public partial class TweenRotation : UITweener
{
    /// <summary>Euler angles, in degrees.</summary>
    public Vector3 from, to;
    Transform m_transform;

    public Transform cachedTransform { get { return m_transform != null ? m_transform : transform; } set { m_transform = value; } }

    public Quaternion value { get { return cachedTransform.localRotation; } set { cachedTransform.localRotation = value; } }

    public Quaternion rotation { get { return value; } set { this.value = value; } }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), factor);
    }

    /// <summary>Plays the object's rotation tween from its current rotation to rot over duration seconds.</summary>
    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        if (tween != null) { tween.from = tween.value.eulerAngles; tween.to = rot.eulerAngles; }
        return tween;
    }

    public void SetStartToCurrentValue() { from = value.eulerAngles; }
    public void SetEndToCurrentValue() { to = value.eulerAngles; }
}
