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
            return Effects_GetGamma();
        }

        public static void SetGamma(float value)
        {
            Effects_SetGamma(value);
        }

        public static float GetContrast()
        {
            return Effects_GetContrast();
        }

        public static void SetContrast(float value)
        {
            Effects_SetContrast(value);
        }

        public static float GetSaturation()
        {
            return Effects_GetSaturation();
        }

        public static void SetSaturation(float value)
        {
            Effects_SetSaturation(value);
        }

        public static float GetBrightness()
        {
            return Effects_GetBrightness();
        }

        public static void SetBrightness(float value)
        {
            Effects_SetBrightness(value);
        }

        public static float GetVignette(int slot)
        {
            return Effects_GetVignette(slot);
        }

        public static void SetVignette(int slot, float value)
        {
            Effects_SetVignette(slot, value);
        }

        public static void SetVignetteColour(int slot, Vector3 colour)
        {
            Effects_SetVignetteColour(slot, colour);
        }

        public static void SetSpeedLinesIntensity(float value)
        {
            Effects_SetSpeedLinesIntensity(value);
        }
    }
}
