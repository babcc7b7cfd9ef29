using JPH;
using OffalLib;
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

    /// <summary>
    /// Holds no members.
    /// </summary>
    public class Physics
    {

    }

}
