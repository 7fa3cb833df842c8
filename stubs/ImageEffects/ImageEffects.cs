// Stand-in for the Standard Assets image effects in UnityStandardAssets.ImageEffects (plain: they keep what the game sets; nothing is drawn).
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Antialiasing : MonoBehaviour { }

    public class BlurOptimized : MonoBehaviour
    {
        [Range(0, 2)] public int downsample = 1;
        [Range(0.0f, 10.0f)] public float blurSize = 3.0f;
    }

    public class EdgeDetection : MonoBehaviour { }

    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        public float blur = 0.0f;
        public float blurSpread = 0.75f;
    }
}
