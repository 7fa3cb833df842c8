// Stand-in for CnControls.CnInputManager: the on-screen stick's axes, set by the host; a non-zero engine axis (UnityEngine.Input) comes first, as in the plug-in.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // Host side: the on-screen stick's position on an axis ("Horizontal", "Vertical"), -1..1.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void Reset() { axes.Clear(); }

        public static float GetAxis(string axisName)
        {
            float v = Input.GetAxis(axisName);
            if (v != 0f) return v;
            return axes.TryGetValue(axisName, out v) ? v : 0f;
        }
    }
}
