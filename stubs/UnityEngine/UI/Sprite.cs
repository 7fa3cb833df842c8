// Stand-in for UnityEngine.Sprite (plain: an asset reference with a name).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
    }
}
