using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EngineTests
{
    [Fact]
    public void SettingsKeepWhatTheScriptSetsAndInfoComesFromTheMachine()
    {
        var lines = LuaRun.Script(@"
            Screen.SetResolution(640, 480, true, 0)
            Application.set_targetFrameRate(25)
            Application.LoadLevel('Dock')
            QualitySettings.SetQualityLevel(0)
            QualitySettings.DecreaseLevel()
            RenderSettings.set_fogEndDistance(50)
            Input.set_imeCompositionMode(1)
            Time.set_timeScale(0.25)
            print(Screen.get_width(), Screen.get_currentResolution():get_height(), Screen.get_fullScreen(),
                Application.get_targetFrameRate(), Application.get_loadedLevelName(), Application.get_isEditor())
            print(QualitySettings.GetQualityLevel(), QualitySettings.get_names()[1], RenderSettings.get_fogEndDistance())
            print(SystemInfo.get_processorCount(), Application.get_dataPath(), Application.get_platform())
            print(Input.GetKey('space'), Input.GetMouseButton(0), Input.get_imeCompositionMode())
            local ticks = 0
            function tick(dt) ticks = ticks + 1 if ticks == 2 then print(string.format('%.5f', dt)) end end", 2);
        // These settings are static and outlive the script, so they are set back here, ahead of
        // the asserts, which would skip them on failure.
        Time.timeScale = 1f;
        Screen.SetResolution(1280, 720, false, 60);
        QualitySettings.SetQualityLevel(3);
        Application.targetFrameRate = -1;
        Application.LoadLevel(string.Empty);
        RenderSettings.fogEndDistance = 300f;
        Input.imeCompositionMode = default(IMECompositionMode);
        Assert.Equal("640\t480\ttrue\t25\tDock\tfalse", lines[0]);
        // DecreaseLevel at level 0 leaves it at 0.
        Assert.Equal("0\tFastest\t50", lines[1]);
        Assert.Equal(Environment.ProcessorCount + "\t" + Application.dataPath + "\t" + (int)Application.platform, lines[2]);
        Assert.Equal("false\tfalse\t1", lines[3]);
        // dt is the 1/60 s frame step times timeScale: 0.25 / 60 = 0.00417. targetFrameRate 25
        // does not change it.
        Assert.Equal((1f / 60f * 0.25f).ToString("F5"), lines[4]);
    }

    [Fact]
    public void RaycastHitsTheNearestBoxColliderOfTheLayerMask()
    {
        var lines = LuaRun.Script(@"
            local near = GameObject.GameObject('RayNear')
            near:get_transform():set_position({x = 0, y = 0, z = 5})
            near:AddComponent('BoxCollider'):set_size({x = 2, y = 2, z = 2})
            near:set_layer(8)
            local far = GameObject.GameObject('RayFar')
            far:get_transform():set_position({x = 0, y = 0, z = 10})
            far:get_transform():set_localScale({x = 4, y = 4, z = 4})
            far:AddComponent('BoxCollider')
            for _, mask in ipairs({-1, 1}) do
                local ok, hit = Physics.RayCastByVec({x = 0.5, y = 0, z = 0}, {x = 0, y = 0, z = 1}, 100, mask)
                print(hit.collider:get_name(), hit.distance, hit.point.z, hit.normal.z)
            end
            print(Physics.RayCastByVec({x = 0, y = 0, z = 0}, {x = 0, y = 0, z = 1}, 3, -1))
            Object.Destroy(near)
            Object.Destroy(far)");
        // The ray starts at x = 0.5, inside both boxes' x range. The near box, size 2 at z = 5,
        // begins at z = 4. The far box, default size scaled by 4 at z = 10, begins at z = 8. Mask
        // 1 leaves out the near box's layer 8. With length 3 nothing is hit and the call returns
        // no values, so print writes an empty line.
        Assert.Equal(new[] { "RayNear\t4\t4\t-1", "RayFar\t8\t8\t-1", "" }, lines);
    }

    [Fact]
    public void CallsTheFilesCheckRaiseLuaErrors()
    {
        var lines = LuaRun.Script(@"
            local function fails(f, ...)
                local ok, err = pcall(f, ...)
                print(ok, (tostring(err):match('nullobj call') or tostring(err):match('Lua traceback') or
                    tostring(err):match('RayCastByVec must be >= 4 params') or tostring(err):match('%w+Exception')))
            end
            local cam = GameObject.GameObject('ErrCam'):AddComponent('Camera')
            Object.Destroy(cam:get_gameObject())
            fails(cam.get_fieldOfView, cam)
            fails(Material.GetColor, nil, '_Color')
            fails(BinaryReader.Create, nil)
            fails(ByteArray.get_bytes, nil)
            fails(Physics.RayCastByVec, {x = 0, y = 0, z = 0}, {x = 0, y = 0, z = 1}, 10)
            fails(BinaryReader.ReadInt32, BinaryReader.CreateFromLuaString('ab'))
            local tex = Texture2D.Texture2D(2, 2, 4, false, false)
            tex:Apply(false, true)
            fails(tex.GetPixel, tex, 0, 0)
            fails(tex.PackTextures, tex, {tex, tex, tex, tex, tex}, 0, 2, false)
            local anim = GameObject.GameObject('ErrAnim'):AddComponent('Animation')
            anim:AddClip(AnimationClip.AnimationClip(), 'idle')
            local idle = anim:State('idle')
            anim:RemoveClip_2('idle')
            fails(idle.get_time, idle)
            print(anim:State('idle'), Resources.Load('no/such/asset'))
            Object.Destroy(anim:get_gameObject())");
        // A destroyed component or a nil self on Material.GetColor gives 'nullobj call'. A nil for
        // BinaryReader.Create or ByteArray.get_bytes gives a plain Lua error. Engine exceptions
        // keep their type name. Apply(false, true) makes the texture unreadable, so GetPixel
        // fails. A removed clip's state fails like a destroyed object, and State and
        // Resources.Load give nil for what is not there.
        Assert.Equal(new[] { "false\tnullobj call", "false\tnullobj call", "false\tLua traceback", "false\tLua traceback",
            "false\tRayCastByVec must be >= 4 params", "false\tEndOfStreamException", "false\tInvalidOperationException", "false\tArgumentException",
            "false\tnullobj call", "nil\tnil" }, lines);
    }
}
