// Stand-in for the namespace of Post Processing Stack v2 (UnityEngine.Rendering.PostProcessing): named in a using line only.
namespace UnityEngine.Rendering.PostProcessing
{
    internal static class NamespacePlaceholder { }
}
