// Stand-in for plug-in namespaces that src names only in using lines (AmplifyColor, ProBuilder, DG.Tweening, HOTween, UnityEngine.Assertions).
namespace AmplifyColor { internal static class NamespacePlaceholder { } }
namespace ProBuilder { internal static class NamespacePlaceholder { } }
namespace ProBuilder2.Common { internal static class NamespacePlaceholder { } }
namespace ProBuilder2.MeshOperations { internal static class NamespacePlaceholder { } }
namespace DG.Tweening { internal static class NamespacePlaceholder { } }
namespace Holoville.HOTween { internal static class NamespacePlaceholder { } }
namespace UnityEngine.Assertions { internal static class NamespacePlaceholder { } }
