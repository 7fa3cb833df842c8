/*
 * Turns right-stick or on-screen joystick input into changes to the main camera's smoothfollow
 * target rotation and height, once per frame. Start binds the stick axes, saves smoothfollow's
 * damping values, and reads the gamepad and sensitivity settings. While input is active, damping
 * is raised to 10; when input stops, the saved values are restored. movingCam tells zone triggers
 * to leave the camera alone, and those triggers disable this component to lock the camera.
 */
using UnityEngine;
using InControl;
using Holoville.HOTween;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class CameraJoystick : MonoBehaviour
{
	private MyCharacterActions characterActions;
	/// <summary>
	/// Lower bound for height changes; the upper bound is fixed at 20, and both are checked before
	/// the step, so height can pass them by one step.
	/// </summary>
	public float minheight  =1;
	public float sensitivity = 1;
	public GameObject joybase;
	public GameObject joystick;

	 private float rotationDamp;
	 private float heightDamp;
	 public bool gamePad;
	 /// <summary>
	 /// True on frames with any gamepad stick input; the touch path never changes it.
	 /// </summary>
	 public bool movingCam;
	 /// <summary>
	 /// lockdown blocks lowering and lockup blocks raising the camera, in gamepad mode only.
	 /// </summary>
	 public bool lockdown;
	 public bool lockup;
	 /// <summary>
	 /// When set, Update does nothing; this is separate from smoothfollow's lockedcam.
	 /// </summary>
	 public bool lockedCam;
	 public bool invert;

	    [SerializeField]
	private float bumperDistanceCheck = 50;

	RaycastHit hit;
	
	void Start() {
		characterActions = new MyCharacterActions();
		
		characterActions.camX.AddDefaultBinding( InputControlType.RightStickX );
		characterActions.camY.AddDefaultBinding( InputControlType.RightStickY );

		// These saved defaults are restored on each frame an axis is idle.
		rotationDamp = transform.GetComponent<smoothfollow>().rotationDamping;
		heightDamp = transform.GetComponent<smoothfollow>().heightDamping;
		
		// A stored 0, or no stored value, selects the gamepad; any other value selects the
		// on-screen joystick.
		if(PlayerPrefs.GetInt("gamepad",0) == 0) {
			gamePad = true;
		}else{
			gamePad = false;
		}
		sensitivity = PlayerPrefs.GetFloat("sensitivitySlider",1);
	}
	
	void startVisible() {
			joybase.GetComponent<Image>().color = new Color(255,255,255,255);
			joystick.GetComponent<Image>().color = new Color(255,255,255,255);
	}	
	
	void Update ()
	{
		if(!lockedCam) {
		if(gamePad) {
		Vector3 inputDirection = Vector3.zero;
		Vector3 targetPos = Vector3.zero;

		inputDirection = new Vector3(characterActions.camX, 0, characterActions.camY);
			
		if(inputDirection == Vector3.zero) {
					movingCam = false;
		}else {
					// On the first frame of stick input, targetRotation is set to the camera's
					// current yaw so the turn starts from where the camera points.
					if(!movingCam) {
						GetComponent<smoothfollow>().targetRotation = transform.eulerAngles.y;
					}
					movingCam = true;
					GetComponent<smoothfollow>().manualOveridden = true;
					// The current yaw is saved as the resting angle of whichever character is
					// followed.
					if(GetComponent<smoothfollow>().target ==GameObject.Find("DadWalk3").transform){
						GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle = transform.eulerAngles.y;
					}
					if(GetComponent<smoothfollow>().target ==GameObject.Find("BoyWalk3").transform){
						GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle = transform.eulerAngles.y;
					}
		}
		
		
		
			if( characterActions.camX != 0 ){
			
			// Example: camX 1 at 60 fps with sensitivity 1 gives 50 × 1/60 ≈ 0.83 degrees per
			// frame, or 50 degrees a second.
			float localMove = Time.deltaTime * characterActions.camX * 50*sensitivity;
					GetComponent<smoothfollow>().targetRotation = GetComponent<smoothfollow>().targetRotation +localMove;
					GetComponent<smoothfollow>().rotationDamping = 10;
			}
			else{
					GetComponent<smoothfollow>().rotationDamping =rotationDamp;
			}
		// invert swaps which stick direction raises the camera, and height moves at half the
		// rotation rate; example: camY 1 at 60 fps, not inverted, lowers height by about 0.42 per
		// frame.
		if(invert){
			if ( characterActions.camY < 0 && !lockdown) {
			
					float localMove = Time.deltaTime * characterActions.camY* 50*sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					
					if(heightnow > minheight){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height + localMove/2;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
			}
			else if ( characterActions.camY > 0 && !lockup) {
					float localMove = Time.deltaTime * characterActions.camY* 50*sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					if(heightnow < 20){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height + localMove/2;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
			}
			else{
					GetComponent<smoothfollow>().heightDamping = heightDamp;
			}
			}else{
			if ( characterActions.camY< 0 && !lockup) {
			
					float localMove = Time.deltaTime * characterActions.camY * 50*sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					if(heightnow < 20){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height - localMove/2;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
			}
			else if ( characterActions.camY> 0 && !lockdown) {
			
					float localMove = Time.deltaTime * characterActions.camY * 50*sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					if(heightnow > minheight){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height - localMove/2;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
					
			}
			else{
					GetComponent<smoothfollow>().heightDamping = heightDamp;
			}		
			}
		}else{

			// Touch mode has a dead zone of 3 units around the base; beyond it, rotation changes
			// by the knob's horizontal offset / 30 each frame without Time.deltaTime, so an offset
			// of 60 gives 2 degrees per frame.
			if(joybase.transform.position.x < (joystick.transform.position.x - 3) ) {
				
				float localMove = (joystick.transform.position.x - joybase.transform.position.x)/30 *sensitivity;		
				GetComponent<smoothfollow>().targetRotation = GetComponent<smoothfollow>().targetRotation+localMove;
				GetComponent<smoothfollow>().rotationDamping = 10;
			}
			else if(joybase.transform.position.x > (joystick.transform.position.x + 3)  ) {
				
				float localMove = (joybase.transform.position.x - joystick.transform.position.x)/30 *sensitivity;
										
				GetComponent<smoothfollow>().targetRotation = GetComponent<smoothfollow>().targetRotation-localMove;
				GetComponent<smoothfollow>().rotationDamping = 10;
			
			}else{
					GetComponent<smoothfollow>().rotationDamping =rotationDamp;
			}
		

			
			// A knob above the base lowers the camera by offset / 120 per frame, and one below
			// raises it; an offset of 60 moves it 0.5.
			if ( joybase.transform.position.y < (joystick.transform.position.y-3) ) {
			
					float localMove = (joystick.transform.position.y - joybase.transform.position.y)/120*sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					if(heightnow > minheight){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height - localMove;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
			}
			else if ( joybase.transform.position.y > (joystick.transform.position.y + 3) ) {
					float localMove = (joybase.transform.position.y - joystick.transform.position.y)/120 *sensitivity;
					float heightnow = GetComponent<smoothfollow>().height;
					if(heightnow < 20){
					GetComponent<smoothfollow>().height =GetComponent<smoothfollow>().height + localMove;
					GetComponent<smoothfollow>().heightDamping = 10;
					}
			}
			else{
					GetComponent<smoothfollow>().heightDamping = heightDamp;
			}	
			}
		}
		}
			}
