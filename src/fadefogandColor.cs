/*
 * When DadWalk3 enters, starts easing the scene's fog start distance and/or fog colour toward the
 * set values, as the fadethe flags choose, for 25 seconds.
 */
using UnityEngine;

public class fadefogandColor : MonoBehaviour {
	private bool fadefog;
	private bool fadecolor;
	public bool fadethefog;
	public bool fadethecolor;
	
	private Color DefaultColor;
	public Color OtherColor;
	public float fogStartDistance;

void Start () {
	DefaultColor  = RenderSettings.fogColor;
}


	void Update () {
	if(fadefog){
	// The Lerp factor 0.1*deltaTime is about 0.0017 at 60 fps, so each frame closes only that
	// fraction of the remaining gap and never reaches the target exactly.
	RenderSettings.fogStartDistance=Mathf.Lerp(RenderSettings.fogStartDistance, fogStartDistance, 0.1f*Time.deltaTime);
	}
	
	if(fadecolor){
		RenderSettings.fogColor  = Color.Lerp(RenderSettings.fogColor, OtherColor, 0.1f*Time.deltaTime);
	}
	
	
	}
	
	void OnTriggerEnter (Collider col) {
		if(col.gameObject.name=="DadWalk3"){
		if(fadethefog){
			fadefog=true;
		}
		if(fadethecolor){
			fadecolor=true;	
		}
		// Re-entering cancels the pending stop, which restarts the full 25 seconds.
		CancelInvoke("stopFade");
		Invoke ("stopFade",25);
		}
	}
	
	void stopFade () {
	fadefog=false;
	fadecolor=false;
}

}
