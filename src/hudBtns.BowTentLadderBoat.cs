/*
 * Handles HUD buttons that move the player character into and out of bow aiming, ladder climbing,
 * pushing, boat riding and camera lock. Each handler reads and writes flags shared across the
 * partial class, such as bowedAim, pushing, boating, camLockDad and aimlocked. It copies them onto
 * the ThidPersonExampleController and the MainCam smoothfollow component, looking objects up by
 * name with GameObject.Find on every use. bowedAimBtn saves camera and depth-of-field values that
 * debowedAimBtn writes back, so the two work as a pair. Leaving the boat runs in three steps:
 * boatBtn, then boatPost 0.2 s later, then boatPost2 another 0.2 s after that.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class hudBtns : MonoBehaviour {

	/// <summary>
	/// Enters aim mode only when nothing is carried and the camera is not on the boy; otherwise it
	/// does nothing. Under camLockDad it first saves the camera's rotation, distance and height,
	/// which debowedAimBtn restores.
	/// </summary>
	public void bowedAimBtn(){
		if (!carrying && camOnBoy==false){
			if(buildPath){ GameObject.Find("Button 6").GetComponent<Image>().sprite = Action1; }
			if(piggyback){ GameObject.Find("Button 6").GetComponent<Image>().sprite = Action1; }
			if(camLockDad){
				savedCamRot = GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;
				savedCamDist = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
				savedCamHeight = GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
			}
			// In mouse mode the camera is parented to dadVar at local height 15 and smoothfollow
			// is disabled so it stops driving the camera. Both joysticks are hidden.
			if(mouse){
				Cursor.visible = true;
				GameObject.Find("MainCam").transform.SetParent(dadVar.transform);
				GameObject.Find("MainCam").transform.localPosition = new Vector3(0, 15, 0);
				GameObject.Find("MainCam").GetComponent<smoothfollow>().enabled = false;
				joystick.SetActive(false);
				joystick1.SetActive(false);
			}
			bowedAim = true;
			dadVar.GetComponent<ThidPersonExampleController>().bowedAim =true;
			// Scaling to zero hides the popups but leaves them active, so GameObject.Find can
			// still locate them when debowedAimBtn scales them back to 1.
			GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
			GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
			bowVar.transform.GetChild(0).gameObject.SetActive(false);
			GameObject.Find("MainCam").GetComponent<smoothfollow>().bowedAim =true;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 7.5f;
			// A height above 8 is halved, otherwise it becomes 4. For example, 12 gives 6, exactly
			// 8 gives 4, and 3 gives 4.
			if(GameObject.Find("MainCam").GetComponent<smoothfollow>().height > 8){ GameObject.Find("MainCam").GetComponent<smoothfollow>().height =GameObject.Find("MainCam").GetComponent<smoothfollow>().height /2; }else{ GameObject.Find("MainCam").GetComponent<smoothfollow>().height =4; }
			GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping =1f;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping =1f;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping =10f;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam =true;
			// Starts a repeating call to fadeCAmHeightUP on the smoothfollow component, first at
			// once and then every 0.01 s.
			GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightUP", 0f, 0.01f);
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().enabled = true;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().yspeedMultiplier = 0.1f;
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = false;
			// dofAmount holds the focal length multiplier from before aiming, and debowedAimBtn
			// writes it back. A second bowedAimBtn call without debowedAimBtn in between would
			// save 0.15 here instead.
			dofAmount = GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier;
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = 0.15f;
			GameObject.Find("crossHair").GetComponent<Image>().enabled = true;
			// Only with fogType 2 is the current fog start distance kept in vigAmount before
			// fadeBackVign starts repeating.
			if(fogType==2){
				vigAmount = RenderSettings.fogStartDistance;
				InvokeRepeating("fadeBackVign", 0f, 0.001f);
			}
			if(charMarkers){ noneBtn(); }
			// Set last, so Action2 replaces the Action1 sprite assigned above for buildPath or
			// piggyback.
			GameObject.Find("Button 6").GetComponent<Image>().sprite = Action2;
		}
	}

	/// <summary>
	/// Has no guard and runs every step whatever the current state, undoing what bowedAimBtn set.
	/// </summary>
	public void debowedAimBtn(){
		bowedAim = false;
		dadVar.GetComponent<ThidPersonExampleController>().bowedAim =false;
		bowVar.transform.GetChild(0).gameObject.SetActive(true);
		GameObject.Find("MainCam").GetComponent<smoothfollow>().bowedAim =false;
		GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().enabled = false;
		GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = true;
		GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = dofAmount;
		GameObject.Find("crossHair").GetComponent<Image>().enabled = false;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping =1f;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping =1f;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = false;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam =true;
		// zommVar is set before camBtn is called, so camBtn runs with it already true.
		zommVar = true;
		camBtn ();
		GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
		GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(1,1,1);
		// When the aim was locked onto a target, this clears the lock, restores the plain
		// crosshair sprite and detaches the camera. It then sets targetRotation to the camera's
		// current yaw, so following resumes from the direction it faces.
		if(aimlocked){
			aimlocked = false;
			GameObject.Find("MainCam").transform.SetParent(null);
			GameObject.Find("crossHair").GetComponent<Image>().sprite = GameObject.Find("crossHair").GetComponent<crossHairImages>().crossHair;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping =0;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping =0;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = false;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().lockedobj = null;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().locked = false;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("MainCam").transform.eulerAngles.y;
		}
		// Undoes the mouse-mode parenting done by bowedAimBtn and re-enables smoothfollow. Only
		// joystick1 is shown again.
		if(mouse){
			Cursor.visible = true;
			GameObject.Find("MainCam").transform.SetParent(null);
			GameObject.Find("MainCam").GetComponent<smoothfollow>().enabled = true;
			joystick.SetActive(false);
			joystick1.SetActive(true);
		}
		// Restores the values saved on entry and keeps CameraJoystick disabled, overriding the
		// enable made earlier in this method.
		if(camLockDad){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = savedCamRot;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = savedCamDist;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().height = savedCamHeight;
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = false;
		}
		// If a petHorse object exists, the dad is deselected, his CharacterController and
		// CharacterMotor are turned off, and he is snapped to and parented under horsePetPlaceDad,
		// the same way boarding the boat works.
		if(petHorsing ){
			if(GameObject.Find("petHorse")){
				dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
				boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
				dadVar.GetComponent<CharacterController>().enabled = false;
				dadVar.GetComponent<CharacterMotor>().enabled = false;
				dadVar.transform.position= GameObject.Find("horsePetPlaceDad").transform.position;
				dadVar.transform.rotation= GameObject.Find("horsePetPlaceDad").transform.rotation;
				dadVar.transform.SetParent(GameObject.Find("horsePetPlaceDad").transform);
			}
		}
	}


	/// <summary>
	/// Exits active modes by calling their toggle handlers. Carrying takes precedence over
	/// piggyback because of the else-if, while ladder, push and bow are each checked separately.
	/// </summary>
	public void tentBtn(){
		if(carrying){
			carryObject ();
		}else if(piggyback){
			piggyBackBtn (); 
		}
		// The ladder and push states are read from the dad's controller rather than from this
		// class's fields.
		bool clarrying = dadVar.GetComponent<ThidPersonExampleController>().ladder;
		bool cpushing = dadVar.GetComponent<ThidPersonExampleController>().pushing;
		if(clarrying){
			ladderBtn (); 
		}
		if(cpushing){
			pushBtn (); 
		}
		if(bowed){
		    bowedBtn();
		}
	}

	/// <summary>
	/// Toggles ladder climbing only when not pushing and when DadWalk3's dadmove is true. It
	/// enables the closeToDad collider and tests whether its bounds overlap ladderThisObj's
	/// collider.
	/// </summary>
	public void ladderBtn(){
		if (!pushing){
			if(bowed){
			    bowedBtn();
			}
			if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove){
				GameObject myspear = GameObject.Find("closeToDad");
				myspear.GetComponent<Collider>().enabled = true;
				// With an overlap, the dad starts climbing and is snapped to the ladder's
				// transform, or stops if he was already climbing. In both cases the ladder popup
				// fades out over 1 s.
				if(myspear.GetComponent<Collider>().bounds.Intersects(ladderThisObj.GetComponent<Collider>().bounds)){
						bool clarrying = dadVar.GetComponent<ThidPersonExampleController>().ladder;
					if(!clarrying){
						dadVar.GetComponent<ThidPersonExampleController>().ladder =true;
						dadVar.transform.position = ladderThisObj.transform.position;
						dadVar.transform.rotation = ladderThisObj.transform.rotation;
					}else{
						dadVar.GetComponent<ThidPersonExampleController>().ladder =false;
						dadVar.GetComponent<ThidPersonExampleController>().ladderbox = null;
						dadVar.GetComponent<ThidPersonExampleController>().resetJoystck();
						dadVar.GetComponent<Animation>().Stop("Armatureclimb");
						GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
					}
					GameObject.Find("poupLadder").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
				}else{
					dadVar.GetComponent<ThidPersonExampleController>().ladder =false;
					dadVar.GetComponent<ThidPersonExampleController>().ladderbox = null;
					dadVar.GetComponent<ThidPersonExampleController>().resetJoystck();
					dadVar.GetComponent<Animation>().Stop("Armatureclimb");
					GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
				}
			}
		}
	}

	/// <summary>
	/// Toggles pushing only when not climbing and dadmove is true. Overlap and placement use
	/// ladderThisObj, but the object parented to the dad is pushThisObj.
	/// </summary>
	public void pushBtn(){
		if (!climbing){
			if(bowed){
			    bowedBtn();
			}
			if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove){
				GameObject myspear = GameObject.Find("closeToDad");
				myspear.GetComponent<Collider>().enabled = true;
				if(ladderThisObj){
					if(myspear.GetComponent<Collider>().bounds.Intersects(ladderThisObj.GetComponent<Collider>().bounds)){
						bool clarrying = dadVar.GetComponent<ThidPersonExampleController>().ladder;
						bool cpushing = dadVar.GetComponent<ThidPersonExampleController>().pushing;
						// Pushing starts only when the dad is neither on a ladder nor already
						// pushing. If he is on a ladder and not pushing, neither branch runs and
						// nothing changes.
						if(!clarrying && !cpushing){
							pushing = true;
							dadVar.GetComponent<ThidPersonExampleController>().pushing =true;
							dadVar.transform.rotation = ladderThisObj.transform.rotation;
							// Lowers the dad by half the renderer's height. For example, a
							// position at y 3 with a bounds height of 2 puts him at y 2.
							dadVar.transform.position = ladderThisObj.transform.position - new Vector3 (0, ladderThisObj.GetComponent<Renderer>().bounds.size.y/2, 0);
							// Parenting to DadWalk3 makes pushThisObj move with the dad; the
							// release branch sets its parent back to null.
							pushThisObj.transform.SetParent(GameObject.Find("DadWalk3").transform);
							GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
						}else if( cpushing){
							GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
							GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
							dadVar.GetComponent<ThidPersonExampleController>().pushing =false;
							pushThisObj.transform.SetParent(null);
							pushing = false;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Boards the boat when not boating and leaves it when boating.
	/// </summary>
	public void boatBtn(){
		if(!boating){
			if(bowed){
			    bowedBtn();
			}
			if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove){
				GameObject myspear = GameObject.Find("closeToDad");
				myspear.GetComponent<Collider>().enabled = true;
				float distanced = 0;
				// Boarding needs the dad within 5 units of dadBoat and the closeToDad bounds
				// overlapping the boat's collider.
				distanced= Vector3.Distance(GameObject.Find("DadWalk3").transform.position, GameObject.Find("dadBoat").transform.position );
				if(distanced<5){
					if(myspear.GetComponent<Collider>().bounds.Intersects(GameObject.Find("dadBoat").GetComponent<Collider>().bounds)){
						bool clarrying = dadVar.GetComponent<ThidPersonExampleController>().ladder;
						bool cpushing = dadVar.GetComponent<ThidPersonExampleController>().pushing;
						// Deselects both characters and disables the dad's CharacterController and
						// CharacterMotor so they no longer move him. He is then seated at
						// boatplaceDad under Boatshape, and the boat, camera and minimap take the
						// boat as their target.
						if(!clarrying && !cpushing){
							boating = true;
							dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
							boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
							dadVar.GetComponent<CharacterController>().enabled = false;
							dadVar.GetComponent<CharacterMotor>().enabled = false;
							dadVar.transform.position= GameObject.Find("boatplaceDad").transform.position;
							dadVar.transform.rotation= GameObject.Find("boatplaceDad").transform.rotation;
							dadVar.transform.SetParent(GameObject.Find("Boatshape").transform);
							GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer =true;
							GameObject.Find("MainCam").GetComponent<smoothfollow>().target= GameObject.Find("boat").transform;
							SetupObj.GetComponent<qualitySetup>().miniMap.GetComponent<MiniMapController>().target= GameObject.Find("boat").transform;
						}else if( cpushing){
							GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
							GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
							dadVar.GetComponent<ThidPersonExampleController>().pushing =false;
							pushThisObj.transform.SetParent(null);
							pushing = false;
						}
					}else{
						boating= false;
						GameObject.Find("poupBoat").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
						boatBtnGO.GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
					}
				}else{
					boating= false;
					GameObject.Find("poupBoat").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
					boatBtnGO.GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
				}
			}
		}else{
			dadVar.GetComponent<CharacterMotor>().enabled = true;
			boating = false;
			dadVar.transform.SetParent(null);
			Invoke("boatPost", 0.2f);
		}
		// Runs on every path, so the boat popup fades out after any press.
		GameObject.Find("poupBoat").GetComponent<Image>().CrossFadeAlpha(0,1.0f,false);
	}
	/// <summary>
	/// Schedules boatPost2 before anything else, then moves the dad to boatSpot. It gives control
	/// back to the dad, re-enables his CharacterController, and points the camera and minimap at
	/// him again.
	/// </summary>
	public void boatPost(){
		Invoke("boatPost2", 0.2f);
		dadVar.transform.position = GameObject.Find("boatSpot").transform.position;
		dadVar.transform.SetParent(null);
		camOnBoy = false;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove = true;
		GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove = false;
		dadVar.GetComponent<ThidPersonExampleController>().enabled = true;
		boyVar.GetComponent<ThidPersonExampleController>().enabled = false;
		dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = true;
		boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
		dadVar.GetComponent<CharacterController>().enabled = true;
		dadVar.GetComponent<CharacterMotor>().movement.velocity=Vector3.zero;
		dadVar.gameObject.GetComponent<CharacterController>().SimpleMove(Vector3.zero);
		// When a Rigidbody is present, the kinematic toggle, zeroed velocities and Sleep then
		// WakeUp reset its motion after the teleport.
		if(dadVar.GetComponent<Rigidbody>() != null){
			dadVar.GetComponent<Rigidbody>().isKinematic = true;
			dadVar.GetComponent<Rigidbody>().isKinematic = false;
			dadVar.GetComponent<Rigidbody>().velocity = Vector3.zero;
			dadVar.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			dadVar.GetComponent<Rigidbody>().Sleep();
			dadVar.GetComponent<Rigidbody>().WakeUp();
		}
		GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer =false;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().target= dadVar.transform;
		SetupObj.GetComponent<qualitySetup>().miniMap.GetComponent<MiniMapController>().target= dadVar.transform;
	}

	/// <summary>
	/// Repeats the stop-in-place steps 0.2 s after boatPost, once the dad is already on the ground
	/// at boatSpot.
	/// </summary>
	public void boatPost2(){
	dadVar.gameObject.GetComponent<CharacterController>().SimpleMove(Vector3.zero);
		if(dadVar.GetComponent<Rigidbody>() != null){
			dadVar.GetComponent<Rigidbody>().isKinematic = true;
			dadVar.GetComponent<Rigidbody>().isKinematic = false;
			dadVar.GetComponent<Rigidbody>().velocity = Vector3.zero;
			dadVar.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			dadVar.GetComponent<Rigidbody>().Sleep();
			dadVar.GetComponent<Rigidbody>().WakeUp();
		}
	}
		
	/// <summary>
	/// The two checks on camOnBoy exclude each other, so exactly one lock flag is cleared for the
	/// character on camera. Both clear lockedcam, and the lock button is hidden either way.
	/// </summary>
	public void camlockBtn(){
		if(camOnBoy){
			camLockBoy = false;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = false;
		}
		if(camOnBoy==false){
			camLockDad = false;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam = false;
		}
		GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
	}
		
}
