/*
 * Gives scripts control of an entity's native path component. InitComponent caches the
 * PathComponent pointer, and each method passes that pointer to a PathComponent_ binding.
 */
using OffalLib;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    public class OffalAgent : Component
    {

        /// <summary>
        /// Null until InitComponent runs, and still null after it if the entity has no
        /// PathComponent.
        /// </summary>
        unsafe private PathComponent* m_NativeAgent;

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsStopped()
        {
            // A null pointer reads as not stopped, without calling the native side.
            bool stop = (m_NativeAgent != null) && PathComponent_GetStop(m_NativeAgent);
            GC.KeepAlive(this);

            return stop;
        }


        /// <summary>
        /// None of the setters here checks the native pointer for null.
        /// </summary>
        unsafe public void SetStopped([MarshalAs(UnmanagedType.U1)] bool stop)
        {
            PathComponent_SetStop(m_NativeAgent, stop);
            return;
        }

        unsafe public void SetSpeed(float speed)
        {
            PathComponent_SetSpeed(m_NativeAgent, speed);
            return;
        }

        unsafe public void SetDestination(Vector3 destination)
        {
            PathComponent_SetDestination(m_NativeAgent, destination);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool HasComponent(int id)
        {
            // Looks up the id passed in, not this wrapper's entityID.
            return Entity_GetComponent<PathComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool InitComponent()
        {
            // Returns true even when the lookup yields null.
            m_NativeAgent = Entity_GetComponent<PathComponent>(entityID);
            return true;
        }
    }
}
