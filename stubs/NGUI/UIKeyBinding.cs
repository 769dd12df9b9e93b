// Stand-in for NGUI's UIKeyBinding (not NGUI's code): a key (with a modifier held) that acts on the
// object as if it were pressed and clicked, or selects it. Keys are read from Input each frame, and
// not while an input field has the focus; the stand-in's Input has no keyboard, so no key is ever down.
using UnityEngine;

public partial class UIKeyBinding : MonoBehaviour
{
    public enum Action { PressAndClick = 0, Select = 1 }
    public enum Modifier { None = 0, Shift = 1, Control = 2, Alt = 3 }

    public KeyCode keyCode = KeyCode.None;
    public Modifier modifier = Modifier.None;
    public Action action = Action.PressAndClick;

    static bool Held(string key) { return Input.GetKey("left " + key) || Input.GetKey("right " + key); }

    bool ModifierHeld
    {
        get
        {
            switch (modifier)
            {
                case Modifier.Shift: return Held("shift");
                case Modifier.Control: return Held("ctrl");
                case Modifier.Alt: return Held("alt");
            }
            return true;
        }
    }

    void Update()
    {
        if (keyCode == KeyCode.None || UICamera.inputHasFocus || !ModifierHeld) return;
        if (Input.GetKeyDown(keyCode))
        {
            if (action == Action.Select) UICamera.selectedObject = gameObject;
            else UICamera.Notify(gameObject, "OnPress", true);
        }
        if (Input.GetKeyUp(keyCode) && action == Action.PressAndClick)
        {
            UICamera.Notify(gameObject, "OnPress", false);
            UICamera.Notify(gameObject, "OnClick", null);
        }
    }
}
