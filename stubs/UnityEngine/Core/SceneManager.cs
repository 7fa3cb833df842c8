// Stand-in for UnityEngine.SceneManagement: a load makes the named scene active at the end of the frame and unloads
// the objects not kept by DontDestroyOnLoad. Scenes are not written: nothing else is loaded.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal string sceneName;
        public string name { get { return sceneName ?? ""; } }
        /// <summary>
        /// Indexes follow the order in which names are first seen; Unity uses the build-settings
        /// order, and -1 for scenes outside it.
        /// </summary>
        public int buildIndex { get { return SceneManager.IndexOf(name); } }
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        static string active = "";
        static readonly List<string> known = new List<string>();
        static readonly List<AsyncOperation> pending = new List<AsyncOperation>();

        internal static int IndexOf(string name)
        {
            if (!known.Contains(name)) known.Add(name);
            return known.IndexOf(name);
        }
        internal static void Reset() { active = ""; pending.Clear(); }
        public static Scene GetActiveScene() { return new Scene { sceneName = active }; }

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }
        /// <summary>
        /// Mode is ignored: an Additive load still unloads the current scene and becomes the active
        /// one, unlike in Unity.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName); }
        public static void LoadScene(int sceneBuildIndex) { LoadSceneAsync(known[sceneBuildIndex]); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(known[sceneBuildIndex]); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            IndexOf(sceneName);
            var op = new AsyncOperation();
            op.onActivate = () =>
            {
                Host.UnloadScene();
                active = sceneName;
            };
            pending.Add(op);
            return op;
        }
        internal static void EndOfFrame()
        {
            foreach (var op in pending.ToArray())
            {
                if (!op.allowSceneActivation) continue;
                pending.Remove(op);
                op.onActivate();
                op.doneValue = true;
            }
        }
    }
}
