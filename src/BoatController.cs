/*
 * Steers and drives a boat with a CharacterController, keeping it near the height it had when
 * enabled. OnEnable builds the input bindings, caches components, stops collisions with two named
 * characters, and picks gamepad or mouse mode from a saved preference. Each Update first pulls the
 * boat back toward sea level, then, only while selectedPlayer is set, reads input for the active
 * mode. That input sets the turn, the speed and the wake particles on the "boatwaves" object.
 * resetJoystck recentres the on-screen joystick base under its knob.
 */
using UnityEngine;
using InControl;

[RequireComponent(typeof(CharacterController))]

public class BoatController : MonoBehaviour
{
    public float MovementSpeed = 10f;
	/// <summary>
	/// Current forward speed; it is eased toward a target each frame and kept non-negative by
	/// Mathf.Abs.
	/// </summary>
	public float BoatSpeed;
	public Animation anim;
	private Transform _mainCameraTransform;
	private Transform _transform;
	private CharacterController _characterController;
    /// <summary>
    /// Height captured from the boat's position in OnEnable; Update holds the boat within 0.1 units
    /// of it.
    /// </summary>
    public float sealevel;
	public GameObject joybase;
	public GameObject joystick;
	private GameObject dadVar;
	private GameObject boatwaves;
	private float piggyspeed = 1;
	public bool selectedPlayer;
	public bool piggy;
	public bool carry;
	public bool bowed;
	public bool ladder;
	public bool pushing;
	public GameObject ladderbox;
	/// <summary>
	/// Yaw offset from the current rotation; _lookRotations is current rotation times this, the
	/// target Update slerps toward.
	/// </summary>
	private Quaternion targetDir;
	private Quaternion _lookRotations;
	public bool gamePad;
	public bool mouse;
	MyCharacterActions characterActions;
	void OnEnable() {
		characterActions = new MyCharacterActions();
		characterActions.Left.AddDefaultBinding( InputControlType.LeftStickLeft );
		characterActions.Left.AddDefaultBinding( Key.A );
		characterActions.Left.AddDefaultBinding( Key.LeftArrow );
		characterActions.Right.AddDefaultBinding( InputControlType.LeftStickRight );
		characterActions.Right.AddDefaultBinding( Key.D );
		characterActions.Right.AddDefaultBinding( Key.RightArrow );
		characterActions.Forwards.AddDefaultBinding(InputControlType.LeftStickUp);
		characterActions.Forwards.AddDefaultBinding(Key.W);
		characterActions.Forwards.AddDefaultBinding(Key.UpArrow);
		characterActions.Backwards.AddDefaultBinding(InputControlType.LeftStickDown);
		characterActions.Backwards.AddDefaultBinding(Key.S);
		characterActions.Backwards.AddDefaultBinding(Key.DownArrow);

		gamePad = true;
		
		// Camera.main and both GameObject.Find lookups must succeed; a missing object throws here
		// and the rest of OnEnable is skipped.
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_characterController = GetComponent<CharacterController>();
		_transform = GetComponent<Transform>();
		
		dadVar = GameObject.Find ("DadWalk3");
		boatwaves = GameObject.Find ("boatwaves");
		// Stops the boat's controller from colliding with both named characters' controllers.
		Physics.IgnoreCollision(GameObject.Find ("DadWalk3").GetComponent<CharacterController>(), GetComponent<CharacterController>());
		Physics.IgnoreCollision(GameObject.Find ("BoyWalk3").GetComponent<CharacterController>(), GetComponent<CharacterController>());
		sealevel = transform.position.y;
		// A missing "gamepad" key reads as 0, so gamepad mode is the default; any nonzero value
		// selects mouse mode. One of the two flags is always true on leaving OnEnable.
		if (PlayerPrefs.GetInt ("gamepad", new int ()) == 0) {
			gamePad = true;
			mouse = false;
		} else {
			gamePad = false;
			mouse = true;
		}
		// Gives only an untagged boat the "boat" tag; an existing tag is kept.
		if (gameObject.CompareTag ("Untagged")) {
			gameObject.tag = "boat";
		}

	}
	
