/*
 * Drives NGUI tweens, springs, play tweens, animations, sprite animations and property bindings
 * from Lua scripts run through LuaRun.Script, then compares the lines the scripts print, with
 * fields split by tabs. A script that needs frames defines a global tick, and the number passed
 * after the script is how many frames run, so the n counters in tick pick the frames at which
 * values are printed or changed. Log lines from C# handlers land in the same list as the prints,
 * in the order they happen.
 */
using UnityEngine;
using Xunit;

/// <summary>NGUI tweens and animations through the start: tweens, springs, play tweens and animations, sprite animations, property bindings.</summary>
public class NguiTweenTests
{
    [Fact]
    public void TweensMoveTheirValuesOverTheFramesAndRunTheirFinishedHandlers()
    {
        // Made before the start, this tween updates before the script's tick in each frame.
        GameObject go = new GameObject("NtFade");
        // The widget gives the fade an alpha to work on; the logged 'finished at 0.5' shows that
        // TweenAlpha.Begin in the script drives this same hooked component rather than a second
        // one.
        go.AddComponent<UIWidget>();
        TweenAlpha hooked = go.AddComponent<TweenAlpha>();
        hooked.onFinished.Add(new EventDelegate(() => Debug.Log("finished at " + hooked.value)));
        // Frame 9 catches the fade and the move partway. By frame 20 the fade has reached 0.5 and
        // disabled itself, but the move, which runs twice as long, is still short of 60.
        // PlayReverse at frame 21 runs the fade the other way, so at frame 26 it reads 0.67 with
        // direction -1, and the spring has carried its object's y most of the way to 10.
        var lines = LuaRun.Script(@"
            local function f(v) return string.format('%.2f', v) end
            local go = GameObject.Find('NtFade')
            local fade = TweenAlpha.Begin(go, 0.25, 0.5)
            local move = TweenPosition.Begin(go, 0.5, {x = 60, y = 0, z = 0})
            move:set_method(1)
            local spring = SpringPosition.Begin(GameObject.GameObject('NtSpring'), {x = 0, y = 10, z = 0}, 10)
            local n = 0
            function tick()
                n = n + 1
                if n == 9 or n == 20 then
                    print(n, f(fade:get_value()), fade:get_enabled(), f(move:get_value().x))
                elseif n == 21 then
                    fade:PlayReverse()
                elseif n == 26 then
                    print(f(fade:get_value()), fade:get_direction(), f(spring:get_transform():get_localPosition().y))
                    fade:ResetToBeginning()
                    print(f(fade:get_value()))
                    Object.Destroy(go); Object.Destroy(spring:get_gameObject())
                end
            end", 26);
        // The finished line sits between the frame 9 and frame 20 prints because the handler
        // logged when the fade ended. The last 0.50 shows that ResetToBeginning on a reversed
        // tween sets the value to the end the reverse run starts from.
        Assert.Equal(new[] { "9\t0.70\ttrue\t3.27", "finished at 0.5", "20\t0.50\tfalse\t21.60", "0.67\t-1\t9.82", "0.50" }, lines);
    }

    [Fact]
    public void PlayTweensPlayAnimationsAndSpriteAnimationsStepThroughTheFrames()
    {
        // Notify sends OnClick to the button. Its UIPlayTween resets and plays only menu's tweens
        // in group 2, so the grow runs from scale 0 toward 2 while the other tween stays disabled.
        // With disableWhenFinished set, menu and door are inactive by frame 16. The sprite
        // animation takes the three atlas names that start with 'walk'. Play3 then runs the open
        // clip again on the reactivated door, and it is still playing at frame 30.
        var lines = LuaRun.Script(@"
            local menu = GameObject.GameObject('NtMenu')
            local grow = menu:AddComponent('TweenScale')
            grow:set_value({x = 0, y = 0, z = 0}); grow:SetStartToCurrentValue()
            grow:set_value({x = 2, y = 2, z = 2}); grow:SetEndToCurrentValue()
            grow:set_duration(0.1); grow:set_tweenGroup(2); grow:set_enabled(false)
            local other = menu:AddComponent('TweenAlpha'); other:set_enabled(false)
            local button = GameObject.GameObject('NtButton')
            local play = button:AddComponent('UIPlayTween')
            play:set_tweenTarget(menu); play:set_tweenGroup(2); play:set_resetOnPlay(true); play:set_disableWhenFinished(1)
            UICamera.Notify(button, 'OnClick', nil)
            local door = GameObject.GameObject('NtDoor')
            local anim = door:AddComponent('Animation')
            anim:AddClip_3(AnimationClip.AnimationClip(), 'open', 0, 6)
            anim:set_clip(anim:GetClip('open'))
            local opener = door:AddComponent('UIPlayAnimation')
            opener:set_disableWhenFinished(1)
            opener:Play(true)
            local runner = GameObject.GameObject('NtRunner')
            local atlas = runner:AddComponent('UIAtlas')
            local frames = {}
            for i, name in ipairs({'walk2', 'walk1', 'walk3', 'idle'}) do frames[i] = UISpriteData.UISpriteData(); frames[i]:set_name(name) end
            atlas:set_spriteList(frames)
            local sprite = runner:AddComponent('UISprite'); sprite:set_atlas(atlas)
            local walk = runner:AddComponent('UISpriteAnimation')
            walk:set_namePrefix('walk'); walk:set_framesPerSecond(20)
            local n, back = 0, nil
            function tick()
                n = n + 1
                if n == 6 then
                    print(string.format('%.2f', menu:get_transform():get_localScale().x), other:get_enabled(), anim:IsPlaying('open'), walk:get_frames(), sprite:get_spriteName())
                elseif n == 16 then
                    print(menu:get_activeSelf(), door:get_activeSelf(), sprite:get_spriteName())
                    door:SetActive(true)
                    back = ActiveAnimation.Play3(anim, -1)
                    print(back:get_isPlaying())
                elseif n == 30 then
                    print(back:get_isPlaying(), door:get_activeSelf(), walk:get_isPlaying())
                    for _, go in ipairs({menu, button, door, runner}) do Object.Destroy(go) end
                end
            end", 30);
        Assert.Equal(new[] { "1.33\tfalse\ttrue\t3\twalk2", "false\tfalse\twalk2", "true", "false\ttrue\ttrue" }, lines);
    }

    [Fact]
    public void PropertyBindingsCopyValuesThatReferencesReadAndWrite()
    {
        // UpdateTarget copies src's colour into dst, hence green 0.5. Convert is true from the
        // colour type to itself and false from a widget to it, and Set_2 writes straight into dst.
        // After set_direction(2) the binding copies both ways as frames run: by frame 3 the green
        // written to dst has reached src, and by frame 4 the red set on src has reached dst.
        var lines = LuaRun.Script(@"
            local src = GameObject.GameObject('NtSource'):AddComponent('UIWidget')
            local dst = GameObject.GameObject('NtTarget'):AddComponent('UIWidget')
            src:set_color(Color.Color(0.25, 0.5, 1, 1))
            local bind = dst:get_gameObject():AddComponent('PropertyBinding')
            local from, to = bind:get_source(), bind:get_target()
            from:Set(src, 'color'); to:Set(dst, 'color')
            bind:UpdateTarget()
            local t = from:GetPropertyType()
            print(dst:get_color():get_g(), from:get_name(), from:get_isValid(), from:get_isEnabled(), from:Get():get_b(),
                PropertyReference.Convert(t, t), PropertyReference.Convert_2(src, t))
            print(to:Set_2(Color.Color(0, 1, 0, 1)), dst:get_color():get_g(), from:get_target():get_name())
            bind:set_direction(2)
            local n = 0
            function tick()
                n = n + 1
                if n == 3 then
                    print(src:get_color():get_r(), src:get_color():get_g())
                    src:set_color(Color.Color(1, 0, 0, 1))
                elseif n == 4 then
                    print(dst:get_color():get_r(), bind:get_direction())
                    Object.Destroy(src:get_gameObject()); Object.Destroy(dst:get_gameObject())
                end
            end", 4);
        Assert.Equal(new[] { "0.5\tcolor\ttrue\ttrue\t1\ttrue\tfalse", "true\t1\tNtSource", "0\t1", "1\t2" }, lines);
    }

    [Fact]
    public void CallsOnMissingObjectsFailAndReferencesToNothingGiveNothing()
    {
        // Begin and Play3 on nil return nil. A reference with no target is invalid and gives nil
        // or false. Given a target but a member name that does not exist, it turns valid yet still
        // gets nil and cannot set. After Destroy, all five calls, the mtTweenAlpha getter given
        // the widget too, fail inside pcall with 'nullobj call'.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('NtErr')
            local fade = TweenAlpha.Begin(go, 1, 0)
            local play = go:AddComponent('UIPlayTween')
            local ref = go:AddComponent('PropertyBinding'):get_target()
            print(TweenAlpha.Begin(nil, 1, 0), TweenWidth.Begin(nil, 1, 5), SpringPosition.Begin(nil, {x = 0, y = 0, z = 0}, 1),
                ActiveAnimation.Play3(nil, 1))
            print(ref:get_isValid(), ref:Get(), ref:GetPropertyType(), ref:Set_2(fade))
            ref:Set(fade, 'nothing')
            print(ref:get_isValid(), ref:Get(), ref:Set_2(fade))
            ref:Set(fade, 'cachedRect')
            print(ref:Set_2(nil), ref:Get() == nil)
            local widget = go:AddComponent('UIWidget')
            ref:unbind()
            Object.Destroy(go)
            for _, call in ipairs({function() return fade:get_value() end, function() fade:PlayForward() end,
                    function() play:Play(true) end, function() return ref:get_name() end,
                    function() return mtTweenAlpha.get_from(widget) end}) do
                local ok, err = pcall(call)
                print(ok, string.match(tostring(err), 'nullobj call'))
            end");
        Assert.Equal(new[] { "nil\tnil\tnil\tnil", "false\tnil\tnil\tfalse", "true\tnil\tfalse", "false\ttrue" },
            lines.GetRange(0, 4));
        Assert.Equal(5, lines.FindAll(l => l == "false\tnullobj call").Count);
    }
}
