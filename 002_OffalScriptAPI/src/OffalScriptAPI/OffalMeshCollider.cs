/*
 * Reads the contact normal of one entity's native mesh collider through the MeshCollider pointer
 * that InitComponent caches. This wrapper offers nothing to move, push or configure the collider,
 * and normal has no setter.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalMeshCollider : Component
    {
        private MeshCollider* m_NativeMeshCollider;

        public Vector3 normal
        {
            get
            {
                Vector3 value = MeshCollider_GetNormal(m_NativeMeshCollider);
                GC.KeepAlive(this);
                return value;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<MeshCollider>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeMeshCollider = Entity_GetComponent<MeshCollider>(entityID);
            return true;
        }
    }
}