	public void Update()
	{
		// With sealevel 0 and y at -0.2, the boat rises 3 units per second along its local up
		// until it is within the 0.1 band.
		if (transform.position.y < sealevel - 0.1f) {
			Vector3 speed = transform.TransformDirection(Vector3.up);
			_characterController.Move(speed * 3 * Time.deltaTime);
		}
		if (transform.position.y > sealevel + 0.1f) {
			Vector3 speed = transform.TransformDirection(Vector3.down);
			_characterController.Move(speed * 3 * Time.deltaTime);	
		}
		if (selectedPlayer) {
			Vector3 moveDirection;
			if (gamePad) {
				PlayerOneAxisAction xAxis = characterActions.MoveX;
				PlayerOneAxisAction yAxis = characterActions.MoveY;
				// Dead zone: when the stick is nearly vertical, X is dropped. For example, X=0.15
				// and Y=0.5 give (0, 0, 0.5), so small sideways drift does not count as steering.
				if (xAxis < 0.2f && xAxis > -0.2f && yAxis < -0.03f || xAxis < 0.2f && xAxis > -0.2f && yAxis > 0.03f) {
					 moveDirection = new Vector3 (0.0f, 0.0f, (float)characterActions.MoveY);
				} else {
					moveDirection = new Vector3 ((float)characterActions.MoveX, 0.0f, (float)characterActions.MoveY);
				}
			} else if (mouse) {
				 moveDirection = new Vector3 (characterActions.Move.X, 0.0f, characterActions.Move.Y);
			} else {
				// Reached only if both gamePad and mouse are false, which OnEnable never sets
				// itself.
				moveDirection = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"), 0.0f, CnControls.CnInputManager.GetAxis("Vertical"));
			}
			Vector3 boatSpeedForTiny = transform.TransformDirection(Vector3.forward);
			if (moveDirection != Vector3.zero) {
				if (gamePad) {
					float sum = Mathf.Abs (characterActions.Move.Y) + Mathf.Abs (characterActions.Move.X);
						
					// When reversing (Y<0), the turn sign is flipped, as with a steered vehicle
					// backing up. For example, X=-0.5 gives a +15° target offset here but -15°
					// when going forward.
					if (0 > characterActions.Move.Y) {
						if (sum > 0) {
							if (characterActions.Move.X < 0) {
								float direction = Mathf.Abs (characterActions.Move.X) * 1;
								targetDir = Quaternion.Euler (new Vector3 (0, 30 * direction, 0));
								_lookRotations = transform.rotation * targetDir;
							}
							if (characterActions.Move.X > 0) {
								float direction = Mathf.Abs (characterActions.Move.X) * -1;
								targetDir = Quaternion.Euler (new Vector3 (0, 30 * direction, 0));
								_lookRotations = transform.rotation * targetDir;
							}
						}
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = true;
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().maxSize = 0.6f;
					} else {
						if (sum > 0) {
							
							if (characterActions.Move.X < 0) {
								
								float direction = Mathf.Abs (characterActions.Move.X) * -1;
								
								targetDir = Quaternion.Euler (new Vector3 (0, 30 * direction, 0));
								_lookRotations = transform.rotation * targetDir;
							}
							if (characterActions.Move.X > 0) {
								
								float direction = Mathf.Abs (characterActions.Move.X) * 1;
								
								targetDir = Quaternion.Euler (new Vector3 (0, 30 * direction, 0));
								_lookRotations = transform.rotation * targetDir;
							}
						}
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = true;
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().maxSize = 0.6f;
					}
				
				} else if (mouse) {
					if (0 < characterActions.Move.X) {

						// Mouse mode turns at a fixed 75 degrees per second, whatever the size of
						// X.
						transform.RotateAround (transform.position, transform.up, 75 * Time.deltaTime);
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = true;
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().maxSize = 0.6f;
					}
					else if (0 > characterActions.Move.X) {
						transform.RotateAround (transform.position, transform.up, -75 * Time.deltaTime);
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = true;
						boatwaves.GetComponent<EllipsoidParticleEmitter> ().maxSize = 0.6f;					
					}				
				} else {
					if (joystick.transform.position.x > joybase.transform.position.x) {
						// The knob's offset from the base is divided by 50. A 100 unit offset
						// gives 2 degrees of target yaw, and the wake maxSize becomes 0.6 × 2 =
						// 1.2.
						float directionX = (joystick.transform.position.x - joybase.transform.position.x) / 50;
						targetDir = Quaternion.Euler (new Vector3 (0, 1 * directionX, 0));
						_lookRotations = transform.rotation * targetDir;
						// Slerp clamps its t to 1, so at frame times of 0.01 s or more this snaps
						// straight to the target.
						transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotations, Time.deltaTime * 100); 	
					}
					if (joystick.transform.position.x < joybase.transform.position.x) {
						float directionX = (joybase.transform.position.x - joystick.transform.position.x) / 50;
						targetDir = Quaternion.Euler (new Vector3 (0, -1 * directionX, 0));
						_lookRotations = transform.rotation * targetDir;
						transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotations, Time.deltaTime * 100);
						
					}
					Vector2 Joybase = new Vector2 (joybase.transform.position.x, joybase.transform.position.y);
					Vector2 Joystick = new Vector2 (joystick.transform.position.x, joystick.transform.position.y);
					float distanceoftwo = Vector2.Distance (Joybase, Joystick) / 50;
					boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = true;
					boatwaves.GetComponent<EllipsoidParticleEmitter> ().maxSize = 0.6f * distanceoftwo;		
				}

			} else {
				// Only zero input stops the wake; any nonzero input turns it on in every mode.
				boatwaves.GetComponent<EllipsoidParticleEmitter> ().emit = false;
			}
				
