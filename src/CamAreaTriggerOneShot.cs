/*
 * Sets the follow camera and fog when a player character enters this trigger zone, and releases a
 * camera lock when one leaves. Start reads the scene's fog mode and, if no target is set, uses the
 * current fog value as the zone's target. OnTriggerEnter copies the zone's camera angle, height,
 * distance and fog target onto the character's ignorecollison component and the main camera's
 * smoothfollow. It can also lock the camera and show the lock button. Fog changes gradually
 * through fadeVign or fadeBackVign, started as repeating invokes that cancel each other and stop
 * once the target is reached. OnTriggerExit undoes only the lock state.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamAreaTriggerOneShot : MonoBehaviour {
	
	public bool switchcamera;
	public bool triggercamera;
	public bool anglemore;
	/// <summary>
	/// When set, the zone's camera is applied even while the HUD's bird's-eye view is on.
	/// </summary>
	public bool forceCamFromTopDown;
	/// <summary>
	/// When set, entering disables manual camera control and locks smoothfollow; exiting turns both
	/// back.
	/// </summary>
	public bool camlock;
	public float cameraHeight;
	public float cameraDist;
	public float cameraAngle;
	public float InitialcameraAngle;
	public float InitialcameraHeight;
	public float InitialcameraDist;
	/// <summary>
	/// Target fog for the zone: density for non-linear fog, start distance for linear fog; zero at
	/// Start means take the scene's current value.
	/// </summary>
	public float fogdensity;
	
	/// <summary>
	/// Overwritten at Start from the scene's fog mode; it picks which RenderSettings value the
	/// fades read and write.
	/// </summary>
	public bool foglinear;
	public bool allowFogChange;
	/// <summary>
	/// Working fog value stepped by the fades; it is reseeded from RenderSettings before each fade
	/// starts.
	/// </summary>
	private float vigAmount;
	private float initaialFog;
	
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;		
	/// <summary>
	/// Holds the boat if one exists, otherwise the boy again, so the overlap test in OnTriggerEnter
	/// always has a third collider.
	/// </summary>
	private GameObject boundy4;
	private GameObject boundy5;
	
	
	void Start() {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = this.gameObject;
		boundy5 = GameObject.Find("Button");
		if(RenderSettings.fogMode == FogMode.Linear)
		{
			foglinear = true;
		}else{
			foglinear = false;
		}
		// Example: target left at 0 with exponential fog at 0.02 gives a target of 0.02, so
		// entering this zone leaves the fog as it is.
		if(fogdensity == 0)
		{
			if(!foglinear){
				fogdensity = RenderSettings.fogDensity;
				vigAmount = RenderSettings.fogDensity;
			}else{
				fogdensity = RenderSettings.fogStartDistance;
				vigAmount = RenderSettings.fogStartDistance;
			}
		}else{
				vigAmount = fogdensity;
		}		
		if(GameObject.Find("boat") != null) {
			boundy4 = GameObject.Find("boat");
		}else{
			boundy4 = boundy2;
		}		
	}

	void OnTriggerEnter(Collider col) {
		// The entering collider's name is not enough: the dad's, boy's or boat's bounds must also
		// overlap this zone's bounds, and these are axis-aligned boxes rather than the collider
		// shapes.
		if(boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) ||boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)|| boundy4.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)) {
			// The horse passes this filter only while hudBtns.petHorsing is set; it gets no
			// per-character values below, only the first-fog record and the camera update.
			if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3"|| col.gameObject.name == "boat" || (col.gameObject.name == "petHorse" && boundy5.GetComponent<hudBtns>().petHorsing)) {
				// The first entry records the scene's fog level; zero marks it as not yet
				// recorded.
				if(initaialFog==0 ){
					if(!foglinear){
						initaialFog = RenderSettings.fogDensity;
					}else{
						initaialFog = RenderSettings.fogStartDistance;
					}
				}
				if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "boat") {
					// Dad or boat entries store nothing while bowedAim is set.
					if(!GameObject.Find("Button").GetComponent<hudBtns>().bowedAim){
						GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
						GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
						GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
						GameObject.Find("DadWalk3").GetComponent<ignorecollison>().fogDensity = fogdensity;
						bool carryingBoy = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
						// The boy's copy is updated only while carryingBoy is set; otherwise his
						// stored values stay as they were.
						if(carryingBoy) {
							GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle =cameraAngle;
							GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
							GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
							GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
						}
						// Locking disables the CameraJoystick component itself, so its Update
						// stops driving smoothfollow until OnTriggerExit enables it again.
						if(this.camlock){		
							GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = false;
							GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = true;
							GameObject.Find("Button").GetComponent<hudBtns>().camLockDad = true;
							bool dadSelected = GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer;
							// The lock button is shown (scale 1) and Button 4 dimmed to alpha
							// 0.125 only when the dad, or the boat if one exists, is the selected
							// player.
							if(GameObject.Find("boat") != null) {
								bool boatselected = GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer;
								if(dadSelected || boatselected) {
									GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
									GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,0.125f);
								}
							}else{
								if(dadSelected) {
									GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
									GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,0.125f);
								}
							}
						}
					}
				}
				// Unlike the dad's branch, boy entries are not gated by bowedAim.
				if(col.gameObject.name == "BoyWalk3") {
					GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
					GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
					GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
					GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity = fogdensity;
					if(this.camlock){
						GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = false;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = true;
						GameObject.Find("Button").GetComponent<hudBtns>().camLockBoy = true;							
						bool boySelected = GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer;
						if(boySelected) {
							GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
							GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,0.125f);
						}
					}
				}
				// Empty branch on purpose: with bird's-eye view on and forceCamFromTopDown off,
				// neither fog nor camera changes.
				if(GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar && !forceCamFromTopDown) {
				}else if(!GameObject.Find("Button").GetComponent<hudBtns>().bowedAim) {
					if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "boat") {
						// Both fades are cancelled so only one runs, and vigAmount is reseeded
						// from the live fog so the new fade starts where the last one stopped;
						// example: density 0.03 with target 0.02 starts fadeVign, about 100 steps
						// of 0.0001.
						CancelInvoke("fadeVign");
						CancelInvoke("fadeBackVign");
						if(!foglinear){
							vigAmount = RenderSettings.fogDensity;
						}else{
							vigAmount = RenderSettings.fogStartDistance;
						}
						if(allowFogChange){
							if(vigAmount > fogdensity){
								InvokeRepeating("fadeVign", 0, 0.001f);
							}else{
								InvokeRepeating("fadeBackVign", 0, 0.001f);
							}
						}
					if(RenderSettings.fogMode == FogMode.Linear){
						foglinear = true;
						}else{
						foglinear = false;
						}
						// hudBtns gets the target even when allowFogChange is off and no fade
						// runs.
						GameObject.Find("Button").GetComponent<hudBtns>().fogdensity = fogdensity;
					}
					// Boy and horse entries also reach this; the inner test still skips the update
					// while the joystick is moving and enabled, which a camlock has just disabled.
					if (!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown ||camlock) {
					if (!(GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam && GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled)) {
					// While CameraJoystick is enabled, its Update overwrites this damping with its
					// saved value on any gamepad frame without horizontal input.
					GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping = 1;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = cameraDist;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = cameraAngle;
					}
					}
				}
				
			}
		}
		// A horse rider is detected through the root object's name, so any child collider counts;
		// this path has no bounds check and no bowedAim check, and acts only while the horse is
		// reigned.
		if((col.gameObject.transform.root).name == "petHorse" && boundy5.GetComponent<hudBtns>().petHorsing) {
		bool reigned = GameObject.Find("petHorse").GetComponent<pethorse>().reigned;
		if(reigned) {
		if(initaialFog==0 ){
			if(!foglinear){
				initaialFog = RenderSettings.fogDensity;
			}else{
				initaialFog = RenderSettings.fogStartDistance;
			}
		}						
		// Horse entries always store the values on the dad, and on the boy only if he is carried.
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().fogDensity = fogdensity;
		bool carryingBoy = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
			if(carryingBoy) {
				GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle =cameraAngle;
				GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
				GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
				GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
			}
			if(this.camlock){		
				GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = false;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = true;
				GameObject.Find("Button").GetComponent<hudBtns>().camLockDad = true;
				bool dadSelected = GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer;
				if(GameObject.Find("boat") != null) {
					bool boatselected = GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer;
					if(dadSelected || boatselected) {
						GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
						GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,0.125f);
					}
				}else{
					if(dadSelected) {
						GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
						GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,0.125f);
					}
				}
			}
				if(GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar && !forceCamFromTopDown) {
				}else {
			CancelInvoke("fadeVign");
			CancelInvoke("fadeBackVign");
			if(!foglinear){
				vigAmount = RenderSettings.fogDensity;
			}else{
				vigAmount = RenderSettings.fogStartDistance;
			}
			if(allowFogChange){
				if(vigAmount > fogdensity){
					InvokeRepeating("fadeVign", 0, 0.001f);
				}else{
					InvokeRepeating("fadeBackVign", 0, 0.001f);
				}
			}
			GameObject.Find("Button").GetComponent<hudBtns>().fogdensity = fogdensity;
			// Only the moving-and-enabled joystick test guards this camera update, unlike the
			// walking path.
			if (!((GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam && GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled))) {
				GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping = 1;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = cameraDist;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = cameraAngle;
				}
			}
		}	
		}					
	}

	/// <summary>
	/// Exit restores only the lock; fog and camera values set on entry remain until another zone
	/// changes them.
	/// </summary>
	void OnTriggerExit(Collider col) {
		if(camlock) {
			if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "boat"|| ((col.gameObject.transform.root).name == "petHorse" && boundy5.GetComponent<hudBtns>().petHorsing)) {						
				GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = true;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = false;
				GameObject.Find("Button").GetComponent<hudBtns>().camLockDad = false;
				bool dadSelected = GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer;
				if(GameObject.Find("boat") != null) {
					bool boatselected = GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer;
					if(dadSelected || boatselected) {
						// Scale 0 hides the lock button and Button 4 goes back to full alpha.
						GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
						GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,1);
					}
				}else{
					if(dadSelected) {
						GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
						GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,1);
					}
				}
			}
			// A separate test from the dad's, so a boy exit also releases the lock and clears
			// camLockBoy.
			if(col.gameObject.name == "BoyWalk3") {						
				GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = true;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = false;
				GameObject.Find("Button").GetComponent<hudBtns>().camLockBoy = false;
				bool boySelected = GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer;
				if(boySelected) {
					GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
					GameObject.Find("Button 4").GetComponent<Image>().color = new Color(255,255,255,1);
				}

			}
		}
	}
		
	/// <summary>
	/// Steps the fog value down, 0.0001 density or 0.01 start distance per call, and stops at the
	/// first value at or below the target, so it can end up to one step past it.
	/// </summary>
	void fadeVign()
	{
		if(!foglinear){
			vigAmount = vigAmount - 0.0001f;
			RenderSettings.fogDensity = vigAmount;
			if(vigAmount <= fogdensity)
			{
				CancelInvoke("fadeVign");
				CancelInvoke("fadeBackVign");
			}
		}else{
			vigAmount = vigAmount - 0.01f;
			RenderSettings.fogStartDistance= vigAmount;
			if(vigAmount <= fogdensity)
			{
				CancelInvoke("fadeVign");
				CancelInvoke("fadeBackVign");
			}
		}
	}
	
	/// <summary>
	/// Steps the fog up by 0.0001 density or 0.01 start distance per call until it reaches the
	/// zone's target, then stops both fades.
	/// </summary>
	void fadeBackVign()
	{
		if(!foglinear){
			vigAmount = vigAmount + 0.0001f;
			RenderSettings.fogDensity = vigAmount;
			if(vigAmount >= fogdensity)
			{
				CancelInvoke("fadeBackVign");
				CancelInvoke("fadeVign");
			}
		}else{
			vigAmount = vigAmount + 0.01f;
			RenderSettings.fogStartDistance = vigAmount;
			// Stops at the first value at or above the target, so the fog can end up to one step
			// past it.
			if(vigAmount >= fogdensity)
			{
				CancelInvoke("fadeBackVign");
				CancelInvoke("fadeVign");
			}
		}
	}
	
	/// <summary>
	/// Replaces the zone's target with the fog currently set, so a later entry fades to that value;
	/// it logs "fog" each call.
	/// </summary>
	void waitforFog()
	{
		Debug.Log("fog");
		if(!foglinear){
			fogdensity = RenderSettings.fogDensity;
		}else{
			fogdensity = RenderSettings.fogStartDistance;
		}
	}
	
}
