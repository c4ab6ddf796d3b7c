// Part of the engine stand-in: UnityEngine.Input. The host delivers keys and pointer presses
// inside a frame; a key or button is "down" only during the frame it is delivered in.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        private static readonly bool[] s_ButtonDown = new bool[3];
        private static readonly bool[] s_ButtonUp = new bool[3];
        private static readonly bool[] s_ButtonHeld = new bool[3];
        private static readonly Touch[] s_NoTouches = new Touch[0];

        public static bool multiTouchEnabled { get; set; } = true;

        /// <summary>The pointer's last position, in screen pixels (origin bottom-left).</summary>
        public static Vector3 mousePosition { get; internal set; }

        // Whether any pointer event has been delivered since the last reset.
        internal static bool HasPointer;

        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_ButtonDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_ButtonUp[button]; }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_ButtonHeld[button]; }

        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return s_NoTouches; } }

        public static Touch GetTouch(int index)
        {
            return s_NoTouches[index];
        }

        // ---- the host's side ---------------------------------------------------------------

        internal static void PressKey(KeyCode key)
        {
            s_KeysDown.Add(key);
        }

        internal static void Pointer(Vector2 position)
        {
            mousePosition = position;
            HasPointer = true;
        }

        internal static void PressButton(int button) { s_ButtonDown[button] = true; s_ButtonHeld[button] = true; }
        internal static void ReleaseButton(int button) { s_ButtonUp[button] = true; s_ButtonHeld[button] = false; }

        /// <summary>End of a frame: nothing is "down" any more.</summary>
        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            for (int i = 0; i < 3; i++)
            {
                s_ButtonDown[i] = false;
                s_ButtonUp[i] = false;
            }
        }

        internal static void Reset()
        {
            EndFrame();
            for (int i = 0; i < 3; i++)
            {
                s_ButtonHeld[i] = false;
            }
            mousePosition = Vector3.zero;
            HasPointer = false;
            multiTouchEnabled = true;
        }
    }
}
