/*
 * A single Lua script checks camera projection, renderer material copies, texture pixels and
 * encoding, mesh normals and bounds, and static batching, printing one line per area for the
 * asserts to check in turn.
 */
using UnityEngine;
using Xunit;

public class RenderingTests
{
    [Fact]
    public void CameraProjectsRendererOwnsItsMaterialTextureKeepsPixelsMeshWorksOutNormals()
    {
        // The camera sits at z -5 with a 90 degree view on a 1280 by 720 screen, as the 1.7778
        // aspect shows, so at depth 5 the view is 10 high and 17.78 wide. World x 5 maps to 640 +
        // 360 = 1000, and the top centre pixel at depth 5 is world (0, 5, 0).
        var lines = LuaRun.Script(@"
            local f = function(v) return string.format('%.2f %.2f %.2f', v.x, v.y, v.z) end
            local go = GameObject.GameObject('RenderEye')
            go:get_transform():set_position({x = 0, y = 0, z = -5})
            local cam = go:AddComponent('Camera')
            cam:set_fieldOfView(90)
            print(f(cam:WorldToScreenPoint({x = 5, y = 0, z = 0})), f(cam:ScreenToWorldPoint({x = 640, y = 720, z = 5})),
                string.format('%.4f', cam:get_aspect()))

            local cube = GameObject.CreatePrimitive(3)
            local shared = Material.Material(Shader.Find('Diffuse'))
            shared:set_name('Stone')
            shared:SetColor('_Color', Color.Color(0.5, 0.5, 0.5, 1))
            cube:get_renderer():set_sharedMaterial(shared)
            local own = cube:get_renderer():get_material()
            own:SetColor('_Color', Color.Color(1, 0, 0, 1))
            print(own:get_name(), own:GetColor('_Color'):get_r(), shared:GetColor('_Color'):get_r(),
                cube:get_renderer():get_material():GetInstanceID() == own:GetInstanceID(), Shader.Find('Diffuse'):get_name())

            local tex = Texture2D.Texture2D(2, 2, 4, false, false)
            tex:SetPixel(0, 0, Color.Color(0, 0, 0, 1))
            tex:SetPixel(1, 0, Color.Color(1, 0, 0, 1))
            tex:SetPixel(0, 1, Color.Color(0, 1, 0, 1))
            tex:SetPixel(1, 1, Color.Color(1, 1, 0, 0.2))
            tex:Apply()
            own:set_mainTexture(tex)
            local mid = tex:GetPixelBilinear(0.5, 0.5)
            local back = Texture2D.Texture2D(1, 1, 4, false, false)
            print(mid:get_r(), mid:get_g(), string.format('%.3f', tex:GetPixel(1, 1):get_a()),
                back:LoadImage(tex:EncodeToPNG()), own:get_mainTexture():get_width(), back:GetPixel(0, 1):get_g())
            local jpg = tex:EncodeToJPG():get_bytes()
            print(jpg[1], jpg[2], jpg[95] * 256 + jpg[96], jpg[97] * 256 + jpg[98], jpg[#jpg - 1], jpg[#jpg])

            local mesh = Mesh.Mesh()
            mesh:set_vertices({{x = 0, y = 0, z = 0}, {x = 0, y = 0, z = 3}, {x = 4, y = 0, z = 0}})
            mesh:set_triangles({0, 1, 2})
            mesh:RecalculateNormals()
            mesh:RecalculateBounds()
            StaticBatchingUtility.CombineEx({cube}, go)
            print(f(mesh:get_normals()[2]), f(mesh:get_bounds():get_size()), #mesh:get_triangles(), cube:get_renderer():get_isPartOfStaticBatch())
            Object.Destroy(go)
            Object.Destroy(cube)");
        Assert.Equal("1000.00 360.00 5.00\t0.00 5.00 0.00\t1.7778", lines[0]);
        // Reading material gives the renderer its own copy, named with ' (Instance)'. Setting red
        // 1 on it leaves the shared material at 0.5, and later reads return that same copy.
        Assert.Equal("Stone (Instance)\t1\t0.5\ttrue\tDiffuse", lines[1]);
        // Sampling at the centre averages the four pixels, so red (0+1+0+1)/4 and green
        // (0+0+1+1)/4 are both 0.5. The PNG round trip brings back the green of pixel (0, 1).
        Assert.Equal("0.5\t0.5\t0.200\ttrue\t2\t1", lines[2]);
        // a JPEG (start and end markers) whose frame header holds the texture's height and width
        Assert.Equal("255\t216\t2\t2\t255\t217", lines[3]);
        // The triangle's edges (0,0,3) and (4,0,0) cross to (0,12,0), so the normal points up; the
        // bounds measure 4 by 0 by 3.
        Assert.Equal("0.00 1.00 0.00\t4.00 0.00 3.00\t3\ttrue", lines[4]);
    }
}
