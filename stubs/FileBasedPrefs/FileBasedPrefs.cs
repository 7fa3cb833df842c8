// Stand-in for the FileBasedPrefs plug-in (working: int values kept in a small save file in Application.persistentDataPath).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class FileBasedPrefs
{
    static Dictionary<string, int> data;

    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "FileBasedPrefs.txt"); } }

    static Dictionary<string, int> Data
    {
        get
        {
            if (data != null) return data;
            data = new Dictionary<string, int>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.LastIndexOf('\t');
                    int v;
                    if (tab > 0 && int.TryParse(line.Substring(tab + 1), NumberStyles.Integer, CultureInfo.InvariantCulture, out v)) data[line.Substring(0, tab)] = v;
                }
            return data;
        }
    }

    public static int GetInt(string key, int defaultValue = 0) { int v; return Data.TryGetValue(key, out v) ? v : defaultValue; }

    public static void SetInt(string key, int value)
    {
        Data[key] = value;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, data.Select(kv => kv.Key + "\t" + kv.Value.ToString(CultureInfo.InvariantCulture)));
    }

    // The plug-in's own API (src does not call it): forgets every value and deletes the save file.
    public static void DeleteAll()
    {
        data = null;
        if (File.Exists(FilePath)) File.Delete(FilePath);
    }
}
