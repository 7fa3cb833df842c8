// Stand-in for UnityEngine.Resources and TextAsset: loads files from the Resources/ folder next to the game's assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] data = new byte[0];
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return new UTF8Encoding(false).GetString(data).TrimStart('\uFEFF'); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly string[] textExt = { ".txt", ".json", ".csv", ".xml", ".bytes", ".html", ".htm", ".yaml", ".fnt" };
        static readonly string[] audioExt = { ".wav", ".ogg", ".mp3", ".aif", ".aiff" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string root = Path.Combine(AppContext.BaseDirectory, "Resources");
            string full = Path.Combine(root, path.Replace('\\', '/').TrimStart('/'));
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir).OrderBy(x => x, StringComparer.Ordinal))
            {
                if (!string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase)) continue;
                if (!loaded.TryGetValue(f, out var asset) || !asset) asset = Read(f);
                if (asset == null || !systemTypeInstance.IsInstanceOfType(asset)) continue;
                loaded[f] = asset;
                return asset;
            }
            return null;
        }

        static Object Read(string file)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant(), name = Path.GetFileNameWithoutExtension(file);
            if (textExt.Contains(ext)) return new TextAsset(File.ReadAllBytes(file)) { name = name };
            if (audioExt.Contains(ext)) return AudioClip.Named(name, AudioLength(File.ReadAllBytes(file), ext));
            // Any other extension gives null in this stub, whereas Unity's Resources.Load also
            // returns textures, prefabs, materials and other imported assets.
            return null;
        }

        // The clip's length in seconds, read from the file's header where the format makes that simple.
        static float AudioLength(byte[] b, string ext)
        {
            try
            {
                if (ext == ".wav")
                {
                    int rate = BitConverter.ToInt32(b, 28);
                    for (int i = 12; i + 8 <= b.Length; i += 8 + BitConverter.ToInt32(b, i + 4))
                        if (Encoding.ASCII.GetString(b, i, 4) == "data") return rate > 0 ? (float)BitConverter.ToInt32(b, i + 4) / rate : 0f;
                }
                else if (ext == ".ogg")
                {
                    int rate = BitConverter.ToInt32(b, 40);
                    for (int i = b.Length - 14; i >= 0; i--)
                        if (b[i] == 'O' && b[i + 1] == 'g' && b[i + 2] == 'g' && b[i + 3] == 'S')
                            return rate > 0 ? (float)BitConverter.ToInt64(b, i + 6) / rate : 0f;
                }
                else if (ext == ".mp3")
                {
                    // Constant bit rate estimate from the first MPEG-1 Layer III frame after any ID3v2 tag.
                    int i = b.Length > 10 && b[0] == 'I' && b[1] == 'D' && b[2] == '3' ? 10 + (b[6] << 21 | b[7] << 14 | b[8] << 7 | b[9]) : 0;
                    for (; i + 3 < b.Length; i++)
                        if (b[i] == 0xFF && (b[i + 1] & 0xFE) == 0xFA)
                        {
                            int[] kbps = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320, 0 };
                            int rate = kbps[b[i + 2] >> 4];
                            return rate > 0 ? (b.Length - i) * 8f / (rate * 1000f) : 0f;
                        }
                }
            }
            catch (ArgumentException) { }
            // Formats not handled above, such as .aif and .aiff, and headers these checks cannot
            // read get a length of 0 here; in Unity an imported clip's AudioClip.length is its
            // real length.
            return 0f;
        }
    }
}
