// Stand-in for the engine's native components: the C++ structs that an entity holds and that
// the API wrappers point at. Each lives in unmanaged memory for as long as its entity does.
// Strings are kept as ids into the engine's string table (Engine.Intern / Engine.Text).

using Mathematics;

namespace OffalLib
{
    internal struct NameComponent
    {
        public int m_Name;
    }

    internal struct TagComponent
    {
        public int m_Tag;
    }

    internal struct ActiveComponent
    {
        public bool m_Active;
    }

    internal struct TransformComponent
    {
        public VectorBlock m_Position;
        public VectorBlock m_Rotation;
        public VectorBlock m_Scale;
        public bool m_Static;
    }

    internal struct CapsuleCollider
    {
        public Entities.entity m_Entity;
        public uint m_BodyID;
        public float m_Height;
        public float m_Radius;
        public float m_Gravity;
        public float m_Friction;
        public bool m_Static;
        public bool m_Destroyed;
        public VectorBlock m_Velocity;
    }

    internal struct PlayerColliderComponent
    {
        public Entities.entity m_Entity;
        public uint m_BodyID;
        public float m_Height;
        public float m_Radius;
        public float m_Gravity;
        public VectorBlock m_Velocity;
    }

    internal struct BoxColliderComponent
    {
        public Entities.entity m_Entity;
        public uint m_BodyID;
        public int m_Layer;
        public float m_Gravity;
        public bool m_Static;
        public VectorBlock m_Velocity;
        public VectorBlock m_Normal;
    }

    internal struct MeshCollider
    {
        public Entities.entity m_Entity;
        public VectorBlock m_Normal;
    }

    internal unsafe struct RagdollComponent
    {
        public Entities.entity m_Entity;
        public bool m_Active;
        public int m_PartCount;
        public fixed uint m_Parts[16];
    }

    internal struct PathComponent
    {
        public Entities.entity m_Entity;
        public bool m_Stop;
        public float m_Speed;
        public bool m_HasDestination;
        public VectorBlock m_Destination;
    }

    internal struct ModelComponent
    {
        public bool m_CastShadows;
        public int m_Model;
        public PackedVector m_Tint;
    }

    internal struct ParticlePoolComponent
    {
        public int m_EmissionMode;
        public bool m_BeginEmission;
        public float m_Lifetime;
        public float m_LifetimeVariance;
        public float m_SizeStart;
        public float m_SizeEnd;
        public float m_SizeVariance;
        public float m_ParticlesToEmitOnEvent;
        public PackedVector m_ColorStart;
        public PackedVector m_ColorEnd;
        public VectorBlock m_SpawnPosition;
        public VectorBlock m_Velocity;
        public VectorBlock m_VelocityVariance;
    }

    internal struct CameraComponent
    {
        public float m_Yaw;
        public float m_Pitch;
        public float m_Roll;
        public float m_Zoom;
        public VectorBlock m_Offset;
    }

    internal struct LightComponent
    {
        public float m_Intensity;
        public VectorBlock m_Colour;
    }

    internal struct UIComponent
    {
        public float m_Alpha;
        public float m_X;
        public float m_Y;
        public float m_Width;
        public float m_Height;
        public int m_Image;
    }

    internal struct UIFontComponent
    {
        public int m_Text;
        public float m_Scale;
    }

    internal struct AudioSourceComponent
    {
        public int m_Clip;
        public int m_LastPlayed;
        public bool m_Playing;
        public float m_Volume;
        public float m_Pitch;
    }

    internal struct VideoComponent
    {
        public int m_File;
        public float m_Time;
        public float m_Length;
        public bool m_Playing;
    }

    internal struct AnimationComponent
    {
        public int m_Clip;
        public float m_Time;
        public bool m_Looping;
        public bool m_Playing;
    }

    internal struct InputManager
    {
    }

    internal struct RenderSystem
    {
    }
}