			if (gamePad) {
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotations, Time.deltaTime * 1.0f);
				// Eases 3% per frame toward stick Y, then drops the sign, so the boat moves only
				// along its forward axis. The step is per frame, with no Time.deltaTime.
				BoatSpeed = Mathf.Lerp (BoatSpeed, characterActions.Move.Y, .03f);
				BoatSpeed = Mathf.Abs (BoatSpeed);
				_characterController.Move (boatSpeedForTiny * BoatSpeed * .1f);
			} else if (mouse) {
				if (0 < characterActions.Move.Y) {
					// Holding forward eases speed 13% per frame toward 1, for up to 4 units per
					// second.
					BoatSpeed = Mathf.Lerp (BoatSpeed, 1.0f, .13f);
					BoatSpeed = Mathf.Abs (BoatSpeed);
					_characterController.Move (transform.forward * 4 * BoatSpeed * Time.deltaTime);
				} else {
					// On release, speed decays 13% per frame and movement stops once it falls to
					// 0.01 or below.
					if (BoatSpeed > 0.01f) {
						BoatSpeed = Mathf.Lerp (BoatSpeed, 0f, .13f);
						BoatSpeed = Mathf.Abs (BoatSpeed);
						_characterController.Move (transform.forward * BoatSpeed * Time.deltaTime);
					}
				}
			} else {
				transform.rotation = Quaternion.Slerp (transform.rotation, _lookRotations, Time.deltaTime * 1.0f);
				Vector2 Joybase = new Vector2 (joybase.transform.position.x, joybase.transform.position.y);
				Vector2 Joystick = new Vector2 (joystick.transform.position.x, joystick.transform.position.y);
				float distanceoftwo = Vector2.Distance (Joybase, Joystick) / 50;
				// The target speed is the knob distance over 50. When the base has been reset
				// under the knob, the target is 0.
				BoatSpeed = Mathf.Lerp (BoatSpeed, distanceoftwo, .03f);
				BoatSpeed = Mathf.Abs (BoatSpeed);
				_characterController.Move (boatSpeedForTiny * BoatSpeed * .1f);
			}


		}
		
	}
		


	public void resetJoystck(){
		// Sets the base onto the knob so their distance is zero; touch-mode steering, wake size
		// and target speed all drop to zero.
		joybase.transform.position = joystick.transform.position;
	}
}
