/*
 * Sets the text and scale of one entity's native UI font through the UIFontComponent pointer that
 * InitComponent caches. Text can only be written, while scale can also be read.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    unsafe public class OffalFont : Component
    {
        private UIFontComponent* m_NativeFont;

        public string Text
        {
            set
            {
                // The string goes to the native call as given. This wrapper keeps no copy, so the
                // current text cannot be read back here.
                UIFontComponent_SetText(m_NativeFont, value);
                GC.KeepAlive(this);
            }
        }

        public float Scale
        {
            get
            {
                float value = UIFontComponent_GetScale(m_NativeFont);
                GC.KeepAlive(this);
                return value;
            }
            set
            {
                UIFontComponent_SetScale(m_NativeFont, value);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<UIFontComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeFont = Entity_GetComponent<UIFontComponent>(entityID);
            return true;
        }
    }
}
