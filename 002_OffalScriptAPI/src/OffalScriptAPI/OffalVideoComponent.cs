/*
 * Plays, skips and polls a video on one entity through the VideoComponent pointer that
 * InitComponent caches. HasEnded is the only view of playback, so a script waiting for the end
 * must poll it.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalVideoComponent : Component
    {
        private VideoComponent* m_NativeVideo;

        public void Play(string fileName)
        {
            VideoComponent_Play(m_NativeVideo, fileName);
            GC.KeepAlive(this);
        }

        public void Skip()
        {
            VideoComponent_Skip(m_NativeVideo);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The result is marshalled as a one-byte bool and held in a local, so KeepAlive runs
        /// before it is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool HasEnded()
        {
            bool ended = VideoComponent_HasEnded(m_NativeVideo);
            GC.KeepAlive(this);
            return ended;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<VideoComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeVideo = Entity_GetComponent<VideoComponent>(entityID);
            return true;
        }
    }
}
