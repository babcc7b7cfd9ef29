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

    internal static float Effects_GetGamma()
    {
        return Engine.EffectValues.TryGetValue("Gamma", out float value) ? value : 1f;
    }

    internal static void Effects_SetGamma(float value)
    {
        Engine.EffectValues["Gamma"] = value;
    }

    internal static float Effects_GetContrast()
    {
        return Engine.EffectValues.TryGetValue("Contrast", out float value) ? value : 1f;
    }

    internal static void Effects_SetContrast(float value)
    {
        Engine.EffectValues["Contrast"] = value;
    }

    internal static float Effects_GetSaturation()
    {
        return Engine.EffectValues.TryGetValue("Saturation", out float value) ? value : 1f;
    }

    internal static void Effects_SetSaturation(float value)
    {
        Engine.EffectValues["Saturation"] = value;
    }

    internal static float Effects_GetBrightness()
    {
        return Engine.EffectValues.TryGetValue("Brightness", out float value) ? value : 1f;
    }

    internal static void Effects_SetBrightness(float value)
    {
        Engine.EffectValues["Brightness"] = value;
    }

    internal static float Effects_GetVignette(int slot)
    {
        return Engine.EffectValues.TryGetValue("Vignette" + slot, out float value) ? value : 0f;
    }

    internal static void Effects_SetVignette(int slot, float value)
    {
        Engine.EffectValues["Vignette" + slot] = value;
    }

    /// <summary>
    /// Kept as one value per channel: "Vignette1R", "Vignette1G", "Vignette1B".
    /// </summary>
    internal static void Effects_SetVignetteColour(int slot, Vector3 colour)
    {
        Engine.EffectValues["Vignette" + slot + "R"] = colour.x;
        Engine.EffectValues["Vignette" + slot + "G"] = colour.y;
        Engine.EffectValues["Vignette" + slot + "B"] = colour.z;
    }

    internal static void Effects_SetSpeedLinesIntensity(float value)
    {
        Engine.EffectValues["SpeedLines"] = value;
    }
}
