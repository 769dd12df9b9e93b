// Stand-in for NGUI's UIToggledComponents (not NGUI's code): the components that follow the toggle
// on the same object: when it changes, those in activate are enabled while it is checked and those
// in deactivate while it is not.
using System.Collections.Generic;
using UnityEngine;

public partial class UIToggledComponents : MonoBehaviour
{
    public List<MonoBehaviour> activate = new List<MonoBehaviour>();
    public List<MonoBehaviour> deactivate = new List<MonoBehaviour>();

    /// <summary>Follows the toggle on this object from now on.</summary>
    void Start()
    {
        UIToggle toggle = GetComponent<UIToggle>();
        if (toggle != null) toggle.onChange.Add(new EventDelegate(Toggle));
    }

    /// <summary>Sets the components by the changing toggle (UIToggle.current), or else by the one on this object.</summary>
    public void Toggle()
    {
        UIToggle toggle = UIToggle.current != null ? UIToggle.current : GetComponent<UIToggle>();
        if (!enabled || toggle == null) return;
        bool on = toggle.value;
        foreach (MonoBehaviour c in activate) if (c != null) c.enabled = on;
        foreach (MonoBehaviour c in deactivate) if (c != null) c.enabled = !on;
    }
}
