/*
 * Adjusts one entity's native light through the LightComponent pointer that InitComponent caches:
 * intensity can be read and written, while colour can only be written.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalLight : Component
    {
        private LightComponent* m_NativeLight;

        public float Intensity
        {
            get
            {
                float value = LightComponent_GetIntensity(m_NativeLight);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                LightComponent_SetIntensity(m_NativeLight, value);
                GC.KeepAlive(this);
            }
        }

        public Vector3 Colour
        {
            set
            {
                // The colour goes over as one Vector3 in a single call, unlike
                // Effects.SetVignetteColour, which stores each channel under its own key.
                LightComponent_SetColour(m_NativeLight, value);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<LightComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeLight = Entity_GetComponent<LightComponent>(entityID);
            return true;
        }
    }
}
