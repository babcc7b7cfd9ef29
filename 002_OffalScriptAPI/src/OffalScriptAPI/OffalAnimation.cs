/*
 * Forwards clip playback, looping, the playing flag and length queries to an entity's native
 * animation through the pointer that InitComponent caches; until that runs, the field is null and
 * every call passes null. InitComponent returns true in every case, while HasComponent tests the
 * id it is given, not this wrapper's.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalAnimation : Component
    {
        private AnimationComponent* m_NativeAnimation;

        public void Play(string clip)
        {
            AnimationComponent_Play(m_NativeAnimation, clip);
            GC.KeepAlive(this);
        }

        public void SetLooping([MarshalAs(UnmanagedType.U1)] bool looping)
        {
            AnimationComponent_SetLooping(m_NativeAnimation, looping);
            GC.KeepAlive(this);
        }

        public void SetPlaying([MarshalAs(UnmanagedType.U1)] bool playing)
        {
            AnimationComponent_SetPlaying(m_NativeAnimation, playing);
            GC.KeepAlive(this);
        }

        public float GetAnimationLength()
        {
            // The length is held in a local so that KeepAlive runs after the native call and
            // before the return.
            float length = AnimationComponent_GetAnimationLength(m_NativeAnimation);
            GC.KeepAlive(this);
            return length;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<AnimationComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeAnimation = Entity_GetComponent<AnimationComponent>(entityID);
            return true;
        }
    }
}
