// Stand-in for NGUI's UITexture (not NGUI's code): a widget showing a whole texture, or the part of
// it given by uvRect. Nothing is drawn.
using UnityEngine;

public partial class UITexture : UIBasicSprite
{
    /// <summary>The part of the texture shown, in texture coordinates from 0 to 1.</summary>
    public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

    /// <summary>True when the shader is one for premultiplied alpha, by its name.</summary>
    public override bool premultipliedAlpha { get { Shader s = shader; return s != null && s.name.Contains("Premultiplied"); } }

    /// <summary>A simple texture takes the size of the part of the texture it shows.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        Texture tex = mainTexture;
        if (tex == null || type != Type.Simple) return;
        width = (int)System.Math.Round(tex.width * uvRect.width);
        height = (int)System.Math.Round(tex.height * uvRect.height);
    }
}
