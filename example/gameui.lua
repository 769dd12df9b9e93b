-- The game's own UI components through their bindings: a list and a grid of items, toggle and
-- button extensions, html text with a link, a scratch card, snaps and anchors, HUD text over a
-- character, a model shown through its own camera, event callbacks, the quit hint and voice
-- chat's recording and files. Prints what they did; nothing is drawn.

local function v(p) return string.format("(%g, %g)", p.x, p.y) end
local function pos(go) return v(go:get_transform():get_localPosition()) end
local function child(parent, name)
    local go = GameObject.GameObject(name)
    go:get_transform():set_parent(parent:get_transform())
    go:set_layer(8)
    return go
end

-- The game's UI root: NGUITools makes a root with its camera, GUIRoot makes it the game's.
local ui = GameObject.GameObject("GameUI")
local panel = NGUITools.CreateUIEx2(ui:get_transform(), false, 8)
panel:get_gameObject():AddComponent("GUIRoot")
print(string.format("root: %s, camera %s (UICamera %s)", GUIRoot.GetUIRootObj():get_name(), GUIRoot.GetCameraObj():get_name(),
      tostring(GUIRoot.GetUICamera() ~= nil)), GUIRoot.GetUIRoot():get_activeHeight(), GUIRoot.GetCamera():get_orthographic())

