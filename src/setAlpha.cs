using UnityEngine;
using UnityEngine.UI;

public class setAlpha : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides this element at startup so a later CrossFadeAlpha can fade it in from zero.
		GetComponent<CanvasRenderer>().SetAlpha(0);
	}
}
