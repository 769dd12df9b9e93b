// Stand-in for NGUI's UIBasicSprite (not NGUI's code): what sprites and textures share, how the
// image fills the widget (simple, sliced, tiled, filled), its flip and fill amount. Nothing is drawn.
using System;
using UnityEngine;

public abstract partial class UIBasicSprite : UIWidget
{
    public enum Type { Simple = 0, Sliced = 1, Tiled = 2, Filled = 3, Advanced = 4 }
    public enum FillDirection { Horizontal = 0, Vertical = 1, Radial90 = 2, Radial180 = 3, Radial360 = 4 }
    public enum AdvancedType { Invisible = 0, Sliced = 1, Tiled = 2 }
    public enum Flip { Nothing = 0, Horizontally = 1, Vertically = 2, Both = 3 }

    float m_fillAmount = 1f;

    public Type type = Type.Simple;
    public Flip flip = Flip.Nothing;
    public FillDirection fillDirection = FillDirection.Radial360;
    public bool invert;
    public AdvancedType centerType = AdvancedType.Sliced, leftType = AdvancedType.Sliced, rightType = AdvancedType.Sliced,
        bottomType = AdvancedType.Sliced, topType = AdvancedType.Sliced;

    /// <summary>How much of a Filled sprite shows, from 0 to 1.</summary>
    public float fillAmount { get { return m_fillAmount; } set { m_fillAmount = Mathf.Clamp01(value); MarkAsChanged(); } }

    public bool hasBorder { get { Vector4 b = border; return b.x != 0f || b.y != 0f || b.z != 0f || b.w != 0f; } }

    public virtual bool premultipliedAlpha { get { return false; } }

    /// <summary>Pixels of the image to one pixel of the widget.</summary>
    public virtual float pixelSize { get { return 1f; } }

    /// <summary>A sliced or advanced sprite is at least as wide as its left and right borders.</summary>
    public override int minWidth
    {
        get
        {
            if (type != Type.Sliced && type != Type.Advanced) return base.minWidth;
            Vector4 b = border;
            return Math.Max(base.minWidth, (int)Math.Round((b.x + b.z) * pixelSize));
        }
    }

    /// <summary>A sliced or advanced sprite is at least as high as its bottom and top borders.</summary>
    public override int minHeight
    {
        get
        {
            if (type != Type.Sliced && type != Type.Advanced) return base.minHeight;
            Vector4 b = border;
            return Math.Max(base.minHeight, (int)Math.Round((b.y + b.w) * pixelSize));
        }
    }
}
