// Stand-in for the LeanTween plug-in (working: tweens run on a hidden "~LeanTween" object each frame; own code written from the callers).
using System.Collections.Generic;
using UnityEngine;

public class LeanTween : MonoBehaviour
{
    static LeanTween runner;
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, to, time, false); }
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, to, time, true); }

    public static void cancel(GameObject gameObject)
    {
        Transform t = gameObject.transform;
        tweens.RemoveAll(d => d.trans == t);
    }

    static LTDescr Add(GameObject gameObject, Vector3 to, float time, bool rotateLocal)
    {
        if (runner == null)
        {
            tweens.Clear();
            var go = new GameObject("~LeanTween");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTween>();
        }
        var d = new LTDescr { trans = gameObject.transform, to = to, time = time, rotateLocal = rotateLocal };
        tweens.Add(d);
        return d;
    }

    void Update()
    {
        if (runner != this) return;
        float dt = Time.deltaTime;
        foreach (var d in tweens.ToArray())
        {
            if (d.trans == null || d.Step(dt)) tweens.Remove(d);
        }
    }

    internal static float ClosestRot(float from, float to)
    {
        float minus = to - 360f, plus = to + 360f;
        float a = Mathf.Abs(to - from), b = Mathf.Abs(minus - from), c = Mathf.Abs(plus - from);
        if (a < b && a < c) return to;
        return b < c ? minus : plus;
    }
}

public class LTDescr
{
    internal Transform trans;
    internal Vector3 from, to;
    internal float time, passed;
    internal bool rotateLocal, started, inOutCubic;

    public LTDescr setEaseInOutCubic() { inOutCubic = true; return this; }

    // Advances by dt; true when finished.
    internal bool Step(float dt)
    {
        if (!started)
        {
            started = true;
            if (rotateLocal)
            {
                from = trans.localEulerAngles;
                to = new Vector3(LeanTween.ClosestRot(from.x, to.x), LeanTween.ClosestRot(from.y, to.y), LeanTween.ClosestRot(from.z, to.z));
            }
            else from = trans.position;
        }
        passed += dt;
        float r = time > 0f ? Mathf.Clamp01(passed / time) : 1f;
        float k = !inOutCubic ? r : r < 0.5f ? 4f * r * r * r : 1f + 4f * (r - 1f) * (r - 1f) * (r - 1f);
        Vector3 v = from + (to - from) * k;
        if (rotateLocal) trans.localEulerAngles = v; else trans.position = v;
        return r >= 1f;
    }
}
