// Stand-in for InControl's binding sources (BindingSource, KeyCombo, KeyBindingSource, DeviceBindingSource, MouseBindingSource): read keys and mouse from UnityEngine.Input, controls from InputManager.ActiveDevice.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

namespace InControl
{
    public abstract class BindingSource : IEquatable<BindingSource>
    {
        public abstract string Name { get; }
        public abstract BindingSourceType BindingSourceType { get; }
        public abstract bool Equals(BindingSource other);
        public override bool Equals(object other) { return Equals(other as BindingSource); }
        public override int GetHashCode() { return Code.GetHashCode(); }
        public override string ToString() { return Name; }
        public static bool operator ==(BindingSource a, BindingSource b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(BindingSource a, BindingSource b) { return !(a == b); }

        // Value now, or at the start of the last frame.
        internal abstract float Read(bool previous);
        // Text form used by PlayerActionSet.Save/Load, e.g. "Key:Shift+A", "Device:Action1", "Mouse:LeftButton".
        internal abstract string Code { get; }

        /// <summary>
        /// Reads back the text code form; InControl itself saves bindings as binary data in a
        /// base64 string, so a saved string from one cannot be loaded by the other.
        /// </summary>
        internal static BindingSource Parse(string code)
        {
            int i = code.IndexOf(':');
            if (i < 0) return null;
            string kind = code.Substring(0, i), rest = code.Substring(i + 1);
            if (kind == "Device") return TryEnum(rest, out InputControlType c) ? new DeviceBindingSource(c) : null;
            if (kind == "Mouse") return TryEnum(rest, out Mouse m) ? new MouseBindingSource(m) : null;
            if (kind != "Key") return null;
            var keys = new List<Key>();
            foreach (var part in rest.Split('+')) { if (!TryEnum(part, out Key k)) return null; keys.Add(k); }
            return new KeyBindingSource(keys.ToArray());
        }
        static bool TryEnum<T>(string s, out T value) where T : struct { return Enum.TryParse(s, false, out value) && value.ToString() == s; }

        internal static string Words(string name, bool splitDigits)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                if (i > 0 && ((char.IsUpper(c) && char.IsLower(name[i - 1])) || (splitDigits && char.IsDigit(c) && char.IsLetter(name[i - 1])))) sb.Append(' ');
                sb.Append(c);
            }
            return sb.ToString();
        }
    }

    // Keys and their engine key codes.
    internal static class KeyInfo
    {
        internal static readonly Dictionary<Key, KeyCode[]> Codes = new Dictionary<Key, KeyCode[]>();
        internal static readonly Dictionary<KeyCode, Key> KeyOf = new Dictionary<KeyCode, Key>();
        internal static readonly List<KeyCode> All = new List<KeyCode>();

        static KeyInfo()
        {
            foreach (Key k in Enum.GetValues(typeof(Key)))
            {
                if (k == Key.None) continue;
                string n = k.ToString();
                KeyCode[] codes;
                switch (k)
                {
                    case Key.Shift: codes = new[] { KeyCode.LeftShift, KeyCode.RightShift }; break;
                    case Key.Alt: codes = new[] { KeyCode.LeftAlt, KeyCode.RightAlt }; break;
                    case Key.Control: codes = new[] { KeyCode.LeftControl, KeyCode.RightControl }; break;
                    case Key.Command: codes = new[] { KeyCode.LeftCommand, KeyCode.RightCommand }; break;
                    case Key.Backquote: codes = new[] { KeyCode.BackQuote }; break;
                    default:
                        if (n.StartsWith("Key")) n = "Alpha" + n.Substring(3);
                        else if (n.StartsWith("Pad")) n = "Keypad" + n.Substring(3);
                        codes = Enum.TryParse(n, out KeyCode code) ? new[] { code } : new KeyCode[0];
                        break;
                }
                Codes[k] = codes;
                if (IsGenericModifier(k)) continue;
                foreach (var c in codes) { if (!KeyOf.ContainsKey(c)) KeyOf[c] = k; if (!All.Contains(c)) All.Add(c); }
            }
            for (int i = 0; i < 7; i++) All.Add(KeyCode.Mouse0 + i);
        }

        internal static bool IsGenericModifier(Key k) { return k >= Key.Shift && k <= Key.Control; }
        internal static bool IsModifier(Key k) { return k >= Key.Shift && k <= Key.RightControl; }
        internal static Key Generic(Key k)
        {
            switch (k)
            {
                case Key.LeftShift: case Key.RightShift: return Key.Shift;
                case Key.LeftAlt: case Key.RightAlt: return Key.Alt;
                case Key.LeftCommand: case Key.RightCommand: return Key.Command;
                case Key.LeftControl: case Key.RightControl: return Key.Control;
                default: return k;
            }
        }
        internal static bool Held(KeyCode c, bool previous)
        {
            if (!previous) return Input.GetKey(c);
            return Input.GetKeyDown(c) ? false : Input.GetKeyUp(c) ? true : Input.GetKey(c);
        }
        internal static bool Held(Key k, bool previous)
        {
            foreach (var c in Codes[k]) if (Held(c, previous)) return true;
            return false;
        }
        internal static string Name(Key k)
        {
            string n = k.ToString();
            if (k >= Key.Key0 && k <= Key.Key9) return n.Substring(3);
            if (k >= Key.Pad0 && k <= Key.Pad9) return "Keypad " + n.Substring(3);
            return BindingSource.Words(n, false);
        }
    }

    public struct KeyCombo : IEquatable<KeyCombo>
    {
        Key[] keys;

        public KeyCombo(params Key[] keys) { this.keys = null; foreach (var k in keys ?? new Key[0]) Add(k); }

        public int Count { get { return keys == null ? 0 : keys.Length; } }
        public void Add(Key key)
        {
            if (key == Key.None || (keys != null && keys.Contains(key))) return;
            keys = (keys ?? new Key[0]).Concat(new[] { key }).OrderBy(k => k).ToArray();
        }
        internal bool Read(bool previous)
        {
            if (Count == 0) return false;
            foreach (var k in keys) if (!KeyInfo.Held(k, previous)) return false;
            return true;
        }
        public bool Equals(KeyCombo other)
        {
            if (Count != other.Count) return false;
            for (int i = 0; i < Count; i++) if (keys[i] != other.keys[i]) return false;
            return true;
        }
        public override bool Equals(object other) { return other is KeyCombo k && Equals(k); }
        public override int GetHashCode() { int h = 17; for (int i = 0; i < Count; i++) h = h * 31 + (int)keys[i]; return h; }
        public static bool operator ==(KeyCombo a, KeyCombo b) { return a.Equals(b); }
        public static bool operator !=(KeyCombo a, KeyCombo b) { return !a.Equals(b); }
        public override string ToString() { return Count == 0 ? "" : string.Join(" + ", keys.Select(KeyInfo.Name)); }
        internal string Code { get { return Count == 0 ? "None" : string.Join("+", keys.Select(k => k.ToString())); } }
    }

    public class KeyBindingSource : BindingSource
    {
        public KeyCombo Control { get; protected set; }
        public KeyBindingSource(KeyCombo keyCombo) { Control = keyCombo; }
        public KeyBindingSource(params Key[] keys) { Control = new KeyCombo(keys); }

        public override string Name { get { return Control.ToString(); } }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.KeyBindingSource; } }
        public override bool Equals(BindingSource other) { return other is KeyBindingSource k && k.Control == Control; }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal override float Read(bool previous) { return Control.Read(previous) ? 1f : 0f; }
        internal override string Code { get { return "Key:" + Control.Code; } }
    }

    public class DeviceBindingSource : BindingSource
    {
        public InputControlType Control { get; protected set; }
        public DeviceBindingSource(InputControlType control) { Control = control; }

        /// <summary>
        /// Gives the control type's own name split into words, e.g. Action1 gives "Action 1" and
        /// LeftStickUp gives "Left Stick Up"; InControl instead takes the name from the bound
        /// device's profile.
        /// </summary>
        public override string Name { get { return Words(Control.ToString(), true); } }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.DeviceBindingSource; } }
        public override bool Equals(BindingSource other) { return other is DeviceBindingSource d && d.Control == Control; }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal override float Read(bool previous) { return InputManager.ActiveDevice.Read(Control, previous); }
        internal override string Code { get { return "Device:" + Control; } }
    }

    public class MouseBindingSource : BindingSource
    {
        public Mouse Control { get; protected set; }
        public MouseBindingSource(Mouse mouseControl) { Control = mouseControl; }

        public override string Name
        {
            get
            {
                switch (Control)
                {
                    case Mouse.LeftButton: return "Left Mouse Button";
                    case Mouse.RightButton: return "Right Mouse Button";
                    case Mouse.MiddleButton: return "Middle Mouse Button";
                    case Mouse.None: return "None";
                    default: return "Mouse " + Words(Control.ToString(), true);
                }
            }
        }
        public override BindingSourceType BindingSourceType { get { return BindingSourceType.MouseBindingSource; } }
        public override bool Equals(BindingSource other) { return other is MouseBindingSource m && m.Control == Control; }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal override float Read(bool previous) { return Control != Mouse.None && KeyInfo.Held(KeyCode.Mouse0 + ((int)Control - 1), previous) ? 1f : 0f; }
        internal override string Code { get { return "Mouse:" + Control; } }
    }
}
