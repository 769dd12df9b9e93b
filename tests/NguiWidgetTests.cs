/*
 * Builds NGUI widgets, labels, sprites, atlases and bitmap fonts from Lua scripts run through
 * LuaRun.Script. It checks their layout numbers and sprite lookups, the NGUITools and NGUIMath
 * helpers, ByteReader line reading, and the Lua errors raised for calls on wrong or destroyed
 * objects. Each script prints tab-separated fields that the asserts compare line by line.
 */
using System.IO;
using Xunit;

/// <summary>NGUI widgets through the start: widgets, labels, atlases, fonts, sprites and the helpers.</summary>
public class NguiWidgetTests
{
    [Fact]
    public void WidgetsAndLabelsKeepSizePivotDepthAlphaAndLayOutText()
    {
        // The label's 60 by 40 box wraps the text to 'hello' and 'big' with 'world' left out,
        // printed 40 by 32. Depth 2000 and final alpha 0.25 both take in the panel: its depth 2,
        // and its alpha 0.5 times the label's own 0.5. After the pivot change the local position
        // moves by half the box, to (-30, -20), and corner c[3] reads (30, 20).
        var lines = LuaRun.Script(@"
            local root = GameObject.GameObject('NwRoot')
            root:AddComponent('UIRoot')
            local pgo = GameObject.GameObject('NwPanel')
            pgo:get_transform():set_parent(root:get_transform())
            local panel = pgo:AddComponent('UIPanel')
            panel:set_depth(2)
            panel:set_alpha(0.5)
            local label = GameObject.GameObject('NwLabel')
            label:get_transform():set_parent(pgo:get_transform())
            label = label:AddComponent('UILabel')
            label:SetDimensions(60, 40)
            label:set_overflowMethod(1)
            label:set_text('hello big world')
            label:set_alpha(0.5)
            local ps = label:get_printedSize()
            print(label:get_processedText(), ps.x, ps.y, label:get_raycastDepth(), label:CalculateFinalAlpha(1))
            label:set_pivot(6)
            local p, c = label:get_transform():get_localPosition(), label:get_worldCorners()
            print(label:get_pivot(), p.x, p.y, c[3].x, c[3].y, label:get_panel():get_name())
            Object.Destroy(root)");
        Assert.Equal(new[] { "hello\nbig\t40\t32\t2000\t0.25", "6\t-30\t-20\t30\t20\tNwPanel" }, lines);
    }

    [Fact]
    public void SpritesFindTheirAtlasSpriteAndBitmapFontsMeasureGlyphsAndSymbols()
    {
        // MakePixelPerfect sizes the sprite to its 40 by 20 rect plus one pixel of padding per
        // side, 42 by 22. The font's glyph size is 20 and the label's is 40, so widths double: 'H'
        // 11 plus 'i' 12 less kerning 2 is 21, plus the smile symbol's 16 is 37, printed 74 wide
        // and 40 high. With this overflow method the label's width follows the printed width, 74
        // and then 42 for 'Hi'.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('NwAtlas')
            local atlas = go:AddComponent('UIAtlas')
            local a, b = UISpriteData.UISpriteData(), UISpriteData.UISpriteData()
            a:set_name('button'); a:SetRect(0, 0, 40, 20); a:SetBorder(4, 3, 4, 3); a:SetPadding(1, 1, 1, 1)
            b:set_name('smile'); b:SetRect(40, 0, 16, 16)
            atlas:set_spriteList({a, b})
            local sprite = go:AddComponent('UISprite')
            sprite:set_atlas(atlas)
            sprite:set_spriteName('button')
            sprite:MakePixelPerfect()
            local bd = sprite:get_border()
            print(sprite:get_isValid(), bd.x, bd.w, sprite:get_width(), sprite:get_height(), atlas:GetSprite('none'))
            local font = go:AddComponent('UIFont')
            local bm = font:get_bmFont()
            bm:set_charSize(20)
            bm:GetGlyphEx(72, true):set_advance(11)
            bm:GetGlyphEx(105, true):set_advance(12)
            bm:GetGlyph(105):SetKerning(72, -2)
            font:set_atlas(atlas)
            font:AddSymbol(':)', 'smile')
            local label = go:AddComponent('UILabel')
            label:set_bitmapFont(font)
            label:set_fontSize(40)
            label:set_overflowMethod(2)
            label:set_text('Hi:)')
            local ps = label:get_printedSize()
            print(font:MatchSymbol('a:)', 1, 3):get_advance(), ps.x, ps.y, label:get_width())
            label:set_text('Hi')
            print(label:get_width())
            Object.Destroy(go)");
        Assert.Equal(new[] { "true\t4\t3\t42\t22\tnil", "16\t74\t40\t74", "42" }, lines);
    }

    [Fact]
    public void NguiToolsBuildAUiAndNguiMathAndByteReaderWorkOnIt()
    {
        // The lines end in CRLF and in LF, and one is a '#' note. ReadLine drops both line ends,
        // since 'Main Menu' comes back with no carriage return, and the Lua pattern skips the
        // note.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "title=Main Menu\r\n# note\nvolume=0.8\n");
        // CreateUIEx2 puts holder under a new 'UI Root', which is also the panel it returns, along
        // with a camera for layer 8. The two sprites get depths 0 and 1, which BringForward swaps.
        // The bounds span s1's -50..50 and s2's 90..110, giving -50 to 110, 50 high.
        var lines = LuaRun.Script(@"
            local holder = GameObject.GameObject('NwHolder')
            local panel = NGUITools.CreateUIEx2(holder:get_transform(), false, 8)
            local atlas = holder:AddComponent('UIAtlas')
            local sd = UISpriteData.UISpriteData(); sd:set_name('bg'); sd:SetBorder(2, 2, 2, 2)
            atlas:set_spriteList({sd})
            local s1 = NGUITools.AddSprite(holder, atlas, 'bg')
            local s2 = NGUITools.AddSprite(holder, atlas, 'bg')
            s1:SetDimensions(100, 50)
            s2:SetDimensions(20, 20)
            s2:get_transform():set_localPosition({x = 100, y = 0, z = 0})
            print(NGUITools.GetHierarchy(s2:get_gameObject()), s1:get_depth(), s2:get_depth(), s2:get_type(), s2:get_panel():get_name(), panel:get_name())
            local b = NGUIMath.CalculateRelativeWidgetBounds2t1b(holder:get_transform(), holder:get_transform(), false)
            NGUITools.BringForward(s1:get_gameObject())
            print(b:get_min().x, b:get_max().x, b:get_size().y, s1:get_depth(), s2:get_depth(), NGUITools.FindCameraForLayer(8) ~= nil)
            local r, cfg = ByteReader.Open('" + file + @"'), {}
            while r:get_canRead() do
                local k, v = string.match(r:ReadLine(), '^([^=#]+)=(.*)$')
                if k then cfg[k] = v end
            end
            print(cfg.title, cfg.volume)
            Object.Destroy(NGUITools.GetRoot(holder))");
        File.Delete(file);
        Assert.Equal(new[] { "UI Root/NwHolder/Sprite\t0\t1\t1\tUI Root\tUI Root", "-50\t110\t50\t1\t0\ttrue", "Main Menu\t0.8" }, lines);
    }

    [Fact]
    public void CallsOnMissingOrWrongObjectsRaiseLuaErrors()
    {
        // err returns pcall's status and the error's first line. A UISprite or ByteReader method
        // called on a label, or any call after Destroy, fails with 'nullobj call'. ReadLine on nil
        // fails with a traceback instead. Open on a missing file returns nil.
        var lines = LuaRun.Script(@"
            local go = GameObject.GameObject('NwDoomed')
            local label = go:AddComponent('UILabel')
            local reader = ByteReader.ByteReaderWithBytes('x')
            local function err(f, ...) local ok, e = pcall(f, ...) return tostring(ok) .. ' ' .. string.match(e, '^[^\n]*') end
            print(err(UISprite.get_spriteName, label), err(ByteReader.ReadLine, label), err(ByteReader.ReadLine, nil))
            Object.Destroy(go)
            print(err(label.get_text, label), err(UIWidget.set_width, nil, 5), reader:ReadLine(), ByteReader.Open('/no/such/file'))");
        Assert.Equal(new[] { "false nullobj call\tfalse nullobj call\tfalse Lua traceback:", "false nullobj call\tfalse nullobj call\tx\tnil" }, lines);
    }
}
