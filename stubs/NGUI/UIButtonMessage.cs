// Stand-in for NGUI's UIButtonMessage (not NGUI's code): when its trigger happens to the button,
// it sends the message functionName, with the button's object, to its target (the button's own
// object if none is set), and to every object below the target if includeChildren.
using UnityEngine;

public partial class UIButtonMessage : MonoBehaviour
{
    public enum Trigger { OnClick = 0, OnMouseOver = 1, OnMouseOut = 2, OnPress = 3, OnRelease = 4, OnDoubleClick = 5 }

    public GameObject target;
    public string functionName;
    public Trigger trigger = Trigger.OnClick;
    public bool includeChildren;

    void Send()
    {
        if (string.IsNullOrEmpty(functionName)) return;
        GameObject to = target != null ? target : gameObject;
        if (!includeChildren)
        {
            to.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            return;
        }
        foreach (Transform t in to.GetComponentsInChildren<Transform>(true))
            t.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>UI events: each sends the message when it is the trigger.</summary>
    void OnClick() { if (enabled && trigger == Trigger.OnClick) Send(); }
    void OnDoubleClick() { if (enabled && trigger == Trigger.OnDoubleClick) Send(); }
    void OnHover(bool isOver) { if (enabled && trigger == (isOver ? Trigger.OnMouseOver : Trigger.OnMouseOut)) Send(); }
    void OnPress(bool isPressed) { if (enabled && trigger == (isPressed ? Trigger.OnPress : Trigger.OnRelease)) Send(); }
}
