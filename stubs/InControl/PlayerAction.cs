// Stand-in for InControl.PlayerAction, PlayerOneAxisAction and PlayerTwoAxisAction: bindings, and a state worked out once per frame when first read.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace InControl
{
    public class PlayerAction
    {
        readonly List<BindingSource> bindings = new List<BindingSource>();
        readonly ReadOnlyCollection<BindingSource> bindingsView;
        int frame = -1;
        float value, lastValue;

        public string Name { get; private set; }
        public PlayerActionSet Owner { get; private set; }

        public PlayerAction(string name, PlayerActionSet owner)
        {
            Name = name;
            Owner = owner;
            bindingsView = bindings.AsReadOnly();
            owner.AddPlayerAction(this);
        }

        public ReadOnlyCollection<BindingSource> Bindings { get { return bindingsView; } }

        public void AddDefaultBinding(params Key[] keys) { AddDefaultBinding(new KeyBindingSource(keys)); }
        public void AddDefaultBinding(Mouse control) { AddDefaultBinding(new MouseBindingSource(control)); }
        public void AddDefaultBinding(InputControlType control) { AddDefaultBinding(new DeviceBindingSource(control)); }
        /// <summary>
        /// Here this only adds the binding; InControl also records it as a default, which its
        /// ResetBindings restores.
        /// </summary>
        public void AddDefaultBinding(BindingSource binding)
        {
            if (binding == null) return;
            AddBinding(binding);
        }

        public bool AddBinding(BindingSource binding)
        {
            if (binding == null || bindings.Contains(binding)) return false;
            bindings.Add(binding);
            frame = -1;
            return true;
        }
        public bool HasBinding(BindingSource binding) { return binding != null && bindings.Contains(binding); }
        public void RemoveBinding(BindingSource binding) { if (binding != null && bindings.Remove(binding)) frame = -1; }
        public void RemoveBindingAt(int index) { if (index >= 0 && index < bindings.Count) { bindings.RemoveAt(index); frame = -1; } }
        public void ClearBindings() { bindings.Clear(); frame = -1; }
        internal void SetBindings(List<BindingSource> list) { bindings.Clear(); foreach (var b in list) AddBinding(b); frame = -1; }
        internal int CountOfType(BindingSourceType type) { return bindings.FindAll(b => b.BindingSourceType == type).Count; }
        internal void RemoveFirstOfType(BindingSourceType type) { bindings.RemoveAt(bindings.FindIndex(b => b.BindingSourceType == type)); frame = -1; }

        public void ListenForBinding() { Owner.StartListening(this); }
        public void StopListeningForBinding() { if (Owner.listening == this) Owner.listening = null; }

        // The strongest binding wins; while the set listens for a binding its actions read as released.
        void Refresh()
        {
            Owner.Poll();
            if (frame == Time.frameCount) return;
            frame = Time.frameCount;
            value = Combine(false);
            lastValue = Combine(true);
        }
        float Combine(bool previous)
        {
            float best = 0f;
            foreach (var b in bindings) { float v = b.Read(previous); if (Math.Abs(v) > Math.Abs(best)) best = v; }
            return best;
        }
        bool Masked { get { Refresh(); return Owner.masked; } }

        public float Value { get { return Masked ? 0f : value; } }
        public bool IsPressed { get { return Value != 0f; } }
        public bool WasPressed { get { return !Masked && value != 0f && lastValue == 0f; } }
        public bool WasReleased { get { return !Masked && value == 0f && lastValue != 0f; } }

        /// <summary>
        /// Only the float conversion exists here; InControl's action also converts to bool, giving
        /// its pressed state.
        /// </summary>
        public static implicit operator float(PlayerAction action) { return action.Value; }
    }

    public class PlayerOneAxisAction
    {
        readonly PlayerAction negativeAction, positiveAction;
        public PlayerOneAxisAction(PlayerAction negativeAction, PlayerAction positiveAction) { this.negativeAction = negativeAction; this.positiveAction = positiveAction; }

        public float Value { get { return FromSides(negativeAction.Value, positiveAction.Value); } }
        public static implicit operator float(PlayerOneAxisAction action) { return action.Value; }

        internal static float FromSides(float negative, float positive)
        {
            negative = Math.Abs(negative); positive = Math.Abs(positive);
            if (negative == positive) return 0f;
            return positive > negative ? positive : -negative;
        }
    }

    public class PlayerTwoAxisAction
    {
        readonly PlayerAction negativeXAction, positiveXAction, negativeYAction, positiveYAction;
        public PlayerTwoAxisAction(PlayerAction negativeXAction, PlayerAction positiveXAction, PlayerAction negativeYAction, PlayerAction positiveYAction)
        {
            this.negativeXAction = negativeXAction; this.positiveXAction = positiveXAction;
            this.negativeYAction = negativeYAction; this.positiveYAction = positiveYAction;
        }

        public float X { get { return PlayerOneAxisAction.FromSides(negativeXAction.Value, positiveXAction.Value); } }
        public float Y { get { return PlayerOneAxisAction.FromSides(negativeYAction.Value, positiveYAction.Value); } }
    }
}
