// Stand-in for InControl.InputDevice and InputManager: one gamepad (InputManager.ActiveDevice) whose controls the host presses and moves.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
    public class InputDevice
    {
        class Slot { public float cur, prev; public int at = int.MinValue; }
        readonly Dictionary<InputControlType, Slot> slots = new Dictionary<InputControlType, Slot>();

        public string Name { get; set; }
        public InputDevice(string name) { Name = name; }

        // Host side: a change counts from the next frame, as keys do in UnityEngine.Input.
        public void Press(InputControlType control) { SetValue(control, 1f); }
        public void Release(InputControlType control) { SetValue(control, 0f); }
        public void SetValue(InputControlType control, float value)
        {
            switch (control)
            {
                case InputControlType.LeftStickLeft: Set(InputControlType.LeftStickX, -value); break;
                case InputControlType.LeftStickRight: Set(InputControlType.LeftStickX, value); break;
                case InputControlType.LeftStickDown: Set(InputControlType.LeftStickY, -value); break;
                case InputControlType.LeftStickUp: Set(InputControlType.LeftStickY, value); break;
                case InputControlType.RightStickLeft: Set(InputControlType.RightStickX, -value); break;
                case InputControlType.RightStickRight: Set(InputControlType.RightStickX, value); break;
                case InputControlType.RightStickDown: Set(InputControlType.RightStickY, -value); break;
                case InputControlType.RightStickUp: Set(InputControlType.RightStickY, value); break;
                case InputControlType.DPadX: Set(InputControlType.DPadRight, Math.Max(0f, value)); Set(InputControlType.DPadLeft, Math.Max(0f, -value)); break;
                case InputControlType.DPadY: Set(InputControlType.DPadUp, Math.Max(0f, value)); Set(InputControlType.DPadDown, Math.Max(0f, -value)); break;
                default: Set(control, value); break;
            }
        }
        public void Reset() { slots.Clear(); }

        void Set(InputControlType c, float v)
        {
            if (!slots.TryGetValue(c, out var s)) slots[c] = s = new Slot();
            int now = Time.frameCount;
            if (s.at != now) { s.prev = s.cur; s.at = now; }
            s.cur = v;
        }

        // previous: the value at the start of the last frame.
        internal float Read(InputControlType c, bool previous)
        {
            switch (c)
            {
                case InputControlType.LeftStickLeft: return Math.Max(0f, -Raw(InputControlType.LeftStickX, previous));
                case InputControlType.LeftStickRight: return Math.Max(0f, Raw(InputControlType.LeftStickX, previous));
                case InputControlType.LeftStickDown: return Math.Max(0f, -Raw(InputControlType.LeftStickY, previous));
                case InputControlType.LeftStickUp: return Math.Max(0f, Raw(InputControlType.LeftStickY, previous));
                case InputControlType.RightStickLeft: return Math.Max(0f, -Raw(InputControlType.RightStickX, previous));
                case InputControlType.RightStickRight: return Math.Max(0f, Raw(InputControlType.RightStickX, previous));
                case InputControlType.RightStickDown: return Math.Max(0f, -Raw(InputControlType.RightStickY, previous));
                case InputControlType.RightStickUp: return Math.Max(0f, Raw(InputControlType.RightStickY, previous));
                case InputControlType.DPadX: return Raw(InputControlType.DPadRight, previous) - Raw(InputControlType.DPadLeft, previous);
                case InputControlType.DPadY: return Raw(InputControlType.DPadUp, previous) - Raw(InputControlType.DPadDown, previous);
                default: return Raw(c, previous);
            }
        }
        float Raw(InputControlType c, bool previous)
        {
            if (!slots.TryGetValue(c, out var s)) return 0f;
            return previous && s.at == Time.frameCount - 1 ? s.prev : s.cur;
        }

        // Controls a listening action can be bound to (axes are bound through their directions).
        internal static readonly InputControlType[] Bindable = Array.FindAll((InputControlType[])Enum.GetValues(typeof(InputControlType)),
            c => c != InputControlType.None && c < InputControlType.LeftStickX);
    }

    public static class InputManager
    {
        static readonly InputDevice device = new InputDevice("Gamepad");
        static readonly List<PlayerActionSet> listening = new List<PlayerActionSet>();
        /// <summary>
        /// Always the one fixed device above; in InControl this is the most recently active
        /// attached device, or a null device when none is attached.
        /// </summary>
        public static InputDevice ActiveDevice { get { return device; } }

        // Each frame, before the scripts' Update, every set that listens for a binding looks at the input,
        // whether or not a script reads its actions (as InControl's manager updates all sets).
        internal static void Listen(PlayerActionSet set) { if (!listening.Contains(set)) listening.Add(set); }
        internal static void Update()
        {
            listening.RemoveAll(s => !s.IsListeningForBinding);
            foreach (var s in listening.ToArray())
                try { s.Poll(); } catch (Exception e) { Host.LogException(e); }
        }
        internal static void Reset() { device.Reset(); listening.Clear(); }
    }
}
