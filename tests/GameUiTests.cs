/*
 * Runs UI components and the html text control through LuaRun.Script and compares what the scripts
 * print. It covers list and grid layout, toggle groups and button tints, html sizing and link
 * objects, the scratch card's mask, speech recording with its file helpers, event callbacks into
 * Lua, and the errors raised for bad arguments or destroyed objects. Most scripts prepend
 * LuaRun.Child for the child and pos helpers and destroy their root object at the end. The speech
 * script spans 32 frames and makes its checks from the global tick function.
 */
using System.IO;
using Xunit;

/// <summary>The game's UI components and html text through the start.</summary>
public class GameUiTests
{
    [Fact]
    public void ListAndGridPlaceTheirItems()
    {
        // Five items of 100 by 40 are laid out in two columns with padding 10, 5. Item 1 sits at
        // its centre, 50,-20; item 2 is one width plus padding to the right, at 160,-20. Item 5 is
        // two rows down at -20 - 2 × (40 + 5) = -110, and it is named 4, counting from 0.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local ui = GameObject.GameObject('GuLists')
            local list = child(ui, 'GuList'):AddComponent('UIList')
            local item = child(list, 'GuItem')
            item:AddComponent('UISprite'):SetDimensions(100, 40)
            item:SetActive(false)
            list:set_template(item)
            list:set_columns(2)
            list:set_padding({x = 10, y = 5})
            list:set_itemCount(5)
            list:Resize()
            local items = list:get_children()
            print(#items, items[5]:get_name(), pos(items[1]), pos(items[2]), pos(items[5]))
            list:set_itemCount(2)
            list:Resize()
            local grid = child(ui, 'GuGrid'):AddComponent('UIBetterGrid')
            for i = 1, 3 do
                local it = GameObject.GameObject('GuCell' .. i)
                it:AddComponent('UISprite'):SetDimensions(50, 30)
                grid:AddChild(it:get_transform(), i == 3)
            end
            grid:RemoveAt(1)
            print(#list:get_children(), grid:GetChildListCount(), grid:GetChild(0):get_name(), pos(grid:GetChild(1):get_gameObject()), GameObject.Find('GuCell1'))
            Object.Destroy(ui)");
        // Lowering itemCount to 2 and resizing leaves two children. Passing true for the third
        // grid cell puts it first, so RemoveAt(1) takes GuCell1, which is then gone from the
        // scene, and GuCell2 moves up to 0,-30 under GuCell3.
        Assert.Equal(new[] { "5\t4\t50,-20\t160,-20\t50,-110", "2\t2\tGuCell3\t0,-30\tnil" }, lines);
    }

    [Fact]
    public void ToggleAndButtonExtensionsKeepTheirState()
    {
        // Both toggles share group 31, so clicking the second turns the first off, and
        // set_value(false) on the group's only active toggle is ignored. An inactive sprite shows
        // (alpha 1) only while its toggle is off. With duration 0 the button tints apply at once:
        // pressing sets green to 0 on both targets, and releasing while still hovered gives 0.88.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local ui = GameObject.GameObject('GuToggles')
            local t = {}
            for i = 1, 2 do
                t[i] = child(ui, 'GuToggle' .. i):AddComponent('UIToggleEx')
                t[i]:set_group(31)
                t[i]:set_inactiveSprite(child(t[i], 'GuOff' .. i):AddComponent('UISprite'))
            end
            t[1]:set_value(true)
            t[2]:get_gameObject():SendMessage('OnClick')
            t[2]:set_value(false)
            print(t[1]:get_value(), t[2]:get_value(), UIToggleEx.GetActiveToggle(31):get_gameObject():get_name(), t[1]:get_inactiveSprite():get_alpha(), t[2]:get_inactiveSprite():get_alpha())
            local a, b = child(ui, 'GuA'):AddComponent('UISprite'), child(ui, 'GuB'):AddComponent('UISprite')
            local ext = child(ui, 'GuButton'):AddComponent('UIButtonColorExt')
            ext:set_tweenTargets({a:get_gameObject(), b:get_gameObject()})
            ext:set_pressed(Color.Color(1, 0, 0, 1))
            ext:set_duration(0)
            ext:OnHover(true)
            ext:OnPress(true)
            print(a:get_color():get_g(), b:get_color():get_g(), ext:get_defaultColor():get_g())
            ext:OnPress(false)
            print(a:get_color():get_g(), string.format('%.2f', b:get_color():get_b()))
            Object.Destroy(ui)");
        Assert.Equal(new[] { "false\ttrue\tGuToggle2\t1\t0", "0\t0\t1", "0.87999999523163\t0.88" }, lines);
    }

    [Fact]
    public void HtmlTextKeepsItsSizesAndMakesItsLinkObjects()
    {
        // The html is laid out within a width of 120. The link becomes a child object named after
        // its href, with a BoxCollider and a UIButtonMessage that calls OnHtmlLink on the html
        // object. A single line is 16 high, as the forced text shows afterwards, so the height of
        // 48 is three lines.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local ui = GameObject.GameObject('GuHtml')
            local html = ui:AddComponent('NGUIHTML')
            html:set_maxLineWidth(120)
            html:set_html('Hello <a href=""shop"">the shop</a> now<br>bye &amp; more')
            print(html:TotalWidth(), html:TotlaHeight(), html:get_width())
            local link = ui:get_transform():Find('shop'):get_gameObject()
            local message = link:GetComponent('UIButtonMessage')
            print(pos(link), link:GetComponent('BoxCollider') ~= nil, message:get_functionName(), message:get_target():get_name())
            html:ForceHtmlText('<a href=""shop"">shop</a> again')
            print(ui:get_transform():get_childCount(), pos(link), html:TotalWidth(), html:TotlaHeight())
            Object.Destroy(ui)");
        Assert.Equal(new[] { "112\t48\t112", "80,-8\ttrue\tOnHtmlLink\tGuHtml", "3\t16,-8\t80\t16" }, lines);
    }

    [Fact]
    public void ScratchCardMasksRevealsAndReportsWhatWasRemoved()
    {
        // The cover is 100 by 50, and the card's mask texture matches its width. Painting the same
        // spot twice leaves the removed rate unchanged, so the rate counts cleared pixels, not
        // strokes; 0.0632 of the 5000 pixels is 316.
        var lines = LuaRun.Script(LuaRun.Child + @"
            local ui = GameObject.GameObject('GuCard')
            local cover = child(ui, 'GuCover'):AddComponent('UITexture')
            cover:SetDimensions(100, 50)
            local card = ui:AddComponent('GuaGuaLe')
            card:set_targetObj(cover:get_gameObject())
            card:MaskAll()
            card:PaintAt({x = 0, y = 0, z = 0}, {x = 20, y = 20}, true)
            local first = card:get_removedRate()
            card:PaintAt({x = 0, y = 0, z = 0}, {x = 20, y = 20}, true)
            print(first, card:get_removedRate() == first, cover:get_mainTexture():get_width())
            card:ShowAll()
            print(card:get_removedRate())
            card:MaskAll()
            card:PaintAt({x = 100, y = 0, z = 0}, {x = 20, y = 20}, true)
            print(card:get_removedRate())
            Object.Destroy(ui)");
        // ShowAll clears the whole mask, giving rate 1, while a brush at x = 100 clears none of
        // the freshly masked cover.
        Assert.Equal(new[] { "0.063199996948242\ttrue\t100", "1", "0" }, lines);
    }

    [Fact]
    public void SpeechRecordsPlaysAndItsFileHelpersReadAndWriteFiles()
    {
        string dir = Path.Combine(Path.GetTempPath(), "GuSpeech" + System.Guid.NewGuid().ToString("N"));
        // WriteFile creates the missing subfolder a by itself. The script runs for 32 frames, and
        // tick stops the recording on frame 31. The first StartRecording succeeds; the second,
        // made while recording, returns false.
        var lines = LuaRun.Script(@"
            local dir = '" + dir + @"'
            local go = GameObject.GameObject('GuSpeech')
            local speech = go:AddComponent('SpeechChat')
            print(SpeechChat.WriteFile('hello', dir .. '/a/b.bin'), #SpeechChat.ReadFile(dir .. '/a/b.bin'):get_bytes(), SpeechChat.ReadFile(dir .. '/none'))
            local heard = {}
            speech:SetLuaCallback({OnFactor = function(self, v) heard[#heard + 1] = v end})
            print(speech:StartRecording(dir .. '/rec.wav', false, 2, 8000), speech:StartRecording('again', false, 1, 8000))
            local frames = 0
            function tick(dt)
                frames = frames + 1
                if frames ~= 31 then return end
                local wav = speech:StopRecording(nil, 0.25)
                local bytes = #wav:get_bytes()
                print(math.floor((bytes - 44) / 200 + 0.5), #SpeechChat.ReadFile(dir .. '/rec.wav'):get_bytes() == bytes, #heard > 0, speech:GetVolume(dir .. '/rec.wav'))
                print(string.format('%.2f', speech:PlayAudio(wav, 0)), go:GetComponent('AudioSource'):get_isPlaying())
                speech:StopAudio()
                print(go:GetComponent('AudioSource'):get_isPlaying(), #SpeechChat.ReadSoundData(dir .. '/rec.wav', 100):get_bytes())
                print(SpeechChat.EmptyFolder(dir), SpeechChat.ReadFile(dir .. '/rec.wav'), SpeechChat.EmptyFolder(dir .. '/gone'))
                Object.Destroy(go)
            end", 32);
        // The folder is deleted before the asserts run, so a failing check does not leave it
        // behind.
        Directory.Delete(dir, true);
        // The recorded size is checked as (bytes - 44) / 200, rounded, which should be 20. The
        // returned wav must match the written file and the OnFactor callback must have fired.
        // PlayAudio reports 0.25 s, StopAudio stops the AudioSource, and EmptyFolder returns false
        // for a folder that does not exist.
        Assert.Equal(new[] { "true\t5\tnil", "true\tfalse", "20\ttrue\ttrue\t0", "0.25\ttrue", "false\t1644", "true\tnil\tfalse" }, lines);
    }

    [Fact]
    public void EventComponentsCallBackTheLuaFunctionsTheyAreGiven()
    {
        // ECMonoEventBehavor reports OnDisable, OnEnable and OnDestroy, each with the object's
        // name. GUIMsgHandler's second table maps each function back to its message name. Touch
        // routes the button's messages to those functions, and OnDrop also gets the dropped
        // object. After UnTouch the click finds no receiver, which option 1, DontRequireReceiver,
        // lets pass silently.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('GuEvents')
            local seen = {}
            go:AddComponent('ECMonoEventBehavor'):SetCallBack(function(name, obj) seen[#seen + 1] = name .. ':' .. obj:get_name() end)
            go:SetActive(false)
            go:SetActive(true)
            local handler = go:AddComponent('GUIMsgHandler')
            local button = GameObject.GameObject('GuEvButton')
            local msg2fun = {OnClick = function(obj) seen[#seen + 1] = 'click:' .. obj:get_name() end,
                             OnDrop = function(obj, dropped) seen[#seen + 1] = 'drop:' .. dropped:get_name() end}
            handler:SetMsgTable(msg2fun, {[msg2fun.OnClick] = 'OnClick', [msg2fun.OnDrop] = 'OnDrop'})
            handler:Touch(button)
            button:SendMessage('OnClick')
            button:SendMessage('OnDrop', go)
            handler:UnTouch(button)
            button:SendMessage('OnClick', nil, 1)
            Object.Destroy(go)
            Object.Destroy(button)
            print(table.concat(seen, ' '))");
        Assert.Equal(new[] { "OnDisable:GuEvents OnEnable:GuEvents click:GuEvButton drop:GuEvents OnDestroy:GuEvents" }, lines);
    }

    [Fact]
    public void CallsOnMissingObjectsOrWithWrongArgumentsRaiseLuaErrors()
    {
        // err pulls out just the argument-check phrase, and gone just the first line of the error.
        // Argument checks name the parameter by position, counting self as #1. A destroyed,
        // missing or wrong-type object gives nullobj call, while get_isnil returns true.
        var lines = LuaRun.Script(@"
            local function err(f, ...) local ok, e = pcall(f, ...) return tostring(ok) .. ' ' .. string.match(e, '%a+ #%d must be [%a ]+') end
            local function gone(f, ...) local ok, e = pcall(f, ...) return tostring(ok) .. ' ' .. string.match(e, '^[^\n]*') end
            local go = GameObject.GameObject('GuErrors')
            local handler = go:AddComponent('GUIMsgHandler')
            print(err(handler.Touch, handler, nil), err(handler.SetMsgTable, handler, {}, 1), err(SpeechChat.SetLuaCallback, go:AddComponent('SpeechChat'), 5))
            local list = go:AddComponent('UIList')
            Object.Destroy(go)
            print(gone(list.Resize, list), gone(UIBetterGrid.AddChild, nil), gone(GuaGuaLe.PaintAt, list, {}, {}, true), gone(NGUIHTML.set_html, nil, 'x'), list:get_isnil())");
        Assert.Equal(new[] { "false Touch #2 must be GameObject\tfalse SetMsgTable #3 must be a table\tfalse SetMsgTable #2 must be a table",
            "false nullobj call\tfalse nullobj call\tfalse nullobj call\tfalse nullobj call\ttrue" }, lines);
    }
}
