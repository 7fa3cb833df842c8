// The host's driver (not an engine type): steps frames as the engine's player loop would, and plays the input device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static float FrameTime = 1f / 60f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static readonly List<string> Logs = new List<string>();
        static float fixedAccum;

        class Timer { public MonoBehaviour mb; public string method; public float due; public float rate; public int lastFrame = -1; }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static IEnumerable<GameObject> Live() { return objects.Where(o => !o.destroyed).ToArray(); }
        public static void LogException(Exception e) { Exceptions.Add(e); Logs.Add("Exception: " + e); }

        public static void Run(float seconds) { Step(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4))); }
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Frame(); }

        static void Frame()
        {
            // Each frame advances by the fixed FrameTime set by the caller, unlike Unity, whose
            // frame time is measured from real time.
            Time.BeginFrame(FrameTime);
            Input.BeginFrame();
            InControl.InputManager.Update();
            foreach (var mb in Behaviours()) if (!mb.started && mb.enabledValue && Ready(mb)) { mb.started = true; Messages.Lifecycle(mb, "Start"); }
            if (Time.fixedDeltaTime > 0f && Time.timeScale > 0f)
            {
                fixedAccum += Time.deltaTime;
                // At most ten fixed steps run in one frame, and any leftover above one step is
                // then thrown away, whereas Unity limits catch-up through Time.maximumDeltaTime.
                for (int n = 0; fixedAccum >= Time.fixedDeltaTime && n < 10; n++)
                {
                    fixedAccum -= Time.fixedDeltaTime;
                    Time.inFixedStep = true;
                    foreach (var mb in Behaviours()) if (mb.started && mb.enabledValue && Ready(mb)) Messages.Lifecycle(mb, "FixedUpdate");
                    Time.inFixedStep = false;
                }
                if (fixedAccum > Time.fixedDeltaTime) fixedAccum = 0f;
            }
            foreach (var mb in Behaviours()) if (mb.started && mb.enabledValue && Ready(mb)) Messages.Lifecycle(mb, "Update");
            RunTimers();
            ResumeCoroutines(false);
            foreach (var mb in Behaviours()) if (mb.started && mb.enabledValue && Ready(mb)) Messages.Lifecycle(mb, "LateUpdate");
            foreach (var go in Live())
                if (go.activeInHierarchy)
                    foreach (var c in go.components.ToArray())
                        if (!c.destroyed && (!(c is Behaviour b) || b.enabledValue))
                            try { c.EngineUpdate(); } catch (Exception e) { LogException(e); }
            ResumeCoroutines(true);
            foreach (var d in pendingDestroy.ToArray())
                if (d.at <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            UnityEngine.SceneManagement.SceneManager.EndOfFrame();
        }

        static bool Ready(Component c) { return !c.destroyed && c.gameObject != null && c.gameObject.activeInHierarchy; }
        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in Live())
                if (go.activeInHierarchy)
                    foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        // Timers (Invoke, InvokeRepeating): scaled time; they run while the component is disabled and die with it.
        internal static void AddTimer(MonoBehaviour mb, string method, float delay, float rate)
        {
            timers.Add(new Timer { mb = mb, method = method, due = Time.time + Math.Max(0f, delay), rate = rate });
        }
        internal static void CancelTimers(MonoBehaviour mb, string method) { timers.RemoveAll(t => t.mb == (object)mb && (method == null || t.method == method)); }
        internal static bool HasTimer(MonoBehaviour mb, string method) { return timers.Any(t => t.mb == (object)mb && (method == null || t.method == method)); }
        static void RunTimers()
        {
            foreach (var t in timers.OrderBy(x => x.due).ToArray())
            {
                if (!timers.Contains(t)) continue;
                if (t.mb.destroyed) { timers.Remove(t); continue; }
                if (t.due > Time.time || t.lastFrame == Time.frameCount) continue;
                t.lastFrame = Time.frameCount;
                if (t.rate < 0f) timers.Remove(t);
                else { t.due += t.rate; if (t.due <= Time.time) t.due = Time.time + t.rate; }
                if (!Messages.Call(t.mb, t.method, null, false))
                    Debug.LogError("Trying to Invoke method: " + t.mb.GetType().Name + "." + t.method + " couldn't be called.");
            }
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            var co = new Coroutine(mb, routine, name);
            coroutines.Add(co);
            co.Advance();
            if (co.done) coroutines.Remove(co);
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb, object which)
        {
            foreach (var co in coroutines.ToArray())
                if (co.owner == (object)mb && (which == null || co.Matches(which))) { co.Stop(); coroutines.Remove(co); }
        }
        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) { coroutines.Remove(co); continue; }
                if (co.lastFrame == Time.frameCount && !endOfFrame) continue;
                if (co.Ready(endOfFrame)) co.Advance();
                if (co.done) coroutines.Remove(co);
            }
        }

        // Destruction
        internal static void ScheduleDestroy(Object obj, float delay) { pendingDestroy.Add((obj, Time.time + Math.Max(0f, delay))); }
        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToArray()) Teardown(c, active);
                go.destroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform here destroys its whole GameObject, unlike Unity, which
                // refuses and logs an error.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                Teardown(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void Teardown(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (active && mb.enabledValue && mb.awoken) Messages.Lifecycle(mb, "OnDisable");
                if (mb.awoken) Messages.Lifecycle(mb, "OnDestroy");
                StopCoroutines(mb, null);
                CancelTimers(mb, null);
            }
            try { c.EngineDestroyed(); } catch (Exception e) { LogException(e); }
            c.destroyed = true;
        }
        internal static void UnloadScene()
        {
            foreach (var go in Live()) if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
        }

        // Resets the whole engine: every object goes, time and input start again.
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); timers.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            Exceptions.Clear(); Logs.Clear(); fixedAccum = 0f; FrameTime = 1f / 60f;
            Time.Reset(); Input.Reset(); Screen.Reset(); Application.Reset(); Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
            UnityEngine.SceneManagement.SceneManager.Reset(); Physics.Reset();
            AudioListener.Reset(); RenderSettings.Reset(); QualitySettings.Reset(); Shader.Reset();
            InControl.InputManager.Reset(); CnControls.CnInputManager.Reset(); Steamworks.SteamClientStandIn.Stop();
        }

        // Input device
        public static Vector3 mousePosition { get { return Input.mousePositionValue; } set { Input.mousePositionValue = value; } }
        public static void KeyDown(KeyCode key) { Input.Press(key, true); }
        public static void KeyUp(KeyCode key) { Input.Press(key, false); }
        public static void MouseDown(int button) { Input.Press(KeyCode.Mouse0 + button, true); }
        public static void MouseUp(int button) { Input.Press(KeyCode.Mouse0 + button, false); }
        public static void SetAxis(string name, float value) { Input.axes[name] = value; }
        // Presses a key for one frame.
        public static void Tap(KeyCode key) { KeyDown(key); Step(1); KeyUp(key); Step(1); }
    }
}
