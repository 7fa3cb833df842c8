// Stand-in for UnityEngine.Time: advanced by the Host each frame; scaled by timeScale as the engine does.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f, dt, udt, t, ut, fixedDt = 0.02f;
        static int frames;
        internal static bool inFixedStep;

        internal static void BeginFrame(float frame)
        {
            frames++;
            udt = frame; ut += frame;
            dt = frame * scale; t += dt;
        }
        internal static void Reset() { scale = 1f; dt = udt = t = ut = 0f; fixedDt = 0.02f; frames = 0; inFixedStep = false; }

        public static float deltaTime { get { return inFixedStep ? fixedDt : dt; } }
        public static float unscaledDeltaTime { get { return udt; } }
        public static float time { get { return t; } }
        /// <summary>
        /// Sums the frame lengths given to BeginFrame, not wall-clock time as in Unity, so it stays
        /// fixed within a frame.
        /// </summary>
        public static float realtimeSinceStartup { get { return ut; } }
        public static int frameCount { get { return frames; } }
        public static float fixedDeltaTime { get { return fixedDt; } set { fixedDt = value; } }
        public static float timeScale
        {
            get { return scale; }
            set { if (value < 0f || value > 100f) Debug.LogError("Time.timeScale is out of range."); else scale = value; }
        }
    }
}
