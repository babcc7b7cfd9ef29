/*
 * Gives scripts one entity's native camera through the CameraComponent pointer that InitComponent
 * caches. Yaw, pitch, roll and zoom can be read and written, the front, right and up directions
 * can only be read, and the offset can only be written. Each getter keeps the native result in a
 * local, calls GC.KeepAlive and then returns it, so the wrapper outlives the native call.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalCamera : Component
    {
        private CameraComponent* m_NativeCamera;

        public float YawAngle
        {
            get
            {
                float value = CameraComponent_GetYaw(m_NativeCamera);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                CameraComponent_SetYaw(m_NativeCamera, value);
                GC.KeepAlive(this);
            }
        }

        public float PitchAngle
        {
            get
            {
                float value = CameraComponent_GetPitch(m_NativeCamera);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                CameraComponent_SetPitch(m_NativeCamera, value);
                GC.KeepAlive(this);
            }
        }

        public float RollAngle
        {
            get
            {
                float value = CameraComponent_GetRoll(m_NativeCamera);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                CameraComponent_SetRoll(m_NativeCamera, value);
                GC.KeepAlive(this);
            }
        }

        public float Zoom
        {
            get
            {
                float value = CameraComponent_GetZoom(m_NativeCamera);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                CameraComponent_SetZoom(m_NativeCamera, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The three directions come straight from the native side. Nothing here normalises them or
        /// derives one from another, so scripts read each one separately.
        /// </summary>
        public Vector3 GetFrontDirection()
        {
            Vector3 front = CameraComponent_GetFrontDirection(m_NativeCamera);
            GC.KeepAlive(this);
            return front;
        }

        public Vector3 GetRightDirection()
        {
            Vector3 right = CameraComponent_GetRightDirection(m_NativeCamera);
            GC.KeepAlive(this);
            return right;
        }

        public Vector3 GetUpDirection()
        {
            Vector3 up = CameraComponent_GetUpDirection(m_NativeCamera);
            GC.KeepAlive(this);
            return up;
        }

        /// <summary>
        /// The offset has no getter here, so a script that needs it later must keep its own copy.
        /// </summary>
        public void SetCameraOffset(Vector3 offset)
        {
            CameraComponent_SetCameraOffset(m_NativeCamera, offset);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<CameraComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            // Looks up this wrapper's own entityID, while HasComponent above tests whichever id it
            // is passed. The result is stored even if it is null, and true is returned either way.
            m_NativeCamera = Entity_GetComponent<CameraComponent>(entityID);
            return true;
        }
    }
}
