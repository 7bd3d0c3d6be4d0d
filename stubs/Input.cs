// Stand-in for the Unity engine: keyboard and mouse input and the cursor. Not the engine's code. The
// host sets the keys held and the mouse movement of each frame before the frame runs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Return, Escape, Space, Tab, A, C, D, E, F, Q, R, S, W, LeftShift, RightShift, LeftControl, Mouse0, Mouse1 }

    public enum CursorLockMode { None, Locked }

    public static class Input
    {
        private static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
        private static Vector2 mouse;

        /// <summary>The host's input for the next frame.</summary>
        public static void Set(IEnumerable<KeyCode> keysHeld, Vector2 mouseMovement)
        {
            last = held;
            held = new HashSet<KeyCode>(keysHeld);
            mouse = mouseMovement;
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);

        public static float GetAxisRaw(string axisName) => axisName switch
        {
            "Horizontal" => Key(KeyCode.D) - Key(KeyCode.A),
            "Vertical" => Key(KeyCode.W) - Key(KeyCode.S),
            "Mouse X" => mouse.x,
            "Mouse Y" => mouse.y,
            _ => throw new ArgumentException("Input Axis " + axisName + " is not setup."),
        };

        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        private static float Key(KeyCode key) => held.Contains(key) ? 1 : 0;
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}
