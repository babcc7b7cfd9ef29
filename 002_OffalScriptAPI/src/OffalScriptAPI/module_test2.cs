/*
 * Script-side wrappers for engine entities that are identified by integer IDs. OffalObject holds
 * the ID, compares objects by ID, and treats 6969 (set by its parameterless constructor) as "no
 * entity" in its bool conversion. Component.GetComponent first asks the engine, through
 * ComponentFinder, for an existing script instance of the requested type. If there is none, it
 * builds a new instance and binds it to the same entity. Vector3 keeps its coordinates either in
 * its own fields or behind one of two native pointers, and its math reads them through x, y and z,
 * so both storage modes give the same results.
 */
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    public class OffalObject
    {
        /// <summary>
        /// The ID of the entity this object refers to. Equality, the bool conversion, Destroy and
        /// GetComponent all work from this value.
        /// </summary>
        internal int entityID;

        public OffalObject(int id)
        {
            entityID = id;
        }
            
        public OffalObject()
        {
            // A sentinel ID. The implicit bool conversion returns false for it, so an object built
            // this way tests as unbound.
            entityID = 6969;
        }

        public int GetEntityID()
        {
            return entityID;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OffalScriptAPI.OffalObject lhs, OffalScriptAPI.OffalObject rhs)
        {
            // This also catches the case where both sides are null, before anything is
            // dereferenced.
            if (System.Object.ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            // When exactly one side is null the objects are unequal, and returning here keeps the
            // entityID reads below from throwing. Two distinct objects with the same ID compare
            // equal.
            if (System.Object.ReferenceEquals(lhs, null) || System.Object.ReferenceEquals(rhs, null))
            {
                return false;
            }

            return lhs.entityID == rhs.entityID;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OffalScriptAPI.OffalObject lhs, OffalScriptAPI.OffalObject rhs)
        {
            return !(lhs == rhs);
        }
        
        [return: MarshalAs(UnmanagedType.U1)]
        public static implicit operator bool(OffalScriptAPI.OffalObject obj)
        {
            // obj != null goes through the overloaded operator, whose ReferenceEquals checks
            // handle null. For example, new OffalObject() gives false and new OffalObject(3) gives
            // true.
            if(obj != null && obj.entityID != 6969)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clones the prefab registered under prefabName, with its scripts, which are awakened.
        /// </summary>
        public static GameObject Instantiate(string prefabName)
        {
            return new GameObject(Entity_Instantiate(prefabName));
        }

        /// <summary>
        /// Removes the object's entity, its components and its scripts.
        /// </summary>
        public static void Destroy(OffalObject obj)
        {
            // A null obj throws a NullReferenceException. The C# object keeps its old entityID
            // afterwards, so it still converts to true.
            Entity_Destroy(obj.entityID);
        }

        internal void SetEntityID(int id)
        {
            entityID = id;
        }

    }

    public class ComponentFinder
    {
        internal static OffalScriptAPI.OffalObject GetScriptInstance(int entityID, System.Type type)
        {
            // GetComponent treats a null result here as meaning no existing instance.
            OffalObject tempScript = OffalScriptAPI.EngineInterface.GetScriptInstance(entityID, type);
            return tempScript;
        }
    }

    public abstract class Component : OffalObject
    {
        public T GetComponent<T>()
        where T : Component
        {
            System.Type componentType = typeof(T);
            // An existing instance is returned as is, and the cast throws if the engine hands back
            // an object that is not a T.
            OffalObject org = ComponentFinder.GetScriptInstance(this.entityID, componentType);
            if(org != null)
            {
                return (T)org;
            }
            
            // T needs a public parameterless constructor, or Activator throws.
            T tempComponent = (T)Activator.CreateInstance(typeof(T));
            // The base HasComponent and InitComponent always return true, so unless T overrides
            // them the new instance is always bound. If the check fails, the instance is returned
            // without being bound to this entity. The result of InitComponent is ignored.
            if(tempComponent.HasComponent(entityID))
            {
                // The ID is set before InitComponent runs, so initialisation can already use
                // entityID.
                tempComponent.SetEntityID(entityID);
                tempComponent.InitComponent();
                return tempComponent;
            }

            return tempComponent;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual internal bool HasComponent(int id)
        {
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        virtual internal bool InitComponent()
        {
            return true;
        }
    }

    public partial struct Vector3
    {
        /// <summary>
        /// At most one of the two pointers is non-null: the constructor clears both, and each
        /// SetNativeVec3 overload clears the other. When both are null, the three internal floats
        /// hold the values.
        /// </summary>
        private unsafe Mathematics.VectorBlock* m_NativeGLMVec3;
        private unsafe JPH.Vec3* m_NativeJPHVec3;
        private float m_InternalX;
        private float m_InternalY;
        private float m_InternalZ;

        public unsafe float x
        {
            get
            {
                if (IsNativeVec3Null())
                {
                    return m_InternalX;
                }

                // Reads the first float of the block as x, so the block must start with the x
                // component.
                if (m_NativeGLMVec3 != null)
                {
                    return *(float*)m_NativeGLMVec3;
                }

                // At this point only the JPH pointer is set.
                return Module1.aial(m_NativeJPHVec3);
            }
            set
            {
                if (IsNativeVec3Null())
                {
                    m_InternalX = value;
                }
                else if (m_NativeGLMVec3 != null)
                {
                    *(float*)m_NativeGLMVec3 = value;
                }
                else
                {
                    Module1.aiao(m_NativeJPHVec3, value);
                }
            }
        }

        public float Magnitude
        {
            get
            {
                // The local named x hides the property, which is why the property is read as
                // this.x.
                float x = this.x;
                float yValue = y;
                float zValue = z;
                return Module1.sqrt(x * x + yValue * yValue + zValue * zValue);
            }
        }

        public Vector3 Normalized
        {
            get
            {
                float magnitude = Magnitude;
                // A zero-length vector returns (0,0,0) instead of dividing by zero.
                if (magnitude > 0f)
                {
                    return new Vector3(x / magnitude, y / magnitude, z / magnitude);
                }

                return new Vector3(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// A vector built here owns its values, so writing to it never touches native memory.
        /// </summary>
        public unsafe Vector3(float x, float y, float z)
        {
            m_NativeGLMVec3 = null;
            m_NativeJPHVec3 = null;
            m_InternalX = x;
            m_InternalY = y;
            m_InternalZ = z;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(Vector3 a, Vector3 b)
        {
            // Coordinates are compared exactly, with no tolerance, so values that differ only by
            // rounding compare unequal. Native-backed and field-backed vectors with the same
            // coordinates are equal.
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(float scalar, Vector3 v)
        {
            return new Vector3(v.x * scalar, v.y * scalar, v.z * scalar);
        }

        public static Vector3 operator *(Vector3 v, float scalar)
        {
            return new Vector3(v.x * scalar, v.y * scalar, v.z * scalar);
        }

        public static Vector3 operator /(Vector3 v, float scalar)
        {
            // The scalar is not checked, so dividing by 0 follows IEEE float rules and gives
            // infinities or NaN.
            return new Vector3(v.x / scalar, v.y / scalar, v.z / scalar);
        }

        public static Vector3 operator -(Vector3 v)
        {
            return new Vector3(-v.x, -v.y, -v.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            // Cross((1,0,0),(0,1,0)) gives x = 0*0-0*1 = 0, y = 0*0-1*0 = 0 and z = 1*1-0*0 = 1,
            // so the result is (0,0,1).
            return new Vector3(
                a.y * b.z - a.z * b.y,
                a.z * b.x - a.x * b.z,
                a.x * b.y - a.y * b.x);
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            float dx = b.x - a.x;
            float dy = b.y - a.y;
            float dz = b.z - a.z;
            return Module1.sqrt(dx * dx + dy * dy + dz * dz);
        }

        public static float Angle(Vector3 a, Vector3 b)
        {
            float dot = Dot(a, b);
            float magnitudes = a.Magnitude * b.Magnitude;
            // If either input has zero length, the method returns 0 instead of dividing by zero.
            if (magnitudes == 0f)
            {
                return 0f;
            }

            float cosine = Module1.aiar(dot / magnitudes, -1f, 1f);
            return Module1.aias(Module1.acos(cosine));
        }

        public static Vector3 ProjectOnPlane(Vector3 vector, Vector3 planeNormal)
        {
            // The normal is normalized so that normals of any length work. A zero normal gives a
            // zero projection, so the vector comes back unchanged. For example, vector (1,2,3)
            // with normal (0,2,0) gives unit normal (0,1,0), dot 2, projection (0,2,0) and result
            // (1,0,3).
            Vector3 normal = planeNormal.Normalized;
            Vector3 projection = normal * Dot(vector, normal);
            return new Vector3(vector.x - projection.x, vector.y - projection.y, vector.z - projection.z);
        }

        public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis)
        {
            Vector3 cross = Cross(from, to);
            float angle = Angle(from, to);
            // The sign comes from whether the cross product points along the axis or against it. A
            // dot of exactly 0 counts as positive.
            float sign = Dot(axis, cross) < 0f ? -1f : 1f;
            return sign * angle;
        }

        /// <summary>
        /// Later reads and writes of x, y and z go through this pointer, so it must stay valid as
        /// long as the vector is in use.
        /// </summary>
        internal unsafe void SetNativeVec3(JPH.Vec3* vec3)
        {
            // The GLM pointer is cleared because the x accessor checks it first and would
            // otherwise keep using it.
            m_NativeJPHVec3 = vec3;
            m_NativeGLMVec3 = null;
        }

        internal unsafe void SetNativeVec3(Mathematics.VectorBlock* vec3)
        {
            m_NativeGLMVec3 = vec3;
            m_NativeJPHVec3 = null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe bool IsNativeVec3Null()
        {
            // A true result means the values live in the m_Internal fields.
            return m_NativeGLMVec3 == null && m_NativeJPHVec3 == null;
        }
    }
}
