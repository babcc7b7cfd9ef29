/*
 * Static wrappers that scripts call for keyboard, mouse, scroll and cursor state. Each one casts
 * its enum argument to int, forwards it to an Input_ binding and keeps no state.
 */
namespace OffalScriptAPI
{
    public class Input
    {
        /// <summary>
        /// The enum's numeric value is what crosses over, so reordering KeyCode members changes
        /// which key each name asks for.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return Input_GetKey((int)key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Input_GetKeyDown((int)key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Input_GetKeyUp((int)key);
        }

        public static bool GetMouseButton(MouseCode button)
        {
            return Input_GetMouseButton((int)button);
        }

        public static Vector2 GetMouseDelta()
        {
            return Input_GetMouseDelta();
        }

        public static bool ScrollUp()
        {
            return Input_GetScrollUp();
        }

        public static bool ScrollDown()
        {
            return Input_GetScrollDown();
        }

        public static void ResetScroll()
        {
            Input_ResetScroll();
        }

        /// <summary>
        /// CursorOn and CursorOff differ only in the flag they pass.
        /// </summary>
        public static void CursorOn()
        {
            Input_SetCursorShown(true);
        }

        public static void CursorOff()
        {
            Input_SetCursorShown(false);
        }
    }
}
