/*
 * Moves, sizes, fades and re-images one entity's native UI element through the UIComponent pointer
 * that InitComponent caches. Every value except the image can be read back, and each call keeps
 * the wrapper alive until the native side has returned.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalUI : Component
    {
        private UIComponent* m_NativeUI;

        public float Alpha
        {
            get
            {
                float value = UIComponent_GetAlpha(m_NativeUI);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                UIComponent_SetAlpha(m_NativeUI, value);
                GC.KeepAlive(this);
            }
        }

        public Vector2 Position
        {
            get
            {
                // Vector2 is a struct, so this returns a copy. ui.Position.x = 5 does not compile;
                // a script reads the value, changes it and assigns it back.
                Vector2 value = UIComponent_GetPosition(m_NativeUI);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                // The native setter takes x and y as two floats, so the Vector2 is split here,
                // while the getter receives a whole Vector2.
                UIComponent_SetPosition(m_NativeUI, value.x, value.y);
                GC.KeepAlive(this);
            }
        }

        public float Width
        {
            get
            {
                float value = UIComponent_GetWidth(m_NativeUI);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                UIComponent_SetWidth(m_NativeUI, value);
                GC.KeepAlive(this);
            }
        }

        public float Height
        {
            get
            {
                float value = UIComponent_GetHeight(m_NativeUI);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                UIComponent_SetHeight(m_NativeUI, value);
                GC.KeepAlive(this);
            }
        }

        public void SetImage(string fileName)
        {
            UIComponent_SetImage(m_NativeUI, fileName);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<UIComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeUI = Entity_GetComponent<UIComponent>(entityID);
            return true;
        }
    }
}
