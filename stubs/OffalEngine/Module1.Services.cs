// Stand-in for the engine's native input, time, physics, preference and effects calls that the
// API makes: they read and write the frame, physics and settings state in Engine.cs.

using Mathematics;
using OffalEngine;
using OffalScriptAPI;
using System.Collections.Generic;

internal unsafe partial class Module1
{
    internal static bool Input_GetKey(int key)
    {
        return Engine.KeysHeld.Contains(key);
    }

    internal static bool Input_GetKeyDown(int key)
    {
        return Engine.KeysDown.Contains(key);
    }

    internal static bool Input_GetKeyUp(int key)
    {
        return Engine.KeysUp.Contains(key);
    }

    internal static bool Input_GetMouseButton(int button)
    {
        if (button == 0)
        {
            return Engine.MouseLeft;
        }
        return button == 1 && Engine.MouseRight;
    }

    internal static Vector2 Input_GetMouseDelta()
    {
        return new Vector2(Engine.MouseDeltaX, Engine.MouseDeltaY);
    }

    internal static bool Input_GetScrollUp()
    {
        return Engine.ScrolledUp;
    }

    internal static bool Input_GetScrollDown()
    {
        return Engine.ScrolledDown;
    }

    internal static void Input_ResetScroll()
    {
        Engine.ScrolledUp = Engine.ScrolledDown = false;
    }

    internal static void Input_SetCursorShown(bool shown)
    {
        Engine.CursorShown = shown;
    }

    internal static float Time_GetDeltaTime()
    {
        return Engine.DeltaTime;
    }

    internal static float Time_GetUnscaledDeltaTime()
    {
        return Engine.RawDeltaTime;
    }

    internal static RayCastHit Physics_Raycast(Vector3 origin, Vector3 direction, float maxDistance, int colliderID)
    {
        return Engine.Raycast(origin, direction, maxDistance, colliderID);
    }

    internal static List<int> Physics_OverlapSphere(Vector3 center, float radius)
    {
        return Engine.OverlapSphere(center, radius);
    }

    /// <summary>
    /// Bodies do not turn, so the force acts as if at the centre; an entity without a body
    /// is left alone.
    /// </summary>
    internal static void Physics_AddForceAtPosition(int entity, Vector3 force, Vector3 position)
    {
        VectorBlock* velocity = Engine.BodyVelocity(entity);
        if (velocity != null)
        {
            Engine.AddForce(velocity, force);
        }
    }

    internal static float Physics_GetTimeScale()
    {
        return Engine.TimeScale;
    }

    internal static void Physics_SetTimeScale(float timeScale)
    {
        Engine.TimeScale = timeScale;
    }

    internal static bool PlayerPrefs_GetBool(string key, bool defaultValue)
    {
        return Engine.PrefBools.TryGetValue(key, out bool value) ? value : defaultValue;
    }

    internal static void PlayerPrefs_SetBool(string key, bool value)
    {
        Engine.PrefBools[key] = value;
    }

    internal static float PlayerPrefs_GetFloat(string key, float defaultValue)
    {
        return Engine.PrefFloats.TryGetValue(key, out float value) ? value : defaultValue;
    }

    internal static void PlayerPrefs_SetFloat(string key, float value)
    {
        Engine.PrefFloats[key] = value;
    }

    /// <summary>
    /// An effect never set reads as the unset value that the caller gives.
    /// </summary>
    internal static float Effects_GetValue(string name, float unset)
    {
        return Engine.EffectValues.TryGetValue(name, out float value) ? value : unset;
    }

    internal static void Effects_SetValue(string name, float value)
    {
        Engine.EffectValues[name] = value;
    }
}
