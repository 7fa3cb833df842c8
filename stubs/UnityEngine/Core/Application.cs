// Stand-in for UnityEngine.Application: Quit and screenshots are recorded; paths point at a folder of this machine.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int targetFrameRate = -1;
        public static bool isQuitting;
        public static readonly List<string> Screenshots = new List<string>();
        static string dataPath;

        internal static void Reset() { targetFrameRate = -1; isQuitting = false; Screenshots.Clear(); }
        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = System.Environment.GetEnvironmentVariable("GAME_DATA_PATH")
                        ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-data-" + System.Environment.ProcessId);
                    System.IO.Directory.CreateDirectory(dataPath);
                }
                return dataPath;
            }
        }
        /// <summary>
        /// Only raises isQuitting, where Unity ends the player.
        /// </summary>
        public static void Quit() { isQuitting = true; }
        /// <summary>
        /// Opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { }
        /// <summary>
        /// Records the filename and ignores superSize, where Unity writes a PNG file there.
        /// </summary>
        public static void CaptureScreenshot(string filename, int superSize) { Screenshots.Add(filename); }
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
    }
}
