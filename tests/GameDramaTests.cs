using Xunit;

public class GameDramaTests
{
    [Fact]
    public void CameraMoveDramaAndAnimEventsReachTheirLuaCallbacks()
    {
        // frames is a global so that the camera's end callback, made before it is set, can read
        // it. The script runs 30 frames.
        var lines = LuaRun.Script(@"
            local path = GameObject.GameObject('DramaTestsPath')
            for i, p in ipairs({{0, 0}, {1, 0}, {1, 1}}) do
                local point = GameObject.GameObject('p' .. i)
                point:get_transform():set_parent(path:get_transform())
                point:get_transform():set_position({x = p[1], y = 0, z = p[2]})
            end
            local cam = GameObject.GameObject('DramaTestsCam')
            cam:AddComponent('CGCameraMove'):MoveOnPath('DramaTestsPath', function()
                local p = cam:get_transform():get_position()
                print('camera at', p.x, p.z, frames > 20)
            end)
            local d = GameObject.GameObject('DramaTestsDrama')
            local drama = d:AddComponent('CGLuaDrama')
            local function child(name)
                local go = GameObject.GameObject(name)
                go:get_transform():set_parent(d:get_transform())
                return go
            end
            local talk = child('talk'):AddComponent('CGLuaEvent')
            local bowGo = child('bow')
            local anim = bowGo:AddComponent('Animation')
            anim:AddClip_3(AnimationClip.AnimationClip(), 'bow', 0, 60)
            anim:set_clip(anim:GetClip('bow'))
            local bow = bowGo:AddComponent('CGLuaEventPlayAni')
            bow:SetEndTime(0.1)
            local follow = child('follow'):AddComponent('WEventMove')
            local box = GameObject.GameObject('DramaTestsBox')
            follow:set_mTarget(box:get_transform())
            follow:set_mDriver(cam:get_transform())
            -- a drama stopped before its first frame plays none of its events
            local stopped, stopBox = GameObject.GameObject('DramaTestsStopped'), GameObject.GameObject('DramaTestsStopBox')
            for i = 1, 2 do
                local move = GameObject.GameObject('move' .. i)
                move:get_transform():set_parent(stopped:get_transform())
                move = move:AddComponent('WEventMove')
                move:set_mTarget(stopBox:get_transform())
                move:set_mDriver(cam:get_transform())
            end
            stopped:AddComponent('CGLuaDrama'):Stop()
            local hero = {}
            local events = cam:AddComponent('AnimEvent')
            events:SetMsgTable(hero, {step = function(self, e) print('anim event', self == hero, e:get_stringParameter(), e:get_intParameter()) end})
            frames = 0
            function tick()
                frames = frames + 1
                if frames == 3 then
                    print(anim:get_isPlaying())
                    talk:Finish()
                    print(anim:get_isPlaying())
                    local e = AnimationEvent.AnimationEvent()
                    e:set_stringParameter('step')
                    e:set_intParameter(2)
                    cam:SendMessage('OnAnimEvent', e)
                    e:set_stringParameter('jump')
                    cam:SendMessage('OnAnimEvent', e)
                elseif frames == 20 then
                    local b, c = box:get_transform():get_position(), cam:get_transform():get_position()
                    print(anim:get_isPlaying(), b.x == c.x and b.z == c.z, string.format('%.2f', c.z), stopBox:get_transform():get_position().z)
                    drama:Stop()
                elseif frames == 30 then
                    print(box:get_transform():get_position().z < 1)
                    drama:ReleaseResource()
                    print(follow:get_isnil(), drama:get_isnil(), d:get_transform():get_childCount())
                    for _, go in ipairs({path, cam, d, box, stopped, stopBox}) do Object.Destroy(go) end
                end
            end", 30);
        // The drama plays its events in turn. The bow clip is still off at frame 3 and starts
        // inside talk:Finish(), then ends by frame 20 with its end time of 0.1 s. 'jump' has no
        // entry in the message table, so it prints nothing. At frame 20 the box sits at the
        // camera's x and z, and the stopped drama has moved nothing. After Stop the box stays
        // behind while the camera reaches (1, 1) after frame 20. ReleaseResource removes the event
        // components but keeps the drama and its three child objects.
        Assert.Equal(new[] {
            "false", "true", "anim event\ttrue\tstep\t2",
            "false\ttrue\t0.50\t0", "camera at\t1\t1\ttrue", "true", "true\tfalse\t3" }, lines);
    }

    [Fact]
    public void TweenRotation360TurnsTheWholeWayWhereTweenRotationTakesTheShortOne()
    {
        var lines = LuaRun.Script(@"
            local function turn(kind)
                local go = GameObject.GameObject('Turn' .. kind)
                local tween = go:AddComponent(kind)
                tween:set_from({x = 0, y = 0, z = 0})
                tween:set_to({x = 0, y = 360, z = 0})
                tween:set_duration(1)
                tween:PlayForward()
                return go
            end
            local whole, short = turn('TweenRotation360'), turn('TweenRotation')
            local frames = 0
            function tick()
                frames = frames + 1
                if frames == 30 then
                    local w, s = whole:get_transform():get_localEulerAngles().y, short:get_transform():get_localEulerAngles().y
                    print(w > 150 and w < 210, s < 0.01 or s > 359.99)
                    Object.Destroy(whole)
                    Object.Destroy(short)
                end
            end", 30);
        // 30 frames of 1/60 s is half the 1 s tween, so TweenRotation360 is near 180 degrees. For
        // TweenRotation, 0 and 360 are the same rotation, so it stays at 0 or just under 360.
        Assert.Equal(new[] { "true\ttrue" }, lines);
    }
}
