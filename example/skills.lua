-- The game's skills, effects, sounds, cameras and dramas. Skills come from the skill data file
-- among the streaming assets (src/StreamingAssets/skills.json), the sound from
-- example/Resources/engine; every line printed is worked out from those and the values given here.
-- Run it with the default 60 frames (one second).
local fmt = string.format

-- Skills and their performs
local sm = ECSkillManager.Create()
print("skill data loaded:", sm:Init())
local kinds = {[0] = "normal", "combo", "channel", "passive"}
for _, id in ipairs({1001, 1002, 1003}) do
    local s = sm:GetSkill(id)
    local moves = {}
    for i, p in ipairs(s:get_PerformList()) do
        moves[i] = fmt("%s %.1fs", p:get_anm_name() ~= "" and p:get_anm_name() or "(no animation)", p:get_ttl())
    end
    print(fmt("skill %d %-11s %-7s rank %d, lasts %.1fs, cooldown %.0fs: %s", s:GetID(), s:GetName(), kinds[s:GetSkillType()],
        s:GetRank(), s:GetLifeTime(), s:get_CooldownTime(), table.concat(moves, ", ")))
end
local cleave = sm:GetSkill(1001)
local chain, p = {}, cleave:GetPerform(0)
while p do
    chain[#chain + 1] = fmt("%d (effects wait %.1fs)", p:get_id(), cleave:GetGfxAddonDelayTime(#chain))
    p = cleave:GetNextPerform(p:get_id())
end
print("Cleave, perform by perform: " .. table.concat(chain, " -> "))
local leap = sm:GetSkill(1002)
local jump = leap:get_SkillMoveJumpInfoList()[1]
local kind, from, to, ratio, height = leap:GetMoveJumpInfo(jump:get_PerformIdx())
print(fmt("Leap Strike: a %s from %.1fs to %.1fs, %.1f m up at %.2fs; lands %.0f to %.0f m away, %.0f%% of the way to its target",
    kind == 1 and "jump" or "move", from, to, height, from + (to - from) * ratio, leap:get_MinDisplace(), leap:get_MaxDisplace(), leap:get_DistToDestRatio() * 100))
local hit = sm:GetPerform(100202)
local gfx = sm:GetSkillGfx((hit:get_skill_gfx_ids()))
local pos = gfx:get_Pos()
print(fmt("its blow: perform %d, %d effect slot(s), effect %q %.1f m ahead after %.2fs; control %d, attack %d",
    hit:get_ID(), hit:get_FxIDNum(), gfx:get_FilePath(), pos.z, gfx:get_BornTime(), hit:get_CtrlType(), hit:GetAttID()))
local trap = sm:GetSubObjectSkill(5001)
print(fmt("sub-object skill %q: perform %d lasts %.0fs, effect %d known: %s",
    trap:GetName(), trap:GetPerform(0):get_ID(), trap:GetLifeTime(), sm:GetSubObjectPerform(500101):get_HitGfxID(), tostring(sm:HasSkillGfx(2005))))

-- The effect cache
local caches = GameObject.GameObject("Caches")
caches:AddComponent("FxCacheMan")
caches:AddComponent("SoundCacheMan")
local fxc = FxCacheMan.get_Instance()
fxc:set_maxFxCount(4)
FxCacheMan.SetMaxLodCostLevelCount(0, FxCacheMan.get_LodIndex(), 3)
local given, out = {}, 0
for i = 1, 5 do
    given[i] = fxc:RequestFx(i % 2 == 0 and "fx/hit_spark" or "fx/cleave_trail", 250)
    if given[i] then out = out + 1 end
end
print(fmt("effects: %d of 5 requests given out (budget %d at LOD %d), %d counted",
    out, FxCacheMan.GetMaxLodCostLevelCount(0, FxCacheMan.get_LodIndex()), FxCacheMan.get_LodIndex(),
    FxCacheMan.GetCurLodCostLevelCount(0, FxCacheMan.get_LodIndex())))
given[1]:Play(0.1)
given[2]:set_Stable(true)
given[2]:set_id(7)
given[2]:Play2(0, true)
given[3]:get_gameObject():AddComponent("MeshRenderer")
fxc:set_RenderHide(true)
print(fmt("effect 1 plays at once: %s; effect %d plays: %s; effect 3 shown: %s", tostring(given[1]:IsPlaying()),
    given[2]:get_id(), tostring(given[2]:IsPlaying()), tostring(given[3]:get_gameObject():get_renderer():get_enabled())))
fxc:set_RenderHide(false)
fxc:RemoveFx(given[3])

-- The sound cache
local snd = SoundCacheMan.get_Instance()
snd:SetVolumeMaxCount("voice", 1)
local voice = snd:RequestSound("engine/beep", "voice", 0)
snd:SetMute("music", true, true)
local song = snd:RequestSound("engine/beep", "music", 0)
print(fmt("sound: a voice given out: %s, a second: %s, a missing clip: %s; music comes muted: %s", tostring(voice ~= nil),
    tostring(snd:RequestSound("engine/beep", "voice", 0)), tostring(snd:RequestSound("engine/none", "sfx", 0)), tostring(song:get_mute())))
snd:GiveBack(song)
voice:set_volume(0.8)
voice:set_maxDistance(30)
voice:Play(0.25, false, function() print(fmt("sound: the voice ended after %d frames, volume now %.1f", frame, voice:get_currentVolume())) end)

-- The follow camera and a camera move
local hero = GameObject.GameObject("Hero")
hero:get_transform():set_position({x = 2, y = 0, z = 3})
local lens = GameObject.GameObject("Lens")
local cam = lens:AddComponent("Camera")
lens:AddComponent("MainCamera")
MainCamera.set_s_controledCamera(cam)
MainCamera.set_host(hero)
MainCamera.SetCameraParam(5, 180, 2)
local at = lens:get_transform():get_position()
local away, angle, up = MainCamera.GetCameraParam()
print(fmt("follow camera: %.1f m away, %.1f m up, at %.0f degrees: at (%.1f, %.1f, %.1f), looking %s", away, up, angle,
    at.x, at.y, at.z, lens:get_transform():get_forward().z > 0 and "north" or "south"))
local rail = GameObject.GameObject("Rail")
for i, p in ipairs({{0, 2, 0}, {0, 2, 2}, {1.5, 2, 2}}) do
    local point = GameObject.GameObject("Point" .. i)
    point:get_transform():set_parent(rail:get_transform())
    point:get_transform():set_position({x = p[1], y = p[2], z = p[3]})
end
local move = lens:AddComponent("CGCameraMove")
move:SetGameObject(lens)
MainCamera.set_cgfollowmode(true)
move:MoveOnPath("Rail", function()
    local p = lens:get_transform():get_position()
    print(fmt("camera move: at the end of the rail (%.1f, %.1f, %.1f) after %d frames", p.x, p.y, p.z, frame))
    MainCamera.set_cgfollowmode(false)
    MainCamera.resetcamera(true)
    local a, xz, rot, y = lens:get_transform():get_position(), MainCamera.GetCameraParam()
    print(fmt("follow camera reset to %.1f m away, %.1f m up, at %.0f degrees: at (%.1f, %.1f, %.1f)", xz, y, rot, a.x, a.y, a.z))
end)

-- A drama: a line of talk (ended by the script), a bow (0.2 s), then a prop carried by the camera
local stage = GameObject.GameObject("Stage")
local drama = stage:AddComponent("CGLuaDrama")
drama:set_identity("harbour_intro")
local function step(name, kind)
    local go = GameObject.GameObject(name)
    go:get_transform():set_parent(stage:get_transform())
    return go, go:AddComponent(kind)
end
local _, talk = step("Talk", "CGLuaEvent")
local bowGo = GameObject.GameObject("Bow")
bowGo:get_transform():set_parent(stage:get_transform())
local anim = bowGo:AddComponent("Animation")
anim:AddClip_3(AnimationClip.AnimationClip(), "bow", 0, 60)
anim:set_clip(anim:GetClip("bow"))
local bow = bowGo:AddComponent("CGLuaEventPlayAni")
bow:SetEndTime(0.2)
local _, carry = step("Carry", "WEventMove")
local prop = GameObject.GameObject("Lantern")
carry:set_mTarget(prop:get_transform())
carry:set_mDriver(lens:get_transform())
print(fmt("drama %q: %d events, the carry moves %s with %s", drama:get_identity(), stage:get_transform():get_childCount(),
    carry:get_mTarget():get_name(), carry:get_mDriver():get_name()))

-- Animation events to a Lua object
local actor = {name = "Hero", hits = 0}
local events = hero:AddComponent("AnimEvent")
events:SetMsgTable(actor, {hit = function(self, e) self.hits = self.hits + e:get_intParameter() end})

-- A material effect, a post camera, a render texture and the motors
local skin = Material.Material(Shader.Find("Diffuse"))
skin:set_name("Skin")
local body = GameObject.CreatePrimitive(3)
body:get_transform():set_parent(hero:get_transform())
body:get_renderer():set_sharedMaterial(skin)
local player = hero:AddComponent("MaterialFxPlayer")
local flashGo = GameObject.CreatePrimitive(3)
local flashMat = Material.Material(Shader.Find("Unlit/Color"))
flashMat:set_name("Flash")
flashGo:get_renderer():set_sharedMaterial(flashMat)
local flash = flashGo:AddComponent("MaterialFxV2")
player:Play(flash)
local shown = body:get_renderer():get_sharedMaterial():get_name()
player:SetMaterialToOris(true)
local ori = body:get_renderer():get_sharedMaterial():get_name()
player:SetMaterialToOris(false)
player:Stop(flash)
print(fmt("material effect: %s while it plays, %s when the originals are asked for, %s after it",
    shown, ori, body:get_renderer():get_sharedMaterial():get_name()))
local postGo = GameObject.GameObject("PostEye")
local postCamera = postGo:AddComponent("Camera")
local post = lens:AddComponent("MainPostCamera")
post:set_postCam(postCamera)
post:set_CullMask(0x00FF)
post:set_PostCullMask(0x0100)
post:set_postShader(Shader.Find("Hidden/Glow"))
print(fmt("post camera: main draws mask 0x%04X, post draws 0x%04X with %s", cam:get_cullingMask(), postCamera:get_cullingMask(),
    post:get_postShader():get_name()))
local rtt = postGo:AddComponent("RTT")
rtt:set_pic(RenderTexture.RenderTexture(256, 128, 16))
print(fmt("render to texture: the post camera draws into %dx%d", postCamera:get_targetTexture():get_width(), rtt:get_pic():get_height()))
local motor = prop:AddComponent("LinearMotor")
local dyn = prop:AddComponent("DynamicObj")
print(fmt("motors: a linear motor (enabled %s), a dynamic object: %s", tostring(motor:get_enabled()), tostring(not dyn:get_isnil())))

frame = 0
function tick()
    frame = frame + 1
    if frame == 8 then
        print(fmt("frame 8: effect 1 plays %s, the bow plays %s before the talk ends", tostring(given[1]:IsPlaying()), tostring(anim:get_isPlaying())))
        talk:Finish()
        local e = AnimationEvent.AnimationEvent()
        e:set_stringParameter("hit")
        e:set_intParameter(3)
        hero:SendMessage("OnAnimEvent", e)
        hero:SendMessage("OnAnimEvent", e)
        voice:Stop(0.1)
        print(fmt("frame 8: the bow plays %s; %s took %d hits from two animation events", tostring(anim:get_isPlaying()), actor.name, actor.hits))
    elseif frame == 24 then
        local p, c = prop:get_transform():get_position(), lens:get_transform():get_position()
        print(fmt("frame 24: the bow is over (%s), the lantern is with the camera at (%.1f, %.1f, %.1f): %s; effects counted: %d",
            tostring(not anim:get_isPlaying()), c.x, c.y, c.z, tostring(p.x == c.x and p.z == c.z), FxCacheMan.GetCurLodCostLevelCount(0, FxCacheMan.get_LodIndex())))
        drama:Stop()
    elseif frame == 55 then
        local p = prop:get_transform():get_position()
        print(fmt("frame 55: the drama stopped with the lantern at z = %.2f; stable effect %d still out: %s", p.z, given[2]:get_id(),
            tostring(given[2]:IsPlaying())))
        drama:ReleaseResource()
        fxc:GiveBack(given[2])
        print(fmt("released: the carry gone %s, effects counted %d", tostring(carry:get_isnil()), FxCacheMan.GetCurLodCostLevelCount(0, FxCacheMan.get_LodIndex())))
        for _, go in ipairs({caches, hero, lens, rail, stage, prop, flashGo, postGo}) do Object.Destroy(go) end
    end
end
