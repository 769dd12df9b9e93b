using UnityEngine;

/// <summary>
/// A TweenRotation that turns through the Euler angles between from and to, so that 0 to 360
/// degrees is a whole turn; TweenRotation takes the shorter way, where that is no turn at all.
/// </summary>
public class TweenRotation360 : TweenRotation
{
    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Quaternion.Euler(from + (to - from) * factor);
    }
}
