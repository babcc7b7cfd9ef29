// Stand-in for the engine's native component calls that the API wrappers make: each reads or
// writes its component's struct (Components.cs), or asks the registry for the entity's others.

using OffalEngine;
using OffalLib;

internal unsafe partial class Module1
{
    internal static bool PathComponent_GetStop(PathComponent* a)
    {
        return a->m_Stop;
    }

    internal static void PathComponent_SetStop(PathComponent* a, bool b)
    {
        a->m_Stop = b;
    }

    internal static void PathComponent_SetSpeed(PathComponent* a, float b)
    {
        a->m_Speed = b;
    }

    internal static void CapsuleCollider_SetCapsuleSize(CapsuleCollider* a, float b, float c)
    {
        a->m_Height = b;
        a->m_Radius = c;
    }

    internal static void CapsuleCollider_SetHeight(CapsuleCollider* a, float b)
    {
        a->m_Height = b;
    }

    internal static void CapsuleCollider_SetRadius(CapsuleCollider* a, float b)
    {
        a->m_Radius = b;
    }

    internal static uint CapsuleCollider_GetColliderID(CapsuleCollider* a)
    {
        return a->m_BodyID;
    }

    internal static void CapsuleCollider_DestroyCollider(CapsuleCollider* a)
    {
        a->m_Destroyed = true;
    }

    internal static bool CapsuleCollider_GetStatic(CapsuleCollider* a)
    {
        return a->m_Static;
    }

    internal static void CapsuleCollider_SetStatic(CapsuleCollider* a, bool b)
    {
        a->m_Static = b;
    }

    internal static float CapsuleCollider_getGravity(CapsuleCollider* a)
    {
        return a->m_Gravity;
    }

    internal static void CapsuleCollider_setGravity(CapsuleCollider* a, float b)
    {
        a->m_Gravity = b;
    }

    /// <summary>
    /// The stand-in's capsule is its height and radius alone, so there is no shape to rebuild.
    /// </summary>
    internal static void CapsuleCollider_RecreateShape(CapsuleCollider* a)
    {
    }

    internal static bool ModelComponent_GetCastShadows(ModelComponent* a)
    {
        return a->m_CastShadows;
    }

    internal static void ModelComponent_SetCastShadows(ModelComponent* a, bool b)
    {
        a->m_CastShadows = b;
    }

    internal static void ParticlePoolComponent_SetEmissionModeByIndex(ParticlePoolComponent* a, int b)
    {
        a->m_EmissionMode = b;
    }

    /// <summary>
    /// b and c are the capsule's height and radius; d, the shape's padding, is not kept.
    /// </summary>
    internal static void PlayerColliderComponent_SetCapsuleSize(PlayerColliderComponent* a, float b, float c, float d)
    {
        a->m_Height = b;
        a->m_Radius = c;
    }

    internal static uint PlayerColliderComponent_GetColliderID(PlayerColliderComponent* a)
    {
        return a->m_BodyID;
    }

    internal static float PlayerColliderComponent_getGravity(PlayerColliderComponent* a)
    {
        return a->m_Gravity;
    }

    internal static void PlayerColliderComponent_setGravity(PlayerColliderComponent* a, float b)
    {
        a->m_Gravity = b;
    }

    internal static void Ragdoll_Activate(RagdollComponent* a, bool b)
    {
        a->m_Active = true;
        CapsuleCollider* capsule = Engine.Get<CapsuleCollider>((int)a->m_Entity);
        if (b && capsule != null)
        {
            capsule->m_Destroyed = true;
        }
    }

    internal static void Ragdoll_Deactivate(RagdollComponent* a)
    {
        a->m_Active = false;
    }

    /// <summary>
    /// A detached part leaves the ragdoll's list of parts.
    /// </summary>
    internal static void Ragdoll_DetachBodypart(RagdollComponent* a, Entities.entity b)
    {
        for (int i = 0; i < a->m_PartCount; i++)
        {
            if (a->m_Parts[i] == (uint)b)
            {
                a->m_Parts[i] = a->m_Parts[--a->m_PartCount];
                return;
            }
        }
    }

    /// <summary>
    /// The ragdoll's parent body is its entity's capsule.
    /// </summary>
    internal static uint Ragdoll_GetParentColliderID(RagdollComponent* a)
    {
        CapsuleCollider* capsule = Engine.Get<CapsuleCollider>((int)a->m_Entity);
        return capsule == null ? 0 : capsule->m_BodyID;
    }

    internal static bool TransformComponent_GetStatic(TransformComponent* a)
    {
        return a->m_Static;
    }

    internal static void TransformComponent_SetStatic(TransformComponent* a, bool b)
    {
        a->m_Static = b;
    }
}
