using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalParticle : Component
    {
        /// <summary>
        /// This pointer is not checked for null before use.
        /// </summary>
        private ParticlePoolComponent* m_NativeParticle;

        public void SetEmissionModeByIndex(int index)
        {
            // The index is passed through to native code unchecked.
            ParticlePoolComponent_SetEmissionModeByIndex(m_NativeParticle, index);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<ParticlePoolComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeParticle = Entity_GetComponent<ParticlePoolComponent>(entityID);
            return true;
        }
    }
}
