using UnityEngine;

/// <summary>
/// The game's follow camera: the controlled camera (s_controledCamera) stays xzdistance behind
/// the host across the ground and ydistance above it, at rotationaroundy degrees about it (0:
/// looking north, +z), looking at the host. With automovemode, the angle follows the way the
/// host faces; in cgfollowmode (a cutscene moves the camera) the camera is left where it is.
/// The distances start at the defaults, and resetcamera goes back to them behind the host: at
/// once, or over ResetTime seconds. A MainCamera in the scene keeps the camera in place each frame.
/// </summary>
public class MainCamera : MonoBehaviour
{
    public static Camera s_controledCamera;
    public static GameObject host;
    public static bool automovemode;
    public static bool cgfollowmode;
    public static float defaultXZdistance = 8f;
    public static float defaultYdistance = 4f;

    /// <summary>Seconds that resetcamera takes, unless it skips the transition.</summary>
    public const float ResetTime = 0.5f;

    static float s_xz = defaultXZdistance, s_rot, s_y = defaultYdistance;
    static float s_fromXz, s_fromRot, s_fromY, s_resetLeft;

    public static void SetCameraParam(float xzdistance, float rotationaroundy, float ydistance)
    {
        s_xz = xzdistance;
        s_rot = rotationaroundy;
        s_y = ydistance;
        s_resetLeft = 0f;
        Place();
    }

    public static void GetCameraParam(out float xzdistance, out float rotationaroundy, out float ydistance)
    {
        xzdistance = s_xz;
        rotationaroundy = s_rot;
        ydistance = s_y;
    }

    public static void resetcamera(bool skipTransition)
    {
        if (skipTransition)
        {
            SetCameraParam(defaultXZdistance, HostAngle(), defaultYdistance);
            return;
        }
        s_fromXz = s_xz;
        s_fromRot = s_rot;
        s_fromY = s_y;
        s_resetLeft = ResetTime;
    }

    static float HostAngle()
    {
        return host != null ? host.transform.eulerAngles.y : 0f;
    }

    static void Place()
    {
        if (s_controledCamera == null || host == null || cgfollowmode) return;
        Transform cam = s_controledCamera.transform;
        Vector3 target = host.transform.position;
        cam.position = target + Quaternion.Euler(0f, s_rot, 0f) * new Vector3(0f, s_y, -s_xz);
        cam.LookAt(target);
    }

    void LateUpdate()
    {
        if (s_resetLeft > 0f)
        {
            s_resetLeft = System.Math.Max(0f, s_resetLeft - Time.deltaTime);
            float t = 1f - s_resetLeft / ResetTime;
            // the shorter way round to the angle behind the host, -180 to 180 degrees
            float turn = ((HostAngle() - s_fromRot) % 360f + 540f) % 360f - 180f;
            s_xz = Mathf.Lerp(s_fromXz, defaultXZdistance, t);
            s_y = Mathf.Lerp(s_fromY, defaultYdistance, t);
            s_rot = s_fromRot + turn * t;
        }
        else if (automovemode) s_rot = HostAngle();
        Place();
    }
}
