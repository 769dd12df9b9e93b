// Stand-in for the Unity engine's Camera (not Unity's code): its settings, and the real
// projection between the world, the viewport and the screen that follows from them and from the
// camera's transform. Nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class Camera
    {
        /// <summary>The enabled cameras on active objects, in the order made.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> found = new List<Camera>();
                foreach (GameObject go in GameObject.s_all)
                    foreach (Component c in go.m_components)
                        if (c is Camera && ((Camera)c).isActiveAndEnabled) found.Add((Camera)c);
                return found.ToArray();
            }
        }

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main { get { return Array.Find(allCameras, c => c.CompareTag("MainCamera")); } }

        /// <summary>The camera that is rendering: none, since nothing renders.</summary>
        public static Camera current { get { return null; } }

        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.192f, 0.302f, 0.475f, 0f);
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public float depth { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public bool hdr { get; set; }
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        /// <summary>The path used: the player's setting is forward rendering.</summary>
        public RenderingPath actualRenderingPath { get { return renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath; } }
        public float stereoConvergence { get; set; } = 10f;
        public float stereoSeparation { get; set; } = 0.022f;
        public bool stereoEnabled { get { return false; } }
        public RenderTexture targetTexture { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        /// <summary>Nothing tracks the camera's motion between frames.</summary>
        public Vector3 velocity { get { return Vector3.zero; } }

        /// <summary>The part of the target (screen or texture) drawn on, from 0 to 1.</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        public Rect pixelRect
        {
            get { return new Rect(rect.x * TargetWidth, rect.y * TargetHeight, rect.width * TargetWidth, rect.height * TargetHeight); }
            set { rect = new Rect(value.x / TargetWidth, value.y / TargetHeight, value.width / TargetWidth, value.height / TargetHeight); }
        }

        public float pixelWidth { get { return pixelRect.width; } }
        public float pixelHeight { get { return pixelRect.height; } }

        float? m_aspect;
        /// <summary>Width over height of the pixel rect, unless the script set it.</summary>
        public float aspect { get { return m_aspect ?? pixelWidth / pixelHeight; } set { m_aspect = value; } }
        public void ResetAspect() { m_aspect = null; }

        Matrix4x4? m_worldToCamera, m_projection;

        /// <summary>World to camera space, where the camera looks down -z; the transform's unless set.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get { return m_worldToCamera ?? EngineMath.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
            set { m_worldToCamera = value; }
        }

        public Matrix4x4 cameraToWorldMatrix { get { return worldToCameraMatrix.inverse; } }
        public void ResetWorldToCameraMatrix() { m_worldToCamera = null; }

        /// <summary>The perspective or orthographic projection of the settings, unless set.</summary>
        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (m_projection.HasValue) return m_projection.Value;
                if (!orthographic) return EngineMath.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
                float h = orthographicSize, w = h * aspect;
                return EngineMath.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane);
            }
            set { m_projection = value; }
        }

        public void ResetProjectionMatrix() { m_projection = null; }

        /// <summary>x and y from 0 to 1 across the rect; z the distance in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 cam = EngineMath.Point3x4(worldToCameraMatrix, position);
            Vector3 ndc = EngineMath.Point(projectionMatrix, cam);
            return new Vector3((ndc.x + 1f) * 0.5f, (ndc.y + 1f) * 0.5f, -cam.z);
        }

        /// <summary>The point at the viewport's x and y, z in front of the camera.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Matrix4x4 inverse = projectionMatrix.inverse;
            Vector3 near = EngineMath.Point(inverse, new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, -1f));
            Vector3 far = EngineMath.Point(inverse, new Vector3(position.x * 2f - 1f, position.y * 2f - 1f, 1f));
            // along the line from the near to the far plane, where camera-space z is -position.z
            float t = Math.Abs(far.z - near.z) < 1e-12f ? 0f : (-position.z - near.z) / (far.z - near.z);
            return EngineMath.Point3x4(cameraToWorldMatrix, near + (far - near) * t);
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        /// <summary>From the near plane at the viewport point, away from the camera.</summary>
        public Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 a = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 b = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }

        /// <summary>The projection with its near plane replaced by clipPlane (in camera space), the oblique near-plane method.</summary>
        public Matrix4x4 CalculateObliqueMatrix(Vector4 clipPlane)
        {
            Matrix4x4 p = projectionMatrix;
            Vector4 q = EngineMath.Mul(p.inverse, new Vector4(Math.Sign(clipPlane.x), Math.Sign(clipPlane.y), 1f, 1f));
            float s = 2f / (clipPlane.x * q.x + clipPlane.y * q.y + clipPlane.z * q.z + clipPlane.w * q.w);
            float[] c = { clipPlane.x * s, clipPlane.y * s, clipPlane.z * s, clipPlane.w * s };
            float[] rows = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++) rows[i * 4 + j] = i == 2 ? c[j] - p[3, j] : p[i, j];
            return Matrix4x4.FromRows(rows);
        }

        /// <summary>Takes other's settings and its place in the world.</summary>
        public void CopyFrom(Camera other)
        {
            clearFlags = other.clearFlags; backgroundColor = other.backgroundColor; cullingMask = other.cullingMask;
            eventMask = other.eventMask; depth = other.depth; depthTextureMode = other.depthTextureMode;
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane;
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; hdr = other.hdr;
            layerCullDistances = (float[])other.layerCullDistances.Clone(); layerCullSpherical = other.layerCullSpherical;
            renderingPath = other.renderingPath; stereoConvergence = other.stereoConvergence; stereoSeparation = other.stereoSeparation;
            targetTexture = other.targetTexture; transparencySortMode = other.transparencySortMode;
            useOcclusionCulling = other.useOcclusionCulling; rect = other.rect;
            m_aspect = other.m_aspect; m_worldToCamera = other.m_worldToCamera; m_projection = other.m_projection;
            transform.position = other.transform.position;
            transform.rotation = other.transform.rotation;
            gameObject.layer = other.gameObject.layer;
        }

        /// <summary>Nothing is drawn.</summary>
        public void Render() { }

        /// <summary>Rendering into a cubemap is not supported (SystemInfo.supportsRenderToCubemap).</summary>
        public bool RenderToCubemap(Cubemap cubemap, int faceMask) { return false; }

        /// <summary>No replacement shader is ever set, so there is none to reset.</summary>
        public void ResetReplacementShader() { }
    }
}
