// Stand-in for NGUI's UIPlayAnimation (not NGUI's code): plays a clip of its target Animation (or
// tells its Animator) through ActiveAnimation when Play is called or its trigger event arrives
// (the stand-in acts on OnClick, the event a script can send), and runs onFinished when the clip
// has played out. Without a target it uses the Animation on its object or below.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public partial class UIPlayAnimation : MonoBehaviour
{
    /// <summary>The one whose onFinished is running.</summary>
    public static UIPlayAnimation current;

    public Animation target;
    public Animator animator;
    public string clipName;
    public Trigger trigger = Trigger.OnClick;
    public Direction playDirection = Direction.Forward;
    public bool resetOnPlay, clearSelection;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    void OnClick() { if (trigger == Trigger.OnClick) Play(true); }

    public void Play(bool forward) { Play(forward, true); }

    /// <summary>
    /// Plays clipName in playDirection (the other way if not forward). With advanceFrame the
    /// animation is sampled at once; the Unity stand-in evaluates no curves, so that moves nothing.
    /// </summary>
    public void Play(bool forward, bool advanceFrame)
    {
        if (target == null && animator == null) target = GetComponentInChildren(typeof(Animation)) as Animation;
        if (target == null && animator == null) return;
        if (clearSelection && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
        Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);
        ActiveAnimation anim = target != null
            ? ActiveAnimation.Play(target, clipName, dir, ifDisabledOnPlay, disableWhenFinished)
            : ActiveAnimation.Play(animator, clipName, dir, ifDisabledOnPlay, disableWhenFinished);
        if (anim == null) return;
        if (resetOnPlay) anim.Reset();
        if (advanceFrame && target != null) target.Sample();
        anim.onFinished.Add(new EventDelegate(OnFinished));
    }

    void OnFinished()
    {
        EventDelegate.Execute(onFinished, ref current, this);
    }
}
