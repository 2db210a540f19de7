// Stand-in for Unity's UnityEngine.Input, KeyCode and Touch: keys are held for one frame by UnityStandIn.Engine.PressKey; there is no mouse or touch screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        /// <summary>
        /// Only these few keys exist here, out of Unity's full KeyCode set.
        /// </summary>
        None = 0, Return = 13, KeypadEnter = 271, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        internal static void Reset() { down.Clear(); held.Clear(); up.Clear(); }

        internal static void NextFrame(HashSet<KeyCode> pressed)
        {
            up = new HashSet<KeyCode>(held);
            up.ExceptWith(pressed);
            down = new HashSet<KeyCode>(pressed);
            down.ExceptWith(held);
            held = new HashSet<KeyCode>(pressed);
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds: no touches"); }
    }
}
