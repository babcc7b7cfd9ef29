/*
 * Scripting wrapper over an entity's native player collider, exposing capsule size, gravity,
 * velocity and collider ID. InitComponent caches the PlayerColliderComponent pointer, and each
 * accessor passes it to a PlayerColliderComponent_ binding.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace OffalScriptAPI
{
    unsafe public class OffalPlayerCollider : Component
    {
        

        /// <summary>
        /// Set by InitComponent; no accessor checks it for null.
        /// </summary>
        private PlayerColliderComponent* m_NativePlayerCollider;


        /// <summary>
        /// x is the capsule's height and y its radius.
        /// </summary>
        public Vector2 CapsuleSize
        {
            get
            {
                Vector2 value = PlayerColliderComponent_GetCapsuleSize(m_NativePlayerCollider);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                // The third argument is fixed at 0.1f, and this property gives scripts no way to
                // change it.
                PlayerColliderComponent_SetCapsuleSize(m_NativePlayerCollider, value.x, value.y, 0.1f);
                GC.KeepAlive(this);
            }
        }

        public float gravity
        {
            get
            {
                float value = PlayerColliderComponent_getGravity(m_NativePlayerCollider);
                GC.KeepAlive(this);
                return value;
            }

            set
            {
                // Unlike the capsule collider wrapper, no shape rebuild follows the gravity change
                // here.
                PlayerColliderComponent_setGravity(m_NativePlayerCollider, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Readable and writable, so a script can read the velocity, adjust it and set it back.
        /// </summary>
        public Vector3 velocity
        {
            get
            {
                Vector3 value = PlayerColliderComponent_GetVelocity(m_NativePlayerCollider);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                PlayerColliderComponent_SetVelocity(m_NativePlayerCollider, value);
                GC.KeepAlive(this);
            }
        }

        public int GetColliderID()
        {
            // The binding's result is cast to int.
            int id = (int)PlayerColliderComponent_GetColliderID(m_NativePlayerCollider);
            GC.KeepAlive(this);
            return id;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            // Tests the given id, not entityID.
            return Entity_GetComponent<PlayerColliderComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            // Returns true even when the lookup returns null.
            m_NativePlayerCollider = Entity_GetComponent<PlayerColliderComponent>(entityID);
            return true;
        }
    };
}
