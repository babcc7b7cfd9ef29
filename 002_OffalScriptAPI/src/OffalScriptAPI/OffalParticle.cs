/*
 * Write-only scripting wrapper over an entity's native particle pool. InitComponent caches the
 * ParticlePoolComponent pointer, and each setter sends one emission setting to its own
 * ParticlePoolComponent_ binding. Nothing can be read back through this class, so scripts must
 * keep their own copy of any value they need later.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalParticle : Component
    {
        /// <summary>
        /// Set by InitComponent and passed to every binding without a null check.
        /// </summary>
        private ParticlePoolComponent* m_NativeParticle;

        /// <summary>
        /// Takes a bare index whose range is not checked on this side.
        /// </summary>
        public void SetEmissionModeByIndex(int index)
        {
            ParticlePoolComponent_SetEmissionModeByIndex(m_NativeParticle, index);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Setting it true is an emission event: ParticlesToEmitOnEvent particles are emitted.
        /// </summary>
        public bool BeginEmission
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                ParticlePoolComponent_SetBeginEmission(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// ColorStart and ColorEnd are separate settings, each sent as a whole Vector4.
        /// </summary>
        public Vector4 ColorStart
        {
            set
            {
                ParticlePoolComponent_SetColorStart(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public Vector4 ColorEnd
        {
            set
            {
                ParticlePoolComponent_SetColorEnd(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Lifetime and LifetimeVariance each have their own binding, so either one can change
        /// without sending the other.
        /// </summary>
        public float Lifetime
        {
            set
            {
                ParticlePoolComponent_SetLifetime(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public float LifetimeVariance
        {
            set
            {
                ParticlePoolComponent_SetLifetimeVariance(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The three size setters follow the same pattern, each sending a single float.
        /// </summary>
        public float SizeStart
        {
            set
            {
                ParticlePoolComponent_SetSizeStart(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public float SizeEnd
        {
            set
            {
                ParticlePoolComponent_SetSizeEnd(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public float SizeVariance
        {
            set
            {
                ParticlePoolComponent_SetSizeVariance(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The count emitted when BeginEmission is set true is passed as a float, not an int.
        /// </summary>
        public float ParticlesToEmitOnEvent
        {
            set
            {
                ParticlePoolComponent_SetParticlesToEmitOnEvent(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// SpawnPosition, Velocity and VelocityVariance are each sent as a whole Vector3.
        /// </summary>
        public Vector3 SpawnPosition
        {
            set
            {
                ParticlePoolComponent_SetSpawnPosition(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public Vector3 Velocity
        {
            set
            {
                ParticlePoolComponent_SetVelocity(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        public Vector3 VelocityVariance
        {
            set
            {
                ParticlePoolComponent_SetVelocityVariance(m_NativeParticle, value);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            // Checks the id passed in, not this wrapper's entity.
            return Entity_GetComponent<ParticlePoolComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            // Reports success even when no particle pool is found.
            m_NativeParticle = Entity_GetComponent<ParticlePoolComponent>(entityID);
            return true;
        }
    }
}
