// Stand-in for NGUI's UIScrollBar (not NGUI's code): a slider whose foreground is a bar of barSize
// (0 to 1 of the whole) that slides along it as the value (scrollValue) goes from 0 to 1.
using UnityEngine;

public partial class UIScrollBar : UISlider
{
    float m_size = 1f;

    public float scrollValue { get { return value; } set { this.value = value; } }

    /// <summary>How much of the whole the bar covers, from 0 to 1.</summary>
    public float barSize
    {
        get { return m_size; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == m_size) return;
            m_size = v;
            ForceUpdate();
        }
    }

    /// <summary>The bar shows barSize of the whole, its start at value of the room left.</summary>
    public override void ForceUpdate()
    {
        float start = normalizedValue * (1f - m_size);
        Show(start, start + m_size);
    }
}
