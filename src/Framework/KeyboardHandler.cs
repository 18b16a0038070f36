/*
 * Keeps the current and previous keyboard snapshots so callers can tell held keys from keys that
 * went down or up since the last Update. Update must run once per frame before any query.
 */
using Microsoft.Xna.Framework.Input;

namespace MyFramework
{
    public static class KeyboardHandler
    {
        public static KeyboardState keyState, oldState;

        static KeyboardHandler()
        {
            keyState = Keyboard.GetState();
            // Both snapshots start equal, so no key reads as pressed or released before the first
            // Update.
            oldState = keyState;
        }

        public static void Update()
        {
            oldState = keyState;
            keyState = Keyboard.GetState();
        }

        public static bool isKeyDown(Keys Key)
        {
            return (keyState.IsKeyDown(Key));
        }

        public static bool isKeyPressed(Keys Key)
        {
            return ((keyState.IsKeyDown(Key)) && (!oldState.IsKeyDown(Key)));
        }

        public static bool isKeyReleased(Keys Key)
        {
            return ((oldState.IsKeyDown(Key)) && (!keyState.IsKeyDown(Key)));
        }
    }
}
