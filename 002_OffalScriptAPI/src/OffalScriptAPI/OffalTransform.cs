using OffalLib;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace OffalScriptAPI
{
    /// <summary>
    /// Both accessors use the native pointer without checking it for null.
    /// </summary>
    unsafe public class OffalTransform : Component
    {
        private TransformComponent* m_NativeComponent;

        public bool isStatic
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool value = TransformComponent_GetStatic(m_NativeComponent);
                GC.KeepAlive(this);
                return value;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                TransformComponent_SetStatic(m_NativeComponent, value);
                GC.KeepAlive(this);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool HasComponent(int id)
        {
            return Entity_GetComponent<TransformComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal override bool InitComponent()
        {
            m_NativeComponent = Entity_GetComponent<TransformComponent>(entityID);
            return true;
        }
    }
}
