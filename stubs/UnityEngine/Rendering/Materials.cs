// Stand-in for UnityEngine.Material, Shader, Texture, Texture2D and TextureFormat (plain: keeps values; a read image is blank).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        static readonly Dictionary<string, float> globals = new Dictionary<string, float>();
        Shader() { }

        // No shader files here: any name finds a shader of that name (the same one each time).
        public static Shader Find(string name)
        {
            if (name == null) return null;
            if (!found.TryGetValue(name, out var s) || !s) found[name] = s = new Shader { name = name };
            return s;
        }
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static float GetGlobalFloat(string name) { return globals.TryGetValue(name, out var v) ? v : 0f; }
        /// <summary>
        /// Reset is not an engine member; it lets the host clear the global floats this stub keeps.
        /// </summary>
        internal static void Reset() { globals.Clear(); }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader;
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
        }

        public Color color { get { return colors.TryGetValue("_Color", out var c) ? c : Color.white; } set { SetColor("_Color", value); } }
        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        public TextureFormat format { get; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width; this.height = height; format = textureFormat;
        }
        // Nothing is rendered here: the pixels read from the screen are blank.
        public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        /// <summary>
        /// Apply does nothing in this stub, unlike Unity, where it uploads the texture's pixel
        /// changes to the GPU.
        /// </summary>
        public void Apply() { }
    }
}
