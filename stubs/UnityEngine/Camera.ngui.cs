// Stand-in for the Unity engine's Camera (not Unity's code), the members NGUI's stand-in uses: the
// view's shape and the layers it sees, with the plain geometry of viewport points and screen rays.
// The camera fills the stand-in Screen; nothing is rendered.
using System;

namespace UnityEngine
{
    public partial class Camera
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public int cullingMask { get; set; } = -1;

        /// <summary>Width over height of the screen the camera fills.</summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>
        /// The world point at viewport (x, y), from (0, 0) bottom left to (1, 1) top right, z world
        /// units in front of the camera.
        /// </summary>
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float halfHeight = orthographic ? orthographicSize : p.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((p.x * 2f - 1f) * halfWidth, (p.y * 2f - 1f) * halfHeight, p.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>The ray from the camera through the screen point p (pixels, from bottom left).</summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float x = p.x / Screen.width, y = p.y / Screen.height;
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(x, y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ViewportToWorldPoint(new Vector3(x, y, 1f)) - transform.position);
        }
    }
}
