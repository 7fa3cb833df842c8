using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine: no objects, time 0, empty saves, English, a fixed random seed.
public abstract class GameTest : System.IDisposable
{
    protected GameTest()
    {
        Host.Reset();
        PlayerPrefs.DeleteAll();
        FileBasedPrefs.DeleteAll();
        LocalizationText.SetLanguage("en");
        Random.InitState(1);
    }
    public void Dispose() { Assert.Empty(Host.Exceptions); }

    protected static GameObject Make(string name, params System.Type[] components) { return new GameObject(name, components); }
    // Adds a script with its fields set, before its object is activated, as a scene holds it.
    protected static T Place<T>(GameObject go, System.Action<T> set = null) where T : Component
    {
        bool was = go.activeSelf;
        go.SetActive(false);
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        go.SetActive(was);
        return c;
    }
}
