// Stand-in for the iOS Native plug-in (plain: iOS services are not available here; calls do nothing).
using UnityEngine;

public class ISN_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<T>();
                if (_instance == null)
                {
                    var go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<T>();
                }
            }
            return _instance;
        }
    }
}

public class IOSSocialManager : ISN_Singleton<IOSSocialManager>
{
    public void TwitterPost(string text, string url = null, Texture2D texture = null) { }
}

public static class IOSNativePopUpManager
{
    public static void showMessage(string title, string message) { }
}

public class ISN_Result
{
    /// <summary>
    /// Nothing here ever sets it, so it always reads false.
    /// </summary>
    public bool IsSucceeded { get; private set; }
}

public class iCloudData
{
    public string key { get; private set; }
    public string stringValue { get; private set; }
    /// <summary>
    /// stringValue is never set here, so this always reads true and floatValue always reads 0.
    /// </summary>
    public bool IsEmpty { get { return string.IsNullOrEmpty(stringValue); } }
    public float floatValue
    {
        get { float f; return float.TryParse(stringValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 0f; }
    }
}
