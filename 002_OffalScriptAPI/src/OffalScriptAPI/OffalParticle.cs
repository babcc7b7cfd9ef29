using OffalLib;
using System;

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
    }
}
