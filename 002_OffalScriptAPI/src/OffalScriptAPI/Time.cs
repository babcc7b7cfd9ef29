namespace OffalScriptAPI
{
    public class Time
    {
        /// <summary>
        /// The frame time scaled by the time scale (Physics.SetTimeScale).
        /// </summary>
        public static float deltaTime
        {
            get
            {
                return Time_GetDeltaTime();
            }
        }

        /// <summary>
        /// The frame time as it passed, so it keeps running while the game is paused.
        /// </summary>
        public static float unscaledDeltaTime
        {
            get
            {
                return Time_GetUnscaledDeltaTime();
            }
        }
    }
}
