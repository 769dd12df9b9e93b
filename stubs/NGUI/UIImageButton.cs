// Stand-in for NGUI's UIImageButton (not NGUI's code): a button whose target sprite shows one
// sprite of its atlas per state: normal, hovered, pressed, or disabled while not enabled; with
// pixelSnap the sprite then takes its sprite's pixel size.
using UnityEngine;

public partial class UIImageButton : MonoBehaviour
{
    bool m_enabled = true;

    public UISprite target;
    public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
    public bool pixelSnap = true;

    /// <summary>Disabling shows the disabled sprite; enabling the normal (or hovered) one again.</summary>
    public bool isEnabled
    {
        get { return enabled && m_enabled; }
        set
        {
            m_enabled = value;
            Show(value ? (UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite) : disabledSprite);
        }
    }

    void Show(string sprite)
    {
        UISprite s = target != null ? target : GetComponent<UISprite>();
        if (s == null || string.IsNullOrEmpty(sprite)) return;
        s.spriteName = sprite;
        if (pixelSnap) s.MakePixelPerfect();
    }

    /// <summary>UI event: the pointer came over the button or left it.</summary>
    void OnHover(bool isOver) { if (isEnabled) Show(isOver ? hoverSprite : normalSprite); }

    /// <summary>UI event: the button was pressed or released.</summary>
    void OnPress(bool isPressed)
    {
        if (isEnabled) Show(isPressed ? pressedSprite : (UICamera.IsHighlighted(gameObject) ? hoverSprite : normalSprite));
    }
}
