// Stand-in for the FxPro camera effect (plain: keeps what the game sets; nothing is drawn).
using UnityEngine;

public class FxPro : MonoBehaviour
{
    public bool DOFEnabled = true;
    public FxProNS.DOFHelperParams DOFParams = new FxProNS.DOFHelperParams();
    public float CloseTintStrength;
    public float FarTintStrength;
    public float DesaturateFarObjsStrength;
    public float FilmGrainTiling;
    public bool LensCurvatureEnabled;
    public float LensCurvaturePower;
}

namespace FxProNS
{
    public class DOFHelperParams
    {
        public bool AutoFocus;
        public Transform Target;
        public float FocalLengthMultiplier = 0.33f;
        public float DOFBlurSize;
    }
}
