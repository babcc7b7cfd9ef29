/*
 * A four-component vector that keeps its values either in its own fields or in native memory
 * reached through one of two pointers. Every component access checks the pointers and falls back
 * to the internal fields when both are null. The arithmetic and comparison operators read
 * components through those accessors and build new unbound vectors. The two SetNativeVec4
 * overloads bind a value to native memory and clear the other pointer.
 */
using Mathematics;
using JPH;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


namespace OffalScriptAPI
{
    unsafe public partial struct Vector4
    {
        /// <summary>
        /// At most one pointer is non-null after either SetNativeVec4 overload.
        /// </summary>
        unsafe private PackedVector* m_NativeGLMVec4;
        unsafe private Vec4* m_NativeJPHVec4;

        /// <summary>
        /// Read and written only while both pointers are null.
        /// </summary>
        private float m_InternalX;
        private float m_InternalY;
        private float m_InternalZ;
        private float m_InternalW;

        unsafe public float x
        {
            get
            {
                if (IsNativeVec4Null())
                {
                    return m_InternalX;
                }

                // m_NativeGLMVec4 takes precedence over m_NativeJPHVec4, and y, z and w check in
                // the same order.
                if (m_NativeGLMVec4 != null)
                {
                    return m_NativeGLMVec4->x;
                }
                return m_NativeJPHVec4->x;
            }
            set
            {
                if (IsNativeVec4Null())
                {
                    m_InternalX = value;
                }
                else if (m_NativeGLMVec4 != null)
                {
                    m_NativeGLMVec4->x = value;
                }
                else
                {
                    m_NativeJPHVec4->x = value;
                }
            }
        }

        unsafe public float y
        {
            get
            {
                if (IsNativeVec4Null())
                {
                    return m_InternalY;
                }

                if (m_NativeGLMVec4 != null)
                {
                    return m_NativeGLMVec4->y;
                }
                return m_NativeJPHVec4->y;
            }
            set
            {
                if (IsNativeVec4Null())
                {
                    m_InternalY = value;
                }
                else if (m_NativeGLMVec4 != null)
                {
                    m_NativeGLMVec4->y = value;
                }
                else
                {
                    m_NativeJPHVec4->y = value;
                }
            }
        }

        unsafe public float z
        {
            get
            {
                if (IsNativeVec4Null())
                {
                    return m_InternalZ;
                }

                if (m_NativeGLMVec4 != null)
                {
                    return m_NativeGLMVec4->z;
                }
                return m_NativeJPHVec4->z;
            }
            set
            {
                if (IsNativeVec4Null())
                {
                    m_InternalZ = value;
                }
                else if (m_NativeGLMVec4 != null)
                {
                    m_NativeGLMVec4->z = value;
                }
                else
                {
                    m_NativeJPHVec4->z = value;
                }
            }
        }

        unsafe public float w
        {
            get
            {
                if (IsNativeVec4Null())
                {
                    return m_InternalW;
                }

                if (m_NativeGLMVec4 != null)
                {
                    return m_NativeGLMVec4->w;
                }
                return m_NativeJPHVec4->w;
            }
            set
            {
                if (IsNativeVec4Null())
                {
                    m_InternalW = value;
                }
                else if (m_NativeGLMVec4 != null)
                {
                    m_NativeGLMVec4->w = value;
                }
                else
                {
                    m_NativeJPHVec4->w = value;
                }
            }
        }

        /// <summary>
        /// Produces an unbound vector with both pointers null.
        /// </summary>
        public unsafe Vector4(float x, float y, float z, float w)
        {
            m_NativeGLMVec4 = null;
            m_NativeJPHVec4 = null;
            m_InternalX = x;
            m_InternalY = y;
            m_InternalZ = z;
            m_InternalW = w;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Vector4 a, Vector4 b)
        {
            // Compares the current component values exactly as floats, wherever they are stored. A
            // bound and an unbound vector with equal components compare equal, and any NaN
            // component makes == false.
            return (a.x == b.x) && (a.y == b.y) && (a.z == b.z) && (a.w == b.w);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Vector4 a, Vector4 b)
        {
            // Defined as the negation of ==, so a NaN component makes != true.
            return !(a == b);
        }

        public static Vector4 operator +(Vector4 a, Vector4 b)
        {
            // The result is always unbound, even when both operands point at native memory.
            return new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
        }

        /// <summary>
        /// Both orders of scalar multiplication give the same result, so 2 * v equals v * 2; for
        /// (1, 2, 3, 4) that is (2, 4, 6, 8).
        /// </summary>
        public static Vector4 operator *(float scalar, Vector4 v)
        {
            return new Vector4(v.x * scalar, v.y * scalar, v.z * scalar, v.w * scalar);
        }

        public static Vector4 operator *(Vector4 v, float scalar)
        {
            return new Vector4(v.x * scalar, v.y * scalar, v.z * scalar, v.w * scalar);
        }

        public static Vector4 operator /(Vector4 v, float scalar)
        {
            // There is no zero check: dividing (1, 0, -1, 2) by 0 gives (+∞, NaN, -∞, +∞) by float
            // rules.
            return new Vector4(v.x / scalar, v.y / scalar, v.z / scalar, v.w / scalar);
        }

        public static Vector4 operator -(Vector4 v)
        {
            // Flips the sign of every component, w included.
            return new Vector4(-v.x, -v.y, -v.z, -v.w);
        }


        public static Vector4 operator -(Vector4 a, Vector4 b)
        {
            return new Vector4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
        }

        unsafe internal void SetNativeVec4(Vec4* vec4)
        {
            // Binds to the Vec4 memory, so all later access through this value, or through any
            // copy made afterwards, reads and writes there.
            m_NativeJPHVec4 = vec4;
            m_NativeGLMVec4 = null;
            return;
        }

        unsafe internal void SetNativeVec4(PackedVector* vec4)
        {
            // Binds to the PackedVector memory and clears the Vec4 pointer.
            m_NativeGLMVec4 = vec4;
            m_NativeJPHVec4 = null;
            return;
        }

        /// <summary>
        /// True when the value is unbound, which routes component access to the internal fields.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal bool IsNativeVec4Null()
        {
            return (m_NativeGLMVec4 == null) && (m_NativeJPHVec4 == null);
        }
    }
}
