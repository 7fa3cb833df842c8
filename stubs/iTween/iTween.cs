// Stand-in for the iTween plug-in (working: one component per tween, advanced in Update; own code written from the callers).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc, linear, spring,
        easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic
    }
    public enum LoopType { none, loop, pingPong }

    [NonSerialized] Hashtable args; // not serialized in Unity (Hashtable): an Instantiate copy carries no tween
    string type, method;
    float time = 1f, delay, delayLeft, runningTime, percentage;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    bool isLocal, useRealTime, running, waiting, reverse, looped, disposed;
    Space space = Space.Self;
    Vector3 from, to, last;
    Color fromC, toC;
    AudioSource audioSource;

    // ---- static API ----

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
        var h = new Hashtable(args.Length / 2);
        // A repeated key keeps its last value here; iTween's own Hash fills the table with
        // Hashtable.Add, which throws on a duplicate key.
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", "to"); }
    public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, "move", "by"); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, "move", "add"); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, "rotate", "by"); }
    public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, "rotate", "add"); }
    public static void ScaleAdd(GameObject target, Hashtable args) { Launch(target, args, "scale", "add"); }
    public static void AudioTo(GameObject target, float volume, float pitch, float time) { AudioTo(target, Hash("volume", volume, "pitch", pitch, "time", time)); }
    public static void AudioTo(GameObject target, Hashtable args) { Launch(target, args, "audio", "to"); }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        var a = Clean(args);
        if (!a.Contains("onupdate") || !a.Contains("from") || !a.Contains("to"))
        {
            Debug.LogError("iTween Error: ValueTo() requires an 'onupdate' callback function and a 'from' and 'to' property.");
            return;
        }
        Launch(target, args, "value", "to");
    }

    public static void Stop(GameObject target)
    {
        foreach (var t in target.GetComponents<iTween>()) t.Dispose();
    }

    // ---- launching and arguments ----

    static Hashtable Clean(Hashtable args)
    {
        var h = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int || v is double || v is long) v = Convert.ToSingle(v);
            h[e.Key.ToString().ToLowerInvariant()] = v;
        }
        return h;
    }

    static void Launch(GameObject target, Hashtable args, string type, string method)
    {
        var t = target.AddComponent<iTween>();
        t.args = Clean(args);
        t.type = type;
        t.method = method;
        t.ReadArgs();
    }

    static float F(object o) { return Convert.ToSingle(o); }

    static Vector3 V(object o)
    {
        if (o is Vector3 v3) return v3;
        if (o is Vector2 v2) return new Vector3(v2.x, v2.y, 0f);
        return Vector3.zero;
    }

    void ReadArgs()
    {
        if (args.Contains("time")) time = F(args["time"]);
        if (args.Contains("delay")) delay = F(args["delay"]);
        if (args.Contains("islocal")) isLocal = (bool)args["islocal"];
        if (args.Contains("ignoretimescale")) useRealTime = (bool)args["ignoretimescale"];
        if (args.Contains("space")) space = (Space)args["space"];
        if (args.Contains("easetype"))
        {
            object e = args["easetype"];
            if (e is EaseType et) easeType = et;
            else if (!Enum.TryParse(e.ToString(), true, out easeType) || !Enum.IsDefined(typeof(EaseType), easeType))
            {
                Debug.LogWarning("iTween: Unsupported easeType supplied! Default will be used.");
                easeType = EaseType.easeOutExpo;
            }
        }
        if (args.Contains("looptype"))
        {
            object l = args["looptype"];
            if (l is LoopType lt) loopType = lt;
            else if (!Enum.TryParse(l.ToString(), true, out loopType) || !Enum.IsDefined(typeof(LoopType), loopType))
            {
                Debug.LogWarning("iTween: Unsupported loopType supplied! Default will be used.");
                loopType = LoopType.none;
            }
        }
    }

    // ---- lifecycle ----

    void Start()
    {
        if (args == null) { Dispose(); return; }
        if (delay > 0f) { waiting = true; delayLeft = delay; }
        else TweenStart();
    }

    void Update()
    {
        if (disposed || args == null) return;
        float dt = useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!running)
        {
            if (waiting) { delayLeft -= dt; if (delayLeft <= 0f) TweenStart(); }
            return;
        }
        if (reverse ? percentage > 0f : percentage < 1f)
        {
            Apply();
            CallBack("onupdate");
            runningTime += dt;
            percentage = time > 0f ? runningTime / time : 1f;
            if (reverse) percentage = 1f - percentage;
        }
        else Complete();
    }

    void TweenStart()
    {
        waiting = false;
        CallBack("onstart");
        if (disposed) return;
        if (!looped)
        {
            ConflictCheck();
            if (disposed) return;
            if (!GenerateTargets()) { Dispose(); return; }
        }
        running = true;
    }

    void Complete()
    {
        running = false;
        percentage = percentage > 0.5f ? 1f : 0f;
        Apply();
        if (type == "value") CallBack("onupdate");
        if (loopType == LoopType.none) Dispose();
        else
        {
            looped = true;
            runningTime = 0f;
            if (loopType == LoopType.loop) { percentage = 0f; Apply(); }
            else reverse = !reverse;
            if (delay > 0f) { waiting = true; delayLeft = delay; }
            else TweenStart();
        }
        CallBack("oncomplete");
    }

    void Dispose()
    {
        disposed = true;
        running = waiting = false;
        Destroy(this);
    }

    // A new tween of the same kind replaces a running one; an identical one is dropped instead.
    void ConflictCheck()
    {
        if (type == "value") return;
        foreach (var other in GetComponents<iTween>())
        {
            if (other == this || other.disposed || !other.running || other.type != type || other.method != method) continue;
            if (SameArgs(other.args)) Dispose(); else other.Dispose();
            return;
        }
    }

    bool SameArgs(Hashtable o)
    {
        if (o.Count != args.Count) return false;
        foreach (DictionaryEntry e in args)
            if (!o.Contains(e.Key) || !Equals(o[e.Key], e.Value)) return false;
        return true;
    }

    // ---- targets ----

    Vector3 Axes(Vector3 v, float scale)
    {
        if (args.Contains("x")) v.x = F(args["x"]) * scale;
        if (args.Contains("y")) v.y = F(args["y"]) * scale;
        if (args.Contains("z")) v.z = F(args["z"]) * scale;
        return v;
    }

    Vector3 Amount(float scale) { return args.Contains("amount") ? V(args["amount"]) * scale : Axes(Vector3.zero, scale); }

    bool GenerateTargets()
    {
        Transform tr = transform;
        switch (type)
        {
            case "move":
                if (method == "to")
                {
                    from = isLocal ? tr.localPosition : tr.position;
                    object p = args["position"];
                    to = p is Transform pt ? pt.position : p != null ? V(p) : Axes(from, 1f);
                }
                else { from = Vector3.zero; to = Amount(1f); }
                break;
            case "rotate":
                if (method == "to")
                {
                    from = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                    object r = args["rotation"];
                    to = r is Transform rt ? rt.eulerAngles : r != null ? V(r) : Axes(from, 1f);
                    to = new Vector3(Closest(from.x, to.x), Closest(from.y, to.y), Closest(from.z, to.z));
                }
                else { from = Vector3.zero; to = Amount(method == "by" ? 360f : 1f); }
                break;
            case "scale":
                from = tr.localScale;
                if (method == "to")
                {
                    object s = args["scale"];
                    to = s is Transform st ? st.localScale : s != null ? V(s) : Axes(from, 1f);
                }
                else if (method == "by") to = Vector3.Scale(from, args.Contains("amount") ? V(args["amount"]) : Axes(Vector3.one, 1f));
                else to = from + Amount(1f);
                break;
            case "value":
                object a = args["from"], b = args["to"];
                if (a is Color ca) { fromC = ca; toC = (Color)b; }
                else if (a is Vector3 || a is Vector2) { from = V(a); to = V(b); }
                else { from = new Vector3(F(a), 0f, 0f); to = new Vector3(F(b), 0f, 0f); }
                break;
            case "audio":
                audioSource = args["audiosource"] as AudioSource;
                if (audioSource == null) audioSource = GetComponent<AudioSource>();
                if (audioSource == null) { Debug.LogError("iTween Error: AudioTo requires an AudioSource."); return false; }
                from = new Vector3(audioSource.volume, audioSource.pitch, 0f);
                to = from;
                if (args.Contains("volume")) to.x = F(args["volume"]);
                if (args.Contains("pitch")) to.y = F(args["pitch"]);
                break;
        }
        last = from;
        if (args.Contains("speed") && type != "value" && type != "audio") time = Vector3.Distance(from, to) / F(args["speed"]);
        return true;
    }

    static float Closest(float start, float end)
    {
        float d = end - start;
        if (d < -180f) return end + 360f;
        if (d > 180f) return end - 360f;
        return end;
    }

    // ---- applying ----

    void Apply()
    {
        float k = Ease(easeType, percentage);
        Vector3 cur = from + (to - from) * k;
        Transform tr = transform;
        switch (type)
        {
            case "move":
                if (method == "to") { if (isLocal) tr.localPosition = cur; else tr.position = cur; }
                else { tr.Translate(cur - last, space); last = cur; }
                break;
            case "rotate":
                if (method == "to") { if (isLocal) tr.localRotation = Quaternion.Euler(cur); else tr.rotation = Quaternion.Euler(cur); }
                else { tr.Rotate(cur - last, space); last = cur; }
                break;
            case "scale":
                tr.localScale = cur;
                break;
            case "audio":
                if (audioSource != null) { audioSource.volume = cur.x; audioSource.pitch = cur.y; }
                break;
            case "value":
                object v = args["from"];
                if (v is Color) v = fromC + (toC - fromC) * k;
                else if (v is Vector3) v = cur;
                else if (v is Vector2) v = new Vector2(cur.x, cur.y);
                else v = cur.x;
                args["onupdateparams"] = v;
                break;
        }
    }

    void CallBack(string kind)
    {
        if (!args.Contains(kind)) return;
        string m = args[kind] as string;
        if (string.IsNullOrEmpty(m)) return;
        GameObject target = args[kind + "target"] as GameObject;
        if (ReferenceEquals(target, null)) target = gameObject;
        target.SendMessage(m, args[kind + "params"], SendMessageOptions.DontRequireReceiver);
    }

    // ---- ease curves (normalised: 0 -> 0, 1 -> 1) ----

    static float Ease(EaseType e, float t)
    {
        // These ends are exact, so a finished tween lands on its target; iTween's own curves are
        // not clamped, and its easeOutExpo, for one, at t = 1 gives 1 − 2^-10, that is 1023/1024
        // of the distance.
        if (t <= 0f) return 0f;
        if (t >= 1f) return 1f;
        const float s = 1.70158f;
        switch (e)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return -t * (t - 2f);
            case EaseType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -2f * t * t + 4f * t - 1f;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: t -= 1f; return t * t * t + 1f;
            case EaseType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f + 4f * (t - 1f) * (t - 1f) * (t - 1f);
            case EaseType.easeInQuart: return t * t * t * t;
            case EaseType.easeOutQuart: t -= 1f; return 1f - t * t * t * t;
            case EaseType.easeInOutQuart: return t < 0.5f ? 8f * t * t * t * t : 1f - 8f * (t - 1f) * (t - 1f) * (t - 1f) * (t - 1f);
            case EaseType.easeInQuint: return t * t * t * t * t;
            case EaseType.easeOutQuint: t -= 1f; return t * t * t * t * t + 1f;
            case EaseType.easeInOutQuint: return t < 0.5f ? 16f * t * t * t * t * t : 1f + 16f * (t - 1f) * (t - 1f) * (t - 1f) * (t - 1f) * (t - 1f);
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeInOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
            case EaseType.easeInExpo: return Mathf.Pow(2f, 10f * (t - 1f));
            case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
            case EaseType.easeInOutExpo: return t < 0.5f ? 0.5f * Mathf.Pow(2f, 20f * t - 10f) : 1f - 0.5f * Mathf.Pow(2f, -20f * t + 10f);
            case EaseType.easeInCirc: return 1f - Mathf.Sqrt(1f - t * t);
            case EaseType.easeOutCirc: t -= 1f; return Mathf.Sqrt(1f - t * t);
            case EaseType.easeInOutCirc: t *= 2f; if (t < 1f) return -0.5f * (Mathf.Sqrt(1f - t * t) - 1f); t -= 2f; return 0.5f * (Mathf.Sqrt(1f - t * t) + 1f);
            case EaseType.spring: return (Mathf.Sin(t * Mathf.PI * (0.2f + 2.5f * t * t * t)) * Mathf.Pow(1f - t, 2.2f) + t) * (1f + 1.2f * (1f - t));
            case EaseType.easeInBounce: return 1f - BounceOut(1f - t);
            case EaseType.easeOutBounce: return BounceOut(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? 0.5f * (1f - BounceOut(1f - 2f * t)) : 0.5f * BounceOut(2f * t - 1f) + 0.5f;
            case EaseType.easeInBack: return t * t * ((s + 1f) * t - s);
            case EaseType.easeOutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
            case EaseType.easeInOutBack:
                {
                    float s2 = s * 1.525f; t *= 2f;
                    if (t < 1f) return 0.5f * t * t * ((s2 + 1f) * t - s2);
                    t -= 2f; return 0.5f * (t * t * ((s2 + 1f) * t + s2) + 2f);
                }
            case EaseType.easeInElastic: t -= 1f; return -Mathf.Pow(2f, 10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f);
            case EaseType.easeOutElastic: return Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
            case EaseType.easeInOutElastic:
                {
                    const float p = 0.45f, q = p / 4f;
                    t = t * 2f - 1f;
                    if (t < 0f) return -0.5f * Mathf.Pow(2f, 10f * t) * Mathf.Sin((t - q) * 2f * Mathf.PI / p);
                    return 0.5f * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - q) * 2f * Mathf.PI / p) + 1f;
                }
        }
        return t;
    }

    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
    }
}
