// Stand-in for NGUI's UIToggledObjects (not NGUI's code): the objects that follow the toggle on the
// same object: when it changes, the objects in activate become active while it is checked and those
// in deactivate while it is not.
using System.Collections.Generic;
using UnityEngine;

public partial class UIToggledObjects : MonoBehaviour
{
    public List<GameObject> activate = new List<GameObject>();
    public List<GameObject> deactivate = new List<GameObject>();

    /// <summary>Follows the toggle on this object from now on.</summary>
    void Start()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) toggle.onChange.Add(new EventDelegate(Toggle));
    }

    /// <summary>Sets the objects by the changing toggle (UIToggle.current), or else by the one on this object.</summary>
    public void Toggle()
    {
        UIToggle toggle = UIToggle.current != null ? UIToggle.current : GetComponent<UIToggle>();
        if (!enabled || toggle == null) return;
        bool on = toggle.value;
        foreach (GameObject go in activate) if (go != null) NGUITools.SetActive(go, on);
        foreach (GameObject go in deactivate) if (go != null) NGUITools.SetActive(go, !on);
    }
}
