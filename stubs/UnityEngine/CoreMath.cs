// Stand-in for the Unity engine (UnityEngine): internal math helpers of the Transform stand-in,
// built only on the Vector3/Quaternion members the engine parts declare.
using System;

namespace UnityEngine
{
    internal static class CoreMath
    {
        internal static Vector3 Scale(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        }

        internal static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(Div(a.x, b.x), Div(a.y, b.y), Div(a.z, b.z));
        }

        private static float Div(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        private static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        // Inverse rotation of v: the rotated axes of q are the rows of the inverse matrix.
        internal static Vector3 InverseRotate(Quaternion q, Vector3 v)
        {
            return new Vector3(Dot(q * Vector3.right, v), Dot(q * Vector3.up, v), Dot(q * Vector3.forward, v));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            Vector3 r = q * Vector3.right;
            Vector3 u = q * Vector3.up;
            Vector3 f = q * Vector3.forward;
            // Transposed rotation matrix (rows r, u, f) to quaternion.
            float m00 = r.x, m01 = r.y, m02 = r.z;
            float m10 = u.x, m11 = u.y, m12 = u.z;
            float m20 = f.x, m21 = f.y, m22 = f.z;
            float trace = m00 + m11 + m22;
            float x, y, z, w;
            if (trace > 0f)
            {
                float s = 0.5f / (float)Math.Sqrt(trace + 1f);
                w = 0.25f / s;
                x = (m21 - m12) * s;
                y = (m02 - m20) * s;
                z = (m10 - m01) * s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                float s = 2f * (float)Math.Sqrt(1f + m00 - m11 - m22);
                w = (m21 - m12) / s;
                x = 0.25f * s;
                y = (m01 + m10) / s;
                z = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                float s = 2f * (float)Math.Sqrt(1f + m11 - m00 - m22);
                w = (m02 - m20) / s;
                x = (m01 + m10) / s;
                y = 0.25f * s;
                z = (m12 + m21) / s;
            }
            else
            {
                float s = 2f * (float)Math.Sqrt(1f + m22 - m00 - m11);
                w = (m10 - m01) / s;
                x = (m02 + m20) / s;
                y = (m12 + m21) / s;
                z = 0.25f * s;
            }
            return new Quaternion(x, y, z, w);
        }

        // The world-to-local matrix of t.
        internal static Matrix4x4 WorldToLocal(Transform t)
        {
            Vector3 o = t.InverseTransformPoint(new Vector3(0f, 0f, 0f));
            Vector3 cx = t.InverseTransformPoint(new Vector3(1f, 0f, 0f)) - o;
            Vector3 cy = t.InverseTransformPoint(new Vector3(0f, 1f, 0f)) - o;
            Vector3 cz = t.InverseTransformPoint(new Vector3(0f, 0f, 1f)) - o;
            Matrix4x4 m = default(Matrix4x4);
            m.m00 = cx.x; m.m01 = cy.x; m.m02 = cz.x; m.m03 = o.x;
            m.m10 = cx.y; m.m11 = cy.y; m.m12 = cz.y; m.m13 = o.y;
            m.m20 = cx.z; m.m21 = cy.z; m.m22 = cz.z; m.m23 = o.z;
            m.m33 = 1f;
            return m;
        }
    }
}
