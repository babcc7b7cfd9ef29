/*
 * Scripting wrapper over an entity's native model component, covering shadow casting, tint and the
 * model file. InitComponent caches the ModelComponent pointer. The shadow accessors tolerate a
 * null pointer, while the tint and model calls pass the pointer straight to their bindings.
 */
using OffalLib;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace OffalScriptAPI
{
    public class OffalModel : Component
    {

        /// <summary>
        /// Null until InitComponent runs, and still null after it if the entity has no model
        /// component.
        /// </summary>
        unsafe private ModelComponent* m_NativeModel;

        /// <summary>
        /// Gets a value indicating whether this model should cast shadows.
        /// </summary>
        /// <returns>True if this model casts shadows, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool GetCastShadows()
        {
            // When there is no native model, shadows report true, the same as for a model that
            // casts them.
            if (m_NativeModel == null)
            {
                return true;
            }

            bool CastShadow = ModelComponent_GetCastShadows(m_NativeModel);
            GC.KeepAlive(this);
            return CastShadow;
        }

        /// <summary>
        /// Sets a value indicating whether this model should cast shadows.
        /// </summary>
        /// <param name="castShadows">True to make this model cast shadows, false otherwise.</param>
        unsafe public void SetCastShadows([MarshalAs(UnmanagedType.U1)] bool castShadows)
        {
            // When there is no native model, the request is dropped silently.
            if (m_NativeModel != null)
            {
                ModelComponent_SetCastShadows(m_NativeModel, castShadows);
                GC.KeepAlive(this);
            }

            return;
        }

        /// <summary>
        /// Forwards to the two methods above, so it shares their null handling.
        /// </summary>
        public bool CastShadows
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return GetCastShadows();
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                SetCastShadows(value);
                return;
            }
        }

        unsafe public void SetTint(Vector4 tint)
        {
            ModelComponent_SetTint(m_NativeModel, tint);
            GC.KeepAlive(this);
        }

        unsafe public Vector4 GetTint()
        {
            Vector4 tint = ModelComponent_GetTint(m_NativeModel);
            GC.KeepAlive(this);
            return tint;
        }

        unsafe public void SetModel(string fileName)
        {
            // The file name string is passed as given, with no check on this side that it names an
            // existing model.
            ModelComponent_SetModel(m_NativeModel, fileName);
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool HasComponent(int id)
        {
            // Tests the id passed in rather than entityID.
            return Entity_GetComponent<ModelComponent>(id) != null;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe internal override bool InitComponent()
        {
            // Returns true whether or not the lookup finds a component.
            m_NativeModel = Entity_GetComponent<ModelComponent>(entityID);
            return true;
        }
    }
}
