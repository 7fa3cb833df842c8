/*
 * Sets the playback of the forward animation from the player's input strength. OnEnable binds the
 * four move directions to the left stick and to WASD and arrow keys, caches components, and reads
 * the PlayerPrefs key "gamepad": 0 selects gamePad, anything else selects mouse. Update works only
 * for the selected player when not deactivated, on a ladder or pushing; it derives MovementSpeed
 * from raw stick axes, the bound actions, or an on-screen joystick, then blends the animation in
 * or out.
 */
using UnityEngine;
using InControl;

[RequireComponent(typeof(CharacterController))]
public class eggAnimate: MonoBehaviour
{
    public Animation anim;
    private Transform _mainCameraTransform;
    private Transform _transform;
    private CharacterController _characterController;
	
	public GameObject joybase;
	public GameObject joystick;
	
	private GameObject dadVar;
	
	public bool selectedPlayer;
	public bool piggy;
	public bool carry;
	public bool bowed;
	public bool ladder;
	public bool pushing;
	public bool deactivated;
	
	public GameObject ladderbox;
	private Quaternion targetDir;
	private Quaternion _lookRotations;
	public float MovementSpeed = 10f;
	public string animationName = "forward";
    /// <summary>
    /// piggyspeed is never changed in this class, so it scales all three speed formulas by 1.
    /// </summary>
    private float piggyspeed = 1f;

    public bool gamePad;
    public bool mouse;

    MyCharacterActions characterActions;

    void OnEnable() {
        characterActions = new MyCharacterActions();

        characterActions.Left.AddDefaultBinding(InputControlType.LeftStickLeft);
        characterActions.Left.AddDefaultBinding(Key.A);
        characterActions.Left.AddDefaultBinding(Key.LeftArrow);

        characterActions.Right.AddDefaultBinding(InputControlType.LeftStickRight);
        characterActions.Right.AddDefaultBinding(Key.D);
        characterActions.Right.AddDefaultBinding(Key.RightArrow);

        characterActions.Forwards.AddDefaultBinding(InputControlType.LeftStickUp);
        characterActions.Forwards.AddDefaultBinding(Key.W);
        characterActions.Forwards.AddDefaultBinding(Key.UpArrow);

        characterActions.Backwards.AddDefaultBinding(InputControlType.LeftStickDown);
        characterActions.Backwards.AddDefaultBinding(Key.S);
        characterActions.Backwards.AddDefaultBinding(Key.DownArrow);

        _mainCameraTransform = Camera.main.GetComponent<Transform>();
	    _characterController = GetComponent<CharacterController>();
	    _transform = GetComponent<Transform>();
		dadVar = GameObject.Find("DadWalk3");
		gamePad = true;
        // This if/else always leaves exactly one of gamePad and mouse true, so the on-screen
        // joystick branch in Update runs only if both are cleared later.
        if (PlayerPrefs.GetInt("gamepad", 0) == 0) {
            gamePad = true;
            mouse = false;
        }
        else {
            gamePad = false;
            mouse = true;
        }
	    
    }

    public void Update()
    {

	if(!deactivated) {
	if(!ladder) {
	if(!pushing) {
		if(selectedPlayer) {
			animationName = "forward";
        if(gamePad) {
            // Example: stick axes 0.6 and -0.8 give 1.4, doubled to 2.8.
            MovementSpeed = Mathf.Abs(Input.GetAxis("Left Stick X Axis"))+Mathf.Abs(Input.GetAxis("Left Stick Y Axis"));
            MovementSpeed = MovementSpeed*2f*piggyspeed;
            }else if(mouse) {
            // Speed sums the absolute X and Y values, so opposite directions do not cancel;
            // e.g. 0.5 and -0.5 give 1.
            MovementSpeed = Mathf.Abs(characterActions.Move.X) + Mathf.Abs(characterActions.Move.Y);
            MovementSpeed = MovementSpeed*2f*piggyspeed;
            }else{
            // The joystick knob's distance from its base is scaled by screen width; e.g. 100
            // pixels on a 1300-wide screen gives 100/1300*26 = 2, doubled to 4.
            MovementSpeed = (Vector3.Distance(joybase.transform.position, joystick.transform.position)/Screen.width)*26f;
			MovementSpeed = MovementSpeed*2f*piggyspeed;
            }
       
			
			// At 0.01 or below the animation weight fades to 0 over 0.2 seconds rather than
			// stopping at once.
			if(MovementSpeed <= 0.01) {
			anim.Blend(animationName, 0f, 0.2f);
			}else{
			anim.Blend(animationName, 1.0f, 0.2f);
			AnimationState anim1 = anim[animationName];
			// Halving undoes the earlier doubling, so a stick input of 1.4 plays the animation at
			// speed 1.4.
			anim1.speed =(float)( MovementSpeed / 2f);
			}
			}
		}}}

    }
}
