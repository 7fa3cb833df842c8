// Stand-in for UnityEngine.MonoBehaviour: lifecycle messages, Invoke timers and coroutines, run by the Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal override void OnBecameActive()
        {
            if (!awoken) { awoken = true; Messages.Lifecycle(this, "Awake"); }
            if (enabledValue && !destroyed && gameObject.activeInHierarchy) Enabled();
        }
        internal override void Enabled() { Messages.Lifecycle(this, "OnEnable"); }
        internal override void Disabled() { Messages.Lifecycle(this, "OnDisable"); }
        internal override void OnBecameInactive()
        {
            base.OnBecameInactive();
            Host.StopCoroutines(this, null);
        }

        public void Invoke(string methodName, float time) { Host.AddTimer(this, methodName, time, -1f); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddTimer(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Host.CancelTimers(this, null); }
        public void CancelInvoke(string methodName) { Host.CancelTimers(this, methodName); }
        public bool IsInvoking() { return Host.HasTimer(this, null); }
        public bool IsInvoking(string methodName) { return Host.HasTimer(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return Host.StartCoroutine(this, e, methodName);
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine) { Host.StopCoroutines(this, routine); }
        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, methodName); }
        public void StopAllCoroutines() { Host.StopCoroutines(this, null); }
        public static void print(object message) { Debug.Log(message); }
    }

    // Finds and calls script methods by name, as the engine's messages do (public or private, zero or one argument).
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition && (m == null || mi.GetParameters().Length == 0)) m = mi;
            cache[(type, name)] = m;
            return m;
        }
        internal static bool Lifecycle(MonoBehaviour mb, string name) { return Call(mb, name, null, false); }
        internal static bool Call(MonoBehaviour mb, string name, object value, bool withValue)
        {
            var m = Find(mb.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object arg = null;
            if (ps.Length == 1)
            {
                arg = value;
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                else if (arg != null && !pt.IsInstanceOfType(arg) && arg is IConvertible && typeof(IConvertible).IsAssignableFrom(pt)) arg = Convert.ChangeType(arg, pt);
            }
            try
            {
                object r = m.Invoke(mb, ps.Length == 1 ? new[] { arg } : null);
                // Any message that returns an IEnumerator becomes a coroutine here, Update
                // included, whereas Unity allows this for Start and event messages but reports an
                // error for Update.
                if (r is IEnumerator e) Host.StartCoroutine(mb, e, null);
            }
            catch (TargetInvocationException ex) { Host.LogException(ex.InnerException ?? ex); }
            catch (ArgumentException ex) { Host.LogException(ex); }
            return true;
        }
    }
}
