/*
 * Exercises the skill manager's Lua bindings against its data file. It covers lookups of skills,
 * performs, effects and sub-object entries, then missing data, out-of-range indices, unbound or
 * destroyed objects and arguments of the wrong type. Each script's printed lines are compared
 * whole, so warnings logged along the way appear among them.
 */
using System;
using System.IO;
using Xunit;

public class GameSkillTests
{
    [Fact]
    public void SkillManagerHandsOutSkillsPerformsAndEffectsFromTheDataFile()
    {
        // Skill 1001's performs chain by id: the one after 100101 is 100102, and the last, 100103,
        // has no successor. Jump info exists only for index 0 of skill 1002. get_skill_gfx_ids
        // returns four values, and GetSkillGfx receives all of them.
        var lines = LuaRun.Script(@"
            local f = string.format
            local sm = ECSkillManager.Create()
            print(sm:Init(), sm:GetSkill(42), sm:HasSkillGfx(2001), sm:HasSkillGfx(42))
            local s = sm:GetSkill(1001)
            print(s:GetName(), s:GetSkillType(), s:GetPerformCount(), f('%.1f', s:GetLifeTime()), s:ContainsPerform(100102), s:ContainsPerform(100201))
            print(f('%.1f %.1f %.1f', s:GetGfxAddonDelayTime(0), s:GetGfxAddonDelayTime(1), s:GetGfxAddonDelayTime(2)),
                s:GetNextPerform(100101):get_id(), s:GetNextPerform(100103), s:GetPerform(2):get_CtrlType())
            local leap = sm:GetSkill(1002)
            local kind, from, to, up, height = leap:GetMoveJumpInfo(0)
            print(kind, f('%.1f %.1f %.1f %.1f', from, to, up, height), leap:GetMoveJumpInfo(1), f('%.1f', leap:GetLifeTime()))
            print(leap:GetDistanceRange())
            print(leap:GetForceParams())
            local p = sm:GetPerform(100202)
            print(p:get_type())
            print(p:get_skill_gfx_ids())
            local g = sm:GetSkillGfx(p:get_skill_gfx_ids())
            print(g:get_FilePath(), g:get_Pos().z, sm:GetSubObjectSkill(5001):get_Name(), sm:GetSubObjectPerform(500101):get_Att(), sm:GetPerform(500101))");
        // Sub-object performs such as 500101 are reached only through GetSubObjectPerform;
        // GetPerform gives nil for them.
        Assert.Equal(new[] {
            "true\tnil\ttrue\tfalse",
            "Cleave\t0\t3\t1.4\ttrue\tfalse",
            "0.0 0.5 0.0\t100102\tnil\t2",
            "1\t0.1 0.7 0.5 2.5\tnil\t1.5",
            "2\t8", "1.5\t0.2", "0\t2", "2004\t0\t0\t0",
            "fx/ground_crack\t2\tFire Trap\t51\tnil" }, lines);
    }

    [Fact]
    public void SkillEffectSoundCameraAndEventBindingsRefuseWhatTheyCheck()
    {
        string nowhere = Path.Combine(AppContext.BaseDirectory, "no-such-folder").Replace('\\', '/');
        // A folder that does not exist makes Init fail and GetSkill return nil; an empty base
        // directory afterwards lets Init load again. Asking for delay index 7 on a three-perform
        // skill logs a warning for each missing index from 6 down to 3, then returns 0.6 at float
        // precision.
        var lines = LuaRun.Script(@"
            local function err(f, ...) local ok, e = pcall(f, ...) return ok, (string.match(e, '^[^\n]*')) end
            local sm = ECSkillManager.Create()
            StreamingAssetHelper.SetDebugBaseDir('" + nowhere + @"')
            print(sm:Init(), sm:GetSkill(1001))
            StreamingAssetHelper.SetDebugBaseDir('')
            sm:Init()
            local s = sm:GetSkill(1001)
            print(err(s.GetGfxAddonDelayTime, s, 7))
            print(err(sm.GetSkill, nil, 1001))
            s:unbind()
            print(err(s.GetPerform, s, 0))
            print(err(s.get_Name, s))
            local go = GameObject.GameObject('SkillErrorsCache')
            local fx, snd = go:AddComponent('FxCacheMan'), go:AddComponent('SoundCacheMan')
            print(snd:RequestSound('no/such/clip', 'sfx', 0), err(snd.GiveBack, snd, fx:RequestFx('fx/spark', 0)))
            local ae = go:AddComponent('AnimEvent')
            print(err(ae.SetMsgTable, ae, 1, {}))
            print(err(ae.SetMsgTable, ae, {}, 'hit'))
            local move = go:AddComponent('CGCameraMove')
            move:MoveOnPath('SkillErrorsNoPath', function() print('ended at once') end)
            print(err(move.MoveOnPath, nil, 'x'))
            print(err(MainCamera.set_host, sm))
            Object.Destroy(go)");
        // An unbound skill fails differently by member: GetPerform raises an error whose first
        // line is the traceback header, while get_Name gives nullobj call. A camera move along an
        // unknown path logs a warning and calls its end callback at once.
        Assert.Equal(new[] {
            "false\tnil",
            "[Warning] Can not find perform of index 6 in Skill 1001", "[Warning] Can not find perform of index 5 in Skill 1001",
            "[Warning] Can not find perform of index 4 in Skill 1001", "[Warning] Can not find perform of index 3 in Skill 1001",
            "true\t0.60000002384186",
            "false\tnullobj call", "false\tLua traceback:", "false\tnullobj call",
            "nil\tfalse\tInvalidCastException: Unable to cast object of type 'FxOne' to type 'SoundOne'.",
            "false\tSetMsgTable #2 must be a table",
            "false\tSetMsgTable #3 must be a table",
            "[Warning] CGCameraMove: no path SkillErrorsNoPath", "ended at once",
            "false\tnullobj call", "false\tInvalidCastException: Unable to cast object of type 'ECSkillManager' to type 'UnityEngine.GameObject'." }, lines);
    }
}
