/*
 * Scripting wrapper over an entity's native ragdoll. InitComponent caches the RagdollComponent
 * pointer, and each method passes it to a Ragdoll_ binding to switch the ragdoll on or off, detach
 * a part or list the part IDs.
 */
using JPH;
using OffalLib;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    public class OffalRagdoll : Component
    {

        unsafe private RagdollComponent* m_NativeRagdoll;

        /// <summary>
        /// destroycapsulealso defaults to false, so ActivateRagdoll() passes false.
        /// </summary>
        unsafe public void ActivateRagdoll([MarshalAs(UnmanagedType.U1)] bool destroycapsulealso = false)
        {
            Ragdoll_Activate(m_NativeRagdoll, destroycapsulealso);
            GC.KeepAlive(this);
        }

        unsafe public void DeactivateRagdoll()
        {
            Ragdoll_Deactivate(m_NativeRagdoll);
            GC.KeepAlive(this);
        }

        unsafe public int GetParentColliderID()
        {
            int parentBodyID = (int)Ragdoll_GetParentColliderID(m_NativeRagdoll);
            GC.KeepAlive(this);

            return parentBodyID;
        }

        unsafe public void DetachBodypart(int entity)
        {
            // The int goes through uint, so in the default unchecked context -1 becomes
            // 4294967295.
            Ragdoll_DetachBodypart(m_NativeRagdoll, (Entities.entity)(uint)entity);
            GC.KeepAlive(this);
        }

        unsafe public List<int> GetBodyPartIDs()
        {
            List<int> parts = Ragdoll_GetBodyPartIDs(m_NativeRagdoll);
            GC.KeepAlive(this);
            return parts;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool HasComponent(int id)
        {
            // Checks the id argument, not entityID.
            return Entity_GetComponent<RagdollComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool InitComponent()
        {
            // Always reports success, even when the entity has no ragdoll.
            m_NativeRagdoll = Entity_GetComponent<RagdollComponent>(entityID);
            return true;
        }
    }
}
