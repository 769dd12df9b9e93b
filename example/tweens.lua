-- Uses the NGUI tween and animation bindings: tweens of alpha, colour, size, position, rotation,
-- scale, a whole transform, a camera and a sound, their settings and controls, a play-tween menu, a
-- spring, a played animation, a sprite animation, animated values and a property binding. Every
-- value printed is reached over the frames (1/60 s each) from the values given here.
local fmt = string.format
local frames = 0

-- A panel with a box that fades and grows, and a lamp that turns red, over half a second
local panelGo = GameObject.GameObject("TwPanel")
panelGo:AddComponent("UIPanel")
local boxGo = GameObject.GameObject("TwBox")
boxGo:get_transform():set_parent(panelGo:get_transform())
local box = boxGo:AddComponent("UIWidget")
box:SetDimensions(100, 40)
local fade = TweenAlpha.Begin(boxGo, 0.5, 0.2)
local lampGo = GameObject.GameObject("TwLamp")
lampGo:get_transform():set_parent(panelGo:get_transform())
local lamp = lampGo:AddComponent("UIWidget")
TweenColor.Begin(lampGo, 0.5, Color.Color(1, 0, 0, 1))
local grow = TweenWidth.Begin(box, 0.5, 300)
local rise = TweenHeight.Begin(box, 0.5, 80)
print(fmt("begin: alpha %.1f -> %.1f over %.1f s (%.0f a second, direction %d), width %d -> %d",
    fade:get_from(), fade:get_to(), fade:get_duration(), fade:get_amountPerDelta(), fade:get_direction(),
    grow:get_from(), grow:get_to()))

-- Moves: a position, a rotation, a scale, and a whole transform from one marker to another
local ship = GameObject.GameObject("TwShip")
local move = TweenPosition.Begin(ship, 0.9, {x = 120, y = -60, z = 0})
local turn = TweenRotation.Begin(ship, 0.9, Quaternion.Euler({x = 0, y = 0, z = 90}))
local swell = TweenScale.Begin(ship, 0.9, {x = 2, y = 2, z = 1})
local a, b = GameObject.GameObject("TwA"), GameObject.GameObject("TwB")
a:get_transform():set_position({x = -10, y = 0, z = 0})
b:get_transform():set_position({x = 10, y = 20, z = 0})
b:get_transform():set_localScale({x = 3, y = 3, z = 3})
local drone = GameObject.GameObject("TwDrone")
TweenTransform.BeginEx(drone, 0.9, a:get_transform(), b:get_transform())

-- A camera zooming and a sound fading out, eased in and out
local camGo = GameObject.GameObject("TwCam")
local cam = camGo:AddComponent("Camera")
local zoom = TweenFOV.Begin(camGo, 0.9, 30)
zoom:set_method(3)
local size = TweenOrthoSize.Begin(camGo, 0.9, 10)
local voice = camGo:AddComponent("AudioSource")
voice:set_clip(Resources.Load("engine/beep"))
local hush = TweenVolume.Begin(camGo, 0.9, 0)
hush:set_method(1)

-- Tween controls: a delayed ping-pong, one played in reverse from its end, one sampled by hand
local blinkGo = GameObject.GameObject("TwBlink")
local blink = blinkGo:AddComponent("TweenAlpha")
blink:set_from(0)
blink:set_to(1)
blink:set_duration(0.25)
blink:set_delay(0.1)
blink:set_style(2)
blink:ResetToBeginning()
local back = TweenPosition.Begin(GameObject.GameObject("TwBack"), 0.5, {x = 50, y = 0, z = 0})
back:set_tweenFactor(1)
back:PlayReverse()
local hand = GameObject.GameObject("TwHand"):AddComponent("TweenScale")
hand:SetStartToCurrentValue()
hand:set_value({x = 3, y = 3, z = 3})
hand:SetEndToCurrentValue()
hand:set_method(5)
hand:Sample(0.5, false)
local hs = hand:get_value()
print(fmt("sampled: a bounce-out scale tween halfway is at %.3f", hs.x))

-- A menu opened by a click: its play tween plays the slide group, then hides the menu
local menu = GameObject.GameObject("TwMenu")
local slide = menu:AddComponent("TweenPosition")
slide:set_from({x = -200, y = 0, z = 0})
slide:set_to({x = 0, y = 0, z = 0})
slide:set_duration(0.4)
slide:set_tweenGroup(1)
slide:set_enabled(false)
local button = GameObject.GameObject("TwButton")
local play = button:AddComponent("UIPlayTween")
play:set_tweenTarget(menu)
play:set_tweenGroup(1)
play:set_resetOnPlay(true)
play:set_disableWhenFinished(1)
play:set_ifDisabledOnPlay(1)
UICamera.Notify(button, "OnClick", nil)

-- A spring pulling a card to a point
local card = GameObject.GameObject("TwCard")
local spring = SpringPosition.Begin(card, {x = 0, y = 100, z = 0}, 8)

-- A door animation played by a play-animation, and a chest opened through ActiveAnimation
local door = GameObject.GameObject("TwDoor")
local anim = door:AddComponent("Animation")
local clip = AnimationClip.AnimationClip()
clip:set_frameRate(30)
anim:AddClip_3(clip, "open", 0, 12)
local opener = door:AddComponent("UIPlayAnimation")
opener:set_target(anim)
opener:set_clipName("open")
opener:set_disableWhenFinished(1)
opener:Play(true)
local chest = GameObject.GameObject("TwChest"):AddComponent("Animation")
chest:AddClip_3(clip, "lid", 0, 6)
local lid = ActiveAnimation.Play(chest, "lid", 1)
print(fmt("animations: door open playing %s, lid playing %s", tostring(anim:IsPlaying("open")), tostring(lid:get_isPlaying())))

