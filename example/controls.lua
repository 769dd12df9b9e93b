-- Drives NGUI's controls through the bindings (buttons, toggles, an input, a popup list, progress
-- and scroll bars, a scroll view with a grid, a table, centring, wrapping, dragging and dropping,
-- a tooltip, a text list) and prints what they did. Nothing is drawn.

local function v(p) return string.format("(%g, %g)", p.x, p.y) end
local function pos(go) return v(go:get_transform():get_localPosition()) end
local function child(parent, name, layer)
    local go = GameObject.GameObject(name)
    go:get_transform():set_parent(parent:get_transform())
    go:set_layer(layer or 8)
    return go
end

-- A UI root with its event camera, made by NGUITools for a "Controls" object on layer 8.
local controls = GameObject.GameObject("Controls")
local rootPanel = NGUITools.CreateUIEx2(controls:get_transform(), false, 8)

-- Buttons: a sprite with colour, scale, offset and rotation on hover, a message and an activator.
local button = child(controls, "OkButton")
local sprite = button:AddComponent("UISprite")
sprite:SetDimensions(120, 40)
local color = button:AddComponent("UIButtonColor")
color:set_hover(Color.Color(1, 0.5, 0, 1))
color:set_duration(0)
local scale = button:AddComponent("UIButtonScale")
scale:set_hover({x = 1.2, y = 1.2, z = 1})
scale:set_duration(0.25)
local offset = button:AddComponent("UIButtonOffset")
offset:set_hover({x = 0, y = 4, z = 0})
offset:set_duration(0)
local rotation = button:AddComponent("UIButtonRotation")
rotation:set_hover({x = 0, y = 0, z = 10})
rotation:set_duration(0)
local panelOfExtras = child(controls, "Extras")
local activate = button:AddComponent("UIButtonActivate")
activate:set_target(panelOfExtras)
activate:set_state(false)
local c = color:get_defaultColor()
print(string.format("button: default colour (%g, %g, %g), state %d, enabled %s", c:get_r(), c:get_g(), c:get_b(),
      color:get_state(), tostring(color:get_isEnabled())))
color:SetState(2, true)
print(string.format("button pressed: colour r = %g, state %d", sprite:get_color():get_r(), color:get_state()))
color:SetState(0, true)

-- An image button showing sprites of an atlas.
local atlas = controls:AddComponent("UIAtlas")
local list = {}
for i, name in ipairs({"btn", "btn_hover", "btn_down", "btn_off"}) do
    local sd = UISpriteData.UISpriteData()
    sd:set_name(name); sd:SetRect(0, 0, 60 + i * 10, 30)
    list[i] = sd
end
atlas:set_spriteList(list)
local imageGo = child(controls, "ImageButton")
local image = imageGo:AddComponent("UISprite")
image:set_atlas(atlas)
local imageButton = imageGo:AddComponent("UIImageButton")
imageButton:set_target(image)
imageButton:set_normalSprite("btn"); imageButton:set_hoverSprite("btn_hover")
imageButton:set_pressedSprite("btn_down"); imageButton:set_disabledSprite("btn_off")
imageButton:set_isEnabled(false)
print("image button disabled:", image:get_spriteName(), image:get_width())
imageButton:set_isEnabled(true)
print("image button enabled:", image:get_spriteName(), image:get_width())

-- Toggles: three radio buttons in group 1 and a check box, with a sprite showing the check.
local radios = {}
for i = 1, 3 do
    local go = child(controls, "Radio" .. i)
    radios[i] = go:AddComponent("UIToggle")
    radios[i]:set_group(1)
