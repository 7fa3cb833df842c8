// Stand-in for the ScreenSpaceDistortionEffect camera effect (plain: BlitToScreen draws nothing here).
using UnityEngine;

public class ScreenSpaceDistortionEffect : MonoBehaviour
{
    public void BlitToScreen() { }
}
