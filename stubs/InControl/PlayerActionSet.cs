// Stand-in for InControl.PlayerActionSet and BindingListenOptions: named actions, Save/Load of their bindings as text, listening for a new binding.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using UnityEngine;

namespace InControl
{
    public class BindingListenOptions
    {
        public bool IncludeControllers = true;
        public bool IncludeKeys = true;
        public bool IncludeMouseButtons = false;
        /// <summary>
        /// Nothing in this stub's listening reads this flag or gathers scroll input, so the wheel
        /// is never offered as a binding, whereas InControl's listener can bind wheel movement when
        /// the flag is true.
        /// </summary>
        public bool IncludeMouseScrollWheel = false;
        public bool IncludeModifiersAsFirstClassKeys = false;
        public bool UnsetDuplicateBindingsOnSet = false;
        public bool AllowDuplicateBindingsPerSet = false;
        public uint MaxAllowedBindings = 0;
        public uint MaxAllowedBindingsPerType = 0;
        public Func<PlayerAction, BindingSource, bool> OnBindingFound;
        public Action<PlayerAction, BindingSource> OnBindingAdded;
        public Action<PlayerAction, BindingSource, BindingSourceRejectionType> OnBindingRejected;
    }

    public abstract class PlayerActionSet
    {
        const string Header = "InControl.PlayerActionSet 1";
        readonly List<PlayerAction> actions = new List<PlayerAction>();
        readonly ReadOnlyCollection<PlayerAction> actionsView;
        internal PlayerAction listening;
        internal bool masked;
        HashSet<(int, int)> held = new HashSet<(int, int)>();
        int polled = -1;

        protected PlayerActionSet() { actionsView = actions.AsReadOnly(); }

        public ReadOnlyCollection<PlayerAction> Actions { get { return actionsView; } }
        public BindingListenOptions ListenOptions { get; set; } = new BindingListenOptions();
        public bool IsListeningForBinding { get { return listening != null; } }

        public PlayerAction CreatePlayerAction(string name) { return new PlayerAction(name, this); }
        public PlayerOneAxisAction CreateOneAxisPlayerAction(PlayerAction negativeAction, PlayerAction positiveAction) { return new PlayerOneAxisAction(negativeAction, positiveAction); }
        public PlayerTwoAxisAction CreateTwoAxisPlayerAction(PlayerAction negativeXAction, PlayerAction positiveXAction, PlayerAction negativeYAction, PlayerAction positiveYAction)
        {
            return new PlayerTwoAxisAction(negativeXAction, positiveXAction, negativeYAction, positiveYAction);
        }
        internal void AddPlayerAction(PlayerAction action) { actions.Add(action); }

        public void RemoveBinding(BindingSource binding) { foreach (var a in actions) a.RemoveBinding(binding); }

        // One line per action: its escaped name, then its bindings, tab separated.
        public string Save()
        {
            var sb = new StringBuilder(Header).Append('\n');
            foreach (var a in actions)
            {
                sb.Append(Uri.EscapeDataString(a.Name));
                foreach (var b in a.Bindings) sb.Append('\t').Append(b.Code);
                sb.Append('\n');
            }
            return sb.ToString();
        }

        // Restores what Save wrote; anything else leaves the bindings as they are.
        public void Load(string data)
        {
            if (string.IsNullOrEmpty(data)) return;
            var lines = data.Split('\n');
            // Save here writes plain text lines under this stub's own header, unlike InControl,
            // which writes base64-encoded binary, so a string saved by the real library fails this
            // check and loads nothing.
            if (lines[0] != Header) return;
            var found = new List<(PlayerAction, List<BindingSource>)>();
            for (int i = 1; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                var parts = lines[i].Split('\t');
                string name = Uri.UnescapeDataString(parts[0]);
                var list = new List<BindingSource>();
                for (int j = 1; j < parts.Length; j++)
                {
                    var b = BindingSource.Parse(parts[j]);
                    if (b == null) return;
                    list.Add(b);
                }
                var action = actions.FirstOrDefault(a => a.Name == name);
                if (action != null) found.Add((action, list));
            }
            foreach (var (action, list) in found) action.SetBindings(list);
        }

