using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Moves a camera along a path in a scene: the path is the object found at the path name, and
/// its children, in order, are the points. The camera (the object SetGameObject gave, else this
/// one) starts at the first point and goes on from point to point at speed units a second, turned
/// between the turns of the points; at the last point the move ends and its callback is called.
/// </summary>
public class CGCameraMove : MonoBehaviour
{
    /// <summary>Units a second along the path.</summary>
    public float speed = 5f;

    GameObject m_go;
    List<Transform> m_points;
    float m_travelled;
    LUACALLBACKFUNC m_onEnd;

    public void SetGameObject(GameObject go)
    {
        m_go = go;
    }

    /// <summary>
    /// Starts the move on the path named path (a move under way ends without its callback). A path
    /// that is not found, or has no points, ends the move at once, with a warning.
    /// </summary>
    public void MoveOnPath(string path, LUACALLBACKFUNC onEnd)
    {
        if (m_onEnd != null) m_onEnd.Release();
        m_onEnd = onEnd;
        m_travelled = 0f;
        GameObject p = GameObject.Find(path);
        m_points = new List<Transform>();
        for (int i = 0; p != null && i < p.transform.childCount; i++) m_points.Add(p.transform.GetChild(i));
        if (m_points.Count == 0)
        {
            Debug.LogWarning("CGCameraMove: no path " + path);
            End();
            return;
        }
        Place();
    }

    void Update()
    {
        if (m_points == null) return;
        m_travelled += speed * Time.deltaTime;
        if (Place()) End();
    }

    /// <summary>Puts the camera where the move has come to; true once it is at the last point.</summary>
    bool Place()
    {
        Transform cam = (m_go != null ? m_go : gameObject).transform;
        float left = m_travelled;
        for (int i = 0; i + 1 < m_points.Count; i++)
        {
            Transform a = m_points[i], b = m_points[i + 1];
            float length = (b.position - a.position).magnitude;
            if (left < length)
            {
                float t = left / length;
                cam.position = a.position + (b.position - a.position) * t;
                cam.rotation = Quaternion.Slerp(a.rotation, b.rotation, t);
                return false;
            }
            left -= length;
        }
        Transform last = m_points[m_points.Count - 1];
        cam.position = last.position;
        cam.rotation = last.rotation;
        return true;
    }

    void End()
    {
        m_points = null;
        LUACALLBACKFUNC onEnd = m_onEnd;
        m_onEnd = null;
        if (onEnd == null) return;
        onEnd.Call();
        onEnd.Release();
    }

    void OnDestroy()
    {
        if (m_onEnd != null) m_onEnd.Release();
        m_onEnd = null;
    }
}
