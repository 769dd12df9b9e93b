/*
 * Drives NGUI controls from Lua scripts through LuaRun.Script and compares their printed lines. It
 * covers button tints, scales, messages and activation; toggle groups and UI camera raycasts;
 * input validation, saved values and popup lists. It also covers progress bars, scroll views and
 * bars, grids, tables, centring on a child, drag and drop into containers, and a draggable camera
 * kept in bounds. Scripts that need frames to pass define a global tick that counts calls, then
 * checks and cleans up on the last frame given to LuaRun.Script.
 */
using Xunit;

/// <summary>NGUI controls through the start: buttons, toggles, input, lists, bars, scrolling, layout and drag.</summary>
public class NguiControlTests
{
    [Fact]
    public void ButtonsReactToHoverAndClicksAndTogglesKeepTheirGroup()
    {
        // Clicking the button sends OnClick to the second radio through UIButtonMessage, which
        // turns the first radio off because both are in group 7. UIButtonActivate with state false
        // deactivates NcExtra. As the group's only active toggle, the second radio ignores
        // set_value(false).
        var lines = LuaRun.Script(LuaRun.Child + @"
            local ui = GameObject.GameObject('NcButtons')
            NGUITools.CreateUIEx2(ui:get_transform(), false, 8)
            local button = child(ui, 'NcOk')
            local sprite = button:AddComponent('UISprite')
            local color = button:AddComponent('UIButtonColor')
            color:set_hover(Color.Color(1, 0.5, 0, 1))
            color:set_duration(0)
            local scale = button:AddComponent('UIButtonScale')
            scale:set_hover({x = 2, y = 2, z = 1})
            scale:set_duration(0)
            local radios = {}
            for i = 1, 2 do radios[i] = child(ui, 'NcRadio' .. i):AddComponent('UIToggle'); radios[i]:set_group(7) end
            radios[1]:set_onChange({7})
            radios[1]:set_value(true)
            local message = button:AddComponent('UIButtonMessage')
            message:set_target(radios[2]:get_gameObject())
            message:set_functionName('OnClick')
            local extra = child(ui, 'NcExtra')
            local activate = button:AddComponent('UIButtonActivate')
            activate:set_target(extra)
            activate:set_state(false)
            button:SendMessage('OnClick')
            radios[2]:set_value(false)
            print(radios[1]:get_value(), radios[2]:get_value(), UIToggle.GetActiveToggle(7):get_gameObject():get_name(), extra:get_activeSelf())
            color:SetState(2, true)
            print(color:get_state(), sprite:get_color():get_r())
            color:SetState(0, true)
            NGUITools.AddWidgetCollider(button)
            button:set_layer(8)
            -- a ray through the screen's centre meets the button in the UI's plane and in front of it
            local centre = {x = 640, y = 360, z = 0}
            local inPlane = UICamera.Raycast(centre)
            button:get_transform():set_localPosition({x = 0, y = 0, z = 5})
            print(sprite:get_color():get_r(), inPlane, UICamera.Raycast(centre), UICamera.get_hoveredObject():get_name())
            button:get_transform():set_localPosition({x = 0, y = 0, z = 0})
            UICamera.set_hoveredObject(button)
            local frames = 0
            function tick()
                frames = frames + 1
                if frames ~= 3 then return end
                local c = sprite:get_color()
                print(c:get_g(), button:get_transform():get_localScale().x)
                UICamera.set_hoveredObject(nil)
                Object.Destroy(NGUITools.GetRoot(ui))
            end", 3);
        // State 2 tints the sprite's red to 0.72, and state 0 restores 1. The ray through the
        // centre hits the button on layer 8 both at z 0 and at z 5, and marks it hovered. With the
        // button hovered, three frames reach the hover colour's green of 0.5 and the hover scale
        // of 2.
        Assert.Equal(new[] { "false\ttrue\tNcRadio2\tfalse", "2\t0.72000002861023", "1\ttrue\ttrue\tNcOk", "0.5\t2" }, lines);
    }

    [Fact]
    public void InputsValidateAndKeepTheirValueAndPopupListsSelectItems()
    {
        // Validation 1 with a limit of 4 turns '12ab-345' into 1234. SaveValue stores it under
        // NcAmount, and LoadValue brings it back after the value is cleared, with the cursor at
        // its end. Validation 5 turns ' jOHN  smith3' into 'John Smith'.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local go = GameObject.GameObject('NcInput')
            local label = child(go, 'NcText'):AddComponent('UILabel')
            local input = go:AddComponent('UIInput')
            input:set_label(label)
            input:set_defaultText('Amount?')
            input:UpdateLabel()
            local empty = label:get_text()
            input:set_validation(1)
            input:set_characterLimit(4)
            input:set_value('12ab-345')
            input:set_savedAs('NcAmount')
            input:SaveValue()
            input:set_value('')
            input:LoadValue()
            input:set_validation(5)
            print(empty, input:get_value(), label:get_text(), input:get_cursorPosition(), input:Validate(' jOHN  smith3'))
            local popup = go:AddComponent('UIPopupList')
            popup:set_items({'Low', 'Medium', 'High'})
            popup:set_value('Medium')
            local index = popup:get_selectIndex()
            popup:set_selectIndex(2)
            go:SendMessage('OnClick')
            print(index, popup:get_value(), popup:get_isOpen(), #popup:get_items())
            Object.Destroy(go)");
        // Popup indices count from 0, so Medium is 1 and index 2 selects High; a click on the
        // object opens the list.
        Assert.Equal(new[] { "Amount?\t1234\t1234\t4\tJohn Smith", "1\tHigh\ttrue\t3" }, lines);
    }

    [Fact]
    public void BarsClampAndStepAndScrollViewsMoveTheirPanel()
    {
        // The bar clamps 1.7 to 1. With 5 steps the values are 0, 0.25, 0.5, 0.75 and 1, so 0.33
        // snaps to 0.25, and the fill's draw region follows. The clip region is 200 wide around x
        // 100, and the content is 600 wide around x 300. Dragging halfway through the 400 of
        // travel moves the view to -200 (clip offset 200), and the bar's size is 200 / 600, one
        // third.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local root = GameObject.GameObject('NcBars')
            local fill = child(root, 'NcFill'):AddComponent('UISprite')
            local bar = root:AddComponent('UIProgressBar')
            bar:set_foregroundWidget(fill)
            bar:set_value(1.7)
            local high = bar:get_value()
            bar:set_numberOfSteps(5)
            bar:set_value(0.33)
            print(high, bar:get_value(), fill:get_drawRegion().z)
            local viewGo = child(root, 'NcView')
            local panel = viewGo:AddComponent('UIPanel')
            panel:set_clipping(3)
            panel:set_baseClipRegion({x = 100, y = 0, z = 200, w = 100})
            local view = viewGo:AddComponent('UIScrollView')
            local content = child(viewGo, 'NcContent'):AddComponent('UISprite')
            content:SetDimensions(600, 100)
            content:get_transform():set_localPosition({x = 300, y = 0, z = 0})
            local sb = child(root, 'NcScroll'):AddComponent('UIScrollBar')
            view:set_horizontalScrollBar(sb)
            view:SetDragAmount(0.5, 0, true)
            print(pos(viewGo), panel:get_clipOffset().x, sb:get_scrollValue(), sb:get_barSize())
            sb:set_scrollValue(1)
            local atEnd = pos(viewGo) .. ' ' .. sb:get_value()
            view:MoveRelative({x = 500, y = 0, z = 0})
            print(atEnd, view:RestrictWithinBounds(true), pos(viewGo), view:get_shouldMoveVertically())
            bar:set_numberOfSteps(0)
            bar:AutoProgress(true, 0, 1, 0.1)
            local frames = 0
            function tick()
                frames = frames + 1
                if frames ~= 10 then return end
                print(bar:get_value(), bar:get_autoprogress())
                Object.Destroy(root)
            end", 10);
        // Scroll value 1 moves the view to the far end, -400. Moving 500 further overshoots to
        // 100, and RestrictWithinBounds pulls it back to 0 and returns true. The content is no
        // taller than the 100-high clip, so vertical movement is off. After 10 frames, auto
        // progress has reached 1 and switched itself off.
        Assert.Equal(new[] { "1\t0.25\t0.25", "-200,0\t200\t0.5\t0.33333334326744", "-400,0 1\ttrue\t0,0\tfalse", "1\tfalse" }, lines);
    }

    [Fact]
    public void GridsAndTablesPlaceTheirChildrenAndTheViewCentresOnAChild()
    {
        // Cells are 50 by 40 with two per line, so child 1 sits at 50,0 and child 4, the fifth,
        // starts the third row at 0,-80. Each table column is as wide as its widest cell plus 5
        // padding on each side: the first spans 60 + 10 = 70, so the second cell's centre is at 70
        // + 5 + 50 = 125. Rows work the same way: the first is 30 + 10 = 40 high, so the third
        // cell's centre is at -(40 + 5 + 25) = -70.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local root = GameObject.GameObject('NcLayout')
            local viewGo = child(root, 'NcView')
            local panel = viewGo:AddComponent('UIPanel')
            panel:set_clipping(3)
            panel:set_baseClipRegion({x = 0, y = 0, z = 100, w = 100})
            viewGo:AddComponent('UIScrollView')
            local gridGo = child(viewGo, 'NcGrid')
            local grid = gridGo:AddComponent('UIGrid')
            for i = 1, 5 do child(gridGo, 'NcItem' .. i) end
            grid:set_cellWidth(50)
            grid:set_cellHeight(40)
            grid:set_maxPerLine(2)
            grid:Reposition()
            print(pos(grid:GetChild(1):get_gameObject()), pos(grid:GetChild(4):get_gameObject()), grid:GetChildListCount())
            local tableGo = child(root, 'NcTable')
            local tbl = tableGo:AddComponent('UITable')
            for i, size in ipairs({{60, 20}, {100, 30}, {40, 50}}) do child(tableGo, 'NcCell' .. i):AddComponent('UISprite'):SetDimensions(size[1], size[2]) end
            tbl:set_columns(2)
            tbl:set_padding({x = 5, y = 5})
            tbl:Reposition()
            local cells = tbl:get_children()
            print(pos(cells[1]:get_gameObject()), pos(cells[2]:get_gameObject()), pos(cells[3]:get_gameObject()))
            local center = gridGo:AddComponent('UICenterOnChild')
            center:set_springStrength(30)
            center:CenterOn(grid:GetChild(1))
            local frames = 0
            function tick()
                frames = frames + 1
                if frames ~= 30 then return end
                print(center:get_centeredObject():get_name(), pos(viewGo), panel:get_clipOffset().x)
                Object.Destroy(root)
            end", 30);
        // Centring on NcItem2, at x 50, springs the view to -50 with a clip offset of 50 within
        // the 30 frames.
        Assert.Equal(new[] { "50,0\t0,-80\t5", "35,-15\t125,-20\t25,-70", "NcItem2\t-50,0\t50" }, lines);
    }

    [Fact]
    public void DraggedItemsDropIntoContainersAndCamerasStayInBounds()
    {
        // Drag start lifts the sword under the object holding UIDragDropRoot. Dropping it with the
        // slot hovered reparents it into the bag, whose grid puts it in the second cell at 50,0,
        // after the potion. The shield, with cloneOnDrag, stays under NcDrag and drops a copy into
        // the bag, making three children there. Dragging it again with nothing hovered adds no
        // child, and the shield keeps 7,8.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local root = GameObject.GameObject('NcDrag')
            local bag = child(root, 'NcBag')
            bag:AddComponent('UIGrid'):set_cellWidth(50)
            child(bag, 'NcPotion')
            local slot = child(root, 'NcSlot')
            slot:AddComponent('UIDragDropContainer'):set_reparentTarget(bag:get_transform())
            child(root, 'NcDragLayer'):AddComponent('UIDragDropRoot')
            local sword = child(root, 'NcSword')
            sword:AddComponent('UIDragDropItem')
            local shield = child(root, 'NcShield')
            shield:get_transform():set_localPosition({x = 7, y = 8, z = 0})
            shield:AddComponent('UIDragDropItem'):set_cloneOnDrag(true)
            sword:SendMessage('OnDragStart')
            local lifted = sword:get_transform():get_parent():get_name()
            UICamera.set_hoveredObject(slot)
            sword:SendMessage('OnDragEnd')
            shield:SendMessage('OnDragStart')
            shield:SendMessage('OnDragEnd')
            print(lifted, sword:get_transform():get_parent():get_name(), pos(sword), bag:get_transform():get_childCount(), shield:get_transform():get_parent():get_name())
            UICamera.set_hoveredObject(nil)
            shield:SendMessage('OnDragStart')
            shield:SendMessage('OnDragEnd')
            print(bag:get_transform():get_childCount(), pos(shield))
            child(root, 'NcWall'):AddComponent('UISprite'):SetDimensions(1000, 400)
            local cam = GameObject.GameObject('NcCam')
            cam:AddComponent('Camera'):set_orthographicSize(100)
            cam:GetComponent('Camera'):set_orthographic(true)
            local dc = cam:AddComponent('UIDraggableCamera')
            dc:set_rootForBounds(root:get_transform())
            dc:Drag({x = -3600, y = 0})
            local x = cam:get_transform():get_position().x
            print(string.format('%g %s %g', x, tostring(dc:ConstrainToBounds(true)), cam:get_transform():get_position().x))
            Object.Destroy(cam)
            Object.Destroy(root)");
        // Dragging the camera far to the side leaves it at x 1000. ConstrainToBounds then returns
        // true and pulls it back to 322.222, inside the bounds of the 1000-wide wall.
        Assert.Equal(new[] { "NcDragLayer\tNcBag\t50,0\t3\tNcDrag", "3\t7,8", "1000 true 322.222" }, lines);
    }

    [Fact]
    public void CallsOnMissingOrWrongObjectsRaiseLuaErrors()
    {
        // Members called on a component of another type, on nil or on an object already destroyed
        // all give nullobj call. get_isnil reports the destroyed toggle, and the static lookups
        // return nil when nothing matches.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('NcDoomed')
            local bar = go:AddComponent('UIProgressBar')
            local view = go:AddComponent('UIScrollView')
            local toggle = go:AddComponent('UIToggle')
            local function err(f, ...) local ok, e = pcall(f, ...) return tostring(ok) .. ' ' .. string.match(e, '^[^\n]*') end
            print(err(UIScrollBar.get_barSize, bar), err(UIToggle.get_value, bar), err(UIGrid.Reposition, nil), err(SpringPanel.get_target, toggle))
            Object.Destroy(go)
            print(err(view.SetDragAmount, view, 0, 0, false), err(bar.set_value, bar, 1), toggle:get_isnil(), UIToggle.GetActiveToggle(99), UIInput.get_selection())");
        Assert.Equal(new[] { "false nullobj call\tfalse nullobj call\tfalse nullobj call\tfalse nullobj call", "false nullobj call\tfalse nullobj call\ttrue\tnil\tnil" }, lines);
    }
}
