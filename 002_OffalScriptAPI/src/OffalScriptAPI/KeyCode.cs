/*
 * Names only the keys and the two mouse buttons that scripts can refer to. The key values skip
 * numbers, so casting an arbitrary int may give an unnamed KeyCode.
 */
namespace OffalScriptAPI
{
    /// <summary>
    /// Keyboard keys by their GLFW key codes.
    /// </summary>
    public enum KeyCode
    {
        KEY_SPACE = 32,
        KEY_APOSTROPHE = 39,
        KEY_1 = 49,
        KEY_2 = 50,
        KEY_3 = 51,
        KEY_SEMICOLON = 59,
        KEY_A = 65,
        KEY_B = 66,
        KEY_D = 68,
        KEY_K = 75,
        KEY_R = 82,
        KEY_S = 83,
        KEY_W = 87,
        KEY_ESCAPE = 256,
        KEY_F2 = 291,
        KEY_LSHIFT = 340,
        KEY_LCTRL = 341
    }

    public enum MouseCode
    {
        LEFT = 0,
        RIGHT = 1
    }
}
