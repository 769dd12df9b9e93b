using UnityEngine;

/// <summary>Render to texture: the Camera of this object draws into pic (into the screen when pic is null).</summary>
public class RTT : MonoBehaviour
{
    RenderTexture m_pic;

    public RenderTexture pic
    {
        get { return m_pic; }
        set
        {
            m_pic = value;
            Camera cam = GetComponent<Camera>();
            if (cam != null) cam.targetTexture = value;
        }
    }
}
