// Stand-in for UnityEngine.Input: reads the device state that the Host sets (keys, mouse buttons, axes, pointer).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly HashSet<string> buttons = new HashSet<string>(), prevButtons = new HashSet<string>(), buttonsDown = new HashSet<string>(), buttonsUp = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePositionValue;
        static readonly Dictionary<string, KeyCode[]> buttonKeys = new Dictionary<string, KeyCode[]>
        {
            { "Fire1", new[] { KeyCode.Mouse0, KeyCode.LeftControl } }, { "Fire2", new[] { KeyCode.Mouse1, KeyCode.LeftAlt } },
            { "Fire3", new[] { KeyCode.Mouse2, KeyCode.LeftShift } }, { "Jump", new[] { KeyCode.Space } },
            { "Submit", new[] { KeyCode.Return } }, { "Cancel", new[] { KeyCode.Escape } },
        };

        internal static void Press(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
        internal static void PressButton(string name, bool pressed) { if (pressed) buttons.Add(name); else buttons.Remove(name); }
        internal static void BeginFrame()
        {
            down.Clear(); up.Clear(); buttonsDown.Clear(); buttonsUp.Clear();
            down.UnionWith(held.Except(prev)); up.UnionWith(prev.Except(held));
            buttonsDown.UnionWith(buttons.Except(prevButtons)); buttonsUp.UnionWith(prevButtons.Except(buttons));
            prev.Clear(); prev.UnionWith(held); prevButtons.Clear(); prevButtons.UnionWith(buttons);
        }
        internal static void Reset() { held.Clear(); prev.Clear(); down.Clear(); up.Clear(); buttons.Clear(); prevButtons.Clear(); buttonsDown.Clear(); buttonsUp.Clear(); axes.Clear(); mousePositionValue = Vector3.zero; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(Parse(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(Parse(name)); }
        static KeyCode Parse(string name)
        {
            name = name.Replace(" ", "");
            if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
            return System.Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        static bool AnyKey(string name, HashSet<KeyCode> set) { return buttonKeys.TryGetValue(name, out var ks) && ks.Any(set.Contains); }
        public static bool GetButton(string name) { return buttons.Contains(name) || AnyKey(name, held); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name) || AnyKey(name, down); }
        public static bool GetButtonUp(string name) { return buttonsUp.Contains(name) || AnyKey(name, up); }
        public static float GetAxis(string name) { return GetAxisRaw(name); }
        public static float GetAxisRaw(string name)
        {
            if (axes.TryGetValue(name, out float v)) return v;
            if (name == "Horizontal") return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
            if (name == "Vertical") return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
            return 0f;
        }
        public static Vector3 mousePosition { get { return mousePositionValue; } }
        public static bool anyKey { get { return held.Count > 0 || buttons.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0 || buttonsDown.Count > 0; } }
        public static int touchCount { get { return 0; } }
        public static bool mousePresent { get { return true; } }
    }
}
