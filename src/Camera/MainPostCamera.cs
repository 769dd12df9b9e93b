using UnityEngine;

/// <summary>
/// The main camera with a post camera: the Camera of this object draws the layers of CullMask,
/// and postCam draws those of PostCullMask with postShader over it (nothing is drawn here).
/// </summary>
public class MainPostCamera : MonoBehaviour
{
    public Shader postShader;

    Camera m_postCam;
    int m_postCullMask;
    int m_cullMask = -1;

    public Camera postCam
    {
        get { return m_postCam; }
        set { m_postCam = value; Apply(); }
    }

    public int PostCullMask
    {
        get { return m_postCullMask; }
        set { m_postCullMask = value; Apply(); }
    }

    public int CullMask
    {
        get { return m_cullMask; }
        set { m_cullMask = value; Apply(); }
    }

    void Apply()
    {
        Camera main = GetComponent<Camera>();
        if (main != null) main.cullingMask = m_cullMask;
        if (m_postCam != null) m_postCam.cullingMask = m_postCullMask;
    }
}
