// Stand-in for UnityEngine.Light, LightShadows, RenderSettings, FogMode, QualitySettings, Terrain and Cloth (plain: values the scripts set and read).
namespace UnityEngine
{
    public enum LightShadows { None = 0, Hard = 1, Soft = 2 }
    public enum FogMode { Linear = 1, Exponential = 2, ExponentialSquared = 3 }

    public sealed class Light : Behaviour
    {
        public float intensity = 1f;
        public LightShadows shadows = LightShadows.None;
    }

    public sealed class RenderSettings : Object
    {
        public static bool fog;
        public static Color fogColor;
        public static float fogDensity;
        public static FogMode fogMode;
        public static float fogStartDistance;
        public static float fogEndDistance;
        public static Color ambientLight;
        static RenderSettings() { Reset(); }
        internal static void Reset()
        {
            fog = false; fogColor = new Color(0.5f, 0.5f, 0.5f, 1f); fogDensity = 0.01f; fogMode = FogMode.ExponentialSquared;
            fogStartDistance = 0f; fogEndDistance = 300f; ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
        }
    }

    public sealed class QualitySettings : Object
    {
        static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        static int level = levelNames.Length - 1;
        public static int vSyncCount = 1;
        public static int GetQualityLevel() { return level; }
        /// <summary>
        /// The applyExpensiveChanges flag is ignored and only the clamped index is kept; in Unity a
        /// level change also changes rendering settings, with that flag deciding whether expensive
        /// ones apply at once.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, levelNames.Length - 1); }
        internal static void Reset() { level = levelNames.Length - 1; vSyncCount = 1; }
    }

    public sealed class Terrain : Behaviour
    {
        public float basemapDistance = 1000f;
        public float detailObjectDensity = 1f;
        public float detailObjectDistance = 80f;
    }

    public sealed class Cloth : Component
    {
        bool enabledValue = true;
        public bool enabled { get { return enabledValue; } set { enabledValue = value; } }
    }
}
