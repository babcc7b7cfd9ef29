/*
 * Reads and writes screen-effect settings through Effects_GetValue and Effects_SetValue, with one
 * string key per setting, and keeps no state here. Each getter passes the value to return for a
 * key that was never set. Vignette keys append the slot number to Vignette, and colour keys also
 * append a channel letter.
 */
namespace OffalScriptAPI
{
    /// <summary>
    /// The screen effects. Gamma, contrast, saturation and brightness are 1 until set;
    /// vignettes have slots 1 and 2, and colours are RGB from 0 to 1.
    /// </summary>
    public class Effects
    {
        public static float GetGamma()
        {
            return Effects_GetValue("Gamma", 1f);
        }

        public static void SetGamma(float value)
        {
            Effects_SetValue("Gamma", value);
        }

        public static float GetContrast()
        {
            return Effects_GetValue("Contrast", 1f);
        }

        public static void SetContrast(float value)
        {
            Effects_SetValue("Contrast", value);
        }

        public static float GetSaturation()
        {
            return Effects_GetValue("Saturation", 1f);
        }

        public static void SetSaturation(float value)
        {
            Effects_SetValue("Saturation", value);
        }

        public static float GetBrightness()
        {
            return Effects_GetValue("Brightness", 1f);
        }

        public static void SetBrightness(float value)
        {
            Effects_SetValue("Brightness", value);
        }

        public static float GetVignette(int slot)
        {
            // The fallback here is 0 rather than 1. Slot 2 reads the key Vignette2, and any
            // integer slot forms a key.
            return Effects_GetValue("Vignette" + slot, 0f);
        }

        public static void SetVignette(int slot, float value)
        {
            Effects_SetValue("Vignette" + slot, value);
        }

        public static void SetVignetteColour(int slot, Vector3 colour)
        {
            // Slot 1 with colour (1, 0.5, 0) sets Vignette1R to 1, Vignette1G to 0.5 and
            // Vignette1B to 0.
            Effects_SetValue("Vignette" + slot + "R", colour.x);
            Effects_SetValue("Vignette" + slot + "G", colour.y);
            Effects_SetValue("Vignette" + slot + "B", colour.z);
        }

        public static void SetSpeedLinesIntensity(float value)
        {
            Effects_SetValue("SpeedLines", value);
        }
    }
}
