/*
 * Runs the ending when the boy and the dad are both in place. One of them enters this trigger and
 * the other is in or overlapping the object set as button. The check used depends on whether
 * DadWalk3Evil has an evilCatchKid component and whether its deadDad flag is set. startEndSequence
 * freezes both characters, moves the camera and audio listener to the boy, and starts a timed
 * chain. newCam runs at 25 s and lateDamp at 43 s, and newCam schedules lastCam 10 s after itself.
 * lastCam sets fadethings, after which Update drifts the fog each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;
using UnityEngine.Assertions;

public class lockCanvasEnd : MonoBehaviour {

	public GameObject button;
	public GameObject button2;

	/// <summary>
	/// Public so another zone can read it. It is set when either character enters, and cleared only
	/// when the boy exits.
	/// </summary>
	public bool isON; 

	/// <summary>
	/// Becomes true only in lastCam and is never cleared here, so the fog keeps drifting from then
	/// on.
	/// </summary>
	bool fadethings;

	Color DefaultColor ;
	public Color OtherColor;

	public GameObject endCube;

	// Use this for initialization
	void Start () {

		Invoke ("startAngle", 2f);
		// Captured at Start so startEndSequence can restore the fog colour that was in place
		// before any change.
		DefaultColor = RenderSettings.fogColor;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (fadethings == true) {

			// The blend factor is proportional to frame time, giving an exponential approach that
			// never quite arrives. At 60 fps, .06 × 0.0167 ≈ 0.001, so each frame closes about
			// 0.1% of the remaining colour gap.
			RenderSettings.fogColor = Color.Lerp(RenderSettings.fogColor, OtherColor, .06f * Time.deltaTime);
			RenderSettings.fogEndDistance = Mathf.Lerp (RenderSettings.fogEndDistance, 91, .08f * Time.deltaTime);

		}

	}


	void OnTriggerEnter ( Collider col  ){


		// Tests for the component's absence through Unity's object-to-bool conversion. This branch
		// runs when DadWalk3Evil has no evilCatchKid component.
		if (GameObject.Find ("DadWalk3Evil").GetComponent<evilCatchKid>() == false) {

			if (col.gameObject.name == "BoyWalk3") {

				bool oneCarry = GameObject.Find ("Button").GetComponent<hudBtns>().carryingBoy;

				if (oneCarry == false) {

					// The boy is snapped onto this trigger's position unless he is being carried.
					col.transform.position = gameObject.transform.position;

					isON = true;

					// The ending starts if the button reports it is occupied, or if the dad's
					// collider already overlaps it.
					if (button.GetComponent<StandonButton> ().isON == true) {

						startEndSequence ();


					} else if (GameObject.Find ("DadWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds)) {

						startEndSequence ();
					}
				}
			} 
			if (col.gameObject.name == "DadWalk3") {

				isON = true;


				// Reads isON from a lockCanvasEnd on the button object, so it depends on that
				// zone's own flag.
				if (button.GetComponent<lockCanvasEnd> ().isON == true) {

					startEndSequence ();


				} else if (GameObject.Find ("BoyWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds)) {

					startEndSequence ();
				}

			}

		} else if (GameObject.Find ("DadWalk3Evil").GetComponent<evilCatchKid>().deadDad == true) {

			if (col.gameObject.name == "BoyWalk3") {

				bool oneCarry = GameObject.Find ("Button").GetComponent<hudBtns>().carryingBoy;
				
				if (oneCarry == false) {
					col.transform.position = gameObject.transform.position;

					isON = true;

					// In this branch each condition also needs the other character's collider to
					// overlap the button. The dad alternative also requires him to have no parent.
					if (button.GetComponent<StandonButton> ().isON == true && GameObject.Find ("BoyWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds)) {

							startEndSequence ();

						}else if (GameObject.Find ("DadWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds)&& GameObject.Find ("DadWalk3").transform.parent == null) {


						startEndSequence ();


					}
				}
			}


			if (col.gameObject.name == "DadWalk3") {
			
				isON = true;

				bool oneCarry = GameObject.Find ("Button").GetComponent<hudBtns>().carryingBoy;
				if (oneCarry == false) {

					if (button.GetComponent<lockCanvasEnd> ().isON == true && GameObject.Find ("BoyWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds)) {

							startEndSequence ();

					} else if (GameObject.Find ("BoyWalk3").GetComponent <Collider> ().bounds.Intersects (button.GetComponent <Collider> ().bounds) && GameObject.Find ("BoyWalk3").transform.parent == null) {


						startEndSequence ();
					}

				}

			}


		}


	}

	void OnTriggerExit ( Collider col  ){
	
	// Only the boy leaving clears isON. The dad leaving leaves it set.
	if (col.gameObject.name == "BoyWalk3") {


			isON = false;

		}

	}


	void startEndSequence(){
	
		// Removing these components stops their behaviour for the rest of the scene.
		Destroy (endCube.GetComponent<lightningQ> ());


		Destroy (GameObject.Find ("falltriggerwater").GetComponent<fallAreaTrigger>());
		

		RenderSettings.fogColor = DefaultColor;


		GameObject.Find ("BoyWalk3").transform.position = gameObject.transform.position;
		// The lift audio and its VO call are both delayed 35 s. This matches newCam at 25 s plus
		// lastCam 10 s later.
		GameObject.Find ("lift").GetComponent<AudioSource> ().PlayDelayed (35);
		GameObject.Find ("lift").GetComponent<VOScript> ().Invoke ("delayFunc", 35);

		GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;


		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("BoyWalk3").transform;

		GameObject.Find ("MainCam").GetComponent<FxPro>().DOFParams.Target = GameObject.Find ("BoyWalk3").transform;



		GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().deactivated = true;
		GameObject.Find ("DadWalk3").GetComponent<CharacterMotor> ().enabled = false;
		GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled = false;

		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().enabled = false;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().deactivated = true;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = false;
		// The boy is parented under "parentBoy", placed at its local origin and turned to a yaw of
		// 270°.
		GameObject.Find ("BoyWalk3").transform.SetParent (GameObject.Find ("parentBoy").transform);
		GameObject.Find ("BoyWalk3").transform.localPosition = new Vector3 (0, 0, 0);
		GameObject.Find ("BoyWalk3").transform.eulerAngles = new Vector3 (0, 270, 0);
		GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().enabled = false;
	



		GameObject.Find ("boyRain").transform.SetParent (null);

		bool oneVar = GameObject.Find ("Button").GetComponent<hudBtns> ().zommVar;
		// camBtn is called only when zommVar is false.
		if (oneVar == false) {

			GameObject.Find ("Button").GetComponent<hudBtns> ().camBtn ();
		}
		GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
		GameObject.Find ("MainCam").GetComponent<CameraJoystick> ().enabled = false;
		GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson> ().enabled = false;

		GameObject.Find ("DadWalk3").GetComponent<AudioListener> ().enabled = false;
		// The audio listener moves from the dad to the boy, matching the camera target set above.
		GameObject.Find ("BoyWalk3").GetComponent<AudioListener> ().enabled = true;



		// At 25 s newCam swaps cameras, and at 43 s lateDamp lowers the follow camera's distance
		// damping.
		Invoke ("newCam", 25f);
		Invoke ("lateDamp", 43f);
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().heightDamping = .7f;

		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().rotationDamping = .1f;


		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 30;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 15;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 0;

		// CancelInvoke with no argument cancels every pending Invoke on each gauges component.
		GameObject.Find ("foodBar").GetComponent<gauges> ().CancelInvoke ();
		GameObject.Find ("tentBar").GetComponent<gauges> ().CancelInvoke ();



		// Find returns null when the object is missing or inactive, so it is deactivated only if
		// it is found.
		if (GameObject.Find ("popupHolder")) {
			GameObject.Find ("popupHolder").SetActive (false);
		}

		GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 0;

		// The new intensity is written first and then applied by UpdateIntensity.
		GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity ();


		GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 55;

		GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity ();

		GetComponent<AudioSource> ().PlayDelayed (0);


		bool oneMark = GameObject.Find ("Button").GetComponent<hudBtns> ().charMarkers;
		// The character arrows are hidden only when hudBtns.charMarkers is true.
		if (oneMark == true) {

			GameObject.Find ("dadArrow").SetActive (false);
			GameObject.Find ("boyArrow").SetActive (false);
			GameObject.Find ("dogArrow").SetActive (false);

		}

	}

	/// <summary>
	/// Runs 2 s after Start and sets the boy's initial camera height and distance to 20 and its
	/// angle to 350.
	/// </summary>
	void startAngle(){

		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraHeight = 20;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraDist = 20;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraAngle = 350;

	}

	void lateDamp(){
	
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().DistanceDamping = .01f;

	}

	/// <summary>
	/// Fog density is raised to 1 while the alternate camera shows and the two drown objects'
	/// tweens are enabled. lastCam runs 10 s later.
	/// </summary>
	void newCam(){

		RenderSettings.fogDensity = 1;

		GameObject.Find ("MainCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("newCam").GetComponent<Camera> ().enabled = true;

		GameObject.Find ("drownDad").GetComponent<tweenQ> ().enabled = true;
		GameObject.Find ("drownDadWalk3").GetComponent<tweenQ> ().enabled = true;

		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 10;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 0;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 270;

		Invoke ("lastCam", 10f);

		GameObject.Find ("SetupObj").GetComponent<qualitySetup> ().deathCanvas.SetActive (true);

		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;

		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, .01f, false);
		// The overlay alpha is set toward 1 in 0.01 s, then set to fade to 0 over one second.
		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);


	}

	/// <summary>
	/// Returns to MainCam, sets fog density to .015 and turns on the fog drift in Update.
	/// </summary>
	void lastCam(){
	
		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;

		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, .01f, false);
		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);
		GameObject.Find ("newCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("MainCam").GetComponent<Camera> ().enabled = true;

		RenderSettings.fogDensity = .015f;

		fadethings = true;



	}	







}
