/*
 * A quaternion value that keeps its four components either in its own fields or in native memory
 * reached through one of two pointers. Each of x, y, z and w checks the pointers on every access.
 * When both are null it uses the internal fields; otherwise it reads or writes the native
 * quaternion that the set pointer refers to. SetNativeQuat and SetJPHNativeQuat bind a value to
 * native memory, while the constructors and the operations that build new values give unbound
 * ones.
 */
using Mathematics;
using JPH;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public partial struct Quaternion
    {
        /// <summary>
        /// At most one of the two pointers is non-null after either setter, because each setter
        /// clears the other pointer.
        /// </summary>
        private VectorUnion1* m_NativeQuat;
        private Quat* m_JPHNativeQuat;

        /// <summary>
        /// Used only while both pointers are null. Once a pointer is set, these fields keep their
        /// old values and are ignored.
        /// </summary>
        private float m_InternalX;
        private float m_InternalY;
        private float m_InternalZ;
        private float m_InternalW;

        /// <summary>
        /// True only when neither pointer is set, which sends component access to the internal
        /// fields.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe private bool IsNativeQuatNull()
        {
            return (m_NativeQuat == null) && (m_JPHNativeQuat == null);
        }

        /// <summary>
        /// Throws InvalidCastException if other is not a boxed Quaternion. The copy holds the
        /// components in its internal fields, and the native pointers are left null.
        /// </summary>
        public Quaternion(ValueType other)
        {
            m_InternalX = ((Quaternion)other).x;
            m_InternalY = ((Quaternion)other).y;
            m_InternalZ = ((Quaternion)other).z;
            m_InternalW = ((Quaternion)other).w;
        }

        /// <summary>
        /// Builds an unbound value with both pointers null.
        /// </summary>
        public unsafe Quaternion(float x, float y, float z, float w)
        {
            m_NativeQuat = null;
            m_JPHNativeQuat = null;
            m_InternalX = x;
            m_InternalY = y;
            m_InternalZ = z;
            m_InternalW = w;
        }

        public unsafe float x
        {
            get
            {
                // m_NativeQuat is checked before m_JPHNativeQuat, so it would win if both were
                // ever set; y, z and w use the same order.
                if (IsNativeQuatNull())
                {
                    return m_InternalX;
                }
                else if (m_NativeQuat != null)
                {
                    return m_NativeQuat->x;
                }
                return m_JPHNativeQuat->x;
            }
            set
            {
                if (IsNativeQuatNull())
                {
                    m_InternalX = value;
                }
                else if (m_NativeQuat != null)
                {
                    m_NativeQuat->x = value;
                }
                else
                {
                    m_JPHNativeQuat->x = value;
                }
            }
        }

        public unsafe float y
        {
            get
            {
                if (IsNativeQuatNull())
                {
                    return m_InternalY;
                }

                if (m_NativeQuat != null)
                {
                    return m_NativeQuat->y;
                }
                return m_JPHNativeQuat->y;
            }
            set
            {
                if (IsNativeQuatNull())
                {
                    m_InternalY = value;
                }
                else if (m_NativeQuat != null)
                {
                    m_NativeQuat->y = value;
                }
                else
                {
                    m_JPHNativeQuat->y = value;
                }
            }
        }

        public unsafe float z
        {
            get
            {
                if (IsNativeQuatNull())
                {
                    return m_InternalZ;
                }

                if (m_NativeQuat != null)
                {
                    return m_NativeQuat->z;
                }
                return m_JPHNativeQuat->z;
            }
            set
            {
                if (IsNativeQuatNull())
                {
                    m_InternalZ = value;
                }
                else if (m_NativeQuat != null)
                {
                    m_NativeQuat->z = value;
                }
                else
                {
                    m_JPHNativeQuat->z = value;
                }
            }
        }

        public unsafe float w
        {
            get
            {
                if (IsNativeQuatNull())
                {
                    return m_InternalW;
                }

                if (m_NativeQuat != null)
                {
                    return m_NativeQuat->w;
                }
                return m_JPHNativeQuat->w;
            }
            set
            {
                if (IsNativeQuatNull())
                {
                    m_InternalW = value;
                }
                else if (m_NativeQuat != null)
                {
                    m_NativeQuat->w = value;
                }
                else
                {
                    m_JPHNativeQuat->w = value;
                }
            }
        }

        public float Magnitude
        {
            get
            {
                // Summed in float and rooted with the float Sqrt overload. For example, (0, 0, 3,
                // 4) gives sqrt(25) = 5.
                return (float)Mathf.Sqrt((float)(x * x + y * y + z * z + w * w));
            }
        }

        public static Quaternion operator +(Quaternion a, Quaternion b)
        {
            // The sum is unbound even when a or b points at native memory.
            return new Quaternion(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
        }

        //Constructor method to create a quaternion from an axis and a angle
        static public Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            // The angle is in radians and the axis is used as given, so only a unit axis yields a
            // unit quaternion. For axis (0, 1, 0) and angle π, the half angle is π/2, which gives
            // about (0, 1, 0, 0).
            float halfAngle = angle * 0.5f;
            float sin = (float)Mathf.Sin(halfAngle);
            float cos = (float)Mathf.Cos(halfAngle);
            return new Quaternion(axis.x * sin, axis.y * sin, axis.z * sin, cos);
        }


        public Quaternion Normalized()
        {
            float mag = Magnitude;
            // Magnitudes at or below 0.0001 fall back to the identity instead of dividing. For
            // example, (0, 0, 0, 2) has magnitude 2 and divides to (0, 0, 0, 1).
            if (mag > 0.0001f)
            {
                // Returns a new unbound value and leaves this instance unchanged.
                return new Quaternion(x / mag, y / mag, z / mag, w / mag);
            }

            return new Quaternion(0, 0, 0, 1);
        }

        /// <summary>
        /// After this call, every component access goes to the given memory. Copying the struct
        /// copies the pointer, so writes through any later copy change that same memory.
        /// </summary>
        unsafe internal void SetNativeQuat(VectorUnion1* quat)
        {
            m_NativeQuat = quat;
            m_JPHNativeQuat = null;
        }

        /// <summary>
        /// Same as SetNativeQuat but for the Quat pointer; the other pointer is cleared.
        /// </summary>
        unsafe internal void SetJPHNativeQuat(Quat* quat)
        {
            m_JPHNativeQuat = quat;
            m_NativeQuat = null;
        }
    }
}
