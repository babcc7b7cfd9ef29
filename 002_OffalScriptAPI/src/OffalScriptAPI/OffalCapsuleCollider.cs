/*
 * Scripting wrapper over an entity's native capsule collider. InitComponent stores the
 * CapsuleCollider pointer, and the properties and methods pass it to CapsuleCollider_ bindings,
 * using GC.KeepAlive to keep this object reachable across each call.
 */
using JPH;
using System;
using System.Runtime.InteropServices;
using OffalLib;
using System.Runtime.CompilerServices;


namespace OffalScriptAPI
{
    unsafe public class OffalCapsuleCollider : Component
    {
        /// <summary>
        /// Set by InitComponent; no member checks it for null.
        /// </summary>
        private OffalLib.CapsuleCollider* m_NativeComponent;

        /// <summary>
        /// Write-only; x and y go across as two separate floats.
        /// </summary>
        public Vector2 CapsuleSize
        {
            set
            {
                CapsuleCollider_SetCapsuleSize(m_NativeComponent, value.x, value.y);
                GC.KeepAlive(this);
            }
        }

        public float Height
        {
            get
            {
                // Read straight from the native struct's field rather than through a binding.
                float height = m_NativeComponent->m_Height;
                return height;
            }
            set
            {
                CapsuleCollider_SetHeight(m_NativeComponent, value);
                GC.KeepAlive(this);
            }

        }

        /// <summary>
        /// Write-only like CapsuleSize, with no getter for the radius.
        /// </summary>
        public float Radius
        {
            set
            {
                CapsuleCollider_SetRadius(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        public void SetFriction(float friction)
        {
            CapsuleCollider_SetFriction(m_NativeComponent, friction);
            GC.KeepAlive(this);
        }

        public int GetColliderID()
        {
            // The value returned by the binding is cast to int.
            int id = (int)CapsuleCollider_GetColliderID(m_NativeComponent);
            GC.KeepAlive(this);
            return id;
        }
        
        public void DestroyCollider()
        {
            CapsuleCollider_DestroyCollider(m_NativeComponent);
            GC.KeepAlive(this);
        }

        public bool isStatic
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool value = CapsuleCollider_GetStatic(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CapsuleCollider_SetStatic(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        public float gravity
        {
            get
            {
                float value = CapsuleCollider_getGravity(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }

            set
            {
                CapsuleCollider_setGravity(m_NativeComponent, value);
                // The shape is rebuilt after the new gravity is stored, whereas reading gravity
                // makes no such call.
                CapsuleCollider_RecreateShape(m_NativeComponent);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            // Tests the given id, not this wrapper's entity.
            return Entity_GetComponent<OffalLib.CapsuleCollider>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            // Always returns true, even when the entity has no capsule collider and the pointer
            // ends up null.
            m_NativeComponent = Entity_GetComponent<OffalLib.CapsuleCollider>(entityID);
            return true;
        }
    };
}