        internal void StartListening(PlayerAction action)
        {
            listening = action;
            held = new HashSet<(int, int)>(HeldInputs());
            InputManager.Listen(this);
        }

        // Once per frame, from InputManager.Update or the first read of any of the set's actions: while an action listens, the first
        // input pressed since the last look becomes its candidate binding.
        internal void Poll()
        {
            if (polled == Time.frameCount) return;
            polled = Time.frameCount;
            masked = listening != null;
            if (listening == null) return;
            var now = HeldInputs();
            var fresh = now.Where(i => !held.Contains(i)).ToList();
            held = new HashSet<(int, int)>(now);
            foreach (var input in fresh)
            {
                var binding = Candidate(input, now);
                if (binding == null) continue;
                Found(listening, binding);
                break;
            }
        }

        // (0, KeyCode) for keys and mouse buttons, (1, InputControlType) for gamepad controls.
        static List<(int, int)> HeldInputs()
        {
            var list = new List<(int, int)>();
            foreach (var c in KeyInfo.All) if (Input.GetKey(c)) list.Add((0, (int)c));
            foreach (var c in InputDevice.Bindable) if (Math.Abs(InputManager.ActiveDevice.Read(c, false)) >= 0.5f) list.Add((1, (int)c));
            return list;
        }

        BindingSource Candidate((int kind, int code) input, List<(int, int)> now)
        {
            var o = ListenOptions;
            if (input.kind == 1) return o.IncludeControllers ? new DeviceBindingSource((InputControlType)input.code) : null;
            var code = (KeyCode)input.code;
            if (code >= KeyCode.Mouse0 && code <= KeyCode.Mouse6)
                return o.IncludeMouseButtons ? new MouseBindingSource((Mouse)(code - KeyCode.Mouse0 + 1)) : null;
            if (!o.IncludeKeys || !KeyInfo.KeyOf.TryGetValue(code, out Key key)) return null;
            if (KeyInfo.IsModifier(key)) return o.IncludeModifiersAsFirstClassKeys ? new KeyBindingSource(KeyInfo.Generic(key)) : null;
            var combo = new KeyCombo(key);
            if (!o.IncludeModifiersAsFirstClassKeys)
                foreach (var (kind, c) in now)
                    if (kind == 0 && KeyInfo.KeyOf.TryGetValue((KeyCode)c, out Key k) && KeyInfo.IsModifier(k)) combo.Add(KeyInfo.Generic(k));
            return new KeyBindingSource(combo);
        }

        void Found(PlayerAction action, BindingSource binding)
        {
            var o = ListenOptions;
            if (o.OnBindingFound != null && !o.OnBindingFound(action, binding)) return;
            if (action.HasBinding(binding)) { action.StopListeningForBinding(); return; }
            if (o.UnsetDuplicateBindingsOnSet) foreach (var a in actions) if (a != action) a.RemoveBinding(binding);
            if (!o.AllowDuplicateBindingsPerSet && actions.Any(a => a != action && a.HasBinding(binding)))
            {
                if (o.OnBindingRejected != null) o.OnBindingRejected(action, binding, BindingSourceRejectionType.DuplicateBindingOnActionSet);
                return;
            }
            action.StopListeningForBinding();
            if (o.MaxAllowedBindingsPerType > 0)
                while (action.CountOfType(binding.BindingSourceType) >= o.MaxAllowedBindingsPerType) action.RemoveFirstOfType(binding.BindingSourceType);
            if (o.MaxAllowedBindings > 0)
                while (action.Bindings.Count >= o.MaxAllowedBindings) action.RemoveBindingAt(0);
            action.AddBinding(binding);
            if (o.OnBindingAdded != null) o.OnBindingAdded(action, binding);
        }
    }
}
