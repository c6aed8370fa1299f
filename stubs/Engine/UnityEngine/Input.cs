// Stand-in for UnityEngine.Input: key, mouse and touch state that a host or a test sets between frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        A = 97, B, C, D, I = 105, J, K, L, O = 111, S = 115, U = 117, V, W, X, Z = 122,
        Keypad1 = 257, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>(), s_Down = new HashSet<KeyCode>(), s_Up = new HashSet<KeyCode>();

        /// <summary>
        /// Settable here for the host, while Unity's mousePosition and touchCount are read-only and
        /// filled by the engine.
        /// </summary>
        public static Vector3 mousePosition { get; set; }
        public static int touchCount { get; set; }

        // Host side: a press shows as GetKeyDown and a release as GetKeyUp during the next frame.
        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && s_Held.Add(key)) s_Down.Add(key);
            if (!pressed && s_Held.Remove(key)) s_Up.Add(key);
        }

        public static void SetMouseButton(int button, bool pressed) { SetKey(KeyCode.Mouse0 + button, pressed); }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_Held.Clear();
            mousePosition = Vector3.zero;
            touchCount = 0;
        }
    }
}
