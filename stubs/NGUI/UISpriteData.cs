// Stand-in for NGUI's UISpriteData (not NGUI's code): one sprite of an atlas, its rectangle in
// the atlas texture and its borders and padding in pixels.
using UnityEngine;

public partial class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
    public int borderLeft, borderRight, borderTop, borderBottom;
    public int paddingLeft, paddingRight, paddingTop, paddingBottom;

    public bool hasBorder { get { return (borderLeft | borderRight | borderTop | borderBottom) != 0; } }
    public bool hasPadding { get { return (paddingLeft | paddingRight | paddingTop | paddingBottom) != 0; } }

    /// <summary>The sprite's part of tex in texture coordinates (0 to 1 from its bottom left); null for a texture without size.</summary>
    internal Rect? TexCoords(Texture tex)
    {
        if (tex == null || tex.width <= 0 || tex.height <= 0) return null;
        return new Rect((float)x / tex.width, 1f - (float)(y + height) / tex.height, (float)width / tex.width, (float)height / tex.height);
    }

    public void SetRect(int x, int y, int width, int height)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
    }

    public void SetPadding(int left, int bottom, int right, int top)
    {
        paddingLeft = left;
        paddingBottom = bottom;
        paddingRight = right;
        paddingTop = top;
    }

    public void SetBorder(int left, int bottom, int right, int top)
    {
        borderLeft = left;
        borderBottom = bottom;
        borderRight = right;
        borderTop = top;
    }

    /// <summary>Takes sd's rectangle, borders and padding; the name stays.</summary>
    public void CopyFrom(UISpriteData sd)
    {
        if (sd == null) return;
        SetRect(sd.x, sd.y, sd.width, sd.height);
        CopyBorderFrom(sd);
        SetPadding(sd.paddingLeft, sd.paddingBottom, sd.paddingRight, sd.paddingTop);
    }

    public void CopyBorderFrom(UISpriteData sd)
    {
        if (sd == null) return;
        SetBorder(sd.borderLeft, sd.borderBottom, sd.borderRight, sd.borderTop);
    }
}
