/*
 * Wraps an entity's native active flag. InitComponent caches a pointer to its ActiveComponent, and
 * the getter and setter go through that pointer, which is still null if they run before
 * InitComponent.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalActiveComponent : Component
    {
        private ActiveComponent* m_NativeActive;

        public void SetActive([MarshalAs(UnmanagedType.U1)] bool active)
        {
            ActiveComponent_SetActive(m_NativeActive, active);
            // Keeps this wrapper reachable until the native call has returned, so the garbage
            // collector cannot reclaim it while the call uses its pointer.
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsActive()
        {
            bool active = ActiveComponent_IsActive(m_NativeActive);
            GC.KeepAlive(this);
            return active;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<ActiveComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeActive = Entity_GetComponent<ActiveComponent>(entityID);
            return true;
        }
    }
}
