/*
 * When DadWalk3 or BoyWalk3 enters, the zone saves the main camera's current follow height,
 * distance and angle. It copies its own camera values and fog onto the entering character's
 * ignorecollison component, then sets or fades the scene fog. After 0.1 s, setcam applies the zone
 * camera and schedules setdamp three seconds later, which stiffens damping and swaps to the
 * first-person joystick. On exit, pending calls are cancelled, fog is restored unless saveFog is
 * set, and the saved camera values go back. zoneCamSet, set by setcam and cleared on exit, stops a
 * re-entry from saving the zone camera as the one to restore.
 */
using UnityEngine;

public class CamAreaTriggerHeightCam : MonoBehaviour {
	public bool switchcamera;
	public bool triggercamera=false;
	public bool anglemore=false;
	/// <summary>
	/// While hudBtns.BirdeyeVar is true, fog and camera change only if this is set; otherwise enter
	/// stops early and exit does nothing at all.
	/// </summary>
	public bool forceCamFromTopDown;
	public float cameraHeight=0;
	public float cameraDist;
	public float cameraAngle;
	/// <summary>
	/// Camera values put back on exit; captured in Start and again on each qualifying enter while
	/// zoneCamSet is false.
	/// </summary>
	public float InitialcameraAngle;
	public float InitialcameraHeight;
	public float InitialcameraDist;
	/// <summary>
	/// Fog inside the zone; if left at 0, Start takes the scene's current density, so the zone
	/// keeps fog unchanged.
	/// </summary>
	public  float fogdensity;
		public bool fadeFog=false;
		public bool saveFog=false;
	/// <summary>
	/// Running fog value stepped by fadeVign and fadeBackVign; resynced to the scene fog on each
	/// qualifying enter.
	/// </summary>
	private float vigAmount;
	/// <summary>
	/// Fog restored on exit; captured only while 0, so a later entry with saveFog set doesn't
	/// capture the zone's own fog.
	/// </summary>
	private float initaialFog;
	private float fadeTarget;
	private bool zoneCamSet;
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	// Use this for initialization
	void Start () {
    boundy=GameObject.Find("DadWalk3") as GameObject;
    boundy2=GameObject.Find("BoyWalk3") as GameObject;
    boundy3=this.gameObject as GameObject;
		triggercamera=GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera;
		InitialcameraAngle=GameObject.Find ("MainCam").transform.localEulerAngles.y;
		InitialcameraHeight=GameObject.Find ("MainCam").GetComponent<smoothfollow>().height;
		InitialcameraDist=GameObject.Find ("MainCam").GetComponent<smoothfollow>().distance;

		if (fogdensity==0){
	   		fogdensity=RenderSettings.fogDensity;
	   		}

	  	vigAmount=RenderSettings.fogDensity;

	}


