/*
 * Exposes one entity's native box collider to scripts through the BoxColliderComponent pointer
 * that InitComponent caches. Force, layer, position, gravity and the static flag are only pushed
 * to it, velocity can be read and written, and the contact normal can only be read.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalBoxCollider : Component
    {
        private BoxColliderComponent* m_NativeBoxCollider;

        public void AddForce(Vector3 force)
        {
            BoxColliderComponent_AddForce(m_NativeBoxCollider, force);
            GC.KeepAlive(this);
        }

        public void SetLayer(int layer)
        {
            BoxColliderComponent_SetLayer(m_NativeBoxCollider, layer);
            GC.KeepAlive(this);
        }

        public void SetPosition(Vector3 position)
        {
            BoxColliderComponent_SetPosition(m_NativeBoxCollider, position);
            GC.KeepAlive(this);
        }

        public float gravity
        {
            set
            {
                BoxColliderComponent_SetGravity(m_NativeBoxCollider, value);
                GC.KeepAlive(this);
            }
        }

        public bool isStatic
        {
            // Puts the one-byte bool marshalling on the setter's implicit value parameter; an
            // attribute on the property itself would not reach that parameter.
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                BoxColliderComponent_SetStatic(m_NativeBoxCollider, value);
                GC.KeepAlive(this);
            }
        }

        public Vector3 normal
        {
            get
            {
                Vector3 value = BoxColliderComponent_GetNormal(m_NativeBoxCollider);
                GC.KeepAlive(this);
                return value;
            }
        }

        public Vector3 velocity
        {
            get
            {
                Vector3 value = BoxColliderComponent_GetVelocity(m_NativeBoxCollider);
                GC.KeepAlive(this);
                return value;
            }
            // Since the getter returns a Vector3 value, box.velocity.y = 0 does not compile, and
            // assigning a whole Vector3 is the only way to change velocity.
            set
            {
                BoxColliderComponent_SetVelocity(m_NativeBoxCollider, value);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<BoxColliderComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeBoxCollider = Entity_GetComponent<BoxColliderComponent>(entityID);
            return true;
        }
    }
}
