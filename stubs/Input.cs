// Engine stand-in (UnityEngine.Input, KeyCode, Touch): keys held and keys pressed this frame,
// and the device's acceleration, all as the host sets them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressedSinceLastFrame = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // Set by the host: the tilt of the device.
        public static Vector3 acceleration { get; set; }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }

        // Called by the host: a key goes down or up.
        public static void SetKey(KeyCode key, bool down)
        {
            if (down && held.Add(key)) pressedSinceLastFrame.Add(key);
            if (!down) held.Remove(key);
        }

        internal static void NextFrame()
        {
            pressed.Clear();
            pressed.UnionWith(pressedSinceLastFrame);
            pressedSinceLastFrame.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            pressedSinceLastFrame.Clear();
            pressed.Clear();
            acceleration = Vector3.zero;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304
    }

    public struct Touch { }
}