	void OnTriggerEnter(Collider col) {
    // Acts only when either character's collider bounds overlap this collider's bounds; these are
    // axis-aligned boxes, coarser than the collider shapes.
    if (boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) || boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
		if (col.gameObject.name==boundy.name||(col.gameObject.name==boundy2.name)) {
		vigAmount=RenderSettings.fogDensity;
		if (initaialFog==0)	{
		 		initaialFog=RenderSettings.fogDensity;
		 	}
				// The current camera values are saved so exit can put them back, unless this zone's
				// camera is already on.
				if (!zoneCamSet) {
				InitialcameraAngle=GameObject.Find ("MainCam").transform.localEulerAngles.y;
				InitialcameraHeight=GameObject.Find ("MainCam").GetComponent<smoothfollow>().height;
				InitialcameraDist=GameObject.Find ("MainCam").GetComponent<smoothfollow>().distance;
				}
				// Dad's entry pushes the zone values to his component, and to the boy's too when
				// hudBtns.piggyback is true.
				if (col.gameObject.name=="DadWalk3")
				{
					GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
					GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
					GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
					GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
					GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=fogdensity;
						bool piggyIN=GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
						if (piggyIN){
						GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
						GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
						GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
						GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
						}
				}
				if (col.gameObject.name=="BoyWalk3")
				{
					if (!zoneCamSet) {
					InitialcameraAngle=GameObject.Find ("MainCam").transform.localEulerAngles.y;
					InitialcameraHeight=GameObject.Find ("MainCam").GetComponent<smoothfollow>().height;
					InitialcameraDist=GameObject.Find ("MainCam").GetComponent<smoothfollow>().distance;
					}
					GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
					GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
					GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
					GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
					GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=fogdensity;
				}
				// In bird-eye mode without forceCamFromTopDown the character still got the zone
				// values above, but fog and camera stay unchanged.
				if (GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar==true && forceCamFromTopDown==false){
					return;
				}

			if (fadeFog==false){
				RenderSettings.fogDensity=fogdensity;
			}else {
				// Both fades are cancelled first so only one runs; it steps 0.0001 per call, so
				// going from 0.05 down to 0.02 takes 300 fadeVign calls.
				CancelInvoke("fadeVign");
				CancelInvoke("fadeBackVign");
				fadeTarget=fogdensity;
				if (vigAmount>fogdensity){
					InvokeRepeating("fadeVign",0f,0.001f); 
				}else{
					InvokeRepeating("fadeBackVign",0f,0.001f);
				}
			}
				// The camera change waits 0.1 s; an exit before then cancels it.
				Invoke("setcam",0.1f);

		}
    }
	}
	void OnTriggerExit(Collider col){
		if (GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar==true && forceCamFromTopDown==false){
			return;
		}else if (col.gameObject.name==boundy.name||(col.gameObject.name==boundy2.name)) {
			CancelInvoke("setcam");
			CancelInvoke("setdamp");
			if(saveFog==false){
				if (fadeFog==false){
					RenderSettings.fogDensity=initaialFog;
					GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=initaialFog;
				}else {
					CancelInvoke("fadeVign");
					CancelInvoke("fadeBackVign");
					fadeTarget=initaialFog;
					// Exit fades tick every 0.01 s, ten times the interval used on enter.
					if (vigAmount<initaialFog){
						InvokeRepeating("fadeBackVign",0f,0.01f); 
					}else{	
						InvokeRepeating("fadeVign",0f,0.01f); 
					}
				}
			}
			// Undoes the joystick swap from setdamp, even if setdamp never ran.
			GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson>().enabled=false;
			GameObject.Find ("MainCam").GetComponent<CameraJoystick>().enabled=true;
			zoneCamSet=false;
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().height=InitialcameraHeight;
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().distance=InitialcameraDist;
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().highCam=false;
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().highCamheight=cameraHeight;
			// Damping returns to 1, after 2 from setcam and 1000 from setdamp.
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().heightDamping=1;
		}
		// Character components get the saved camera values and initaialFog even when saveFog kept
		// the zone fog on screen.
		if (col.gameObject.name=="DadWalk3")
		{
			GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
			GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
			GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
			GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;

			bool piggyIN=GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
							if (piggyIN){
							GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
							GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
							GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
							GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;
							}

		}
		if (col.gameObject.name=="BoyWalk3")
		{
			GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
			GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
			GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
			GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;
		}
	}
	/// <summary>
	/// Lowers fog 0.0001 per call and stops at or just below fadeTarget, e.g. about five calls from
	/// 0.0305 to 0.03; it can pass the target by under one step.
	/// </summary>
	void fadeVign(){
		vigAmount=vigAmount-.0001f;
		RenderSettings.fogDensity=vigAmount;
		if (vigAmount<=fadeTarget) {
		CancelInvoke("fadeVign");
		CancelInvoke("fadeBackVign");
		}

	}
	void fadeBackVign(){
		vigAmount=vigAmount+.0001f;
		RenderSettings.fogDensity=vigAmount;
		if (vigAmount>=fadeTarget) {
		CancelInvoke("fadeBackVign");
		CancelInvoke("fadeVign");
		}

	}
	/// <summary>
	/// Applies the zone camera with damping 2, sets zoneCamSet so re-entries keep the saved values,
	/// and calls setdamp after 3 s.
	/// </summary>
	void setcam(){
		GameObject.Find ("MainCam").GetComponent<smoothfollow>().height=cameraHeight;
   	 	GameObject.Find ("MainCam").GetComponent<smoothfollow>().distance=cameraDist;
		GameObject.Find ("MainCam").GetComponent<smoothfollow>().targetRotation=cameraAngle;
	    GameObject.Find ("MainCam").GetComponent<smoothfollow>().highCam=true;
	    GameObject.Find ("MainCam").GetComponent<smoothfollow>().highCamheight=cameraHeight;
	    GameObject.Find ("MainCam").GetComponent<smoothfollow>().heightDamping=2;
	    zoneCamSet=true;
		Invoke("setdamp",3);
	}
	/// <summary>
	/// Damping 1000 plus the first-person joystick; exit reverses both.
	/// </summary>
	void setdamp(){
		GameObject.Find ("MainCam").GetComponent<smoothfollow>().heightDamping=1000;
		GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson>().enabled=true;
		GameObject.Find ("MainCam").GetComponent<CameraJoystick>().enabled=false;
	}
}
