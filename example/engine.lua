-- Uses the engine bindings: settings and device info, a camera looking at a small scene, a
-- renderer with its material and texture, a mesh, colliders, an animation and a sound that play
-- over the frames, and data written and read back. Every line printed is computed from the values
-- given here or from the files in example/Resources/engine.
local fmt = string.format

-- Settings and information
Application.set_targetFrameRate(30)
Application.LoadLevel("Harbour")
print(fmt("application: platform %d, version %s, level %q at %d fps, player %s", Application.get_platform(),
    Application.get_unityVersion(), Application.get_loadedLevelName(), Application.get_targetFrameRate(),
    tostring(not Application.get_isEditor() and not Application.get_isWebPlayer())))
Screen.SetResolution(1024, 768, false, 75)
local res = Screen.get_currentResolution()
print(fmt("screen: %dx%d at %d Hz, aspect %.3f, %d mode(s)", Screen.get_width(), Screen.get_height(),
    res:get_refreshRate(), Screen.get_width() / Screen.get_height(), #Screen.get_resolutions()))
QualitySettings.SetQualityLevel(4)
QualitySettings.IncreaseLevel()
QualitySettings.IncreaseLevel()
print(fmt("quality: level %d of %d (%s)", QualitySettings.GetQualityLevel(), #QualitySettings.get_names(),
    QualitySettings.get_names()[QualitySettings.GetQualityLevel() + 1]))
RenderSettings.set_fog(true)
RenderSettings.set_fogDensity(0.04)
local d = RenderSettings.get_fogDensity()
print(fmt("fog: on %s, exp2 fog lets %.1f%% of the light through at 20 m", tostring(RenderSettings.get_fog()), 100 * math.exp(-(20 * d) ^ 2)))
print(fmt("system: %d processor(s), %d MB, graphics %q", SystemInfo.get_processorCount(), SystemInfo.get_systemMemorySize(), SystemInfo.get_graphicsDeviceName()))
Input.set_compositionCursorPos({x = 12, y = 34})
local cur = Input.get_compositionCursorPos()
print(fmt("input: key a down %s, %d touch(es), IME cursor at (%d, %d)", tostring(Input.GetKey("a")), Input.get_touchCount(), cur.x, cur.y))
Time.set_timeScale(0.5)

-- A camera and what it sees
local camGo = GameObject.GameObject("Eye")
camGo:set_tag("MainCamera")
camGo:get_transform():set_position({x = 0, y = 2, z = -10})
local cam = camGo:AddComponent("Camera")
local sp = Camera.get_main():WorldToScreenPoint({x = 0, y = 2, z = 0})
local wp = cam:ScreenToWorldPoint({x = 1024, y = 768, z = 10})
print(fmt("camera: (0, 2, 0) is at pixel (%.0f, %.0f), %.0f m away; the top right corner 10 m ahead is (%.2f, %.2f, %.2f)",
    sp.x, sp.y, sp.z, wp.x, wp.y, wp.z))
cam:set_orthographic(true)
cam:set_orthographicSize(4)
local vp = cam:WorldToViewportPoint({x = 3, y = 4, z = 0})
print(fmt("orthographic camera: (3, 4, 0) at viewport (%.3f, %.3f)", vp.x, vp.y))
cam:set_orthographic(false)

-- A crate with a material, a texture and a collider
local crate = GameObject.CreatePrimitive(3)
crate:get_transform():set_position({x = 0, y = 2, z = 0})
local mat = Material.Material(Shader.Find("Diffuse"))
mat:set_name("Wood")
mat:SetColor("_Color", Color.Color(0.6, 0.4, 0.2, 1))
local rend = crate:get_renderer()
rend:set_sharedMaterial(mat)
local own = rend:get_material()
own:set_color(Color.Color(1, 0, 0, 1))
print(fmt("materials: the crate's own %q is red %.1f, the shared %q keeps red %.1f", own:get_name(), own:get_color():get_r(),
    mat:get_name(), mat:GetColor("_Color"):get_r()))

local tex = Texture2D.Texture2D(8, 8, 4, true, false)
for y = 0, 7 do
    for x = 0, 7 do tex:SetPixel(x, y, Color.Color(x / 7, y / 7, 0.5, 1)) end
end
tex:Apply(true, false)
mat:set_mainTexture(tex)
local mid = tex:GetPixelBilinear(0.5, 0.5)
local png = tex:EncodeToPNG()
local copy = Texture2D.Texture2D(2, 2, 4, false, false)
copy:LoadImage(png)
print(fmt("texture: %d mip levels, centre red %.3f, PNG of %d bytes read back as %dx%d with pixel (7, 0) red %.2f",
    tex:get_mipmapCount(), mid:get_r(), #png:get_bytes(), copy:get_width(), copy:get_height(), copy:GetPixel(7, 0):get_r()))
local atlas = Texture2D.Texture2D(1, 1, 4, false, false)
local rects = atlas:PackTextures({tex, copy, Texture2D.Texture2D(20, 10, 4, false, false)}, 2, 64, false)
print(fmt("atlas: %dx%d, the third texture at (%.3f, %.3f) size %.3f x %.3f", atlas:get_width(), atlas:get_height(),
    rects[3].x, rects[3].y, rects[3].width, rects[3].height))

local box = crate:AddComponent("BoxCollider")
box:set_size({x = 2, y = 2, z = 2})
local ok, hit = Physics.RayCastByVec({x = 0, y = 2, z = -10}, {x = 0, y = 0, z = 1}, 100, -1)
print(fmt("physics: the ray from the camera hits %s %.1f m away at z = %.1f; the box spans %.1f m",
    tostring(ok and hit.collider:get_name()), hit.distance, hit.point.z, box:get_bounds():get_size().x))
local ray = cam:ScreenPointToRay({x = 512, y = 384, z = 0})
print(fmt("the ray through the screen centre meets the crate's bounds: %s", tostring(box:get_bounds():IntersectRay(ray))))

-- A mesh: a square roof tilted up
local mesh = Mesh.Mesh()
mesh:set_vertices({{x = 0, y = 0, z = 0}, {x = 2, y = 0, z = 0}, {x = 2, y = 1, z = 2}, {x = 0, y = 1, z = 2}})
mesh:set_triangles({0, 2, 1, 0, 3, 2})
mesh:RecalculateNormals()
mesh:RecalculateBounds()
local n = mesh:get_normals()[1]
local size = mesh:get_bounds():get_size()
print(fmt("mesh: %d vertices, %d triangles, normal (%.3f, %.3f, %.3f), bounds %.0f x %.0f x %.0f", mesh:get_vertexCount(),
    #mesh:get_triangles() / 3, n.x, n.y, n.z, size.x, size.y, size.z))
local skinGo = GameObject.GameObject("Roof")
local skin = skinGo:AddComponent("SkinnedMeshRenderer")
skin:set_sharedMesh(mesh)
local baked = Mesh.Mesh()
skin:BakeMesh(baked)
skin:SetBlendShapeWeight(0, 40)
print(fmt("skinned: baked %d vertices, blend shape 0 at %.0f", baked:get_vertexCount(), skin:GetBlendShapeWeight(0)))

-- Other renderers
local wire = GameObject.GameObject("Wire"):AddComponent("LineRenderer")
wire:SetVertexCount(3)
wire:SetPosition(0, {x = -4, y = 0, z = 0})
wire:SetPosition(1, {x = 0, y = 3, z = 0})
wire:SetPosition(2, {x = 4, y = 0, z = 0})
wire:SetWidth(0.5, 0.5)
local wb = wire:get_bounds():get_size()
print(fmt("line: bounds %.1f x %.1f", wb.x, wb.y))
local sprite = GameObject.GameObject("Flag"):AddComponent("SpriteRenderer")
sprite:set_color(Color.Color(0, 0, 1, 0.5))
local sparks = GameObject.GameObject("Sparks"):AddComponent("ParticleSystemRenderer")
sparks:set_lengthScale(3)
print(fmt("sprite alpha %.1f, particle length scale %.0f", sprite:get_color():get_a(), sparks:get_lengthScale()))
local yard = GameObject.GameObject("Yard")
crate:get_transform():set_parent(yard:get_transform())
StaticBatchingUtility.Combine(yard)
print(fmt("static batch: crate %s, wire %s", tostring(rend:get_isPartOfStaticBatch()), tostring(wire:get_isPartOfStaticBatch())))
local rt = RenderTexture.GetTemporary(256, 256, 24)
RenderTexture.ReleaseTemporary(rt)
local again = RenderTexture.GetTemporary(256, 256, 24)
print(fmt("render texture: %dx%d, stencil %s, temporary reused %s", again:get_width(), again:get_height(),
    tostring(RenderTexture.SupportsStencil(again)), tostring(again:GetInstanceID() == rt:GetInstanceID())))

-- An animation and a sound that play over the frames (game time runs at half speed)
local hero = GameObject.GameObject("Hero")
local anim = hero:AddComponent("Animation")
local clip = AnimationClip.AnimationClip()
clip:set_name("moves")
clip:set_frameRate(30)
local step = AnimationEvent.AnimationEvent()
step:set_functionName("OnStep")
step:set_time(0.2)
clip:AddEvent(step)
anim:AddClip_3(clip, "walk", 0, 9)
anim:AddClip_3(clip, "wave", 0, 15)
anim:Play_4("walk")
local waveCopy = anim:PlayQueued("wave")
print(fmt("animation: %d clips, walk lasts %.2f s, playing walk %s, wave queued %s", anim:GetClipCount(),
    anim:State("walk"):get_length(), tostring(anim:IsPlaying("walk")), tostring(waveCopy:get_enabled())))

local rig = hero:AddComponent("Animator")
rig:SetFloat("speed", anim:State("walk"):get_length() * 10)
rig:SetBool("waving", anim:GetClip("wave"):get_length() > 0.4)
print(fmt("animator: speed %.1f, waving %s, clip %q cut from %q", rig:GetFloat("speed"), tostring(rig:GetBool("waving")),
    anim:GetClip("walk"):get_name(), clip:get_name()))

local beep = Resources.Load("engine/beep")
local voice = hero:AddComponent("AudioSource")
voice:set_clip(beep)
voice:Play()
print(fmt("audio: clip %q, %d channel(s) at %d Hz, %.2f s", beep:get_name(), beep:get_channels(), beep:get_frequency(), beep:get_length()))

local frames = 0
function tick(dt)
    frames = frames + 1
    if frames == 24 or frames == 48 then
        print(fmt("after %d frames (%.2f s game time): walk %s, wave %s at %.2f s; sound playing %s at %.2f s", frames,
            Time.get_time(), tostring(anim:IsPlaying("walk")), tostring(anim:IsPlaying("wave")),
            waveCopy:get_time(), tostring(voice:get_isPlaying()), voice:get_time()))
    end
end

-- Data: every type written, then read back; a text asset parsed
local w = BinaryWriter.Create()
w:WriteBoolean(true)
w:WriteByte(200)
w:WriteSByte(-100)
w:WriteInt16(-30000)
w:WriteUInt16(60000)
w:WriteInt32(-2000000000)
w:WriteUInt32(4000000000)
w:WriteSingle(1.5)
w:WriteDouble(math.pi)
w:WriteUInt64("\1\2\3\4\5\6\7\8")
w:WriteInt64("\255\255\255\255\255\255\255\255")
w:WriteBytes("end")
local r = BinaryReader.Create(w:ToOctets())
print(fmt("binary: %d bytes; read back %s %d %d %d %d %d %.0f %.1f %.5f", r:get_length(), tostring(r:ReadBoolean()), r:ReadByte(),
    r:ReadSByte(), r:ReadInt16(), r:ReadUInt16(), r:ReadInt32(), r:ReadUInt32(), r:ReadSingle(), r:ReadDouble()))
local u64, i64 = r:ReadUInt64(), r:ReadInt64()
print(fmt("binary: uint64 bytes %d..%d, int64 all 255 %s, then %q at %d of %d", u64:byte(1), u64:byte(8),
    tostring(i64 == string.rep("\255", 8)), r:ReadBytes(3), r:get_position(), r:get_length()))
local s = BinaryReader.CreateFromLuaString("\104\0\105\0" .. "rest")
print(fmt("string reader: unicode %q, the rest %q", s:ReadUnicodeString(4), s:ReadAllBytes()))

local notes = Resources.Load("engine/notes")
local total, items = 0, 0
for item, price in notes:get_text():gmatch("(%w+)=(%d+)") do
    total, items = total + tonumber(price), items + 1
end
local sum = 0
for _, b in ipairs(notes:get_bytes():get_bytes()) do sum = (sum + b) % 65536 end
print(fmt("text asset %q: %d items costing %d in all; %d bytes summing to %d", notes:get_name(), items, total,
    #notes:get_bytes():get_bytes(), sum))
print("url: " .. WWW.EscapeURL("price list & notes") .. " -> " .. WWW.UnEscapeURL(WWW.EscapeURL("price list & notes")))

-- A call on a destroyed object is a Lua error
Object.Destroy(sprite:get_gameObject())
local ok, err = pcall(sprite.get_color, sprite)
print("a call on the destroyed sprite renderer fails: " .. tostring(not ok) .. ", " .. err:match("^[^\n]*"))
