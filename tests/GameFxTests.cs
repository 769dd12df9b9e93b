using Xunit;

public class GameFxTests
{
    [Fact]
    public void EffectAndSoundCachesGiveOutTakeBackAndKeepToTheirCounts()
    {
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('FxTestsCache')
            local fx, snd = go:AddComponent('FxCacheMan'), go:AddComponent('SoundCacheMan')
            local lod = FxCacheMan.get_LodIndex()
            fx:set_maxFxCount(3)
            fx:set_maxUnusedFxCount(1)
            FxCacheMan.SetMaxLodCostLevelCount(0, lod, 2)
            local a, b = fx:RequestFx('fx/spark', 100), fx:RequestFx('fx/spark', 0)
            print(fx:RequestFx('fx/ring', 0), FxCacheMan.GetCurLodCostLevelCount(0, lod))
            FxCacheMan.SetMaxLodCostLevelCount(0, lod, -1)
            local c = fx:RequestFx('fx/ring', 0)
            c:set_Stable(true)
            print(c:get_gameObject():get_name(), fx:RequestFx('fx/ring', 0), go:get_transform():get_childCount())
            a:Play(0.05)
            b:set_Stable(true)
            b:Play(0)
            local s = snd:RequestSound('engine/beep', 'voice', 1)
            snd:SetVolumeMaxCount('voice', 1)
            print(snd:RequestSound('engine/beep', 'voice', 0), s:get_m_type())
            snd:SetMute('voice', true, false)
            print(s:get_mute(), snd:GetMute('voice'))
            s:Play(0.1, false, function() print('sound ended', frames, s:get_IsPlaying(), s:get_currentVolume()) end)
            frames = 0
            function tick()
                frames = frames + 1
                if frames == 3 then print(a:IsPlaying(), b:IsPlaying())
                elseif frames == 5 then print(a:IsPlaying(), string.format('%.2f', s:get_currentVolume()), s:get_IsPlaying())
                elseif frames == 10 then
                    -- a's life (0.1 s) is over: it is back, and the next spark is a again; b is Stable
                    print(FxCacheMan.GetCurLodCostLevelCount(0, lod), a:IsPlaying(), b:IsPlaying(),
                        fx:RequestFx('fx/spark', 0):GetInstanceID() == a:GetInstanceID())
                    -- c waits in the cache; b finds it full (one) and is destroyed
                    fx:GiveBack(c)
                    fx:GiveBack(b)
                    print(FxCacheMan.GetCurLodCostLevelCount(0, lod), c:get_isnil(), b:get_isnil(), go:get_transform():get_childCount())
                    s:Stop(0.04)
                    -- c given out again starts as a new one: not Stable, so its life of 0.05 s ends it
                    ring = fx:RequestFx('fx/ring', 50)
                elseif frames == 15 then
                    print(ring:GetInstanceID() == c:GetInstanceID(), ring:get_Stable(), ring:get_gameObject():get_activeSelf())
                    s:set_volume(0.2)
                    s:set_maxDistance(9)
                    snd:GiveBack(s)
                    local again = snd:RequestSound('engine/beep', 'voice', 0)
                    print(again:GetInstanceID() == s:GetInstanceID(), again:get_volume(), again:get_maxDistance())
                    Object.Destroy(go)
                    print(FxCacheMan.GetCurLodCostLevelCount(0, lod), FxCacheMan.get_Instance(), SoundCacheMan.get_Instance())
                end
            end", 15);
        // Two sparks fill the LOD limit of 2, so the ring gets nil. With the limit off, the third
        // effect reaches maxFxCount 3. Once SetVolumeMaxCount is 1, a second 'voice' sound is
        // refused. GiveBack keeps at most maxUnusedFxCount (1) unused effect, so c is kept and b
        // destroyed. A reused effect or sound starts fresh: c is no longer Stable, and the sound
        // is back to volume 1 and maxDistance 500. Destroying the object clears the LOD count and
        // both Instance values.
        Assert.Equal(new[] {
            "nil\t2", "fx/ring\tnil\t3", "nil\tvoice", "true\tfalse",
            "false\ttrue", "true\t0.50\ttrue",
            "2\tfalse\ttrue\ttrue", "1\tfalse\ttrue\t3",
            "sound ended\t12\tfalse\t0", "true\tfalse\tfalse", "true\t1\t500", "0\tnil\tnil" }, lines);
    }
}
