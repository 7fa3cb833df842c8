// Stand-in for UnityEngine.LayerMask (layer names are the engine's built-in layers plus any the host names).
namespace UnityEngine
{
    public struct LayerMask
    {
        // Layer names by index; 8..31 are the project's own layers (empty unless the host names them).
        internal static readonly string[] layerNames = new string[32]
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "",
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            for (int i = 0; i < 32; i++) if (layerNames[i] == layerName) return i;
            return -1;
        }
    }
}
