/*
 * Runs a trigger volume whose role is set by dadBool. In the dad role, counted entries by the
 * named trigger objects sink this object 0.15 below its start height and slide movingObject by the
 * movingWall offset. The last exit, or a call to ForceOffButton from a partner, moves both back.
 * Wall travel time scales with the distance still left to cover. In both roles, entry by the
 * matching character sets isON, and startEndSequence begins a scripted ending when the partner in
 * button is on or the other character overlaps it. Later stages of that ending run from timed
 * Invoke calls, and characters, HUD and cameras are looked up by scene name.
 */
using UnityEngine;

public class lockCanvasEnd1 : MonoBehaviour {

	/// <summary>
	/// Seconds for a full wall travel out (intime) and back (outTime); each move scales them by
	/// remaining distance over dist.
	/// </summary>
	public float intime = 15f;
	public float outTime = 15f;
	/// <summary>
	/// Chooses whether movingObject's targets and distances use local or world position.
	/// </summary>
	public bool localmove = true;
	public GameObject button;
	public GameObject button2;
	/// <summary>
	/// Set only by lastCam; from then on Update eases the fog every frame.
	/// </summary>
	bool fadethings;
	/// <summary>
	/// Fog colour read in Start and put back by startEndSequence.
	/// </summary>
	Color DefaultColor;
	public Color OtherColor;
	public GameObject endCube;
	public bool parentObj = true;
	/// <summary>
	/// True gives the plate-and-wall role with the DadWalk3 end check; false gives the BoyWalk3 end
	/// check only.
	/// </summary>
	public bool dadBool;
	public GameObject movingObject;
	public GameObject objectUsedAsTrigger;
	public GameObject objectUsedAsTrigger2;
	public GameObject objectUsedAsTrigger3;
	/// <summary>
	/// Extra collider name accepted on entry and exit; when it is non-empty, checkIfOn skips its
	/// overlap test.
	/// </summary>
	public string triggerName;
	float movingy2;
	public int dadDiamonds;
	public int boyDiamonds;
	public Canvas enableCanvas;
	public bool disableGravity;
	float startingy;
	float startingWallx, startingWally, startingWallz;
	/// <summary>
	/// Offset added to the wall's starting local position to get its open target.
	/// </summary>
	public float movingWallx, movingWally, movingWallz;
	float movingWallx2, movingWally2, movingWallz2;
	public bool isON;
	/// <summary>
	/// Count of counted colliders inside; the plate resets when an exit brings it to zero or below.
	/// </summary>
	public float insideTrig;
	/// <summary>
	/// Partner of the same type; its isON decides whether an entry only sinks this plate or also
	/// moves the wall.
	/// </summary>
	public GameObject forceoffObj;
	bool piggyin;
	public bool charBool;
	/// <summary>
	/// boundy3 is this object and is the collider that checkIfOn tests; it is set only in the dad
	/// role.
	/// </summary>
	GameObject boundy, boundy2, boundy3;
	/// <summary>
	/// dist is the full open distance from Start and is the divisor for every travel time; dist2 is
	/// the distance for the current move.
	/// </summary>
	public float dist, dist2;
	public bool playAudio, playAudioOnMovingObj;
	public float delayAudio;
	/// <summary>
	/// DadWalk3's world scale, read once so parentFunc can restore it after he is unparented from
	/// this object.
	/// </summary>
	Vector3 dadscale;
	/// <summary>
	/// Records that DadWalk3 was parented on entry, so the exit undoes it even if the other
	/// conditions changed.
	/// </summary>
	bool didParent;
	/// <summary>
	/// Keeps BoyWalk3 from being counted more than once in insideTrig.
	/// </summary>
	bool boyIn;
	// Use this for initialization
	void Start () {
		// The camera defaults on BoyWalk3 are written two seconds after start.
		Invoke ("startAngle", 2f);
		DefaultColor = RenderSettings.fogColor;
		if (dadBool) {
			boundy = objectUsedAsTrigger2;
			boundy2 = objectUsedAsTrigger3;
			boundy3 = gameObject;
			startingy = gameObject.transform.localPosition.y;
			// Example: wall at local (0,0,0) with offset (0,3,0) gives target (0,3,0) and dist 3.
			startingWallx = movingObject.transform.localPosition.x;
			startingWally = movingObject.transform.localPosition.y;
			startingWallz = movingObject.transform.localPosition.z;
			
			movingWallx2 = movingWallx + startingWallx;
			movingWally2 = movingWally + startingWally;
			movingWallz2 = movingWallz + startingWallz;
			dist = Vector3.Distance (new Vector3 (movingWallx2, movingWally2, movingWallz2), localmove ? movingObject.transform.localPosition : movingObject.transform.position);

			// Throws if no active object named DadWalk3 exists when Start runs.
			dadscale = GameObject.Find("DadWalk3").transform.lossyScale;		

			// Missing trigger slots fall back to the first, so the name checks and checkIfOn's
			// bounds tests always have an object.
			if (objectUsedAsTrigger2 == null) {
				objectUsedAsTrigger2 = objectUsedAsTrigger;
			}
			if (objectUsedAsTrigger3 == null) {
				objectUsedAsTrigger3 = objectUsedAsTrigger;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (fadethings) {
			// The factor is a fraction per frame: at 60 fps, .06 × 1/60 ≈ 0.001, so the fog drifts
			// slowly toward OtherColor and end distance 91.
			RenderSettings.fogColor = Color.Lerp (RenderSettings.fogColor, OtherColor, .06f * Time.deltaTime);
			RenderSettings.fogEndDistance = Mathf.Lerp (RenderSettings.fogEndDistance, 91, .08f * Time.deltaTime);
		}
	}
	void OnTriggerEnter (Collider col) {
		
		bool piggyback = GameObject.Find ("Button").GetComponent<hudBtns>().piggyback;
		bool carrying = GameObject.Find ("Button").GetComponent<hudBtns>().carrying;

		// Counting and moving happen only in the dad role, and never for BoyWalk3 while piggyback
		// is on without carrying.
		if (!(piggyback == true && carrying == false && col.gameObject.name == "BoyWalk3") && dadBool) {



			if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName) {
				// BoyWalk3 counts once until an exit clears boyIn; any other matching name counts
				// on every entry.
				if (!boyIn && col.gameObject.name == "BoyWalk3") {
					boyIn = true;
					insideTrig = insideTrig + 1;
				} else if (col.gameObject.name != "BoyWalk3") {
					insideTrig = insideTrig + 1;
				}
				// When the partner is already on, only this plate sinks; the wall stays where it
				// is.
				if (forceoffObj != null && forceoffObj.GetComponent<lockCanvasEnd1> ().isON == true) {
					isON = true;
					
					movingy2 = startingy - .15f;	
					if (col.gameObject.name == "DadWalk3") {
						// DadWalk3 is parented to the plate so he rides its movement, and his
						// motor is off until the exit path restores it.
						if (col.GetComponent<reverseBehavior>().playing == false && parentObj == true) {
							col.transform.SetParent (transform);
							col.GetComponent<CharacterMotor>().enabled = false;
							didParent = true;
						}
						if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback) {
							piggyin = true;
						}
						// Entering while carrying removes the count just added.
						if (GameObject.Find("Button").GetComponent<hudBtns>().carrying) {
							insideTrig = insideTrig - 1;
						}
					}
					// When the move finishes, iTween sends the AstarScan message to this object.
					iTween.MoveTo(gameObject, iTween.Hash("y", movingy2, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete","AstarScan"));
					
				}
				else {
					// Stops any return tweens already running, so the open move restarts from the
					// current positions.
					if (isON == false) {
					iTween.Stop(gameObject);
					iTween.Stop(movingObject);
					}
					
					if (col.gameObject.name == "DadWalk3") {
							if (col.GetComponent<reverseBehavior>().playing == false  && parentObj == true) {
							col.transform.SetParent (transform);
							col.GetComponent<CharacterMotor>().enabled = false;	
							didParent = true;
						}
						if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback) {
							piggyin = true;
						}
						if (GameObject.Find("Button").GetComponent<hudBtns>().carrying) {
							insideTrig = insideTrig - 1;
						}
					}

					// Other matching objects are pulled to one unit above this object's centre,
					// unless the HUD reports it is carrying that object.
					if (col.gameObject.name != "DadWalk3" && col.gameObject.name != "BoyWalk3") {
						if (GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj == col.gameObject && GameObject.Find("Button").GetComponent<hudBtns>().carrying == true) {
							 Debug.Log ("fgddg");
						} else {
							iTween.MoveTo (col.gameObject, iTween.Hash ("x", transform.position.x, "y", transform.position.y + 1, "z", transform.position.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1f));
							iTween.RotateTo (col.gameObject, iTween.Hash ("x", transform.rotation.x, "y", transform.rotation.y, "z", transform.rotation.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1f));
						}
					}



					
					// The wall only starts on the first activation; later entries while on just
					// count.
					if (isON == false) {
						movingy2 = startingy - .15f;	
						movingWallx2 = movingWallx + startingWallx;
						movingWally2 = movingWally + startingWally;
						movingWallz2 = movingWallz + startingWallz;
						dist2 = Vector3.Distance (new Vector3 (movingWallx2, movingWally2, movingWallz2), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
						// Example: dist 3 and the wall 1 unit short of target gives dist2 1, so
						// with intime 15 the move takes 5 s.
						float timingToPass = intime * (dist2 / dist);		
						if (playAudio) {
							if (playAudioOnMovingObj == true) {
								movingObject.GetComponent <AudioSource>().PlayDelayed(delayAudio);
								// Cancelling first leaves only one endAudio pending, timed to the
								// wall's arrival.
								CancelInvoke ("endAudio");
								
								Invoke ("endAudio",(timingToPass));
							}
							else {
								AudioSource audioEle = GetComponent<AudioSource>();
								audioEle.PlayDelayed(delayAudio);
							}
						}
						iTween.MoveTo(gameObject, iTween.Hash("y", movingy2, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete","AstarScan"));
						iTween.MoveTo (movingObject, iTween.Hash("x", movingWallx2, "y", movingWally2, "z", movingWallz2,"islocal",localmove, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time", timingToPass, "oncomplete","AstarScan"));
						isON = true;
						if (forceoffObj != null && forceoffObj.GetComponent<lockCanvasEnd1> ().isON == true) {
							forceoffObj.GetComponent<lockCanvasEnd1> ().ForceOffButton ();
						}
					}
				}
			}		
		}



		// The end checks use the plain rules when DadWalk3Evil has no evilCatchKid, and the
		// stricter rules below when its deadDad is set.
		if (!GameObject.Find("DadWalk3Evil").GetComponent<evilCatchKid>()) {
			if (col.gameObject.name == "BoyWalk3") {
				if (dadBool == false) {
					bool carryingBoy = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
					if (!carryingBoy) {
						// The boy is snapped onto this object unless he is being carried.
						col.transform.position = gameObject.transform.position;
						isON = true;
						// button is the partner end point; the end starts if it is on, or if
						// DadWalk3's collider overlaps it right now.
						if (button.GetComponent<lockCanvasEnd1>().isON == true) {
							startEndSequence ();
						}
						else if (GameObject.Find ("DadWalk3").GetComponent<Collider> ().bounds.Intersects (button.GetComponent<Collider> ().bounds)) {
							startEndSequence ();
						}
					}
				}
			}
			if (col.gameObject.name == "DadWalk3") {
				if (dadBool == true) {
					isON = true;
					if (button.GetComponent<lockCanvasEnd1>().isON == true) {
					startEndSequence ();
					}
					else if (GameObject.Find ("BoyWalk3").GetComponent<Collider> ().bounds.Intersects (button.GetComponent<Collider> ().bounds)) {
						startEndSequence ();
					}
				}
			}
		}
		else if (GameObject.Find("DadWalk3Evil").GetComponent<evilCatchKid>().deadDad){
			// With deadDad set, the boy can start the end only when the partner is already on.
			if (col.gameObject.name == "BoyWalk3") {
				if (dadBool == false) {
					bool carryingBoy = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
					if (!carryingBoy) {
						col.transform.position = gameObject.transform.position;
						isON = true;
						if (button.GetComponent<lockCanvasEnd1>().isON == true) {
							
							startEndSequence ();
						}
					}
				}
			}
			if (col.gameObject.name == "DadWalk3") {
				if (dadBool == true) {
					isON = true;
					bool carryingBoy = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
					if (!carryingBoy) {
						if (button.GetComponent<lockCanvasEnd1>().isON == true) {
							// DadWalk3 needs BoyWalk3 overlapping the partner whether or not it is
							// on; when it is off, the boy must also be unparented.
							if (GameObject.Find ("BoyWalk3").GetComponent<Collider> ().bounds.Intersects (button.GetComponent<Collider> ().bounds)) {
								startEndSequence ();				
							}
						}
						else if (GameObject.Find ("BoyWalk3").GetComponent<Collider> ().bounds.Intersects (button.GetComponent<Collider> ().bounds) && GameObject.Find ("BoyWalk3").transform.parent == null) {
							startEndSequence ();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Hands control to the ending: removes the lightningQ and fallAreaTrigger components and
	/// disables both characters' controls. It fixes the boy under parentBoy, points the follow
	/// camera and depth of field at him, and moves the audio listener to him. It then schedules
	/// newCam at 25 s, lastCam 13 s after that, lateDamp at 43 s and the lift voice at 35 s.
	/// </summary>
	void startEndSequence () {
		Destroy (endCube.GetComponent<lightningQ> ());
		Destroy (GameObject.Find("falltriggerwater").GetComponent<fallAreaTrigger>());
		RenderSettings.fogColor = DefaultColor;
		GameObject.Find ("BoyWalk3").transform.position = gameObject.transform.position;
		GameObject.Find ("lift").GetComponent<AudioSource> ().PlayDelayed (35);
		GameObject.Find("lift").GetComponent<VOScript>().Invoke("delayFunc", 35);
		GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;	
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("BoyWalk3").transform;
		GameObject.Find ("MainCam").GetComponent<FxPro> ().DOFParams.Target = GameObject.Find ("BoyWalk3").transform;
		GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().deactivated = true;
		GameObject.Find ("DadWalk3").GetComponent<CharacterMotor> ().enabled = false;
		GameObject.Find ("DadWalk3").GetComponent<CharacterController> ().enabled = false;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().enabled = false;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().deactivated = true;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = false;
		// Parenting and zeroing the local position leave the boy at parentBoy, not at the spot set
		// a few lines above.
		GameObject.Find ("BoyWalk3").transform.SetParent(GameObject.Find("parentBoy").transform);
		GameObject.Find ("BoyWalk3").transform.localPosition = new Vector3 (0,0,0);
		GameObject.Find ("BoyWalk3").transform.eulerAngles = new Vector3 (0,270,0);
		GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().enabled = false;
		GameObject.Find ("boyRain").transform.SetParent (null);
		bool zommVar = GameObject.Find ("Button").GetComponent<hudBtns>().zommVar;
		// camBtn runs only when zommVar is false.
		if (!zommVar) {
			GameObject.Find ("Button").GetComponent<hudBtns>().camBtn();
		}
		GameObject.Find ("Button").GetComponent<hudBtns>().dead = true;
		GameObject.Find ("MainCam").GetComponent<CameraJoystick> ().enabled = false;
		GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson> ().enabled = false;
		GameObject.Find ("DadWalk3").GetComponent<AudioListener> ().enabled = false;
		GameObject.Find ("BoyWalk3").GetComponent<AudioListener> ().enabled = true;
		Invoke ("newCam", 25);
		Invoke ("lateDamp", 43);
		// Pulls the follow camera back to distance 30 and height 15 for the opening shot.
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().heightDamping = .7f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().rotationDamping = .1f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 30f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 15f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 0f;
		GameObject.Find("foodBar").GetComponent<gauges>().CancelInvoke();
		GameObject.Find("tentBar").GetComponent<gauges>().CancelInvoke();
		// Find returns null for a missing or inactive object, so the guard skips it.
		if (GameObject.Find("popupHolder")) {
			GameObject.Find("popupHolder").SetActive(false);
		}
		// Music intensity drops to 0 and the sound effects go to 55; UpdateIntensity applies each
		// new value.
		GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 0;
		GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity ();
		GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 55;
		GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity ();
		GetComponent<AudioSource> ().PlayDelayed (0);
		bool charMarkers = GameObject.Find ("Button").GetComponent<hudBtns> ().charMarkers;
		// Find sees only active objects, so these lines need the three arrows active whenever
		// charMarkers is set.
		if (charMarkers) {
			GameObject.Find ("dadArrow").SetActive (false);
			GameObject.Find ("boyArrow").SetActive (false);
			GameObject.Find ("dogArrow").SetActive (false);
		}
	}
	void startAngle () {
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraHeight = 20f;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraDist = 20f;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraAngle = 350;
	}
	/// <summary>
	/// Runs at 43 s, five seconds after lastCam, and loosens the follow distance damping.
	/// </summary>
	void lateDamp () {
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().DistanceDamping = .01f;
	}
	/// <summary>
	/// Switches to newCam with dense fog, enables the tweenQ drown animations and shows the death
	/// canvas. It requests full overlay alpha over 0.01 s and then a fade to zero over 1 s.
	/// </summary>
	void newCam () {
		RenderSettings.fogDensity = 1f;
		GameObject.Find ("MainCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("newCam").GetComponent<Camera> ().enabled = true;
		GameObject.Find ("drownDad").GetComponent<tweenQ> ().enabled = true;
		GameObject.Find ("drownDadWalk3").GetComponent<tweenQ> ().enabled = true;
		// These values go to MainCam while it is disabled and take effect when lastCam turns it
		// back on.
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 10f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 0f;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 270f;
		Invoke ("lastCam", 13);
		GameObject.Find ("SetupObj").GetComponent<qualitySetup>().deathCanvas.SetActive(true);
		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
		GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(1f, .01f, false);
		GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(0f, 1f, false);
	}
	/// <summary>
	/// Switches back to MainCam, restores fog density from 1 to .015 and starts the Update fog
	/// fade.
	/// </summary>
	void lastCam () {
		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
		GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(1f, .01f, false);
		GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image> ().CrossFadeAlpha(0f, 1f, false);
		GameObject.Find ("newCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("MainCam").GetComponent<Camera> ().enabled = true;
		RenderSettings.fogDensity = .015f;
		fadethings = true;
	}
	
	void OnTriggerExit (Collider col) {
		// In the boy role, the boy leaving turns this end point off at once.
		if (col.gameObject.name == "BoyWalk3" && dadBool == false) {
				isON = false;
		}

		if (col.gameObject.name == "DadWalk3" && dadBool == true) {
			iTween.Stop(gameObject);
			// Turns the motor back on but keeps the controller off; parentFunc unparents DadWalk3
			// and re-enables the controller 0.1 s later.
			if ((col.GetComponent<reverseBehavior>().playing == false && parentObj == true) || didParent == true) {
				didParent = false;
				GameObject.Find("DadWalk3").GetComponent<CharacterMotor>().enabled = true;
				GameObject.Find("DadWalk3").GetComponent<CharacterController>().enabled = false;
				Invoke("parentFunc", .1f);
			}
			// If DadWalk3 entered during piggyback and still has it on, nothing resets now;
			// checkIfOn decides in 5 s.
			if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback && piggyin == true) {	

				Invoke ("checkIfOn", 5f);

			}

			else if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback && piggyin == false) {
				insideTrig = insideTrig - 1;
				// The boy leaves on the dad's back, so his count goes too.
				if (boyIn && GameObject.Find("Button").GetComponent<hudBtns>().carrying == false) {
					insideTrig = insideTrig - 1;
					boyIn = false;
				}
				// Other colliders are still inside, so the plate only gets a recheck in 5 s.
				if (insideTrig > 0) {
					Invoke ("checkIfOn", 5f);
				} else if (forceoffObj != null && forceoffObj.GetComponent<lockCanvasEnd1> ().isON == true) {
					insideTrig = 0;
					isON = false;
					movingy2 = startingy - .15f;	
					iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete","AstarScan"));
					insideTrig = 0;
					Invoke ("TuronOffIsOn", 0);
				} else {
					
					movingWallx2 = startingWallx - movingWallx;
					movingWally2 = startingWally - movingWally;
					movingWallz2 = startingWallz - movingWallz;
					// Example: dist 3 and the wall 2 units from start give dist2 2, so with
					// outTime 15 the return takes 10 s.
					dist2 = Vector3.Distance (new Vector3 (startingWallx, startingWally, startingWallz), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
					float timingToPass = outTime * (dist2 / dist);	
					if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName) {
						if (playAudio) {
							if (playAudioOnMovingObj == true) {
								
								movingObject.GetComponent <AudioSource>().PlayDelayed(delayAudio);
								CancelInvoke ("endAudio");
								
								Invoke ("endAudio",(timingToPass));
							}
							else {
								AudioSource audioEle = GetComponent<AudioSource>();
								audioEle.PlayDelayed(delayAudio);
							}
						}
					}
					// No oncomplete message is sent on this return.
					iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete",""));
					iTween.MoveTo (movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz,"islocal",localmove, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time", timingToPass, "oncomplete",""));
					insideTrig = 0;
					Invoke ("TuronOffIsOn", 0);				
				}
			}


		}
		// General exit handling; the two early returns below skip it for the piggyback cases
		// already covered.
		bool piggyback = GameObject.Find ("Button").GetComponent<hudBtns>().piggyback;
		bool carrying = GameObject.Find ("Button").GetComponent<hudBtns>().carrying;
		if (piggyback == true && carrying == false && col.gameObject.name == "BoyWalk3") {
			return;
		}
		// The dad's exit with piggyback on and no boy counted on entry is handled above.
		if (col.gameObject.name == "DadWalk3" && dadBool == true && piggyback && piggyin == false) {
			return;
		}
		if (col.gameObject.name == "DadWalk3") {
			if (dadBool == true) {
				
				if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName) {	
					// Counts DadWalk3 out, and also the boy riding on his back when boyIn is set
					// during piggyback without carrying.
					insideTrig = insideTrig - 1;
					if (boyIn && piggyback && carrying == false) {
						insideTrig = insideTrig - 1;
					}
					if (boyIn && piggyback && carrying == false) {
						boyIn = false;
					}

					iTween.Stop(gameObject);
					
					// Scheduled on every counted dad exit, whatever the branch below does.
					Invoke ("checkIfOn",5f);
					// Someone is still inside, so the plate stays on.
					if (insideTrig > 0) {
						piggyin = false;
						return;
					}
					if (forceoffObj != null && forceoffObj.GetComponent<lockCanvasEnd1> ().isON == true) {
						insideTrig = 0;
						isON = false;
						movingy2 = startingy - .15f;	
						iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete","AstarScan"));
						insideTrig = 0;
						Invoke ("TuronOffIsOn", 0);
					}
					else {
						movingy2 = gameObject.transform.localPosition.y - startingy;
						movingWallx2 = startingWallx - movingWallx;
						movingWally2 = startingWally - movingWally;
						movingWallz2 = startingWallz - movingWallz;
						dist2 = Vector3.Distance (new Vector3 (startingWallx, startingWally, startingWallz), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
						// Same distance-scaled return time as the piggyback branch.
						float timingToPass = outTime * (dist2 / dist);	
						if (playAudio) {
							if (playAudioOnMovingObj == true) {
								movingObject.GetComponent <AudioSource>().PlayDelayed(delayAudio);
								CancelInvoke ("endAudio");
								Invoke ("endAudio",(timingToPass));
							}
							else {
								AudioSource audioEle = GetComponent<AudioSource>();
								audioEle.PlayDelayed(delayAudio);
							}
						}
						iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete",""));
						iTween.MoveTo (movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz, "islocal",localmove, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time", timingToPass, "oncomplete",""));
						insideTrig = 0;
						Invoke ("TuronOffIsOn", 0);
					}
				}		

				piggyin = false;
			}
		}
	}
	/// <summary>
	/// Clears the on state and the count, either through Invoke or as an iTween oncomplete message.
	/// </summary>
	void TuronOffIsOn () {
		isON = false;
		insideTrig = 0;
	}
	/// <summary>
	/// Called by a partner: both objects return to their start positions. The plate takes 1 s, and
	/// the wall takes the full outTime because its time is not scaled by distance. Each tween
	/// clears the state again on completion.
	/// </summary>
	public void ForceOffButton () {
		isON = false;
		
		movingy2 = gameObject.transform.localPosition.y - startingy;
		movingWallx2 = startingWallx - movingWallx;
		movingWally2 = startingWally - movingWally;
		movingWallz2 = startingWallz - movingWallz;
		iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal",true, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",1, "oncomplete","TuronOffIsOn"));
		iTween.MoveTo (movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz, "islocal",localmove, "easeType", "easeInOutCubic", "loopType", "none","delay",.1,"time",outTime, "oncomplete","TuronOffIsOn"));
	}
	/// <summary>
	/// Undoes the parenting done on entry and restores the scale saved in Start.
	/// </summary>
	public void parentFunc () {
		GameObject.Find ("DadWalk3").transform.SetParent (null);
		GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled = true;
		GameObject.Find ("DadWalk3").transform.localScale = dadscale;
	}
	void endAudio () {
		// Enables fadeAudio on movingObject when the scheduled wall travel time is up.
		movingObject.GetComponent<fadeAudio> ().enabled = true;
	}

	/// <summary>
	/// Runs 5 s after an exit. It forces the plate off when it is still on but none of the three
	/// trigger objects overlaps this collider. The check is skipped when triggerName is set.
	/// </summary>
	void checkIfOn () {
		if (isON == true && string.IsNullOrEmpty(triggerName)) {
			if (boundy3.GetComponent<Collider> ().bounds.Intersects (objectUsedAsTrigger.GetComponent<Collider> ().bounds) || boundy3.GetComponent<Collider> ().bounds.Intersects (objectUsedAsTrigger2.GetComponent<Collider> ().bounds) || boundy3.GetComponent<Collider> ().bounds.Intersects (objectUsedAsTrigger3.GetComponent<Collider> ().bounds)) {
				
			}
			else {
				ForceOffButton ();
				isON = false;
				insideTrig = 0;
			}
		}
	}
}
