/*
 * Handles the father character's on-screen buttons: it toggles the tap-to-move marker, fires
 * arrows while the bow is drawn, lays a path of cubes, and runs a four-step melee or dash chain
 * that spends a charge. Each time a charge is spent, a HUD bar is resized through its
 * RectTransform and a one-second InvokeRepeating refill is started; the refill cancels itself and
 * fades the gauge once the count is full. Slow motion has its own deplete and refill pair on a 0
 * to 20 scale. Flags such as bowed, bowedAim, buildPath and carryingBoy are shared with the rest
 * of the partial class. The "Button 6" sprite is picked again from those flags whenever bow or
 * carry state changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ProBuilder;

public partial class hudBtns : MonoBehaviour {

	/// <summary>
	/// Holds the latest Example2 coroutine so a new attack can stop the previous one before
	/// starting its own; Example is not tracked this way.
	/// </summary>
	private Coroutine example2Routine;

	/// <summary>
	/// Turning tap-to-move off hides the "Target" marker and parents it to whichever character has
	/// dadmove set. DadWalk3 is checked first and is also the fallback when neither has it, so if
	/// both are set, DadWalk3 wins. Turning it on unparents the marker and shows it again.
	/// </summary>
	public void controlBtn2()
	{
		if (taptomove == true) {
			taptomove = false;
			GameObject.Find ("Target").GetComponent<MeshRenderer> ().enabled = false;
			GameObject.Find ("Target").GetComponent<Light> ().enabled = false;
			if(GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().dadmove == true){
				GameObject.Find ("Target").transform.position = GameObject.Find ("DadWalk3").transform.position;
				GameObject.Find ("Target").transform.SetParent(GameObject.Find ("DadWalk3").transform);
				GameObject.Find ("Target").transform.localPosition.Set(0,0,0);
			}
			else if(GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().dadmove == true){
				GameObject.Find ("Target").transform.position = GameObject.Find ("BoyWalk3").transform.position;
				GameObject.Find ("Target").transform.SetParent(GameObject.Find ("BoyWalk3").transform);
				GameObject.Find ("Target").transform.localPosition.Set(0,0,0);
			}
			else{
				GameObject.Find ("Target").transform.position = GameObject.Find ("DadWalk3").transform.position;
				GameObject.Find ("Target").transform.SetParent(GameObject.Find ("DadWalk3").transform);
				GameObject.Find ("Target").transform.localPosition.Set(0,0,0);
			}
		} else {
			taptomove = true;
			// SetParent(null) keeps the world position, so the shown marker starts where it last
			// sat on the character.
			GameObject.Find ("Target").transform.SetParent (null);
			GameObject.Find ("Target").GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find ("Target").GetComponent<Light> ().enabled = true;
		}
	}


	/// <summary>
	/// Runs only while DadWalk3 has dadmove. The checks go in this order: firing the bow if it is
	/// drawn, then laying the path if buildPath is set, otherwise the melee chain. runBtnPressed is
	/// cleared up front on every press.
	/// </summary>
	public void actionBtn()
	{
		runBtnPressed = false;
		if (GameObject.Find("DadWalk3").GetComponent< ignorecollison> ().dadmove == true) {
			if (bowed == true) {
				
				// With no arrows left, the press goes to attackBtnHold with the current press
				// count, and that count is then reset.
				if (attack2 > 0) {
					Quaternion savedRot = GameObject.Find ("Arrow").transform.rotation;

					float disTance = 0;

					Vector3 savedPoint = Vector3.zero;
					GameObject targetObj = null;
					Ray ray = new Ray ();

					// Only aimed shots pick a target. The ray goes through the screen centre and
					// starts shifted along the camera's forward by the smoothfollow distance.
					if (bowedAim == true) {
						
					Vector3 heightPos = GameObject.Find ("MainCam").transform.forward * GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance;
						ray = GameObject.Find ("MainCam").GetComponent<Camera> ().ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
						RaycastHit hit;


						// Hits are limited to 300 units. A collider tagged "trigger" counts as a
						// miss: the arrow aims at the point 300 units down the ray with no target
						// object, the same as when nothing is hit. In both cases disTance stays 0.
						if (Physics.Raycast (ray.origin + heightPos, ray.direction, out hit, 300)&& hit.transform != this.transform) {
							if (hit.collider.tag == "trigger") {
								savedPoint = ray.origin + ray.direction * 300;
								targetObj = null;

							} else {
								savedPoint = hit.point;
								targetObj = hit.collider.gameObject;
							disTance = Vector3.Distance (GameObject.Find ("DadWalk3").transform.position, hit.point);
							}
						} else {
							savedPoint = ray.origin + ray.direction * 300;
							targetObj = null;
						}
					}

					attack2 = attack2 - 1;

						GameObject.Find ("dadBow").GetComponent<AudioSource> ().Play ();

					// The clone copies the held "Arrow" at its current pose. It is unparented so
					// it no longer follows the bow, and it is given a fixed 0.3 scale.
					GameObject clone2 = Instantiate (GameObject.Find ("Arrow"), GameObject.Find ("Arrow").transform.position, GameObject.Find ("Arrow").transform.rotation) as GameObject;
					clone2.transform.SetParent (null);
					clone2.transform.localScale = new Vector3 (0.3f, 0.3f, 0.3f);
					// Unaimed shots keep the held arrow's rotation and get no targetObj.
					if (bowedAim == true) {
						clone2.transform.LookAt (savedPoint, ray.direction);
						clone2.GetComponent<bowMove> ().targetObj = targetObj;
					}
						clone2.GetComponent<BoxCollider> ().enabled = true;
						clone2.GetComponent<bowMove> ().enabled = true;
						clone2.GetComponent<bowMove> ().triggerON = true;
						clone2.name = "arrows";
						clone2.GetComponent<bowMove>().startdestroy();

						// The farTarget threshold is 5 units with the mouse and 15 otherwise. A
						// hit 10 units away sets it only in mouse mode; a miss leaves disTance at
						// 0, so it is never set.
						if (mouse == true) {
							if (disTance > 5) {
							clone2.GetComponent<bowMove> ().farTarget = true;
							}
						} else {
							if (disTance > 15) {
							clone2.GetComponent<bowMove> ().farTarget = true;
							}
						}
					// Shows the arrow gauge and hides the melee gauge by setting their alpha
					// directly.
					GameObject.Find ("attackGauge2").GetComponent<CanvasRenderer> ().SetAlpha (1);
					GameObject.Find ("attackbar2").GetComponent<CanvasRenderer> ().SetAlpha (1);


					GameObject.Find ("attackGauge1").GetComponent<CanvasRenderer> ().SetAlpha (0);
					GameObject.Find ("attackbar1").GetComponent<CanvasRenderer> ().SetAlpha (0);
 

					// A full quiver gives a bar 84 units tall. For example, with attack2Total 6
					// and 3 arrows left, the height is 3 * 14 = 42; the width stays at 25.
					Vector2 amtUp2 = new Vector2 (25, attack2 * (84f/attack2Total));

					GameObject.Find ("attackbar2").GetComponent<RectTransform> ().sizeDelta = amtUp2;

					// The timer is cancelled before it is restarted so repeated shots never stack
					// refill timers. The first refill comes one second after the latest shot.
					CancelInvoke ("attack2Replenish");
					InvokeRepeating ("attack2Replenish", 1, 1);

				} else {
					StartCoroutine(attackBtnHold(attackBtnPressedNum, 0.5f));
					attackBtnPressedNum = 0;
				}

			}
			else if (buildPath == true) {
				// The sprite is Action3 or Action4 (walking or running) while carrying the boy,
				// otherwise Action1. TalkAsync then lays the path and clears buildPath.
				if(carryingBoy == true){
					if (runningDad == false) {
						GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action3;
					} else {
						GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action4;
					}
				} else {
					GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action1;
				}
                StartCoroutine(TalkAsync ());
			} else {
				bool ladderCheck = dadVar.GetComponent<ThidPersonExampleController> ().ladder;
				// Melee is blocked while pushing, climbing, or when the controller reports a
				// ladder.
				if (pushing == false && climbing == false && ladderCheck == false) {
					// A runBtnPressedNum of 2 or more swallows this press and resets the count, so
					// the next press attacks.
					if (runBtnPressedNum < 2) {
						if (attack1 > 0) {
							attack1 = attack1 - 1;
							GameObject.Find ("sfxObj").GetComponent<AudioSource> ().clip = GameObject.Find ("sfxObj").GetComponent<soundManager> ().temporalJump;
							GameObject.Find ("sfxObj").GetComponent<AudioSource> ().Play ();
							if (carrying == false && petHorsing == false) {
								// animationNumber cycles 0→1→2→3→0, playing attack, roll, roll,
								// dive. Carrying or pet-horsing skips the animation and leaves the
								// cycle where it was.
								if (animationNumber == 0) {
									GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("Armatureattack");
									animationNumber = 1;
								} else if (animationNumber == 1) {
									GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("roll");
									animationNumber = 2;
								} else if (animationNumber == 2) {
									GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("roll");
									animationNumber = 3;
								} else {
									GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("dive");
									animationNumber = 0;
								}
							}
							// Cancelling all three attcking invokes before scheduling attcking1 at
							// 0.1 s restarts the chain at its first stage on every press.
							attacktime = 0.01f;
							CancelInvoke ("attcking1");
							CancelInvoke ("attcking2");
							CancelInvoke ("attcking3");
							Invoke ("attcking1", 0.1f);
							// superDad lifts the character by 25 * deltaTime and overwrites regDad
							// with the hyperDad material. Unless carrying or horsing, it also sets
							// a negative gravity multiplier, plays the fall animation, calls
							// fallingFunc after 1 s and repeats lessGravity every 0.05 s.
							if (superDad == true) {
								Vector3 moveDirection = dadVar.transform.TransformDirection (Vector3.up);
								dadVar.transform.GetComponent<CharacterController> ().Move (moveDirection * Time.deltaTime * 25);
								SetupObj.GetComponent<qualitySetup> ().regDad = SetupObj.GetComponent<qualitySetup> ().hyperDad;
								if (carrying == false && horsing == false) {
									dadVar.GetComponent<CharacterMotor> ().gravityMulti = -1.5f;
									dadVar.GetComponent<Animation> ().Play ("fall");
									dadVar.GetComponent<ThidPersonExampleController> ().Invoke ("fallingFunc", 1f);
									dadVar.GetComponent<ThidPersonExampleController> ().InvokeRepeating ("lessGravity", 0.1f, 0.05f);
									GameObject.Find ("dadFly").GetComponent<AudioSource> ().Play ();
								}
							}
							// Each boosted press recolours the next of the four flame trails,
							// moving the counter 0→4. The fourth also lifts the character as
							// superDad does, but only if flameClone4 exists. At 4, no branch
							// matches, so further presses leave the trails as they are.
							if (attackingMoveBoost == true) {
								if (attackingMoveBoostcount == 0) {
									flame1.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
									attackingMoveBoostcount = 1;
									if (flameClone1) {
										flameClone1.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
										flameClone1.GetComponent<TrailRenderer> ().widthMultiplier = 0.3f;
									}
								} else if (attackingMoveBoostcount == 1) {
									flame2.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
									attackingMoveBoostcount = 2;
									if (flameClone2) {
										flameClone2.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
										flameClone2.GetComponent<TrailRenderer> ().widthMultiplier = 0.3f;
									}
								} else if (attackingMoveBoostcount == 2) {
									flame3.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
									attackingMoveBoostcount = 3;
									if (flameClone3) {
										flameClone3.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
										flameClone3.GetComponent<TrailRenderer> ().widthMultiplier = 0.3f;
									}
								} else if (attackingMoveBoostcount == 3) {
									flame4.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
									attackingMoveBoostcount = 4;
									if (flameClone4) {
										flameClone4.GetComponent<TrailRenderer> ().widthMultiplier = 0.3f;
										flameClone4.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().hyperDad;
										Vector3 moveDirection1 = dadVar.transform.TransformDirection (Vector3.up);
										dadVar.transform.GetComponent<CharacterController> ().Move (moveDirection1 * Time.deltaTime * 25);
										if (carrying == false && horsing == false) {
											dadVar.GetComponent<CharacterMotor> ().gravityMulti = -1.5f;
											dadVar.GetComponent<Animation> ().Play ("fall");
											dadVar.GetComponent<ThidPersonExampleController> ().Invoke ("fallingFunc", 1f);
											dadVar.GetComponent<ThidPersonExampleController> ().InvokeRepeating ("lessGravity", 0.1f, 0.05f);
											GameObject.Find ("dadFly").GetComponent<AudioSource> ().Play ();
										}
									}
								}
							} else {
								// Without the boost, all four trails take regDad. After a superDad
								// press, regDad already holds hyperDad, so they show hyperDad
								// anyway.
								flame1.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().regDad;
								flame2.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().regDad;
								flame3.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().regDad;
								flame4.GetComponent<TrailRenderer> ().material = SetupObj.GetComponent<qualitySetup> ().regDad;
							}
							// Only Example2 is stopped first; Example is started fresh on every
							// press.
							if (example2Routine != null) {
								StopCoroutine (example2Routine);
							}
							StartCoroutine (Example ());
							example2Routine = StartCoroutine (Example2 ());


							GameObject.Find ("attackGauge1").GetComponent<Image> ().CrossFadeAlpha (1, 0.1f, true);
							GameObject.Find ("attackbar1").GetComponent<Image> ().CrossFadeAlpha (1, 0.1f, true);
							GameObject.Find ("attackGauge1").GetComponent<CanvasRenderer> ().SetAlpha (1);
							GameObject.Find ("attackbar1").GetComponent<CanvasRenderer> ().SetAlpha (1);

							GameObject.Find ("attackGauge2").GetComponent<CanvasRenderer> ().SetAlpha (0);
							GameObject.Find ("attackbar2").GetComponent<CanvasRenderer> ().SetAlpha (0);


							// The bar is 16 units per charge, so 4 charges left gives a height of
							// 64.
							Vector2 amtUp = new Vector2 (25, attack1 * 16f);
							GameObject.Find ("attackbar1").GetComponent<RectTransform> ().sizeDelta = amtUp;

							// The refill is restarted so it begins one second after the latest
							// attack.
							CancelInvoke ("attack1Replenish");
							InvokeRepeating ("attack1Replenish", 1, 1);


						}
					} else {
						runBtnPressedNum = 0;
					}
				}
			}
		}
	}


	/// <summary>
	/// Adds one melee charge per tick up to 5, sizing the bar at 16.8 per charge (5 gives 84). From
	/// 2 charges, ticks at 1, 2 and 3 s reach 5. The fourth tick clears replenishingAttack, cancels
	/// itself and fades the gauge over 1 s.
	/// </summary>
	public void attack1Replenish(){
		if (attack1 < 5) {
			replenishingAttack = true;
			attack1 = attack1 + 1;
			Vector2 amtUp = new Vector2 (25, attack1 * 16.8f);
			GameObject.Find ("attackbar1").GetComponent<RectTransform> ().sizeDelta = amtUp;
		} else {
			replenishingAttack = false;
			CancelInvoke ("attack1Replenish");
			GameObject.Find ("attackGauge1").GetComponent<Image> ().CrossFadeAlpha (0, 1f, true);
			GameObject.Find ("attackbar1").GetComponent<Image> ().CrossFadeAlpha (0, 1f, true);
		}
	}

	/// <summary>
	/// Removes one unit per tick and stops itself at 0. The bar width is sloMoAmount / 20 * 75, so
	/// 10 gives 37.5; the 20f divisor keeps the division in floating point.
	/// </summary>
	public void sloMoDeplete(){
		if (sloMoAmount > 0) {
			sloMoAmount = sloMoAmount - 1;
			Vector2 amtUp = new Vector2 (sloMoAmount / 20f * 75, 6f);
			GameObject.Find ("sloMoBar").GetComponent<RectTransform> ().sizeDelta = amtUp;

		} else {
			CancelInvoke ("sloMoDeplete");
		}
	}
	/// <summary>
	/// Fills back to 20 on the same width scale. Once full, it cancels itself, fades every part of
	/// the slow-motion gauge over 2 s and sets the bar colour.
	/// </summary>
	public void sloMoReplenish(){
		if (sloMoAmount < 20) {
			sloMoAmount = sloMoAmount + 1;
			Vector2 amtUp = new Vector2 (sloMoAmount / 20f * 75, 6f);
			GameObject.Find ("sloMoBar").GetComponent<RectTransform> ().sizeDelta = amtUp;
		} else {
			CancelInvoke ("sloMoReplenish");
			Color tempCol = new Color32 (155,248,252,255);
			GameObject.Find("sloMoGauge").GetComponent<Image>().CrossFadeAlpha(0, 2f, true);
			GameObject.Find("sloMoGauge2").GetComponent<Image>().CrossFadeAlpha(0, 2f, true);
			GameObject.Find("sloMoBar").GetComponent<Image>().CrossFadeAlpha(0, 2f, true);
			GameObject.Find("sloMoText").GetComponent<Text>().CrossFadeAlpha(0, 2f, true);
			GameObject.Find("sloMoBar").GetComponent<Image>().color = tempCol;

		}
	}

	/// <summary>
	/// Adds one arrow per tick up to attack2Total, using the same 84-unit scale as the shot. It
	/// then cancels itself and fades the arrow gauge over 2 s.
	/// </summary>
	public void attack2Replenish(){
		if (attack2 < attack2Total) {
			attack2 = attack2 + 1;
			Vector2 amtUp2 = new Vector2 (25, attack2 * (84f/attack2Total));
			GameObject.Find ("attackbar2").GetComponent<RectTransform> ().sizeDelta = amtUp2;
		} else {
			CancelInvoke ("attack2Replenish");
			GameObject.Find ("attackGauge2").GetComponent<Image> ().CrossFadeAlpha (0, 2f, true);
			GameObject.Find ("attackbar2").GetComponent<Image> ().CrossFadeAlpha (0, 2f, true);
		}
	}



	/// <summary>
	/// Plays the attack animation and starts Example3 and Example. No charge is spent and no gauge
	/// changes.
	/// </summary>
	public void tripodAttack(){
		GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("Armatureattack");
		StartCoroutine (Example3 ());
		StartCoroutine (Example ());
	}



	/// <summary>
	/// Plays the attack animation and sets the motor's movement gravity to 1.
	/// </summary>
	public void actionBtn2()
	{
		GameObject.Find ("DadWalk3").GetComponent<Animation> ().Play ("Armatureattack");

		GameObject.Find ("DadWalk3").GetComponent<CharacterMotor> ().movement.gravity = 1f;
	}





	/// <summary>
	/// Lays 10 CreationCube clones, one every 0.1 s, each one forward vector beyond the last,
	/// starting half a unit below the father. For example, at (0,1,0) facing +z the cubes run from
	/// (0,0.5,1) to (0,0.5,10). The direction and rotation are taken once, so turning mid-way does
	/// not bend the path. buildPath is cleared before the first yield, so another press during the
	/// wait goes to the melee branch instead of starting a second path.
	/// </summary>
	IEnumerator TalkAsync() {
		buildPath = false;
		GameObject.Find ("Cone.001D").GetComponent<Renderer> ().material = oldmaterial;
		creationC = dadVar.transform.position;
		Vector3 creationV = dadVar.transform.forward;
		creationR = dadVar.transform.rotation;
		creationC = creationC + new Vector3 (0, -0.5f, 0);
		GameObject.Find ("CreationCube").GetComponent<AudioSource> ().Play ();

		for (int i = 0; i < 10; i++) {	
			creationC = creationC + creationV;
			GameObject clone = Instantiate (GameObject.Find ("CreationCube"), creationC, creationR) as GameObject;
			clone.GetComponent<DestroyAfterTime> ().destroyandInst ();
			yield return new WaitForSeconds(0.1f); 
		}
	}
	/// <summary>
	/// Ends the piggyback on both controllers, and on the egg when eggBoy is set. The boy's
	/// CharacterController is disabled while his motor and controller script are re-enabled as not
	/// selected. The closeToDad collider is turned on at the start of this call and off again at
	/// its end.
	/// </summary>
	public void eggedUp(){
		GameObject tempGameObject = GameObject.Find ("closeToDad");

		tempGameObject.GetComponent<Collider> ().enabled = true;

		piggyback = false;
		carryingBoy = false;
		dadVar.GetComponent< ThidPersonExampleController> ().piggy = false;
		boyVar.GetComponent<ThidPersonExampleController> ().piggy = false;
		if (eggBoy == true) {
			eggVar.GetComponent<eggAnimate> ().piggy = false;
		}
		GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action1;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ().enabled = false;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().selectedPlayer = false;

		// The sprite set to Action1 above is replaced with Action2 when building a path or holding
		// the bow.
		if (buildPath == true) {
			GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action2;
		} else if (bowed == true) {
			GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action2;
		}else{
			GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action1;
                    }
		tempGameObject.GetComponent<Collider> ().enabled = false;
	}

	/// <summary>
	/// Toggles the bow; the call does nothing while carrying or while the camera is on the boy.
	/// </summary>
	public void bowedBtn(){
		
		if(carrying !=true && camOnBoy !=true){

	// While building a path or in piggyback, the sprite is first reset to Action1.
	if(buildPath == true || piggyback == true){
	GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action1;
		}
		if (bowed == false) {
			bowVar.SetActive(true);
			bowed = true;
			// A zero-length CrossFade switches to the bow-in-hand clip at once, and Rewind
			// restarts it from its first frame.
			dadVar.GetComponent<Animation> ().CrossFade ("ArmaturebowInHad 1", 0f);
			dadVar.GetComponent<Animation> ().Rewind ();
			dadVar.GetComponent<ThidPersonExampleController> ().bowed = true;
			dadVar.GetComponent<Animation> ().Rewind ();
			bowVar.transform.GetChild(0).gameObject.SetActive (true);
			GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action2;
		} else {

			// Putting the bow away while aiming first leaves aim mode. It goes back to the
			// third-person joystick, restores the depth of field from dofAmount and the damping,
			// hides the crosshair, and restores the popups to full scale.
			if(bowedAim == true){
				GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson>().enabled = false;
				GameObject.Find ("MainCam").GetComponent<CameraJoystick>().enabled = true;
			GameObject.Find ("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = dofAmount;

				GameObject.Find ("crossHair").GetComponent<Image> ().enabled = false;

				GameObject.Find ("MainCam").GetComponent<smoothfollow>().heightDamping = 1f;
				GameObject.Find ("MainCam").GetComponent<smoothfollow>().rotationDamping = 1f;
				GameObject.Find ("MainCam").GetComponent<smoothfollow>().highCam = true;
				dadVar.GetComponent<ThidPersonExampleController> ().bowedAim = false;
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().bowedAim = false;
			bowedAim = false;
				GameObject.Find ("tentPopup").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
				GameObject.Find ("foodPopup").GetComponent<RectTransform> ().localScale = new Vector3(1,1,1);
				bowVar.transform.GetChild(0).gameObject.SetActive (true);
				zommVar = true;
camBtn ();
				// Both horsing and petHorsing must be set for the father to be moved onto the
				// horsePetPlaceDad pose.
				if (horsing == true && petHorsing == true) {
					dadVar.transform.position = GameObject.Find ("horsePetPlaceDad").transform.position;
					dadVar.transform.rotation = GameObject.Find ("horsePetPlaceDad").transform.rotation;
				}
				// A locked camera gets back the rotation, distance and height saved before aiming,
				// and CameraJoystick is disabled again.
				if (camLockDad == true) {
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = savedCamRot;
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = savedCamDist;
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = savedCamHeight;
					GameObject.Find ("MainCam").GetComponent<CameraJoystick> ().enabled = false;
				}
				if (mouse == true) {
					Cursor.visible = true;
					GameObject.Find ("MainCam").transform.SetParent (null);
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().enabled = true;
					joystick.SetActive (false);
					joystick1.SetActive (true);
				}
				// Releases the aim lock. smoothfollow's target yaw becomes the camera's present
				// yaw when free, or the saved yaw, also applied to the transform, when camLockDad
				// is set.
				if (aimlocked == true) {
					aimlocked = false;
					GameObject.Find ("MainCam").transform.SetParent (null);
					GameObject.Find ("crossHair").GetComponent<Image> ().sprite = GameObject.Find ("crossHair").GetComponent<crossHairImages> ().crossHair;
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().heightDamping = 0f;
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().rotationDamping = 0f;
					GameObject.Find ("MainCam").GetComponent<smoothfollow> ().lockedaim = false;
					GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson> ().lockedobj = null;
					GameObject.Find ("MainCam").GetComponent<CameraJoystickFirstPerson> ().locked = false;
					if (camLockDad == false) {
						GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = GameObject.Find ("MainCam").transform.eulerAngles.y;
					} else {
						GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = savedCamRot;
						GameObject.Find ("MainCam").transform.eulerAngles=new Vector3(0,savedCamRot,0);
					Debug.Log("pmk");
					}
				}
			}
			bowVar.SetActive(false);
			bowed = false;
			dadVar.GetComponent<ThidPersonExampleController> ().bowed = false;
				// After the bow is put away, carrying the boy gives Action3 or Action4. Otherwise
				// the sprite becomes Action1 unless a path is pending, in which case it is left
				// unchanged.
				if (carryingBoy == true) {
				if (runningDad == false) {
					GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action3;
				} else {
					GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action4;
				}
			} else {
				if (buildPath == false) {
				GameObject.Find ("Button 6").GetComponent<Image> ().sprite = Action1;
				}
			}
			// A zero-length CrossFade drops straight back to the "forward" clip.
			dadVar.GetComponent<Animation> ().CrossFade ("forward", 0f);
		}
		}
	}
}