-- A runner whose sprite steps through the atlas frames "run1".."run4" at 10 frames a second, once
local runnerGo = GameObject.GameObject("TwRunner")
local atlas = runnerGo:AddComponent("UIAtlas")
local list = {}
for i = 1, 4 do
    local sd = UISpriteData.UISpriteData()
    sd:set_name("run" .. i)
    list[i] = sd
end
local idle = UISpriteData.UISpriteData()
idle:set_name("idle")
list[5] = idle
atlas:set_spriteList(list)
local runner = runnerGo:AddComponent("UISprite")
runner:set_atlas(atlas)
local steps = runnerGo:AddComponent("UISpriteAnimation")
steps:set_namePrefix("run")
steps:set_framesPerSecond(10)
steps:set_loop(false)
steps:RebuildSpriteList()
steps:Reset()
runnerGo:AddComponent("UI2DSpriteAnimation")
print(fmt("sprite animation: %d frames from %q, playing %s", steps:get_frames(), runner:get_spriteName(), tostring(steps:get_isPlaying())))

-- Animated values: an alpha and a colour handed to a widget each frame
local glowGo = GameObject.GameObject("TwGlow")
local glow = glowGo:AddComponent("UIWidget")
glowGo:AddComponent("AnimatedAlpha"):set_alpha(0.4)
glowGo:AddComponent("AnimatedColor"):set_color(Color.Color(0, 1, 0, 0.4))

-- A binding that copies the lamp's colour to a label's every frame, and what its references tell
local labelGo = GameObject.GameObject("TwLabel")
local label = labelGo:AddComponent("UIWidget")
local binding = labelGo:AddComponent("PropertyBinding")
binding:get_source():Set(lamp, "color")
binding:get_target():Set(label, "color")
local ref = binding:get_target()
local colorType = ref:GetPropertyType()
print(fmt("property reference: %s.%s valid %s, a colour fits %s, a widget fits %s", ref:get_target():get_name(), ref:get_name(),
    tostring(ref:get_isValid()), tostring(PropertyReference.Convert(colorType, colorType)),
    tostring(PropertyReference.Convert_2(box, colorType))))

-- A click sound
local clickGo = GameObject.GameObject("TwClick")
local sound = clickGo:AddComponent("UIPlaySound")
sound:set_audioClip(Resources.Load("engine/beep"))
sound:set_volume(0.5)
UICamera.Notify(clickGo, "OnClick", nil)
local ui = GameObject.Find("NGUI Sound"):GetComponent("AudioSource")
print(fmt("click sound: %q at volume %.1f, playing %s", sound:get_audioClip():get_name(), sound:get_volume(), tostring(ui:get_isPlaying())))

function tick(dt)
    frames = frames + 1
    local t = (frames - 2) / 60 -- the tweens begun above have had frames - 2 frames by now
    if frames == 17 then
        local c = lamp:get_color()
        print(fmt("after %.2f s: box alpha %.2f, size %dx%d; lamp (%.2f, %.2f, %.2f), label green %.2f; blink %.2f; reversed x %.1f",
            t, box:get_alpha(), box:get_width(), box:get_height(), c:get_r(), c:get_g(), c:get_b(), label:get_color():get_g(),
            blink:get_value(), back:get_value().x))
        print(fmt("after %.2f s: menu at x %.0f; door playing %s; runner on %q; glow alpha %.1f, green %.1f",
            t, menu:get_transform():get_localPosition().x, tostring(anim:IsPlaying("open")), runner:get_spriteName(),
            glow:get_alpha(), glow:get_color():get_g()))
    elseif frames == 32 then
        print(fmt("after %.2f s: box alpha %.2f (tween enabled %s), width %d; blink %.2f going %d; menu active %s; door active %s; lid playing %s",
            t, box:get_alpha(), tostring(fade:get_enabled()), box:get_width(), blink:get_value(), blink:get_direction(),
            tostring(menu:get_activeSelf()), tostring(door:get_activeSelf()), tostring(lid:get_isPlaying())))
        fade:PlayReverse()
        play:Play(false)
    elseif frames == 47 then
        local pos = ship:get_transform():get_localPosition()
        print(fmt("after %.2f s: box alpha back to %.2f; menu active %s at x %.0f; ship at (%.0f, %.0f) turned %.1f deg scaled %.2f",
            t, box:get_alpha(), tostring(menu:get_activeSelf()), menu:get_transform():get_localPosition().x, pos.x, pos.y,
            turn:get_value():get_eulerAngles().z, swell:get_value().x))
    elseif frames == 60 then
        local p, s = drone:get_transform():get_position(), drone:get_transform():get_localScale()
        print(fmt("after %.2f s: drone at (%.0f, %.0f) scale %.0f; fov %.1f, ortho %.1f, volume %.2f; card at y %.2f; runner on %q, playing %s",
            t, p.x, p.y, s.x, cam:get_fieldOfView(), cam:get_orthographicSize(), voice:get_volume(),
            card:get_transform():get_localPosition().y, runner:get_spriteName(), tostring(steps:get_isPlaying())))
        Object.Destroy(fade)
        local ok, err = pcall(function() return fade:get_value() end)
        print(fmt("a destroyed tween: call failed %s (%s)", tostring(not ok), tostring(err):match("nullobj call") or err))
    end
end
