/*
 * Scripting wrapper over an entity's native transform. InitComponent caches the TransformComponent
 * pointer, and the static flag, position, scale, rotation and facing direction go through
 * TransformComponent_ bindings, with GC.KeepAlive keeping this object reachable until each call
 * returns.
 */
using OffalLib;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    /// <summary>
    /// Every member uses the native pointer without checking it for null.
    /// </summary>
    unsafe public class OffalTransform : Component
    {
        /// <summary>
        /// Set once by InitComponent, and null if the entity has no transform.
        /// </summary>
        private TransformComponent* m_NativeComponent;

        /// <summary>
        /// Both the get and the set are a single binding call each.
        /// </summary>
        public bool isStatic
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool value = TransformComponent_GetStatic(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                TransformComponent_SetStatic(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        public Vector3 position
        {
            get
            {
                Vector3 value = TransformComponent_GetPosition(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                TransformComponent_SetPosition(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Follows the same get and set pattern as position.
        /// </summary>
        public Vector3 scale
        {
            get
            {
                Vector3 value = TransformComponent_GetScale(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                TransformComponent_SetScale(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Adds the angles, in degrees, to the current rotation.
        /// </summary>
        public void Rotate(Vector3 degrees)
        {
            // No rotation getter exists here; only this relative rotate is exposed.
            TransformComponent_Rotate(m_NativeComponent, degrees);
            GC.KeepAlive(this);
        }

        public Vector3 GetFrontDirection()
        {
            // Returns whatever direction the binding computes, without normalizing it on this
            // side.
            Vector3 front = TransformComponent_GetFrontDirection(m_NativeComponent);
            GC.KeepAlive(this);
            return front;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            // Tests the given id, not this wrapper's entity.
            return Entity_GetComponent<TransformComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            // Returns true even if no transform is found.
            m_NativeComponent = Entity_GetComponent<TransformComponent>(entityID);
            return true;
        }
    }
}
