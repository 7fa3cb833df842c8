// Stand-in for Unity's Post Processing Stack v1 (UnityEngine.PostProcessing) (plain: the profile keeps what the game sets; nothing is drawn).
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour
    {
        public PostProcessingProfile profile;
    }

    /// <summary>
    /// A plain class here, built with new and holding every model from the start, whereas the real
    /// profile is a ScriptableObject asset.
    /// </summary>
    public class PostProcessingProfile
    {
        public AmbientOcclusionModel ambientOcclusion = new AmbientOcclusionModel();
        public AntialiasingModel antialiasing = new AntialiasingModel();
        public DepthOfFieldModel depthOfField = new DepthOfFieldModel();
        public MotionBlurModel motionBlur = new MotionBlurModel();
        public BloomModel bloom = new BloomModel();
    }

    public abstract class PostProcessingModel
    {
        public bool enabled;
    }

    public class AmbientOcclusionModel : PostProcessingModel { }
    public class AntialiasingModel : PostProcessingModel { }
    public class DepthOfFieldModel : PostProcessingModel { }
    public class MotionBlurModel : PostProcessingModel { }

    public class BloomModel : PostProcessingModel
    {
        public struct BloomSettings
        {
            public float intensity;
        }

        public struct Settings
        {
            public BloomSettings bloom;
        }

        public Settings settings = new Settings { bloom = new BloomSettings { intensity = 0.5f } };
    }
}
