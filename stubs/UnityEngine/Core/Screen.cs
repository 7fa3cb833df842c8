// Stand-in for UnityEngine.Screen, Resolution and Cursor: a 1920x1080 display; values the scripts set and read.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
        public int refreshRate { get; set; }
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class Screen
    {
        static int w, h;
        public static bool fullScreen;
        internal static void Reset() { w = 1920; h = 1080; fullScreen = true; }
        static Screen() { Reset(); }
        public static int width { get { return w; } }
        public static int height { get { return h; } }
        public static Resolution[] resolutions
        {
            get
            {
                // This is a fixed list at 60 Hz; Unity lists the modes the display supports.
                int[,] sizes = { { 1280, 720 }, { 1366, 768 }, { 1600, 900 }, { 1920, 1080 } };
                var list = new Resolution[sizes.GetLength(0)];
                for (int i = 0; i < list.Length; i++) list[i] = new Resolution { width = sizes[i, 0], height = sizes[i, 1], refreshRate = 60 };
                return list;
            }
        }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            // Applied at once; Unity switches resolution only after the current frame.
            if (width > 0 && height > 0) { w = width; h = height; }
            fullScreen = fullscreen;
        }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }

    public enum CursorLockMode { None = 0, Locked = 1, Confined = 2 }
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }
}
