/*
 * Static pass-throughs that store and fetch named bool and float settings through PlayerPrefs_
 * bindings, keeping no state here.
 */
namespace OffalScriptAPI
{
    /// <summary>
    /// A key never set gives the default passed in.
    /// </summary>
    public class PlayerPrefs
    {
        public static bool GetBool(string key, bool defaultValue)
        {
            return PlayerPrefs_GetBool(key, defaultValue);
        }

        public static void SetBool(string key, bool value)
        {
            PlayerPrefs_SetBool(key, value);
        }

        /// <summary>
        /// Keys are passed as given, with no trimming or change of case.
        /// </summary>
        public static float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs_GetFloat(key, defaultValue);
        }

        public static void SetFloat(string key, float value)
        {
            PlayerPrefs_SetFloat(key, value);
        }
    }
}
