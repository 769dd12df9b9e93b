// Stand-in for the Unity engine (not Unity's code): the matrix arithmetic that the camera, mesh
// and renderer stand-ins do, kept internal to the stand-in.
using System;

namespace UnityEngine
{
    public partial struct Matrix4x4
    {
        /// <summary>A matrix from its 16 values, row by row.</summary>
        internal static Matrix4x4 FromRows(params float[] rows)
        {
            Matrix4x4 r = new Matrix4x4();
            r.m = (float[])rows.Clone();
            return r;
        }
    }

    /// <summary>Matrix and vector arithmetic for the stand-in's own use.</summary>
    internal static class EngineMath
    {
        public static Matrix4x4 Identity { get { return Matrix4x4.FromRows(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); } }

        /// <summary>m times (v, w).</summary>
        public static Vector4 Mul(Matrix4x4 m, Vector4 v)
        {
            float[] r = new float[4], x = { v.x, v.y, v.z, v.w };
            for (int i = 0; i < 4; i++) for (int k = 0; k < 4; k++) r[i] += m[i, k] * x[k];
            return new Vector4(r[0], r[1], r[2], r[3]);
        }

        /// <summary>The point p through m, divided by w.</summary>
        public static Vector3 Point(Matrix4x4 m, Vector3 p)
        {
            Vector4 r = Mul(m, new Vector4(p.x, p.y, p.z, 1f));
            return new Vector3(r.x / r.w, r.y / r.w, r.z / r.w);
        }

        public static Vector3 Point3x4(Matrix4x4 m, Vector3 p)
        {
            Vector4 r = Mul(m, new Vector4(p.x, p.y, p.z, 1f));
            return new Vector3(r.x, r.y, r.z);
        }

        public static Vector3 Direction(Matrix4x4 m, Vector3 d)
        {
            Vector4 r = Mul(m, new Vector4(d.x, d.y, d.z, 0f));
            return new Vector3(r.x, r.y, r.z);
        }

        /// <summary>OpenGL-style perspective projection: fov in degrees, looking down -z.</summary>
        public static Matrix4x4 Perspective(float fov, float aspect, float near, float far)
        {
            float f = 1f / (float)Math.Tan(fov * Mathf.Deg2Rad * 0.5f);
            return Matrix4x4.FromRows(f / aspect, 0, 0, 0, 0, f, 0, 0, 0, 0, (far + near) / (near - far), 2f * far * near / (near - far), 0, 0, -1, 0);
        }

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float near, float far)
        {
            return Matrix4x4.FromRows(2f / (right - left), 0, 0, -(right + left) / (right - left), 0, 2f / (top - bottom), 0, -(top + bottom) / (top - bottom), 0, 0, -2f / (far - near), -(far + near) / (far - near), 0, 0, 0, 1);
        }

        public static Matrix4x4 Scale(Vector3 s) { return Matrix4x4.FromRows(s.x, 0, 0, 0, 0, s.y, 0, 0, 0, 0, s.z, 0, 0, 0, 0, 1); }

        /// <summary>The box of local bounds b through m, as a box along the axes enclosing it.</summary>
        public static Bounds Transform(Matrix4x4 m, Bounds b)
        {
            Vector3 min = b.min, max = b.max;
            Bounds r = new Bounds(Point3x4(m, min), Vector3.zero);
            for (int i = 1; i < 8; i++)
                r.Encapsulate(Point3x4(m, new Vector3((i & 1) != 0 ? max.x : min.x, (i & 2) != 0 ? max.y : min.y, (i & 4) != 0 ? max.z : min.z)));
            return r;
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}