end
local boxGo = child(controls, "CheckBox")
local check = child(boxGo, "Check"):AddComponent("UISprite")
local box = boxGo:AddComponent("UIToggle")
box:set_activeSprite(check)
radios[1]:set_value(true)
radios[3]:set_value(true)
radios[3]:set_value(false)
boxGo:SendMessage("OnClick")
print(string.format("toggles: radios %s %s %s, active in group 1: %s, check box %s (check alpha %g), %d toggles",
      tostring(radios[1]:get_value()), tostring(radios[2]:get_value()), tostring(radios[3]:get_value()),
      UIToggle.GetActiveToggle(1):get_gameObject():get_name(), tostring(box:get_value()), check:get_alpha(),
      #UIToggle.get_list()))
boxGo:AddComponent("UIToggledObjects"):Toggle()
boxGo:AddComponent("UIToggledComponents"):Toggle()

-- An input field for a whole number, with a label, a limit and a saved slot.
local inputGo = child(controls, "Amount")
local inputLabel = child(inputGo, "Text"):AddComponent("UILabel")
local input = inputGo:AddComponent("UIInput")
input:set_label(inputLabel)
input:set_defaultText("Amount?")
input:UpdateLabel()
print("input empty shows:", inputLabel:get_text())
input:set_validation(1)
input:set_characterLimit(4)
input:set_value("12ab-345")
input:set_savedAs("controls.amount")
input:SaveValue()
input:set_value("")
input:LoadValue()
input:set_selected(true)
print("input:", input:get_value(), "label", inputLabel:get_text(), "selected", tostring(input:get_isSelected()),
      "focus on", UIInput.get_selection():get_gameObject():get_name(), "cursor", input:get_cursorPosition())
input:set_validation(5)
input:set_inputType(2)
print("name validation:", input:Validate("  jOHN  smith3 "), "password label:", (function() input:UpdateLabel() return inputLabel:get_text() end)())
input:RemoveFocus()

-- A popup list of three items.
local popupGo = child(controls, "Quality")
local popup = popupGo:AddComponent("UIPopupList")
popup:set_items({"Low", "Medium", "High"})
popup:set_value("Medium")
print("popup:", popup:get_value(), "index", popup:get_selectIndex(), "items", table.concat(popup:get_items(), "/"))
popup:set_selectIndex(2)
popupGo:SendMessage("OnClick")
print("popup:", popup:get_selection(), "index", popup:get_selectIndex(), "open", tostring(popup:get_isOpen()))
popup:Close()

-- A progress bar with a foreground sprite and five steps, and a scroll bar.
local barGo = child(controls, "Health")
local fill = child(barGo, "Fill"):AddComponent("UISprite")
fill:SetDimensions(200, 20)
local bar = barGo:AddComponent("UIProgressBar")
bar:set_foregroundWidget(fill)
bar:set_value(1.7)
local high = bar:get_value()
bar:set_numberOfSteps(5)
bar:set_value(0.33)
local region = fill:get_drawRegion()
print(string.format("progress: 1.7 -> %g, 0.33 in 5 steps -> %g, fill shows x %g..%g", high, bar:get_value(), region.x, region.z))
bar:set_numberOfSteps(0)
bar:AutoProgress(true, 0, 1, 0.5)

-- A scroll view: a clipped 200x100 panel holding a grid of six 80x80 items, with a scroll bar.
local viewGo = child(controls, "View")
local viewPanel = viewGo:AddComponent("UIPanel")
viewPanel:set_clipping(3)
viewPanel:set_baseClipRegion({x = 100, y = -50, z = 200, w = 100})
local view = viewGo:AddComponent("UIScrollView")
local gridGo = child(viewGo, "Grid")
local grid = gridGo:AddComponent("UIGrid")
grid:set_cellWidth(100)
grid:set_cellHeight(100)
for i = 1, 6 do
    local item = child(gridGo, "Item" .. i)
    local w = item:AddComponent("UISprite")
    w:SetDimensions(80, 80)
    w:set_pivot(0)
end
grid:set_maxPerLine(3)
grid:set_sorting(1)
grid:Reposition()
print("grid 3 a line:", pos(grid:GetChild(1):get_gameObject()), pos(grid:GetChild(3):get_gameObject()),
      pos(grid:GetChild(5):get_gameObject()), "count", grid:GetChildListCount())
grid:set_maxPerLine(0)
grid:Reposition()
local scrollGo = child(controls, "ScrollBar")
local scrollBar = scrollGo:AddComponent("UIScrollBar")
view:set_horizontalScrollBar(scrollBar)
view:ResetPosition()
print(string.format("scroll view: content %gx%g, should move sideways %s, bar size %.2f", view:get_bounds():get_size().x,
      view:get_bounds():get_size().y, tostring(view:get_shouldMoveHorizontally()), scrollBar:get_barSize()))
view:SetDragAmount(0.5, 0, true)
print("dragged half way: panel at", pos(viewGo), "clip offset", v(viewPanel:get_clipOffset()), "bar", scrollBar:get_scrollValue())
scrollBar:set_scrollValue(1)
print("scroll bar to the end: panel at", pos(viewGo))
view:MoveRelative({x = 500, y = 0, z = 0})
print("moved too far:", pos(viewGo), "restricted:", tostring(view:RestrictWithinBounds(true)), pos(viewGo))

-- Centring on the fifth item, by a spring over frames.
local center = gridGo:AddComponent("UICenterOnChild")
center:set_springStrength(20)
center:CenterOn(grid:GetChild(4))

-- A table of three labels in two columns, with padding.
local tableGo = child(controls, "Table")
local tbl = tableGo:AddComponent("UITable")
for i, size in ipairs({{60, 20}, {100, 30}, {40, 50}}) do
    local cell = child(tableGo, "Cell" .. i):AddComponent("UISprite")
    cell:SetDimensions(size[1], size[2])
end
tbl:set_columns(2)
tbl:set_padding({x = 5, y = 5})
tbl:Reposition()
local cells = tbl:get_children()
print("table:", #cells .. " cells", pos(cells[1]:get_gameObject()), pos(cells[2]:get_gameObject()), pos(cells[3]:get_gameObject()))

-- A button message: clicking "Refresh" asks the table, now in three columns, to lay out again.
local refresh = child(controls, "Refresh")
local message = refresh:AddComponent("UIButtonMessage")
message:set_target(tableGo)
message:set_functionName("Reposition")
tbl:set_columns(3)
refresh:SendMessage("OnClick")
print("message", message:get_functionName(), "to", message:get_target():get_name(), "-> cell 3 at", pos(cells[3]:get_gameObject()))

-- Drag and drop: an item dropped on a slot with a container goes into its grid.
local bag = child(controls, "Bag")
local bagGrid = bag:AddComponent("UIGrid")
bagGrid:set_cellWidth(50)
local slot = child(controls, "Slot")
slot:AddComponent("UIDragDropContainer"):set_reparentTarget(bag:get_transform())
child(controls, "DragLayer"):AddComponent("UIDragDropRoot")
local itemGo = child(controls, "Sword")
itemGo:AddComponent("UISprite")
local dd = itemGo:AddComponent("UIDragDropItem")
dd:set_restriction(1)
itemGo:SendMessage("OnDragStart")
print("dragging under", itemGo:get_transform():get_parent():get_name(), "(root " .. UIDragDropRoot.get_root():get_name() .. ")")
UICamera.set_hoveredObject(slot)
itemGo:SendMessage("OnDragEnd")
print("dropped into", itemGo:get_transform():get_parent():get_name(), "at", pos(itemGo), "items in bag", bagGrid:GetChildListCount())

-- A draggable camera kept within the widgets of the grid.
local camGo = GameObject.GameObject("MapCamera")
local cam = camGo:AddComponent("Camera")
cam:set_orthographic(true)
cam:set_orthographicSize(100)
local dragCam = camGo:AddComponent("UIDraggableCamera")
dragCam:set_rootForBounds(gridGo:get_transform())
dragCam:Drag({x = -3000, y = 0})
print("map camera dragged to", v(camGo:get_transform():get_position()), "kept in bounds:", tostring(dragCam:ConstrainToBounds(true)),
      v(camGo:get_transform():get_position()))
child(controls, "MapArea"):AddComponent("UIDragCamera"):set_draggableCamera(dragCam)
child(viewGo, "Handle"):AddComponent("UIDragScrollView"):set_scrollView(view)
child(controls, "Corner"):AddComponent("UIDragResize"):set_target(sprite)
child(controls, "Mover"):AddComponent("UIDragObject"):set_target(button:get_transform())

-- A key binding, a tooltip and a text list.
local keys = button:AddComponent("UIKeyBinding")
keys:set_keyCode(13)
local tipGo = child(controls, "Tooltip")
local tip = tipGo:AddComponent("UITooltip")
local tipLabel = child(tipGo, "Text"):AddComponent("UILabel")
tipLabel:set_overflowMethod(2)
tip:set_text(tipLabel)
UITooltip.ShowText("Saves the game")
print("tooltip:", tostring(UITooltip.get_isVisible()), tipLabel:get_text())
local logGo = child(controls, "Log")
local logLabel = logGo:AddComponent("UILabel")
logLabel:set_fontSize(20)
logLabel:SetDimensions(300, 60)
local log = logGo:AddComponent("UITextList")
log:set_textLabel(logLabel)
log:set_paragraphHistory(4)
for i = 1, 6 do log:Add("line " .. i) end
print("text list shows:", (logLabel:get_text():gsub("\n", " | ")))
log:set_scrollValue(1)
print("scrolled to the end:", (logLabel:get_text():gsub("\n", " | ")))
log:set_style(1)
log:set_scrollValue(0)
print("chat style, newest:", (logLabel:get_text():gsub("\n", " | ")))

-- An endless list of four items, wrapping round a vertical scroll view.
local feedGo = child(controls, "Feed")
local feedPanel = feedGo:AddComponent("UIPanel")
feedPanel:set_clipping(3)
feedPanel:set_baseClipRegion({x = 0, y = -50, z = 100, w = 100})
local feed = feedGo:AddComponent("UIScrollView")
feed:set_movement(1)
local wrapGo = child(feedGo, "Wrap")
for i = 1, 4 do child(wrapGo, "Row" .. i) end
local wrap = wrapGo:AddComponent("UIWrapContent")
wrap:set_itemSize(50)
wrap:SortAlphabetically()
feed:MoveRelative({x = 0, y = 120, z = 0})
wrap:WrapContent()
local rows = {}
for i = 1, 4 do
    local r = GameObject.Find("Controls/Feed/Wrap/Row" .. i)
    rows[i] = string.format("%s %g%s", "Row" .. i, wrapGo:get_transform():Find("Row" .. i):get_localPosition().y, r and "" or " (culled)")
end
print("wrapped rows:", table.concat(rows, ", "))

local frames = 0
UICamera.set_hoveredObject(button)
function tick(dt)
    frames = frames + 1
    if frames == 3 then
        local s, o = button:get_transform():get_localScale(), button:get_transform():get_localPosition()
        print(string.format("hovered: colour (%g, %g, %g), scale %.3f (growing), offset y %g, turned %g degrees, image %s",
              sprite:get_color():get_r(), sprite:get_color():get_g(), sprite:get_color():get_b(), s.x, o.y,
              button:get_transform():get_localEulerAngles().z, image:get_spriteName()))
    elseif frames == 30 then
        print(string.format("after 30 frames: scale %.2f, bar %.2f (running %s), centred on %s, view at %s, tooltip alpha %g",
              button:get_transform():get_localScale().x, bar:get_value(), tostring(bar:get_autoprogress()),
              center:get_centeredObject():get_name(), pos(viewGo), tipLabel:get_alpha()))
        UICamera.set_hoveredObject(nil)
        Object.Destroy(NGUITools.GetRoot(controls))
        Object.Destroy(camGo)
    end
end
