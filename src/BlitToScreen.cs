/*
 * Each time this camera finishes rendering, the assigned distortion effect is told to blit to the
 * screen.
 */
using UnityEngine;

public class BlitToScreen : MonoBehaviour {
	public ScreenSpaceDistortionEffect effect;

	void OnPostRender () {
		effect.BlitToScreen ();
	}
}