-- A list of five items made from a template, two to a row, 10 by 5 apart.
local list = child(ui, "Bag"):AddComponent("UIList")
local template = child(list, "Slot")
template:AddComponent("UISprite"):SetDimensions(64, 64)
template:SetActive(false)
list:set_template(template)
list:set_columns(2)
list:set_padding({x = 10, y = 5})
list:set_itemCount(5)
list:Resize()
local items = list:get_children()
print(string.format("list: %d items, last named %s, at %s %s %s", #items, items[5]:get_name(), pos(items[1]), pos(items[2]), pos(items[5])))
list:set_direction(1)
list:set_repositionNow(true)
UILayout.Reposition(list)
print("list going up: item 5 at " .. pos(list:get_children()[5]))

-- A chat grid: lines added at the end, one at the top, one removed.
local grid = child(ui, "Chat"):AddComponent("UIBetterGrid")
for i, text in ipairs({"hello", "how are you", "fine"}) do
    local line = GameObject.GameObject("Line" .. i)
    local label = line:AddComponent("UILabel")
    label:set_text(text)
    label:SetDimensions(200, 20 + i * 2)
    grid:AddChild(line:get_transform(), i == 3)
end
grid:InsertChild(GameObject.GameObject("Spacer"):get_transform(), 1)
grid:Remove(grid:GetChild(1))
local order = {}
for _, t in ipairs(grid:GetChildList()) do order[#order + 1] = t:get_name() .. "@" .. pos(t:get_gameObject()) end
print("grid: " .. table.concat(order, " "), grid:GetIndex(grid:GetChild(2)))

-- Radio toggles that show an "off" sprite while off, and a button tinting two sprites.
local tabs = {}
for i = 1, 3 do
    tabs[i] = child(ui, "Tab" .. i):AddComponent("UIToggleEx")
    tabs[i]:set_group(5)
    tabs[i]:set_inactiveSprite(child(tabs[i], "Off"):AddComponent("UISprite"))
end
tabs[2]:set_value(true)
tabs[3]:get_gameObject():SendMessage("OnClick")
print(string.format("toggles: tab 3 on %s, active %s, tab 1 off-sprite alpha %g, %d toggles", tostring(tabs[3]:get_value()),
      UIToggleEx.GetActiveToggle(5):get_gameObject():get_name(), tabs[1]:get_inactiveSprite():get_alpha(), #UIToggleEx.get_list()))
local icon, caption = child(ui, "Icon"):AddComponent("UISprite"), child(ui, "Caption"):AddComponent("UISprite")
local tint = child(ui, "BuyButton"):AddComponent("UIButtonColorExt")
tint:set_tweenTargets({icon:get_gameObject(), caption:get_gameObject()})
tint:set_hover(Color.Color(1, 0.8, 0.2, 1))
tint:set_duration(0.5)
tint:OnHover(true)

-- Html text with a link, wrapped at 160 pixels.
local html = child(ui, "Notice"):AddComponent("NGUIHTML")
html:set_maxLineWidth(160)
html:set_target(html:get_transform())
html:set_html('Welcome back! Visit <a href="mall">the mall</a> for the spring sale.<br>Good luck &amp; have fun')
print(string.format("html: %d x %d pixels, %s", html:TotalWidth(), html:TotlaHeight(), html:get__html()))
local link = html:get_transform():Find("mall"):get_gameObject()
print(string.format("link %s at %s, %g wide, sends %s", link:get_name(), pos(link), link:get_transform():get_localScale().x,
      link:GetComponent("UIButtonMessage"):get_functionName()))

-- A scratch card 120 x 60: two strokes, how much is off, then shown whole.
local cover = child(ui, "Cover"):AddComponent("UITexture")
cover:SetDimensions(120, 60)
local card = ui:AddComponent("GuaGuaLe")
card:set_targetObj(cover:get_gameObject())
card:MaskAll()
card:PaintAt({x = -30, y = 0, z = 0}, {x = 24, y = 24}, false)
card:PaintAt({x = 30, y = 0, z = 0}, {x = 24, y = 24}, true)
print(string.format("scratch card: %.1f%% removed", card:get_removedRate() * 100))
card:ShowAll()
print(string.format("scratch card shown: %.1f%% removed", card:get_removedRate() * 100))

-- A frame sized to a box, an icon scaled into it, a badge at its top right.
local box = child(ui, "Box"):AddComponent("UISprite")
box:SetDimensions(300, 100)
box:get_transform():set_localPosition({x = 100, y = 50, z = 0})
local frame = child(ui, "Frame")
frame:AddComponent("UISprite")
local resized = frame:AddComponent("UIResizedSnap")
resized:set_container(box:get_gameObject())
local picture = child(ui, "Picture")
picture:AddComponent("UISprite"):SetDimensions(50, 20)
local scaled = picture:AddComponent("UIScaledSnap")
scaled:set_container(box:get_gameObject())
local badge = child(ui, "Badge")
badge:AddComponent("UISprite"):SetDimensions(20, 20)
local anchor = badge:AddComponent("UIBoundsAnchor")
anchor:set_container(box:get_gameObject())
anchor:set_side(4)
anchor:set_boundsPivot(2)
anchor:set_pixelOffset({x = -5, y = -5})

-- A character seen by the game camera, with HUD text and a name plate over it.
local camera = GameObject.GameObject("GameCamera"):AddComponent("Camera")
camera:get_transform():set_position({x = 0, y = 1, z = -10})
local hero = GameObject.GameObject("Hero")
hero:get_transform():set_position({x = 2, y = 0, z = 0})
HUDFollowTarget.set_gameCamera(camera)
HUDFollowTarget.set_uiCamera(GUIRoot.GetCamera())
local hud = child(ui, "HeroHud"):AddComponent("HUDFollowTarget")
child(hud, "Hp")
hud:set_target(hero:get_transform())
hud:set_offset({x = 0, y = 2, z = 0})
ECPateTextComponent.set_gameCamera(camera)
ECPateTextComponent.set_uiCamera(GUIRoot.GetCamera())
ECPateTextComponent.set_hudRoot(ui:get_transform())
local plate = GameObject.GameObject("HeroName")
plate:get_transform():set_parent(hero:get_transform())
local pate = plate:AddComponent("ECPateTextComponent")

-- A model in the UI through its own camera, with a particle widget beside it.
local modelWidget = child(ui, "ModelView"):AddComponent("UIModel")
modelWidget:SetDimensions(4, 6)
UIModel.set_uiCamera(GUIRoot.GetCamera())
local horse = GameObject.GameObject("Horse")
horse:get_transform():set_position({x = 100, y = 0, z = 0})
modelWidget:set_mModel(horse:get_transform())
modelWidget:set_mOffsetZ(-8)
modelWidget:set_mFov(40)
local sparkle = child(ui, "Sparkle"):AddComponent("UIParticle")
local fx = GameObject.GameObject("SparkleFx")
fx:AddComponent("MeshRenderer")
sparkle:set_mModel(fx:get_transform())
sparkle:set_alpha(0)

-- Events of an object's life and of a touched button, handed to Lua.
local events = {}
local watched = child(ui, "Watched")
watched:AddComponent("ECMonoEventBehavor"):SetCallBack(function(name) events[#events + 1] = name end)
local handler = ui:AddComponent("GUIMsgHandler")
local ok = child(ui, "OkButton")
local msg2fun = {OnClick = function(go) events[#events + 1] = "click " .. go:get_name() end}
handler:SetMsgTable(msg2fun, {[msg2fun.OnClick] = "OnClick"})
handler:Touch(ok)

-- The quit hint, and voice chat recording a second into a folder of its own.
local quit = child(ui, "QuitHint"):AddComponent("ShowQuitTips")
child(quit, "Text"):AddComponent("UILabel"):set_text("Press again to quit")
local scratch = os.tmpname()
os.remove(scratch)
local folder = scratch .. "-speech"
local speech = ui:AddComponent("SpeechChat")
local levels = 0
speech:SetLuaCallback({OnFactor = function(self, level) levels = levels + 1 end})
print("recording:", speech:StartRecording(folder .. "/hello.wav", false, 2, 8000))

local frames = 0
function tick(dt)
    frames = frames + 1
    if frames == 2 then
        local w = frame:GetComponent("UISprite")
        print(string.format("snaps: frame %d x %d at %s, picture scaled %g to %s, badge at %s", w:get_width(), w:get_height(),
              pos(frame), picture:get_transform():get_localScale().x, pos(picture), pos(badge)))
        watched:SetActive(false)
        ok:SendMessage("OnClick")
        quit:ShowQuitHint()
        print("quit hint shown:", quit:get_transform():GetChild(0):get_gameObject():get_activeSelf())
    elseif frames == 3 then
        local rect = modelWidget:get_modelCamera():get_rect()
        local cp = modelWidget:get_modelCamera():get_transform():get_position()
        print(string.format("hud over the hero at %s, name plate under %s at %s, visible %s", pos(hud:get_gameObject()),
              plate:get_transform():get_parent():get_name(), pos(plate), tostring(pate:get__isVisible())))
        print(string.format("model camera at (%g, %g, %g), fov %g, viewport %.3f x %.3f; sparkle shown %s", cp.x, cp.y, cp.z,
              modelWidget:get_modelCamera():get_fieldOfView(), rect.width, rect.height, tostring(fx:GetComponent("MeshRenderer"):get_enabled())))
        hero:get_transform():set_position({x = 0, y = 0, z = -20})
    elseif frames == 4 then
        print(string.format("hero behind the camera: hud shows %s, name plate visible %s", tostring(hud:get_transform():GetChild(0):get_gameObject():get_activeSelf()),
              tostring(pate:get__isVisible())))
    elseif frames == 40 then
        local c = icon:get_color()
        print(string.format("button hovered: icon faded to (%.2f, %.2f, %.2f), caption g %.2f", c:get_r(), c:get_g(), c:get_b(), caption:get_color():get_g()))
        print("events: " .. table.concat(events, ", "), "quit hint after 2/3 s:", quit:get_transform():GetChild(0):get_gameObject():get_activeSelf())
    elseif frames == 61 then
        local wav = speech:StopRecording(nil, 0.5)
        local size = #wav:get_bytes()
        print(string.format("recorded %d samples (%d bytes), %d level reports, saved %s", (size - 44) / 2, size, levels,
              tostring(SpeechChat.ReadFile(folder .. "/hello.wav") ~= nil)))
        print(string.format("playing %.2f s, first 200 ms: %d bytes", speech:PlayAudio(wav, 0), #SpeechChat.ReadSoundData(folder .. "/hello.wav", 200):get_bytes()))
        print("folder emptied:", SpeechChat.EmptyFolder(folder), SpeechChat.ReadFile(folder .. "/hello.wav"))
        Object.Destroy(ui)
    end
end
