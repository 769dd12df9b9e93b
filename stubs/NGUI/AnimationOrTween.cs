// Stand-in for NGUI's AnimationOrTween namespace (not NGUI's code): the settings shared by the
// controls that play animations and tweens. They cross to Lua as their integer values.
namespace AnimationOrTween
{
    /// <summary>The UI event that starts a play (the stand-in's controls act on OnClick).</summary>
    public enum Trigger
    {
        OnClick = 0, OnHover = 1, OnPress = 2, OnHoverTrue = 3, OnHoverFalse = 4, OnPressTrue = 5, OnPressFalse = 6,
        OnActivate = 7, OnActivateTrue = 8, OnActivateFalse = 9, OnDoubleClick = 10, OnSelect = 11, OnSelectTrue = 12, OnSelectFalse = 13,
    }

    /// <summary>Which way to play: Toggle turns the way the last play went.</summary>
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }

    /// <summary>What a play does with an inactive object: nothing, or activate it first.</summary>
    public enum EnableCondition { DoNothing = 0, EnableThenPlay = 1, IgnoreDisabledState = 2 }

    /// <summary>When to deactivate the object: after a play that went this way, or never.</summary>
    public enum DisableCondition { DisableAfterReverse = -1, DoNotDisable = 0, DisableAfterForward = 1 }
}
