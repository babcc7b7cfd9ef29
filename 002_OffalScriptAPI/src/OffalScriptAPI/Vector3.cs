/*
 * Gives the y and z components of Vector3 a switchable backing store. A vector either keeps its
 * own floats or points at one of two native vector types, and each accessor reads or writes
 * whichever store is in use.
 */
namespace OffalScriptAPI
{
    public partial struct Vector3
    {
        public unsafe float y
        {
            get
            {
                // IsNativeVec3Null is checked first. A pointer is followed only when it is false,
                // and m_NativeGLMVec3 is tried before m_NativeJPHVec3.
                if (IsNativeVec3Null())
                {
                    return m_InternalY;
                }

                if (m_NativeGLMVec3 != null)
                {
                    return m_NativeGLMVec3->y;
                }
                return m_NativeJPHVec3->y;
            }
            set
            {
                if (IsNativeVec3Null())
                {
                    m_InternalY = value;
                }
                else if (m_NativeGLMVec3 != null)
                {
                    // A write goes into native memory, so the native owner sees it, and so does
                    // every copy of this struct that holds the same pointer.
                    m_NativeGLMVec3->y = value;
                }
                else
                {
                    m_NativeJPHVec3->y = value;
                }
            }
        }

        public unsafe float z
        {
            get
            {
                if (IsNativeVec3Null())
                {
                    return m_InternalZ;
                }

                if (m_NativeGLMVec3 != null)
                {
                    return m_NativeGLMVec3->z;
                }
                return m_NativeJPHVec3->z;
            }
            set
            {
                if (IsNativeVec3Null())
                {
                    m_InternalZ = value;
                }
                else if (m_NativeGLMVec3 != null)
                {
                    m_NativeGLMVec3->z = value;
                }
                else
                {
                    m_NativeJPHVec3->z = value;
                }
            }
        }
    }
}
