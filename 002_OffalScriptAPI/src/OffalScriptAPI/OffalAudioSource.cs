/*
 * Lets a script drive one entity's native audio source and the named audio buses through the
 * AudioSourceComponent pointer that InitComponent caches. clip, Volume and Pitch are write-only,
 * so those settings cannot be read back here. Buses are addressed by name, and bus volume is the
 * only bus value a script can read.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalAudioSource : Component
    {
        private AudioSourceComponent* m_NativeAudioSource;

        public void Play()
        {
            AudioSourceComponent_Play(m_NativeAudioSource);
            GC.KeepAlive(this);
        }

        public void Stop()
        {
            AudioSourceComponent_Stop(m_NativeAudioSource);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A script that passes only the clip name gets a volume and pitch of 1. The values go
        /// straight to the native call and change no field of this wrapper.
        /// </summary>
        public void PlayOneShot(string clip, float volume = 1f, float pitch = 1f)
        {
            AudioSourceComponent_PlayOneShot(m_NativeAudioSource, clip, volume, pitch);
            GC.KeepAlive(this);
        }

        public string clip
        {
            set
            {
                AudioSourceComponent_SetClip(m_NativeAudioSource, value);
                GC.KeepAlive(this);
            }
        }

        public float Volume
        {
            set
            {
                AudioSourceComponent_SetVolume(m_NativeAudioSource, value);
                GC.KeepAlive(this);
            }
        }

        public float Pitch
        {
            set
            {
                AudioSourceComponent_SetPitch(m_NativeAudioSource, value);
                GC.KeepAlive(this);
            }
        }

        public float GetBusVolume(string bus)
        {
            // Held in a local so that KeepAlive runs before the value is returned.
            float volume = AudioSourceComponent_GetBusVolume(m_NativeAudioSource, bus);
            GC.KeepAlive(this);
            return volume;
        }

        public void SetBusVolume(string bus, float volume)
        {
            AudioSourceComponent_SetBusVolume(m_NativeAudioSource, bus, volume);
            GC.KeepAlive(this);
        }

        public void SetBusPaused(string bus, [MarshalAs(UnmanagedType.U1)] bool paused)
        {
            // The bus name and the one-byte paused flag go to the native side together with this
            // source's pointer.
            AudioSourceComponent_SetBusPaused(m_NativeAudioSource, bus, paused);
            GC.KeepAlive(this);
        }

        public void SetBusPitch(string bus, float pitch)
        {
            AudioSourceComponent_SetBusPitch(m_NativeAudioSource, bus, pitch);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<AudioSourceComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeAudioSource = Entity_GetComponent<AudioSourceComponent>(entityID);
            return true;
        }
    }
}
