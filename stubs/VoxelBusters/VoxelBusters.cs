// Stand-in for VoxelBusters Native Plugins' sharing (plain: sharing is not available here; nothing is posted).
namespace VoxelBusters.NativePlugins
{
    public enum eShareResult { }

    public class TwitterShareComposer
    {
        public string Text { get; set; }
        public void AttachScreenShot() { }
    }

    public class FBShareComposer
    {
        public string Text { get; set; }
        public void AttachScreenShot() { }
    }
}
