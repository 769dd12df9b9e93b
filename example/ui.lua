-- Builds a small NGUI UI through the bindings (root, camera, panel, label, sprite with an atlas,
-- texture) and prints what it reads back. Nothing is drawn.

-- A UI root with its camera and panel, made by NGUITools for a "Window" object on layer 8.
local window = GameObject.GameObject("Window")
local panel = NGUITools.CreateUIEx2(window:get_transform(), false, 8)
local root = NGUITools.GetRoot(window):GetComponent("UIRoot")
root:set_scalingStyle(1)
root:set_manualHeight(1080)
print("root:", NGUITools.GetHierarchy(window), "active height", root:get_activeHeight(),
      "pixel size", root:get_pixelSizeAdjustment())
local uiCamera = UICamera.FindCameraForLayer(8)
print("event camera:", uiCamera:get_gameObject():get_name(), "sees layer 8:", NGUITools.FindCameraForLayer(8) ~= nil)

-- A clipped panel.
panel:set_depth(UIPanel.get_nextUnusedDepth())
panel:set_clipping(3)
panel:set_baseClipRegion({x = 0, y = 0, z = 400, w = 300})
print(string.format("panel: depth %d, %gx%g, clips %s", panel:get_depth(), panel:get_width(), panel:get_height(),
      tostring(panel:get_hasClipping())))

-- An atlas with two sprites, and a sliced sprite showing one of them.
local atlas = GameObject.GameObject("Atlas"):AddComponent("UIAtlas")
local frame, smile = UISpriteData.UISpriteData(), UISpriteData.UISpriteData()
frame:set_name("frame"); frame:SetRect(0, 0, 64, 64); frame:SetBorder(8, 8, 8, 8)
smile:set_name("smile"); smile:SetRect(64, 0, 18, 18); smile:SetPadding(1, 1, 1, 1)
atlas:set_spriteList({smile, frame})
atlas:SortAlphabetically()
local back = NGUITools.AddSprite(window, atlas, "frame")
back:SetDimensions(240, 160)
local border = back:get_border()
print(string.format("sprite: %s from %s, %dx%d, border %g, sliced %s, min width %d", back:get_spriteName(),
      atlas:get_spriteList()[1]:get_name() .. "/" .. atlas:get_spriteList()[2]:get_name(), back:get_width(),
      back:get_height(), border.x, tostring(back:get_type() == 1), back:get_minWidth()))

-- A bitmap font with glyphs for the capitals and a space, and a ":)" symbol from the atlas.
local font = GameObject.GameObject("Font"):AddComponent("UIFont")
local bm = font:get_bmFont()
bm:set_charSize(20)
for ch = 65, 90 do bm:GetGlyphEx(ch, true):set_advance(12) end
bm:GetGlyphEx(32, true):set_advance(6)
bm:GetGlyph(86):SetKerning(65, -3)
font:set_atlas(atlas)
font:AddSymbol(":)", "smile")
print("font:", bm:get_glyphCount(), "glyphs, kerning A>V", bm:GetGlyph(86):GetKerning(65),
      "symbol advance", font:MatchSymbol("HI :)", 3, 5):get_advance())

-- A label in that font, anchored inside the sprite; its text wraps to the width.
local title = GameObject.GameObject("Title")
title:get_transform():set_parent(window:get_transform())
NGUITools.SetLayer(title, 8)
local label = title:AddComponent("UILabel")
label:set_bitmapFont(font)
label:set_fontSize(20)
label:set_overflowMethod(3)
label:SetAnchor_3(back:get_gameObject(), 20, 20, -20, -20)
label:set_text("WELCOME BACK :) AVATAR")
label:set_color(Color.Color(1, 0.8, 0.2, 1))
local size = label:get_printedSize()
print("label:", (label:get_processedText():gsub("\n", " | ")))
print(string.format("label: %dx%d, printed %gx%g, colour %s", label:get_width(), label:get_height(), size.x, size.y,
      NGUIText.EncodeColor(label:get_color())))

-- A texture showing a quarter of its image, faded by the panel.
local texture = GameObject.GameObject("Picture")
NGUITools.SetLayer(texture, 8)
texture:get_transform():set_parent(window:get_transform())
texture = texture:AddComponent("UITexture")
texture:set_uvRect({x = 0.5, y = 0.5, width = 0.5, height = 0.5})
texture:SetDimensions(80, 80)
texture:get_transform():set_localPosition({x = 200, y = 0, z = 0})
panel:set_alpha(0.5)
texture:set_alpha(0.8)
print(string.format("texture: uv width %g, final alpha %.2f, visible in panel %s, depth %d",
      texture:get_uvRect().width, texture:CalculateFinalAlpha(Time.get_frameCount()),
      tostring(panel:IsVisibleWidget(texture)), texture:get_depth()))

-- A Unity-sprite widget beside it.
local icon = GameObject.GameObject("Icon"):AddComponent("UI2DSprite")
icon:set_border({x = 3, y = 3, z = 3, w = 3})
icon:set_type(1)
icon:set_width(4)
print("2D sprite: min width", icon:get_minWidth(), "width", icon:get_width(), "has sprite", icon:get_sprite2D() ~= nil)

-- Bounds of everything under the window, and the panel pulling it back inside its clip region.
local b = NGUIMath.CalculateRelativeWidgetBounds2t1b(window:get_transform(), window:get_transform(), false)
print(string.format("bounds: x %g..%g, y %g..%g", b:get_min().x, b:get_max().x, b:get_min().y, b:get_max().y))
panel:ConstrainTargetToBounds(window:get_transform(), true)
print("window moved to x =", window:get_transform():get_localPosition().x)
NGUITools.AddWidgetCollider(back:get_gameObject())
print("sprite has collider:", back:get_hasBoxCollider())

-- The placing scripts keep their settings.
local helpers = GameObject.GameObject("Helpers")
helpers:AddComponent("UIAnchor"):set_side(4)
helpers:AddComponent("UIStretch"):set_relativeSize({x = 0.5, y = 1})
helpers:AddComponent("UIFollowTarget"):set_target(window:get_transform())
helpers:AddComponent("UIViewport"):set_fullSize(2)
print("helpers:", helpers:GetComponent("UIAnchor"):get_side(), helpers:GetComponent("UIStretch"):get_relativeSize().x,
      helpers:GetComponent("UIFollowTarget"):get_target():get_name(), helpers:GetComponent("UIViewport"):get_fullSize(),
      helpers:AddComponent("UIOrthoCamera"):get_isnil(), helpers:AddComponent("UIWidgetContainer"):get_isnil())

-- Settings read line by line, key=value.
local reader = ByteReader.ByteReaderWithBytes("title=Main Menu\n# comment\nvolume=0.8\n")
while reader:get_canRead() do
    local k, v = string.match(reader:ReadLine(), "^([^=#]+)=(.*)$")
    if k then print("setting:", k, v) end
end

local frames = 0
function tick(dt)
    frames = frames + 1
    if frames == 30 then
        print(string.format("after %d frames: real time %.2f s", frames, RealTime.get_time()))
        Object.Destroy(NGUITools.GetRoot(window))
    end
end
