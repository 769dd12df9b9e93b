// Stand-in for NGUI's UIPlayTween (not NGUI's code): plays the tweens of one group on a target
// object (its own unless set), and on the target's children with includeChildren, when Play is
// called or its trigger event arrives (the stand-in acts on OnClick, the event a script can send).
// When every tween it played has finished it may deactivate the target, then runs onFinished.
using System;
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public partial class UIPlayTween : MonoBehaviour
{
    /// <summary>The one whose onFinished is running.</summary>
    public static UIPlayTween current;

    public GameObject tweenTarget;
    public int tweenGroup;
    public Trigger trigger = Trigger.OnClick;
    public Direction playDirection = Direction.Forward;
    public bool resetOnPlay, resetIfDisabled, includeChildren;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    readonly HashSet<UITweener> m_hooked = new HashSet<UITweener>();
    GameObject m_target;
    Direction m_played;
    int m_active;

    void OnClick() { if (trigger == Trigger.OnClick) Play(true); }

    /// <summary>Plays the group's tweens in playDirection (the other way if not forward; Toggle turns each).</summary>
    public void Play(bool forward)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        if (!go.activeInHierarchy)
        {
            if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
            NGUITools.SetActive(go, true);
        }
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>(true)
            : Array.ConvertAll(go.GetComponents(typeof(UITweener)), c => (UITweener)c);
        Direction dir = forward ? playDirection : (Direction)(-(int)playDirection);
        m_target = go;
        m_active = 0;
        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup != tweenGroup) continue;
            if (dir == Direction.Toggle) tween.Toggle();
            else
            {
                bool wasDisabled = !tween.enabled;
                tween.Play(dir == Direction.Forward);
                if (resetOnPlay || (resetIfDisabled && wasDisabled)) tween.ResetToBeginning();
            }
            m_played = tween.direction;
            m_active++;
            if (m_hooked.Add(tween)) tween.onFinished.Add(new EventDelegate(OnTweenFinished));
        }
    }

    void OnTweenFinished()
    {
        if (this == null || m_active == 0 || --m_active > 0) return;
        if (disableWhenFinished != DisableCondition.DoNotDisable && (int)m_played == (int)disableWhenFinished)
            NGUITools.SetActive(m_target, false);
        EventDelegate.Execute(onFinished, ref current, this);
    }
}
