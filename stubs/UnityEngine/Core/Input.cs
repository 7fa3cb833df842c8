// Stand-in for UnityEngine.Input: reads the device state that the Host sets (keys, mouse buttons, axes, pointer).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), prev = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePositionValue;
        // The engine's default input axes that scripts read as buttons; the game's own named buttons ("Start Button", "Right Bumper") are held through Host.SetAxis(name, 1).
        static readonly Dictionary<string, KeyCode[]> buttonKeys = new Dictionary<string, KeyCode[]> { { "Jump", new[] { KeyCode.Space } } };
        static readonly HashSet<string> buttonsPrev = new HashSet<string>(), buttonsDown = new HashSet<string>();

        internal static void Press(KeyCode key, bool pressed) { if (pressed) held.Add(key); else held.Remove(key); }
        internal static void BeginFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(held.Except(prev)); up.UnionWith(prev.Except(held));
            prev.Clear(); prev.UnionWith(held);
            var buttons = axes.Where(a => a.Value != 0f).Select(a => a.Key).ToList();
            buttonsDown.Clear(); buttonsDown.UnionWith(buttons.Except(buttonsPrev));
            buttonsPrev.Clear(); buttonsPrev.UnionWith(buttons);
        }
        internal static void Reset() { held.Clear(); prev.Clear(); down.Clear(); up.Clear(); axes.Clear(); buttonsPrev.Clear(); buttonsDown.Clear(); mousePositionValue = Vector3.zero; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetKeyDown(string name) { return GetKeyDown(Parse(name)); }
        /// <summary>
        /// Only KeyCode enum names parse here, and an unknown name gives None and so false; Unity
        /// uses its own key names such as "up" and throws on unknown ones.
        /// </summary>
        static KeyCode Parse(string name)
        {
            name = name.Replace(" ", "");
            return System.Enum.TryParse(name, true, out KeyCode k) ? k : KeyCode.None;
        }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        static bool AnyKey(string name, HashSet<KeyCode> set) { return buttonKeys.TryGetValue(name, out var ks) && ks.Any(set.Contains); }
        /// <summary>
        /// An axis that was never set reads as not pressed here, unlike Unity, which throws for a
        /// button that is not set up.
        /// </summary>
        public static bool GetButton(string name) { return AnyKey(name, held) || buttonsPrev.Contains(name); }
        public static bool GetButtonDown(string name) { return AnyKey(name, down) || buttonsDown.Contains(name); }
        /// <summary>
        /// No smoothing is applied, unlike Unity, whose GetAxis eases keyboard input toward its
        /// target.
        /// </summary>
        public static float GetAxis(string name) { return GetAxisRaw(name); }
        public static float GetAxisRaw(string name)
        {
            if (axes.TryGetValue(name, out float v)) return v;
            if (name == "Horizontal") return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
            if (name == "Vertical") return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
            return 0f;
        }
        public static Vector3 mousePosition { get { return mousePositionValue; } }
    }
}
