// Stand-in for the engine's native component calls that the API wrappers make: each reads or
// writes its component's struct (Components.cs), or asks the registry for the entity's others.

using Mathematics;
using OffalEngine;
using OffalLib;
using OffalScriptAPI;
using System;
using System.Collections.Generic;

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

    internal static void PathComponent_SetDestination(PathComponent* a, Vector3 b)
    {
        a->m_Destination = Engine.Block(b);
        a->m_HasDestination = true;
    }

    internal static void CapsuleCollider_SetFriction(CapsuleCollider* a, float b)
    {
        a->m_Friction = b;
    }

    internal static void ModelComponent_SetTint(ModelComponent* a, Vector4 b)
    {
        a->m_Tint = Pack(b);
    }

    static PackedVector Pack(Vector4 b)
    {
        return new PackedVector { x = b.x, y = b.y, z = b.z, w = b.w };
    }

    internal static Vector4 ModelComponent_GetTint(ModelComponent* a)
    {
        return new Vector4(a->m_Tint.x, a->m_Tint.y, a->m_Tint.z, a->m_Tint.w);
    }

    internal static void ModelComponent_SetModel(ModelComponent* a, string b)
    {
        a->m_Model = Engine.Intern(b);
    }

    internal static void ParticlePoolComponent_SetBeginEmission(ParticlePoolComponent* a, bool b)
    {
        a->m_BeginEmission = b;
    }

    internal static void ParticlePoolComponent_SetColorStart(ParticlePoolComponent* a, Vector4 b)
    {
        a->m_ColorStart = Pack(b);
    }

    internal static void ParticlePoolComponent_SetColorEnd(ParticlePoolComponent* a, Vector4 b)
    {
        a->m_ColorEnd = Pack(b);
    }

    internal static void ParticlePoolComponent_SetLifetime(ParticlePoolComponent* a, float b)
    {
        a->m_Lifetime = b;
    }

    internal static void ParticlePoolComponent_SetLifetimeVariance(ParticlePoolComponent* a, float b)
    {
        a->m_LifetimeVariance = b;
    }

    internal static void ParticlePoolComponent_SetSizeStart(ParticlePoolComponent* a, float b)
    {
        a->m_SizeStart = b;
    }

    internal static void ParticlePoolComponent_SetSizeEnd(ParticlePoolComponent* a, float b)
    {
        a->m_SizeEnd = b;
    }

    internal static void ParticlePoolComponent_SetSizeVariance(ParticlePoolComponent* a, float b)
    {
        a->m_SizeVariance = b;
    }

    internal static void ParticlePoolComponent_SetParticlesToEmitOnEvent(ParticlePoolComponent* a, float b)
    {
        a->m_ParticlesToEmitOnEvent = b;
    }

    internal static void ParticlePoolComponent_SetSpawnPosition(ParticlePoolComponent* a, Vector3 b)
    {
        a->m_SpawnPosition = Engine.Block(b);
    }

    internal static void ParticlePoolComponent_SetVelocity(ParticlePoolComponent* a, Vector3 b)
    {
        a->m_Velocity = Engine.Block(b);
    }

    internal static void ParticlePoolComponent_SetVelocityVariance(ParticlePoolComponent* a, Vector3 b)
    {
        a->m_VelocityVariance = Engine.Block(b);
    }

    internal static Vector2 PlayerColliderComponent_GetCapsuleSize(PlayerColliderComponent* a)
    {
        return new Vector2(a->m_Height, a->m_Radius);
    }

    internal static Vector3 PlayerColliderComponent_GetVelocity(PlayerColliderComponent* a)
    {
        return Engine.Vec(a->m_Velocity);
    }

    internal static void PlayerColliderComponent_SetVelocity(PlayerColliderComponent* a, Vector3 b)
    {
        a->m_Velocity = Engine.Block(b);
    }

    internal static List<int> Ragdoll_GetBodyPartIDs(RagdollComponent* a)
    {
        List<int> parts = new List<int>();
        for (int i = 0; i < a->m_PartCount; i++)
        {
            parts.Add((int)a->m_Parts[i]);
        }
        return parts;
    }

    internal static Vector3 TransformComponent_GetPosition(TransformComponent* a)
    {
        return Engine.Vec(a->m_Position);
    }

    internal static void TransformComponent_SetPosition(TransformComponent* a, Vector3 b)
    {
        a->m_Position = Engine.Block(b);
    }

    internal static Vector3 TransformComponent_GetScale(TransformComponent* a)
    {
        return Engine.Vec(a->m_Scale);
    }

    internal static void TransformComponent_SetScale(TransformComponent* a, Vector3 b)
    {
        a->m_Scale = Engine.Block(b);
    }

    internal static void TransformComponent_Rotate(TransformComponent* a, Vector3 b)
    {
        a->m_Rotation = Engine.Block(Engine.Vec(a->m_Rotation) + b);
    }

    /// <summary>
    /// The rotation is in degrees, x the pitch and y the yaw, turned as the camera's are: yaw 0 and
    /// pitch 0 face +x, and a positive yaw turns +x toward +z.
    /// </summary>
    internal static Vector3 TransformComponent_GetFrontDirection(TransformComponent* a)
    {
        return Front(a->m_Rotation.y, a->m_Rotation.x);
    }

    internal static bool ActiveComponent_IsActive(ActiveComponent* a)
    {
        return a->m_Active;
    }

    internal static void ActiveComponent_SetActive(ActiveComponent* a, bool b)
    {
        a->m_Active = b;
    }

    internal static float UIComponent_GetAlpha(UIComponent* a)
    {
        return a->m_Alpha;
    }

    internal static void UIComponent_SetAlpha(UIComponent* a, float b)
    {
        a->m_Alpha = b;
    }

    internal static Vector2 UIComponent_GetPosition(UIComponent* a)
    {
        return new Vector2(a->m_X, a->m_Y);
    }

    internal static void UIComponent_SetPosition(UIComponent* a, float b, float c)
    {
        a->m_X = b;
        a->m_Y = c;
    }

    internal static float UIComponent_GetWidth(UIComponent* a)
    {
        return a->m_Width;
    }

    internal static void UIComponent_SetWidth(UIComponent* a, float b)
    {
        a->m_Width = b;
    }

    internal static float UIComponent_GetHeight(UIComponent* a)
    {
        return a->m_Height;
    }

    internal static void UIComponent_SetHeight(UIComponent* a, float b)
    {
        a->m_Height = b;
    }

    internal static void UIComponent_SetImage(UIComponent* a, string b)
    {
        a->m_Image = Engine.Intern(b);
    }

    internal static void UIFontComponent_SetText(UIFontComponent* a, string b)
    {
        a->m_Text = Engine.Intern(b);
    }

    internal static float UIFontComponent_GetScale(UIFontComponent* a)
    {
        return a->m_Scale;
    }

    internal static void UIFontComponent_SetScale(UIFontComponent* a, float b)
    {
        a->m_Scale = b;
    }

    internal static void AudioSourceComponent_Play(AudioSourceComponent* a)
    {
        a->m_Playing = true;
        a->m_LastPlayed = a->m_Clip;
    }

    internal static void AudioSourceComponent_Stop(AudioSourceComponent* a)
    {
        a->m_Playing = false;
    }

    /// <summary>
    /// A one-shot plays over the source's clip and leaves it as it is; c and d, the shot's
    /// volume and pitch, are not kept.
    /// </summary>
    internal static void AudioSourceComponent_PlayOneShot(AudioSourceComponent* a, string b, float c, float d)
    {
        a->m_LastPlayed = Engine.Intern(b);
    }

    internal static void AudioSourceComponent_SetClip(AudioSourceComponent* a, string b)
    {
        a->m_Clip = Engine.Intern(b);
    }

    internal static void AudioSourceComponent_SetVolume(AudioSourceComponent* a, float b)
    {
        a->m_Volume = b;
    }

    internal static void AudioSourceComponent_SetPitch(AudioSourceComponent* a, float b)
    {
        a->m_Pitch = b;
    }

    /// <summary>
    /// A bus never set plays at full volume.
    /// </summary>
    internal static float AudioSourceComponent_GetBusVolume(AudioSourceComponent* a, string b)
    {
        return Engine.BusVolumes.TryGetValue(b, out float volume) ? volume : 1f;
    }

    internal static void AudioSourceComponent_SetBusVolume(AudioSourceComponent* a, string b, float c)
    {
        Engine.BusVolumes[b] = c;
    }

    internal static void AudioSourceComponent_SetBusPaused(AudioSourceComponent* a, string b, bool c)
    {
        Engine.BusPaused[b] = c;
    }

    internal static void AudioSourceComponent_SetBusPitch(AudioSourceComponent* a, string b, float c)
    {
        Engine.BusPitches[b] = c;
    }

    internal static float CameraComponent_GetYaw(CameraComponent* a)
    {
        return a->m_Yaw;
    }

    internal static void CameraComponent_SetYaw(CameraComponent* a, float b)
    {
        a->m_Yaw = b;
    }

    internal static float CameraComponent_GetPitch(CameraComponent* a)
    {
        return a->m_Pitch;
    }

    internal static void CameraComponent_SetPitch(CameraComponent* a, float b)
    {
        a->m_Pitch = b;
    }

    internal static float CameraComponent_GetRoll(CameraComponent* a)
    {
        return a->m_Roll;
    }

    internal static void CameraComponent_SetRoll(CameraComponent* a, float b)
    {
        a->m_Roll = b;
    }

    internal static float CameraComponent_GetZoom(CameraComponent* a)
    {
        return a->m_Zoom;
    }

    internal static void CameraComponent_SetZoom(CameraComponent* a, float b)
    {
        a->m_Zoom = b;
    }

    /// <summary>
    /// A fly camera: yaw and pitch in degrees, yaw 0 and pitch 0 face +x, and up is +y.
    /// </summary>
    internal static Vector3 CameraComponent_GetFrontDirection(CameraComponent* a)
    {
        return Front(a->m_Yaw, a->m_Pitch);
    }

    static Vector3 Front(float yawDegrees, float pitchDegrees)
    {
        float yaw = yawDegrees * MathF.PI / 180f;
        float pitch = pitchDegrees * MathF.PI / 180f;
        return new Vector3(MathF.Cos(yaw) * MathF.Cos(pitch), MathF.Sin(pitch), MathF.Sin(yaw) * MathF.Cos(pitch));
    }

    internal static Vector3 CameraComponent_GetRightDirection(CameraComponent* a)
    {
        return Vector3.Cross(CameraComponent_GetFrontDirection(a), new Vector3(0f, 1f, 0f)).Normalized;
    }

    internal static Vector3 CameraComponent_GetUpDirection(CameraComponent* a)
    {
        return Vector3.Cross(CameraComponent_GetRightDirection(a), CameraComponent_GetFrontDirection(a)).Normalized;
    }

    internal static void CameraComponent_SetCameraOffset(CameraComponent* a, Vector3 b)
    {
        a->m_Offset = Engine.Block(b);
    }

    internal static void BoxColliderComponent_AddForce(BoxColliderComponent* a, Vector3 b)
    {
        Engine.AddForce(&a->m_Velocity, b);
    }

    internal static void BoxColliderComponent_SetLayer(BoxColliderComponent* a, int b)
    {
        a->m_Layer = b;
    }

    /// <summary>
    /// The body sits where its entity is, so moving it moves the entity's transform.
    /// </summary>
    internal static void BoxColliderComponent_SetPosition(BoxColliderComponent* a, Vector3 b)
    {
        Engine.Get<TransformComponent>((int)a->m_Entity)->m_Position = Engine.Block(b);
    }

    internal static void BoxColliderComponent_SetGravity(BoxColliderComponent* a, float b)
    {
        a->m_Gravity = b;
    }

    internal static void BoxColliderComponent_SetStatic(BoxColliderComponent* a, bool b)
    {
        a->m_Static = b;
    }

    internal static Vector3 BoxColliderComponent_GetNormal(BoxColliderComponent* a)
    {
        return Engine.Vec(a->m_Normal);
    }

    internal static Vector3 BoxColliderComponent_GetVelocity(BoxColliderComponent* a)
    {
        return Engine.Vec(a->m_Velocity);
    }

    internal static void BoxColliderComponent_SetVelocity(BoxColliderComponent* a, Vector3 b)
    {
        a->m_Velocity = Engine.Block(b);
    }

    internal static float LightComponent_GetIntensity(LightComponent* a)
    {
        return a->m_Intensity;
    }

    internal static void LightComponent_SetIntensity(LightComponent* a, float b)
    {
        a->m_Intensity = b;
    }

    internal static void LightComponent_SetColour(LightComponent* a, Vector3 b)
    {
        a->m_Colour = Engine.Block(b);
    }

    /// <summary>
    /// The video plays for the length the engine knows for the file, 0 when it knows none.
    /// </summary>
    internal static void VideoComponent_Play(VideoComponent* a, string b)
    {
        a->m_File = Engine.Intern(b);
        a->m_Time = 0f;
        a->m_Length = Engine.ClipLengths.TryGetValue(b, out float length) ? length : 0f;
        a->m_Playing = true;
    }

    internal static void VideoComponent_Skip(VideoComponent* a)
    {
        a->m_Playing = false;
    }

    /// <summary>
    /// A video that is not playing has ended, so a scene without one goes on at once.
    /// </summary>
    internal static bool VideoComponent_HasEnded(VideoComponent* a)
    {
        return !a->m_Playing;
    }

    internal static Vector3 MeshCollider_GetNormal(MeshCollider* a)
    {
        return Engine.Vec(a->m_Normal);
    }

    internal static void AnimationComponent_Play(AnimationComponent* a, string b)
    {
        a->m_Clip = Engine.Intern(b);
        a->m_Time = 0f;
        a->m_Playing = true;
    }

    internal static void AnimationComponent_SetLooping(AnimationComponent* a, bool b)
    {
        a->m_Looping = b;
    }

    internal static void AnimationComponent_SetPlaying(AnimationComponent* a, bool b)
    {
        a->m_Playing = b;
    }

    internal static float AnimationComponent_GetAnimationLength(AnimationComponent* a)
    {
        return Engine.ClipLengths.TryGetValue(Engine.Text(a->m_Clip) ?? "", out float length) ? length : 0f;
    }
}
