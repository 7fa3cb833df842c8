/*
 * Stops this renderer casting shadows while it is off screen and turns shadow casting back on when
 * it comes into view.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class turnoffShadow : MonoBehaviour {

	// Use this for initialization
	 void Start () {

		Invoke("waitForStart",1f);
	}

	/// <summary>
	/// Renderers already out of view one second after start lose their shadows here.
	/// </summary>
	void waitForStart(){
			if(GetComponent<Renderer>()){
							if(!GetComponent<Renderer>().isVisible){
				GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.Off;  
								}
			}
		}

	void OnBecameVisible() {

		GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.On;  
	}

	void OnBecameInvisible() {

		GetComponent<Renderer>().shadowCastingMode = ShadowCastingMode.Off;  
	}
}
