/*
 * Steers a character with an on-screen joystick while `selectedPlayer` is set. The knob's
 * horizontal offset from its base turns the character, and the knob's distance from the base sets
 * the forward speed through the CharacterController. The Run animation plays while there is input
 * and Idle plays otherwise. OnEnable caches components and disables collisions with two other
 * characters.
 */
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class horseController : MonoBehaviour {
public Animation anim;	
	public float MovementSpeed = 10.0f;
	private Transform _mainCameraTransform;
	
	private Transform _transform;
	private CharacterController _characterController;
	
	private float piggyspeed = 1;
	public GameObject joybase;
	public GameObject joystick;
	
	private GameObject dadVar;
	private GameObject boatwaves;
	
	public bool selectedPlayer;
	public bool piggy;
	public bool carry;
	public bool bowed;
	public bool ladder;
	public bool pushing;
	
	public GameObject ladderbox;
	
	private Quaternion targetDir;
	private Quaternion _lookRotations;
	
	void OnEnable () {
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_characterController =	 GetComponent<CharacterController>();
		_transform = GetComponent<Transform>();
		dadVar = GameObject.Find("DadWalk3");
		boatwaves = GameObject.Find("boatwaves");

		Physics.IgnoreCollision(GameObject.Find("DadWalk3").GetComponent<CharacterController>(), 
		                        GetComponent<CharacterController>());

		Physics.IgnoreCollision(GameObject.Find("BoyWalk3").GetComponent<CharacterController>(), 
		                        GetComponent<CharacterController>());

	}
	
	public void Update () {

		if(selectedPlayer)
		{
			Vector3 movement = new Vector3(CnControls.CnInputManager.GetAxis("Horizontal"),0f,CnControls.CnInputManager.GetAxis("Vertical"));
			Vector3 moveDirection = Vector3.zero;
			// Forward is taken before this frame's turn, so movement follows last frame's heading.
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			if(movement != moveDirection)
			{

				
				if(joystick.transform.position.x>joybase.transform.position.x){
					// Example: a knob 100 units right of the base gives temp 2, a 2 degree turn.
					// Slerp clamps t to 1 once deltaTime exceeds 0.01 s, so the full step applies
					// each frame.
					float temp =(joystick.transform.position.x-joybase.transform.position.x)/50;
					targetDir = Quaternion.Euler(new Vector3(0,1*temp,0));
					_lookRotations = transform.rotation*targetDir;
					transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotations, Time.deltaTime*100);}
				
				if(joystick.transform.position.x<joybase.transform.position.x){
					float temp =(joybase.transform.position.x-joystick.transform.position.x)/50;
					targetDir = Quaternion.Euler(new Vector3(0,-1*temp,0));
					_lookRotations = transform.rotation*targetDir;
					transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotations, Time.deltaTime*100);}
				
				Vector2 v1 = new Vector2( joybase.transform.position.x, joybase.transform.position.y);
				Vector2 v2 = new Vector2(joystick.transform.position.x, joystick.transform.position.y);
				float temp2 = Vector2.Distance(v1, v2);
				// Example: a knob 50 units from the base gives 1, a forward speed of 10 units per
				// second.
				temp2 = temp2/50;
				
				_characterController.Move(forward*Time.deltaTime*10*temp2);
					transform.GetComponent<Animation>().CrossFade("Run");
			}
				else
					transform.GetComponent<Animation>().CrossFade("Idle");

		}
	}
	
	/// <summary>
	/// Moving the base onto the knob zeroes the offset, which stops both turning and forward speed.
	/// </summary>
	public void resetJoystck()
	{
		joybase.transform.position = joystick.transform.position;
	}
}
