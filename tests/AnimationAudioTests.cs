using System;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

public class AnimationAudioTests
{
    /// <summary>A mono 16-bit WAV file of the given samples at rate, as Resources.Load reads it.</summary>
    static byte[] Wav(int rate, int samples)
    {
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples * 2); w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
        w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples * 2); w.Write(new byte[samples * 2]);
        return m.ToArray();
    }

    [Fact]
    public void AnimationStatesPlayByNameOverTheFramesAndAnAudioSourcePlaysItsClip()
    {
        string wav = Path.Combine(Application.dataPath, "Resources", "AnimationAudioTests.wav");
        Directory.CreateDirectory(Path.GetDirectoryName(wav));
        File.WriteAllBytes(wav, Wav(4000, 1000));
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('AnimHero')
            local anim = go:AddComponent('Animation')
            local clip = AnimationClip.AnimationClip()
            clip:set_frameRate(16)
            anim:AddClip_3(clip, 'run', 0, 4)
            anim:AddClip_3(clip, 'jump', 0, 2)
            anim:Play_4('run')
            local jump, run = anim:PlayQueued('jump'), anim:State('run')
            local beep = Resources.Load('AnimationAudioTests')
            local source = go:AddComponent('AudioSource')
            source:set_clip(beep)
            source:Play()
            print(anim:GetClipCount(), anim:State('run'):get_length(), anim:IsPlaying('run'), jump:get_enabled(),
                beep:get_channels(), beep:get_frequency(), beep:get_length())
            local frames = 0
            function tick(dt)
                frames = frames + 1
                if frames == 6 then
                    run:set_speed(2)
                    local samples = {5, 5}
                    source:GetOutputData(samples, 0)
                    print(string.format('%.3f %.3f', run:get_time(), source:get_time()), samples[1], samples[2])
                elseif frames == 14 then
                    print(anim:IsPlaying('run'), anim:IsPlaying('jump'), string.format('%.2f', jump:get_normalizedTime()),
                        source:get_isPlaying(), source:get_timeSamples())
                elseif frames == 20 then
                    anim:CrossFade_2('run', 0.1)
                    print(anim:State('run'):get_weight(), anim:get_isPlaying(), source:get_isPlaying())
                elseif frames == 23 then
                    print(string.format('%.2f', anim:State('run'):get_weight()), anim:IsPlaying('jump'))
                    Object.Destroy(go)
                end
            end", 23);
        File.Delete(wav);
        // run: 4 frames at 16 fps (0.25 s); jump: 0.125 s; the clip: 1000 samples at 4000 Hz.
        Assert.Equal("2\t0.25\ttrue\tfalse\t1\t4000\t0.25", lines[0]);
        // Five frames of 1/60 s have passed since both started, at run's old speed; the stand-in's output is silence.
        Assert.Equal("0.083 0.083\t0\t0", lines[1]);
        // At twice the speed run ends 5 frames later, at frame 11; jump starts then; 13 frames of sound.
        Assert.Equal("false\ttrue\t0.40\ttrue\t866", lines[2]);
        // jump (7.5 frames) and the sound (15 frames) have ended; run fades in over 0.1 s.
        Assert.Equal("0\ttrue\tfalse", lines[3]);
        Assert.Equal("0.50\tfalse", lines[4]);
    }
}
