using JPH;
using OffalLib;
using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace OffalScriptAPI
{
    /// <summary>
    /// Holds the hit entity's ID, the hit position and the hit direction.
    /// </summary>
    public struct RayCastHit
    {
        private int m_Entity;
        private Vector3 m_HitPosition;
        private Vector3 m_HitDirection;

        public int Entity
        {
            get { return m_Entity; }
            set { m_Entity = value; }
        }

        public Vector3 HitPosition
        {
            get { return m_HitPosition; }
            set { m_HitPosition = value; }
        }

        public Vector3 HitDirection
        {
            get { return m_HitDirection; }
            set { m_HitDirection = value; }
        }
        public RayCastHit(int entity, Vector3 hitPosition, Vector3 hitDirection)
        {
            m_Entity = entity;
            m_HitPosition = hitPosition;
            m_HitDirection = hitDirection;
        }
    }

    public class Physics
    {
        /// <summary>
        /// The nearest collider along the ray within maxDistance, ignoring the collider with
        /// colliderID; Entity is -1 on a miss.
        /// </summary>
        public static RayCastHit Raycast(Vector3 origin, Vector3 direction, float maxDistance, int colliderID)
        {
            return Physics_Raycast(origin, direction, maxDistance, colliderID);
        }

        /// <summary>
        /// The IDs of the entities whose colliders touch the sphere.
        /// </summary>
        public static List<int> OverlapSphere(Vector3 center, float radius)
        {
            return Physics_OverlapSphere(center, radius);
        }

        public static void AddForceAtPosition(int entity, Vector3 force, Vector3 position)
        {
            Physics_AddForceAtPosition(entity, force, position);
        }

        /// <summary>
        /// The time scale also scales Time.deltaTime.
        /// </summary>
        public static float GetTimeScale()
        {
            return Physics_GetTimeScale();
        }

        public static void SetTimeScale(float timeScale)
        {
            Physics_SetTimeScale(timeScale);
        }
    }

}
