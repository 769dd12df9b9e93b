// Stand-in for NGUI's UI2DSprite (not NGUI's code): a widget showing a Unity sprite. Nothing is drawn.
using UnityEngine;

public partial class UI2DSprite : UIBasicSprite
{
    public Sprite sprite2D;
}
