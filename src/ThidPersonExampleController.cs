/*
 * Moves a player character every frame from bound input actions, and lets one designated character
 * glide when it leaves the ground. Start reads saved preferences and leaves exactly one of
 * gamePad, keyboardMove or mouse true. Update then picks one of four modes from flags that other
 * code sets: walking, ladder climbing, pushing or horse hitching. Each mode drives the
 * CharacterController, sets CharacterMotor gravity and chooses animation clips. footStepSFx starts
 * a glide when no ground is found; lessGravity then runs repeatedly and scales gravity by the
 * ground distance, until landing, an obstruction or a state change ends it. The glide pieces share
 * the falling, fallingMulti, MovementSpeed and flame clone fields.
 */
using UnityEngine;

/// <summary>
/// Start and footStepSFx call GetComponent&lt;CharacterController&gt;, which relies on this
/// attribute putting that component on the object.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class ThidPersonExampleController : MonoBehaviour {
	
	/// <summary>
	/// Most Update branches overwrite this every frame. lessGravity and the animation playback
	/// speed also read it, so the value from the last frame carries over to them.
	/// </summary>
	public float MovementSpeed = 10.0f;
	/// <summary>
	/// The Inspector value counts only until Update picks a clip for the current state.
	/// </summary>
	public string animationName = "forward";
	/// <summary>
	/// Walk speed multiplier: 2 when running, 1 otherwise, 0.5 while bowed. Carry and bowedAim
	/// force it back to 1.
	/// </summary>
	private float piggyspeed = 1.0f;
	/// <summary>
	/// When true, the selected player writes its x and z position to the global shader floats _obsx
	/// and _obsy every frame.
	/// </summary>
	public bool GrassCollision = true;
	[HideInInspector]
	public Animation anim;
	private Transform _mainCameraTransform;
	private Transform _transform;
	private CharacterController _characterController;

	/// <summary>
	/// On-screen stick base. Touch speed is the distance from it to the knob, divided by the screen
	/// width.
	/// </summary>
	public GameObject joybase;
	public GameObject joystick;
	/// <summary>
	/// Holds the object named "DadWalk3", found in Start. isDAD compares against it, and the carry
	/// checks read its ignorecollison component, so it must exist whenever carry is true.
	/// </summary>
	private GameObject dadVar;
	/// <summary>
	/// Gates all walking logic in Update and the creation of the shared footstep audio object.
	/// </summary>
	public bool selectedPlayer; 


	public bool piggy;
	public bool carry;
	public bool bowed;
	public bool bowedAim;
	public bool ladder;
	public bool pushing;
	public bool hitchHorse;

	/// <summary>
	/// While true, Update does no movement at all, and lessGravity ends any glide on its next call.
	/// </summary>
	public bool deactivated;

	/// <summary>
	/// Both ladder and push modes move only while this collider's bounds overlap the character's
	/// bounds.
	/// </summary>
	public GameObject ladderbox;

	public bool running;

	public bool gamePad;

	private Quaternion targetDir;

	private Quaternion _lookRotations;

	/// <summary>
	/// resetJoystck sets this in gamepad mode. While it is set, Update skips all movement until the
	/// move input reads exactly zero.
	/// </summary>
	private bool endAction;


	/// <summary>
	/// True during a glide. Landing, stopFallingFunc or an obstruction clears it.
	/// </summary>
	public bool falling;
	/// <summary>
	/// Scales walk speed and its cap during a glide. Update raises it by 0.01 per frame and clamps
	/// it near 2, so at 60 fps it goes from 1 to 2 in about 1.7 s.
	/// </summary>
	private float fallingMulti = 1.0f;
	private bool isDAD = true;
	public GameObject torching;
	public bool mouse;
	public bool keyboardMove;
	public GameObject sfxObj;

	/// <summary>
	/// One shared AudioSource that plays footsteps. It is found by name or created in Start.
	/// </summary>
	GameObject footStepsObj;

	private MyCharacterActions characterActions;


	void Start () {
	    // Left, Right, Forwards and Backwards each get a left-stick direction, a WASD key and an
	    // arrow key. Update reads Move, MoveX and MoveY from this same object whatever the input
	    // mode.
	    characterActions = new MyCharacterActions();
		characterActions.Left.AddDefaultBinding( InControl.InputControlType.LeftStickLeft );
		characterActions.Left.AddDefaultBinding( InControl.Key.A );
		characterActions.Left.AddDefaultBinding( InControl.Key.LeftArrow );
		characterActions.Right.AddDefaultBinding( InControl.InputControlType.LeftStickRight );
		characterActions.Right.AddDefaultBinding( InControl.Key.D );
		characterActions.Right.AddDefaultBinding( InControl.Key.RightArrow );
		characterActions.Forwards.AddDefaultBinding( InControl.InputControlType.LeftStickUp );
		characterActions.Forwards.AddDefaultBinding( InControl.Key.W );
		characterActions.Forwards.AddDefaultBinding( InControl.Key.UpArrow );
		characterActions.Backwards.AddDefaultBinding( InControl.InputControlType.LeftStickDown );
		characterActions.Backwards.AddDefaultBinding( InControl.Key.S );
		characterActions.Backwards.AddDefaultBinding( InControl.Key.DownArrow );

	 
		gamePad = true;
		// Camera.main must exist when Start runs. Its transform makes walk directions
		// camera-relative.
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_characterController = GetComponent<CharacterController>();
		_transform = GetComponent<Transform>();
		dadVar = GameObject.Find("DadWalk3");
		sfxObj = GameObject.Find("sfxObj");
		// Only the object that is itself "DadWalk3" can glide, because every glide branch checks
		// isDAD.
		if (dadVar == this.gameObject) {
			isDAD = true;
		} else {
			isDAD = false;
		}

		// A missing or zero "gamepad" preference selects the gamepad. Otherwise a zero "keyboard"
		// preference selects keyboard movement and any other value selects the mouse.
		if (PlayerPrefs.GetInt("gamepad", 0) == 0) {
			gamePad = true;
			mouse = false;
			keyboardMove = false;
		} else {
			gamePad = false;
			mouse = true;


			if (PlayerPrefs.GetInt("keyboard", 0) == 0) {
				keyboardMove = true;
				mouse = false;
			} else {
				mouse = true;
				keyboardMove = false;
			}
		}
		// Falls back to a scene object named "streamDust" when no particle system was assigned.
		// The glide code calls Stop and Play on it.
		if (!sparklesGO && GameObject.Find("streamDust")) {
			sparklesGO = GameObject.Find("streamDust").GetComponent<ParticleSystem>();
		}


		// Only the selected player creates the audio object when none exists, and it gets no clip
		// here. An existing one gets its clip from soundManager on sfxObj, so sfxObj must exist in
		// that case.
		if (!GameObject.Find("footStepsObj")) {
			if (selectedPlayer) {
				footStepsObj = new GameObject("footStepsObj");
				footStepsObj.AddComponent<AudioSource>();
			}
		} else {
			footStepsObj = GameObject.Find("footStepsObj");
			footStepsObj.GetComponent<AudioSource>().clip = sfxObj.GetComponent<soundManager>().sfxbtn1;
		}
	
		
	}
	

	public void Update () {
	

		// Both branches read the same Move vector. Normal gravity is restored here because the
		// ladder and push modes may have zeroed it.
		if (endAction) {
			Vector3 direction;
			if (mouse) {
				direction = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
			} else {
				direction = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);	
			}
			Vector3 nothing = Vector3.zero;
			gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
			gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 20f;

			if (direction == nothing) {
				endAction = false;
			}
		}

		// Aiming keeps the body facing the camera direction; the later movement code does not turn
		// it in that state.
		if (bowedAim) {
			transform.forward = _mainCameraTransform.forward;
		}

		if (!deactivated && !endAction) {	
			// Normal mode puts gravity back to 9.81 and maximum fall speed to 20, undoing the 0 or
			// 1 that the ladder and push modes set.
			if (!ladder && !pushing && !hitchHorse) {
				gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
				gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 20f;

				if (selectedPlayer) {
					if (GrassCollision) {
						Shader.SetGlobalFloat ("_obsx", transform.position.x);
						Shader.SetGlobalFloat ("_obsy", transform.position.z);
					}

					if (running) {
						piggyspeed = 2;
					} else {
						piggyspeed = 1;

					}
					//if carry is true, play animation
					if (carry && dadVar.GetComponent<ignorecollison> ().dadmove) {
						piggyspeed = 1;
						animationName = "Armaturecarry";
					} else if (carry && !dadVar.GetComponent<ignorecollison> ().dadmove) {
						piggyspeed = 1;
						animationName = "forward";	
					} else if (bowedAim) {
						piggyspeed = 1;
						animationName = "ArmaturebowInHad 1";	
					} else if (bowed) {
						piggyspeed = 0.5f;
						animationName = "ArmaturebowInHad 1";	
					} else {  
						animationName = "forward";	
						

						// While gliding, the character is pushed down one unit per second and
						// probed with a 1-unit ray; hits on its own transform are ignored. A ray
						// hit starts the roll clip 0.45 s in. A grounded controller starts it from
						// the beginning. Both then queue "forward".
						if (falling && !hitchHorse && isDAD) {
							animationName = "fall";	
							_characterController.Move(Vector3.down * Time.deltaTime);
							RaycastHit hit;

							if (Physics.Raycast (transform.position, -transform.up, out hit, 1f) && hit.transform != transform) {
								GetComponent<Animation>().Play("roll");
								AnimationState rolla = anim["roll"];
								rolla.time = 0.45f;
								GetComponent<Animation>().PlayQueued("forward");
								CancelInvoke ("lessGravity");
								falling = false;
								GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
								// The trail clones are detached into the world and their trail
								// time drops from the 60 set at glide start to 20. This needs the
								// clones that footStepSFx created when the glide began.
								flameClone1.transform.SetParent(null);
								flameClone1.GetComponent<TrailRenderer>().time = 20;
								flameClone2.transform.SetParent(null);
								flameClone2.GetComponent<TrailRenderer>().time = 20;
								fallingMulti = 1f;
								GetComponent<CharacterMotor>().gravityMulti = 1f;
								animationName = "forward";

								terrainSmoke.emit = false;
								sparklesGO.Stop();


							}
							else 
							//if the player is falling and hits the ground, stop falling and play roll animation
							if (_characterController.isGrounded && falling) {
								GetComponent<Animation>().Play("roll");
								GetComponent<Animation>().PlayQueued("forward");
								CancelInvoke ("lessGravity");
								falling = false;
								GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
								flameClone1.transform.SetParent(null);
								flameClone1.GetComponent<TrailRenderer>().time = 20;
								flameClone2.transform.SetParent(null);
								flameClone2.GetComponent<TrailRenderer>().time = 20;
								fallingMulti = 1f;
								GetComponent<CharacterMotor>().gravityMulti = 1f;
								animationName = "forward";

								terrainSmoke.emit = false;
								sparklesGO.Stop();

							}
							// Runs every gliding frame, landed or not. From 1 it takes about 100
							// frames to pass 2; the next frame clamps it back to 2.
							if (fallingMulti > 2) {
								fallingMulti = 2;
							} else {
								fallingMulti = fallingMulti + 0.01f;
							}

						}

					}

					Vector3 inputMovement;
					Vector3 moveDirection = Vector3.zero;
					//input movement depending on the input the player is using
					if (gamePad) {

						// Dead zone: when the stick's X is within ±0.2 and Y is beyond ±0.03, X is
						// dropped so near-vertical input goes straight. For example, x 0.15 and y
						// 0.8 become (0, 0, 0.8).
						InControl.PlayerOneAxisAction xaxis = characterActions.MoveX;
						InControl.PlayerOneAxisAction yaxis = characterActions.MoveY;
						if ((xaxis < 0.2f && xaxis > -0.2f) && (float)yaxis < -0.03f || (xaxis < 0.2f && xaxis > -0.2f) && (float)yaxis > 0.03f ) {
							inputMovement = new Vector3 (0, 0, characterActions.MoveY);
						} else {
							inputMovement = new Vector3 (characterActions.MoveX, 0, characterActions.MoveY);
						}
						// Speed is input magnitude × 3.25 × piggyspeed × fallingMulti, capped at
						// 6.5 × fallingMulti. For example, a full stick while running gives 1 ×
						// 3.25 × 2 = 6.5, exactly the cap when not gliding.
						MovementSpeed = inputMovement.magnitude * 3.25f * piggyspeed * fallingMulti;
						if (MovementSpeed > 6.5f * fallingMulti) {
							MovementSpeed = 6.5f * fallingMulti;
						}
					} else if (mouse) {
					inputMovement = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
						MovementSpeed = inputMovement.magnitude * 3.25f * piggyspeed * fallingMulti;
						if (MovementSpeed > 6.5f * fallingMulti) {
							MovementSpeed = 6.5f * fallingMulti;
						}
					} else if (keyboardMove) {
						inputMovement = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
						MovementSpeed = inputMovement.magnitude * 3.25f * piggyspeed * fallingMulti;
						if (MovementSpeed > 6.5f * fallingMulti) {
							MovementSpeed = 6.5f * fallingMulti;
						}
					} else {
						// Touch joystick: speed is knob distance / screen width × 26, then doubled
						// and scaled by piggyspeed, with no cap. For example, 100 px on a 1000 px
						// screen gives 2.6, then 5.2 when walking.
						inputMovement = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 0, CnControls.CnInputManager.GetAxis ("Vertical"));
						moveDirection = Vector3.zero;
						MovementSpeed = Vector3.Distance (joybase.transform.position, joystick.transform.position) / Screen.width * 26;
						MovementSpeed = MovementSpeed * 2 * piggyspeed;
					}
					// After this only the direction remains; the speed was taken above. A
					// near-zero vector normalizes to zero, which the sqrMagnitude checks below
					// treat as idle.
					inputMovement.Normalize ();

					//rotating player depending upon which direction they are facing, hence moving them allow the way
					if (inputMovement.sqrMagnitude > 0.001f) {
						if (!bowedAim && !mouse) {
							moveDirection = _mainCameraTransform.TransformDirection (inputMovement);
							moveDirection.y = 0;
							moveDirection.Normalize ();
							_transform.forward = moveDirection;
						} else {
							moveDirection = _mainCameraTransform.TransformDirection (inputMovement);
							moveDirection.y = 0;
							moveDirection.Normalize ();
						} 
					}


					if (!bowedAim) {
						if (inputMovement.sqrMagnitude > 0.001f) {
							if (mouse) {
								// The cursor ray is cast onto a horizontal plane at the
								// character's height, and the body turns toward the hit point. If
								// the ray misses the plane, the rotation is left unchanged.
								Plane playerPlane = new Plane (Vector3.up, transform.position);
								Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
								float hitDist = 0.0f;
								if (playerPlane.Raycast (ray, out hitDist)) {
									Vector3 targetPoint = ray.GetPoint (hitDist);
									Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position);
									transform.rotation = targetRotation;
								}
								// With the mouse, input is applied in the character's own frame
								// after it faces the cursor, so forward means toward the cursor.
								moveDirection = transform.TransformDirection (inputMovement);
								moveDirection.Normalize ();

								_characterController.Move (moveDirection * MovementSpeed * Time.deltaTime);	
							} else if (keyboardMove) {
								
						
								// Keyboard movement goes along the facing that was just set from
								// the camera-relative direction.
								_characterController.Move (transform.forward * MovementSpeed * Time.deltaTime);
							} else {
								_characterController.Move (moveDirection * MovementSpeed * Time.deltaTime);	
							
							}
						} else {
							// Even when idle, a mouse player keeps turning to face the cursor.
							if (mouse) {
								Plane playerPlane = new Plane (Vector3.up, transform.position);
								Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
								float hitDist = 0.0f;
								if (playerPlane.Raycast (ray, out hitDist)) {
									Vector3 targetPoint = ray.GetPoint (hitDist);
									Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position);
									transform.rotation = targetRotation;
								}

							}
						}
					} else {
						// While aiming, the character moves along the camera-relative direction
						// without turning. All three input branches do the same thing.
						if (inputMovement.sqrMagnitude > 0.001f) {
							if (mouse) {
								_characterController.Move (moveDirection * MovementSpeed * Time.deltaTime);	
							} else if (keyboardMove) {
								_characterController.Move (moveDirection * MovementSpeed * Time.deltaTime);	
							} else {
								_characterController.Move (moveDirection * MovementSpeed * Time.deltaTime);	
							}
						}
					}

					//play appropriate animation
					if (MovementSpeed <= 0.05f) {
						animationName = "awake";
						AnimationState state = anim[animationName];
						state.speed = 1.0f;
						if (carry) {
							state.speed = 0f;
						} else if (bowed) {
						} else {
							if (anim.IsPlaying(animationName)) {
								state.speed = 1.0f;
							} else {
								if (anim.IsPlaying("Armatureattack") || anim.IsPlaying("dive") || anim.IsPlaying("roll")) {
									anim.CrossFadeQueued("Take 001");
								} else {
									AnimationState state2 = anim["forward"];
									state2.speed = 2.0f;

									anim.CrossFade(animationName, 0.2f);
								}
							}
						}

					} else {

						// While moving, the clip blends to full weight and plays at MovementSpeed
						// / 2, so 6.5 plays at 3.25×.
						anim.Stop("awake");
						anim.Blend(animationName, 1, 0.2f);
						AnimationState state2 = anim[animationName];
						if (bowedAim) {
							// inputMovement is normalized at this point, so aiming sets
							// MovementSpeed to 3.25 and the clip speed to 1.625. lessGravity then
							// sees this value too.
							MovementSpeed = inputMovement.magnitude * 3.25f * 1f;
						}
						state2.speed = MovementSpeed / 2;

					}
				}
			}
			//else if climbing ladder, climb the ladder
			else if (ladder) {
				// Bounds overlap is an axis-aligned box test. Zero gravity and zero fall speed let
				// the character hang on the ladder.
				if (GetComponent<Collider> ().bounds.Intersects (ladderbox.GetComponent<Collider> ().bounds)) {
					gameObject.GetComponent<CharacterMotor>().movement.gravity = 0f;
					gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 0f;
					animationName = "Armatureclimb";
					Vector3 direction;
					Vector3 nothing = Vector3.zero;
					if (gamePad) {
						direction = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
						nothing = Vector3.zero;
						if (direction != nothing) {
							// Climb speed is magnitude × 1.75 × piggyspeed, capped at 6.5; a full
							// stick gives 1.75 units/s. With no input the previous MovementSpeed
							// stays.
							MovementSpeed = direction.magnitude * 1.75f * piggyspeed;
							if (MovementSpeed > 6.5f) {
								MovementSpeed = 6.5f;
							}
						}
					} else if (mouse || keyboardMove) {
						direction = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
						nothing = Vector3.zero;
						if (direction != nothing) {
							MovementSpeed = direction.magnitude * 1.75f * piggyspeed;
							if (MovementSpeed > 6.5f) {
								MovementSpeed = 6.5f;
							}
						}
					} else {
						// Touch climbing uses the CnInputManager axes only to detect input. Up or
						// down comes from whether the knob sits above or below the base on screen.
						direction = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 0, CnControls.CnInputManager.GetAxis ("Vertical"));
						nothing = Vector3.zero;
					}

					if (direction != nothing) {	
						if (gamePad) {
							direction.Normalize();
							// Only the sign of Y matters, so the climb is purely vertical. X input
							// changes speed but not position.
							if (characterActions.Move.Y > 0) {
								_characterController.Move (Vector3.up * MovementSpeed * Time.deltaTime); 
							}
							if (characterActions.Move.Y < 0) {
								_characterController.Move (Vector3.down * MovementSpeed * Time.deltaTime); 
							}
						} else if (mouse || keyboardMove) {
							direction.Normalize();
							if (characterActions.Move.Y > 0) {
								_characterController.Move (Vector3.up * MovementSpeed * Time.deltaTime); 
							}
							if (characterActions.Move.Y < 0) {
								_characterController.Move (Vector3.down * MovementSpeed * Time.deltaTime); 
							}
						} else {
							MovementSpeed = Vector3.Distance (joybase.transform.position, joystick.transform.position) / Screen.width * 26;
							direction.Normalize();
							if (joybase.transform.position.y < joystick.transform.position.y) {
								_characterController.Move (Vector3.up * MovementSpeed * Time.deltaTime); 
							}
							if (joybase.transform.position.y > joystick.transform.position.y) {
								_characterController.Move (Vector3.down * MovementSpeed * Time.deltaTime); 
							}
						}
						// The climb clip plays at MovementSpeed × 1.6, for example 1.75 × 1.6 =
						// 2.8. With no input it is frozen at speed 0 instead.
						if (MovementSpeed <= 0.01f) {
							anim.Play (animationName);

						} else {
							anim.Play(animationName);
							AnimationState state = anim[animationName];
							state.speed = MovementSpeed * 1.6f;
						}
							
					} else {
						AnimationState state = anim[animationName];
						state.speed = 0f;
					}
				} else {
					// Outside the ladder box, gravity returns but maximum fall speed stays 1, so
					// the character drifts down slowly until normal mode sets it back to 20.
					gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
					gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 1f;

				}
			} 
			else if (pushing) {
				if (GetComponent<Collider> ().bounds.Intersects (ladderbox.GetComponent<Collider> ().bounds)) {
					gameObject.GetComponent<CharacterMotor>().movement.gravity = 0f;
					gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 0f;
					animationName = "push";
					Vector3 direction;
					Vector3 nothing = Vector3.zero;
					if (gamePad) {
						direction = new Vector3 (characterActions.Move.X, 0, characterActions.Move.Y);
						nothing = Vector3.zero;
						// The direction is normalized before its magnitude is taken, so any input
						// gives 1.75 × piggyspeed. For example, 3.5 when running, under the 6.5
						// cap.
						direction.Normalize();
						if (direction != nothing) {
							MovementSpeed = direction.magnitude * 1.75f * piggyspeed;
							if (MovementSpeed > 6.5f) {
								MovementSpeed = 6.5f;
							}
						}
						// The camera's yaw relative to the character picks one of four 90°
						// sectors. Each sector maps stick input onto world forward or back so
						// pushing matches the view. The relative yaw is wrapped into 0 to 360
						// before the comparisons.
						float relYaw = Mathf.Repeat (_mainCameraTransform.eulerAngles.y - transform.eulerAngles.y, 360f);
						// For example, camera yaw 100 and character yaw 10 give relYaw 90, the
						// side sector, where pushing the stick right moves the character toward
						// world back.
						if (relYaw <= 45  || relYaw > 315) {
							if (0 < characterActions.Move.Y) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (0 > characterActions.Move.Y) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw >= 135 && relYaw < 225) {
							if (0 > characterActions.Move.Y) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (0 < characterActions.Move.Y) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw < 135 && relYaw > 45) {
							if (0 < characterActions.Move.X) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime);
							} else if (0 > characterActions.Move.X) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw <= 315 && relYaw >= 225) {
							if (0 < characterActions.Move.X) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (0 > characterActions.Move.X) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime);
							} 
						}
					} else if (mouse || keyboardMove) {
						// Mouse and keyboard push at a fixed 3.5 along world Z without a camera
						// sector check. Back input moves toward world forward and forward input
						// toward world back.
						MovementSpeed = 3.5f;
						if (characterActions.Move.Y < 0) {
							_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime); 

						}
						if (characterActions.Move.Y > 0) {
							_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime); 

						}
					} else {
						// Touch pushing uses the same four camera sectors. The knob's offset from
						// the base sets the direction, and speed comes from their distance with no
						// cap.
						direction = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 0, CnControls.CnInputManager.GetAxis ("Vertical"));
						nothing = Vector3.zero;
						MovementSpeed = Vector3.Distance (joybase.transform.position, joystick.transform.position) / Screen.width * 26;
						MovementSpeed = MovementSpeed;
						direction.Normalize();
						float relYaw = Mathf.Repeat (_mainCameraTransform.eulerAngles.y - transform.eulerAngles.y, 360f);
						if (relYaw <= 45  || relYaw > 315) {
							if (joybase.transform.position.y < joystick.transform.position.y) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (joybase.transform.position.y > joystick.transform.position.y) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw >= 135 && relYaw < 225) {
							if (joybase.transform.position.y > joystick.transform.position.y) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (joybase.transform.position.y < joystick.transform.position.y) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw < 135 && relYaw > 45) {
							if (joybase.transform.position.x < joystick.transform.position.x) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime);
							} else if (joybase.transform.position.x > joystick.transform.position.x) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime); 
							} 
						} else if (relYaw <= 315 && relYaw >= 225) {
							if (joybase.transform.position.x < joystick.transform.position.x) {
								_characterController.Move (Vector3.forward * MovementSpeed * Time.deltaTime);
							} else if (joybase.transform.position.x > joystick.transform.position.x) {
								_characterController.Move (Vector3.back * MovementSpeed * Time.deltaTime);
							} 
						}
					}
					// The push clip fades out when speed is at or below 0.01. Otherwise it plays
					// at MovementSpeed × 1.6.
					if (MovementSpeed <= 0.01f) {
						anim.Blend(animationName, 0, 0.2f);
					} else {
						anim.Blend(animationName, 1, 0.2f);
						AnimationState state = anim[animationName];
						state.speed = MovementSpeed * 1.6f;	
					}
				} else {
					// Leaving the push box restores gravity with the same slow fall speed of 1 as
					// leaving a ladder.
					gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
					gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 1f;

				}

			}
			//if horse being hitched, move horse

			else if (hitchHorse) {
			
				Vector3 inputMovement;
				Vector3 moveDirection = Vector3.zero;
				// Horse mode only sets the idle clip's speed; it never calls Move, so the
				// character turns but is not moved here.
				animationName = "awake";
				AnimationState state = anim[animationName];
				state.speed = 1.0f;

				if (gamePad) {
					// This gamepad branch reads the named Input axes directly instead of
					// characterActions.
					inputMovement = new Vector3 (Input.GetAxis ("Left Stick X Axis"), 0, Input.GetAxis ("Left Stick Y Axis"));
					MovementSpeed = inputMovement.magnitude * 3.25f * piggyspeed;
					if (MovementSpeed > 6.5f) {
						MovementSpeed = 6.5f;
					}
				} else {
					inputMovement = new Vector3 (CnControls.CnInputManager.GetAxis ("Horizontal"), 0, CnControls.CnInputManager.GetAxis ("Vertical"));
					moveDirection = Vector3.zero;
					MovementSpeed = Vector3.Distance (joybase.transform.position, joystick.transform.position) / Screen.width * 26;
					MovementSpeed = MovementSpeed * 2 * piggyspeed;
				}
				inputMovement.Normalize ();
				if (inputMovement.sqrMagnitude > 0.001f) {
				
					moveDirection = _mainCameraTransform.TransformDirection (inputMovement);
					moveDirection.y = 0;
					moveDirection.Normalize ();
					_transform.forward = moveDirection;
				
				}

				// Adds the normalized input as Euler degrees, at most about one degree per axis
				// per frame, on top of the facing set above.
				transform.Rotate (inputMovement);
			}

		}
	}

	/// <summary>
	/// With a gamepad it pauses movement until the stick is released and fades the forward clip to
	/// zero weight over 0.1 s. Otherwise it snaps the base onto the knob, so the touch speed
	/// becomes zero.
	/// </summary>
	public void resetJoystck() {
		if (gamePad) {
			endAction = true;
			animationName = "forward";
			anim.Blend(animationName, 0f, 0.1f);
		} else {
			joybase.transform.position = joystick.transform.position;
		}
	}
	/// <summary>
	/// Nudges the controller down and probes one unit below. On ground it plays a footstep at
	/// random pitch 0.9–1.1 and ends any glide with a roll. In the air it starts a glide, but only
	/// for the "DadWalk3" character when it is not carrying, not hitched and not already falling.
	/// footStepsObj must exist, which Start only ensures for the selected player.
	/// </summary>
	private void footStepSFx() {

		CharacterController characterController = GetComponent<CharacterController>();
		_characterController.Move(Vector3.down * Time.deltaTime);
		Debug.Log("frud");
		RaycastHit hit;
		if (Physics.Raycast (transform.position, -transform.up, out hit, 1f) && hit.transform != transform) {
			footStepsObj.GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
			footStepsObj.GetComponent<AudioSource> ().Play ();
			if (falling) {
				GetComponent<Animation>().Stop();
				GetComponent<Animation>().Play("roll");
				CancelInvoke ("lessGravity");
				falling = false;
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				fallingMulti = 1f;
				GetComponent<CharacterMotor>().gravityMulti = 1f;

				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else {
				Debug.Log("fru");
				// The clones exist only after a first glide, so they are checked before they are
				// detached.
				if (flameClone1) {
					flameClone1.transform.SetParent(null);
					flameClone1.GetComponent<TrailRenderer>().time = 20;
				}
				if (flameClone2) {
					flameClone2.transform.SetParent(null);
					flameClone2.GetComponent<TrailRenderer>().time = 20;
				}
			
				sparklesGO.Stop();
			}
		} else if (characterController.isGrounded) {
	
			footStepsObj.GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
			footStepsObj.GetComponent<AudioSource> ().Play ();
			if (falling) {
				GetComponent<Animation>().Stop();
				GetComponent<Animation>().Play("roll");
				CancelInvoke ("lessGravity");
				falling = false;
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				fallingMulti = 1f;
				GetComponent<CharacterMotor>().gravityMulti = 1f;

				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else {
				Debug.Log("frusk");
				if (flameClone1) {
					flameClone1.transform.SetParent(null);
					flameClone1.GetComponent<TrailRenderer>().time = 20;
				}
				if (flameClone2) {
					flameClone2.transform.SetParent(null);
					flameClone2.GetComponent<TrailRenderer>().time = 20;
				}
				sparklesGO.Stop();
			}
		} else if (!carry && !hitchHorse && isDAD && !falling) {
			// Starting a glide halves gravity at once, plays the "dadFly" audio and calls
			// lessGravity immediately and then every 0.05 s.
			falling = true;
			GameObject.Find("dadFly").GetComponent<AudioSource>().Play();
			GetComponent<CharacterMotor>().gravityMulti = 0.5f;
			GetComponent<Animation>().CrossFade("fall", 0.3f);
			InvokeRepeating("lessGravity", 0f, 0.05f);

			// Each glide makes new trail clones parented to flame1 and flame2, so they follow the
			// character. The fields then point to these newest clones.
			GameObject flameClone1giv = Instantiate(flame1,
			                                                    flame1.transform.position,
			                                                    flame1.transform.rotation);
			flameClone1giv.transform.SetParent(flame1.transform);
			flameClone1giv.GetComponent<TrailRenderer>().enabled = true;
			flameClone1giv.GetComponent<TrailRenderer>().time = 60;

			flameClone1giv.gameObject.tag = "flamer";
			flameClone1giv.gameObject.name = "flamerfly1";
			flameClone1 = flameClone1giv;

			GameObject flameClone2giv = Instantiate(flame2,
			                                                    flame2.transform.position,
			                                                    flame2.transform.rotation);
			flameClone2giv.transform.SetParent(flame2.transform);
			flameClone2giv.GetComponent<TrailRenderer>().enabled = true;
			flameClone2giv.GetComponent<TrailRenderer>().time = 60;

			flameClone2giv.gameObject.tag = "flamer";
			flameClone2giv.gameObject.name = "flamerfly2";
			flameClone2 = flameClone2giv;

			// Glide trails are drawn at one tenth width.
			flameClone1.GetComponent<TrailRenderer>().widthMultiplier = 0.1f;
			flameClone2.GetComponent<TrailRenderer>().widthMultiplier = 0.1f;

			sparklesGO.Play();







		}
	}

	/// <summary>
	/// Runs repeatedly during a glide and sets the gravity multiplier from a 4.5-unit downward ray.
	/// The "terrain" tag, or any non-trigger collider not tagged "water", counts as solid. For
	/// solid ground the multiplier is -(8.5 - d) / 30: -0.217 at d = 2 and -0.133 at d = 4.5.
	/// </summary>
	public void lessGravity() {
		if (isDAD) {
			if (!deactivated) {
				RaycastHit ground;
				var fwd = transform.TransformDirection(-Vector3.up);
				Debug.DrawRay(transform.position, fwd * 4.5f);
				if (Physics.Raycast(transform.position, fwd, out ground, 4.5f)) {
					if (ground.transform.gameObject.CompareTag("terrain") ||
					    ground.collider.isTrigger == false && !ground.collider.CompareTag ("water")) {
						// Terrain smoke turns on within 3 units of solid ground.
						GetComponent<CharacterMotor> ().gravityMulti = 0f - (8.5f - ground.distance) / 30f;
						if (ground.distance < 3) {
							terrainSmoke.emit = true;
						}
					} else if (ground.collider.CompareTag("water")) {
						// Over water, gravity is restored to full and the smoke stays on.
						GetComponent<CharacterMotor> ().gravityMulti = 1;
						terrainSmoke.emit = true;
					} else {
						// Over non-solid ground, or with no hit, the value is 0.5 + (0.5 - speed /
						// (13 × fallingMulti)). For example, speed 6.5 with fallingMulti 1 gives
						// 0.5, and speed 0 gives 1.0.
						GetComponent<CharacterMotor> ().gravityMulti = 0.5f + (0.5f - MovementSpeed / (6.5f * fallingMulti * 2));
						terrainSmoke.emit = false;
					}

				} else {
					GetComponent<CharacterMotor> ().gravityMulti = 0.5f + (0.5f - MovementSpeed / (6.5f * fallingMulti * 2));
					terrainSmoke.emit = false;
				}
			} else {
				// Deactivation ends the glide: the repeating call is cancelled and the trails are
				// detached.
				GetComponent<CharacterMotor>().gravityMulti = 1f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			}
			// After the ground step, carrying, aiming, bowing or a speed below 0.5 also ends the
			// glide. Carrying leaves gravity at 0.5 and the other cases at 1. falling itself is
			// left as it is here.
			if (carry && dadVar.GetComponent<ignorecollison> ().dadmove) {
				GetComponent<CharacterMotor>().gravityMulti = 0.5f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else if (carry && !dadVar.GetComponent<ignorecollison> ().dadmove) {
				GetComponent<CharacterMotor>().gravityMulti = 0.5f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else if (bowedAim) {
				GetComponent<CharacterMotor>().gravityMulti = 1f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else if (bowed) {
				GetComponent<CharacterMotor>().gravityMulti = 1f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			} else if (MovementSpeed < 0.5f) {
				GetComponent<CharacterMotor>().gravityMulti = 1f;
				CancelInvoke ("lessGravity");
				GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
				flameClone1.transform.SetParent(null);
				flameClone1.GetComponent<TrailRenderer>().time = 20;
				flameClone2.transform.SetParent(null);
				flameClone2.GetComponent<TrailRenderer>().time = 20;
				terrainSmoke.emit = false;
				sparklesGO.Stop();
			}
		}

	}

	/// <summary>
	/// Templates whose positions anchor each glide's trail clones.
	/// </summary>
	public GameObject flame1;
	public GameObject flame2;
	private GameObject flameClone1;
	private GameObject flameClone2;

	/// <summary>
	/// Started when a glide begins and stopped by most landing and glide-ending paths.
	/// </summary>
	public ParticleSystem sparklesGO;
	/// <summary>
	/// Legacy emitter switched through emit when near ground or water.
	/// </summary>
	public EllipsoidParticleEmitter terrainSmoke;

	/// <summary>
	/// Only sets the flag. Update's landing code then detaches flameClone1 and flameClone2, so
	/// those clones must already exist.
	/// </summary>
	public void fallingFunc() {
		falling = true;
	}

	/// <summary>
	/// Ends a glide with a roll followed by "awake", cancels lessGravity, detaches the trails and
	/// resets both multipliers. It does nothing when not falling.
	/// </summary>
	public void stopFallingFunc() {
		if (falling) {
			GetComponent<Animation>().Play("roll");
			GetComponent<Animation>().PlayQueued("awake");
			CancelInvoke ("lessGravity");
			falling = false;
			GameObject.Find("dadFly").GetComponent<AudioSource>().Stop();
			flameClone1.transform.SetParent(null);
			flameClone1.GetComponent<TrailRenderer>().time = 20;
			flameClone2.transform.SetParent(null);
			flameClone2.GetComponent<TrailRenderer>().time = 20;
			fallingMulti = 1f;
			GetComponent<CharacterMotor>().gravityMulti = 1f;
			animationName = "awake";

			terrainSmoke.emit = false;
		}
	}
	/// <summary>
	/// A trigger tagged "obstruction" ends a glide on contact.
	/// </summary>
	private void OnTriggerEnter(Collider col) {
		if (falling) {
			if (col.gameObject.CompareTag("obstruction")) {
				stopFallingFunc();
				Debug.Log("dadhitit");
			}
		}
	}
	/// <summary>
	/// A CharacterController collision with an "obstruction" object ends a glide the same way.
	/// </summary>
	private void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (falling) {
			GameObject hitty = hit.collider.gameObject;
			if (hitty.CompareTag("obstruction")) {
				stopFallingFunc();
				Debug.Log("dadhitit");
			}

		}
	}
	
}
