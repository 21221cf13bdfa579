// Stand-in for Unity's UnityEngine.Matrix4x4 (engine not available here).
using System;

namespace UnityEngine
{
    /// <summary>
    /// A column-major 4x4 matrix: the indexer maps row + 4 * column onto the sixteen named fields,
    /// and the product and the translate, scale, rotate, orthographic and perspective builders are
    /// all written against those fields in Unity's layout.
    /// </summary>
    [Serializable]
    public struct Matrix4x4
    {
        // Column-major like Unity: m[row + 4 * column].
        public float m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;

        /// <summary>
        /// Only the two-index form exists here; Unity's Matrix4x4 also has a single-index indexer
        /// and members such as MultiplyPoint and inverse, which this stub lacks.
        /// </summary>
        public float this[int row, int column]
        {
            get
            {
                switch (row + 4 * column)
                {
                    case 0: return m00; case 1: return m10; case 2: return m20; case 3: return m30;
                    case 4: return m01; case 5: return m11; case 6: return m21; case 7: return m31;
                    case 8: return m02; case 9: return m12; case 10: return m22; case 11: return m32;
                    case 12: return m03; case 13: return m13; case 14: return m23; case 15: return m33;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
            }
            set
            {
                switch (row + 4 * column)
                {
                    case 0: m00 = value; break; case 1: m10 = value; break; case 2: m20 = value; break; case 3: m30 = value; break;
                    case 4: m01 = value; break; case 5: m11 = value; break; case 6: m21 = value; break; case 7: m31 = value; break;
                    case 8: m02 = value; break; case 9: m12 = value; break; case 10: m22 = value; break; case 11: m32 = value; break;
                    case 12: m03 = value; break; case 13: m13 = value; break; case 14: m23 = value; break; case 15: m33 = value; break;
                    default: throw new IndexOutOfRangeException("Invalid matrix index!");
                }
            }
        }

        public static Matrix4x4 identity { get { var m = new Matrix4x4(); m.m00 = m.m11 = m.m22 = m.m33 = 1f; return m; } }

        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var r = new Matrix4x4();
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    float s = 0f;
                    for (int k = 0; k < 4; k++) s += a[i, k] * b[k, j];
                    r[i, j] = s;
                }
            return r;
        }

        public static Matrix4x4 Translate(Vector3 v) { var m = identity; m.m03 = v.x; m.m13 = v.y; m.m23 = v.z; return m; }
        public static Matrix4x4 Scale(Vector3 v) { var m = new Matrix4x4(); m.m00 = v.x; m.m11 = v.y; m.m22 = v.z; m.m33 = 1f; return m; }

        public static Matrix4x4 Rotate(Quaternion q)
        {
            var m = identity;
            m.m00 = 1f - 2f * (q.y * q.y + q.z * q.z); m.m01 = 2f * (q.x * q.y - q.w * q.z); m.m02 = 2f * (q.x * q.z + q.w * q.y);
            m.m10 = 2f * (q.x * q.y + q.w * q.z); m.m11 = 1f - 2f * (q.x * q.x + q.z * q.z); m.m12 = 2f * (q.y * q.z - q.w * q.x);
            m.m20 = 2f * (q.x * q.z - q.w * q.y); m.m21 = 2f * (q.y * q.z + q.w * q.x); m.m22 = 1f - 2f * (q.x * q.x + q.y * q.y);
            return m;
        }

        public static Matrix4x4 Ortho(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            var m = identity;
            m.m00 = 2f / (right - left); m.m11 = 2f / (top - bottom); m.m22 = -2f / (zFar - zNear);
            m.m03 = -(right + left) / (right - left); m.m13 = -(top + bottom) / (top - bottom); m.m23 = -(zFar + zNear) / (zFar - zNear);
            return m;
        }

        public static Matrix4x4 Perspective(float fov, float aspect, float zNear, float zFar)
        {
            float f = 1f / (float)Math.Tan(fov * Math.PI / 360.0);
            var m = new Matrix4x4();
            m.m00 = f / aspect; m.m11 = f; m.m22 = -(zFar + zNear) / (zFar - zNear); m.m23 = -2f * zFar * zNear / (zFar - zNear); m.m32 = -1f;
            return m;
        }
    }
}
