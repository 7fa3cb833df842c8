/*
 * Drives a horse character that either roams and follows the object found as "DadWalk3" on its
 * own, or, while reigned is true, is steered by the player through InControl actions, mouse-style
 * actions or an on-screen CnControls joystick. Awake records the start point and starts two
 * repeating timers: NewHeadingRoutine picks wander or follow targets, and checkForObstacle
 * raycasts ahead to set a detour target. Each frame, Update reads the shared flags and
 * targetPosition, turns the horse toward the target and moves it with
 * CharacterController.SimpleMove, switching between the Walk, Run, WalkBack and Idle clips.
 * OnTriggerEnter and the delayed Invoke callbacks (cancelObstacle, dadUnreachable, stayForAwhile)
 * flip those flags back and forth.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using InControl;
using CnControls;

[RequireComponent(typeof(CharacterController))]
public class pethorse : MonoBehaviour
{

	/// <summary>
	/// Start reassigns this from the component, so Awake's loop runs on whatever the field held
	/// before Start.
	/// </summary>
	public Animation anim; 

	/// <summary>
	/// When true, Update skips the autonomous behaviour and steers from player input; it also gates
	/// NewHeadingRoutine and the footstep sounds.
	/// </summary>
	public bool reigned = false;

	public float speed = 5.0f;

	public float directionChangeInterval = 5.0f;

	public bool followDrone = false;

	public bool followObj= false;

	private bool dead = false;

    /// <summary>
    /// Speed factor for SimpleMove: NewHeadingRoutine sets it to 1 for wandering and 2 for
    /// following, and NewHeadingRoutine2 also sets it to 2.
    /// </summary>
    float runSpeed = 1f;

	/// <summary>
	/// Set by OnTriggerEnter and checkForObstacle and cleared later by cancelObstacle; while true,
	/// Update's follow branch stops copying the followed object's position into targetPosition, so
	/// the detour point survives.
	/// </summary>
	public bool hasObstacle = false;

	/// <summary>
	/// Half-width of the square wander area, used around the followed object in NewHeadingRoutine
	/// and around the start point in Update.
	/// </summary>
	public float maxDistance = 30.0f;

public string animationName = "Walk";

/// <summary>
/// Base for the clip playback speeds set in Start and Awake.
/// </summary>
public float movementSpeed = 0.5f;

	private float runMovementSpeed = 10f;

	/// <summary>
	/// While true, Update's autonomous branch is skipped entirely and NewHeadingRoutine does
	/// nothing; stayForAwhile clears it.
	/// </summary>
	public bool stay = false;

	/// <summary>
	/// Checked when the horse reaches the followed object: if set, the horse idles for 8 seconds
	/// through stayForAwhile before moving again.
	/// </summary>
	public bool stayAwhile = false;

	/// <summary>
	/// Set once the horse drops to a walk near the followed object; later runs then use the 2x
	/// speed instead of 3.5x.
	/// </summary>
	private bool caughtuptoDad = false;

	/// <summary>
	/// Chooses between following the object found as "DadWalk3" and wandering; it is cleared on
	/// arrival or by dadUnreachable.
	/// </summary>
	public bool followDAd = true;

	/// <summary>
	/// Multiplies Time.deltaTime as the Slerp factor when turning toward targetPosition: 1 while
	/// wandering and 3 while following.
	/// </summary>
	private float turnSpeed = 0.1f;

	/// <summary>
	/// Arrival radius for following; Update's run, keep-running, resume and drift thresholds are
	/// this plus 4, 1, 2 and 10.
	/// </summary>
	public float DetectionRange = 1f;

	private bool wasWalkingback = false;

	/// <summary>
	/// Set to the followed object's transform while following; its Euler angles feed the heading
	/// check in the running branch.
	/// </summary>
	public Transform target;

public bool move = true;

/// <summary>
/// Set in Start to 1136 divided by the longer screen side, e.g. 1136/1920 ≈ 0.59 on a 1920x1080
/// screen, and scales the joystick-driven speeds.
/// </summary>
float screenMultiplier = 1f;

public float startingx;

/// <summary>
/// Holds the starting z coordinate, not y; together with startingx it is the centre of the wander
/// square used in Update.
/// </summary>
public float startingy;

/// <summary>
/// Used both as the stick magnitude for steering and as a smoothed throttle value in the reigned
/// movement code.
/// </summary>
private float turny;

/// <summary>
/// Smoothed, signed gamepad throttle: a negative value means backing up, and the value also picks
/// the clip.
/// </summary>
private float horseSpeed;

CharacterController controller;

 public float headingx;

 public float headingy;

 Vector3 targetPosition;

/// <summary>
/// Always zero here, so adding it to the follow target changes nothing.
/// </summary>
Vector3 addOneVector;

/// <summary>
/// Set to the object named "DadWalk3", not "BoyWalk3"; every follow, wander and flee target is
/// measured from it.
/// </summary>
GameObject boyObject;

public bool running = false;

RaycastHit objectHit;

          public GameObject joybase;
        
    
        public GameObject joystick;

	private GameObject dadVar;

	private CharacterController _characterController;

	private Quaternion targetDir;

	private Quaternion _lookRotations;

	private Transform _mainCameraTransform;

	private Transform _transform;

	public bool gamePad;

	public bool mouse;

	public GameObject sfxObj;

	/// <summary>
	/// True while the ridden horse plays Run; horsefootStepSFx then picks sfxbtn3 over sfxbtn2.
	/// </summary>
	private bool runBool;

	private Rigidbody _rigidbody;

	

	void Start ()
	{


		// Builds the input actions used by the reigned branch of Update; each direction is bound
		// to the left stick, to WASD and to the arrow keys.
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

	// Overridden just below by the saved "gamepad" preference.
	gamePad = true;

		dadVar = GameObject.Find("DadWalk3");


		sfxObj = GameObject.Find("sfxObj");

// A stored 0, or no key at all, selects gamePad, and any other value selects mouse; Start
// therefore always leaves exactly one of the two true, while the CnControls joystick branches in
// Update need both to be false.
if(PlayerPrefs.GetInt("gamepad",0) == 0) {

gamePad = true;
mouse = false;
						
						}
						else {

						gamePad = false;
						mouse = true;
						
						}

		_mainCameraTransform = Camera.main.GetComponent<Transform>();
		_characterController = GetComponent<CharacterController>();
		
		_transform = GetComponent<Transform>();


															dadVar = GameObject.Find("DadWalk3");

		// Stops the horse's CharacterController and BoxCollider from colliding with the two walker
		// characters' colliders.
		Physics.IgnoreCollision(GameObject.Find("DadWalk3").GetComponent<CharacterController>(), GetComponent<CharacterController>());
Physics.IgnoreCollision(GameObject.Find("BoyWalk3").GetComponent<CharacterController>(), GetComponent<CharacterController>());
	Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
													
												
												boyObject = GameObject.Find("DadWalk3");

sfxObj = GameObject.Find("sfxObj");

runMovementSpeed = movementSpeed * 4f;
addOneVector = new Vector3(0f, 0f, 0f);


				 anim = GetComponent<Animation>();

        // Sets clip playback speeds from movementSpeed: with the default 0.5, Walk plays at 0.25,
        // Run at about 0.38 and WalkBack at -0.25, and the negative speed plays that clip in
        // reverse.
        foreach (AnimationState state in anim)
        {
            if (state.name == "Walk")
            {
                state.speed = movementSpeed / 2;
            }
            if (state.name == "Run")
            {
                state.speed = movementSpeed / 1.3f;
            }
            if (state.name == "WalkBack")
            {
                state.speed = -1f * movementSpeed / 2;
            }
           

        }


        float h1 = Screen.height;
        float w1 = Screen.width;


        // The longer screen side is compared with 1136 pixels, so portrait and landscape give the
        // same value and larger screens give a smaller multiplier.
        if (h1 > w1)
        {
            screenMultiplier = 1136 / h1;
        }
        else
        {
            screenMultiplier = 1136 / w1;


        }


	

// Gives the horse the "pethorse" tag only if it has none, so a tag set in the editor is kept.
if(gameObject.CompareTag("Untagged"))
                {
                    gameObject.tag= "pethorse";
                }
	





	}

		void Awake ()
	{
		

						// Recorded in Awake, before anything moves, as the centre of the wander
						// square.
						startingx = this.transform.position.x;

	startingy = this.transform.position.z;

controller = GetComponent<CharacterController>();

 
        // Applies the same Walk and Run speeds as Start, but earlier; WalkBack is set only in
        // Start.
        foreach (AnimationState state in anim)
        {
            if (state.name == "Walk")
            {
                state.speed = movementSpeed / 2;
            }
            if (state.name == "Run")
            {
                state.speed = movementSpeed / 1.3f;
            }
         

        }


 // Both timers start in Awake with a zero delay and run while the script is still disabled, so
 // boyObject and _transform are set here too.
 boyObject = GameObject.Find("DadWalk3");
 _transform = GetComponent<Transform>();
 // The heading changes every directionChangeInterval seconds (5 by default) and the forward
 // raycast runs every 0.4 s; both start immediately.
 InvokeRepeating("NewHeadingRoutine",0f,directionChangeInterval);
InvokeRepeating("checkForObstacle", 0f, 0.4f);

	}


/// <summary>
/// Called by the repeating timer. When the horse is free to act and move is true, it either picks a
/// random wander point within maxDistance of the followed object on x and z, keeping the horse's
/// own height, or aims straight at the followed object with faster turning and double speed. Update
/// reads targetPosition, turnSpeed and runSpeed each frame; in follow mode it also overwrites the
/// target every frame unless an obstacle is being avoided.
/// </summary>
public void NewHeadingRoutine()
{

	if(!stay && !reigned) {

		if(move == true)

			
		{

			if(!followDAd) {

                anim.Play("Walk");

                // For example, with the followed object at x 10, z -4 and maxDistance 30, headingx
                // falls in [-20, 40] and headingy in [-34, 26].
                float maxRangeX = boyObject.transform.position.x-maxDistance;
                float maxRangeX2 = boyObject.transform.position.x+maxDistance;
                headingx = UnityEngine.Random.Range(maxRangeX,maxRangeX2);

                float maxRangeZ = boyObject.transform.position.z-maxDistance;
                float maxRangeZ2 = boyObject.transform.position.z+maxDistance;
                headingy = UnityEngine.Random.Range(maxRangeZ,maxRangeZ2);

			targetPosition = new Vector3(headingx, _transform.position.y, headingy);

			turnSpeed = 1f;
			runSpeed = 1f;

			}

		else {

						targetPosition = boyObject.transform.position;
						turnSpeed = 3f;
						runSpeed = 2f;


		}
	
		}


}
}





/// <summary>
/// Stops the heading timer and, when the horse is not following, sets a target 20 units from the
/// horse on each axis, away from the followed object: a horse at (0,0) with the object at (-5,3) on
/// x and z gets the target (20,-20). This point replaces the target assigned just before it. The
/// timer resumes after 6 seconds, so the flee target holds until then unless Update or an obstacle
/// changes it.
/// </summary>
public void NewHeadingRoutine2()
{

	if(!dead) {


	CancelInvoke("NewHeadingRoutine");

    transform.GetComponent<Animation>().Play("Walk");

	if(!followDAd) {

							targetPosition = boyObject.transform.position;
						turnSpeed = 3f;
						runSpeed = 2f;

	if (boyObject.transform.position.x < transform.position.x) {

headingx = this.transform.position.x + 20f;

}
else {

headingx = this.transform.position.x - 20f;

}


if (boyObject.transform.position.z < transform.position.z) {

headingy = this.transform.position.z + 20f;

}
else {

headingy = this.transform.position.z - 20f;

}


				targetPosition = new Vector3(headingx, transform.position.y, headingy);



                anim = GetComponent<Animation>();


	}		
                   
  
        
   InvokeRepeating("NewHeadingRoutine",6f,directionChangeInterval);
    	
		
}

}

/// <summary>
/// Switches the horse into follow mode at walking pace and arms dadUnreachable to give up after 30
/// seconds; reaching the followed object in Update cancels that timer.
/// </summary>
void followDadFunc() {

	

							move = true;
							running = false;
							followDAd = true;

								transform.GetComponent<Animation>().CrossFade("Walk", 0.15f);

									Invoke("dadUnreachable", 30f);
}



	MyCharacterActions characterActions;

                 /// <summary>
                 /// Runs the autonomous follow or wander logic when the horse is not dead, staying
                 /// or reigned, and the player-driven movement when reigned is true. In follow
                 /// mode, distance picks the state: with DetectionRange 1, running starts above 5
                 /// units and continues down to 2, walking covers the rest above 1, and at 1 or
                 /// less the horse arrives, stops following and may idle. Wandering walks toward
                 /// targetPosition and picks a new point near the start once within 2 units.
                 /// </summary>
                 void Update()
{





if (!dead && !stay && !reigned) {

	if(followDAd) {



	


		target = boyObject.transform; 

if(!hasObstacle) {

	targetPosition = boyObject.transform.position;

	targetPosition = targetPosition+addOneVector;

}

// This straight-line distance drives every threshold below.
float dist= Vector3.Distance (boyObject.transform.position, transform.position);

// This is the angle between the two world positions taken as vectors from the world origin, not
// the angle between the horse's heading and the target.
float dist2= Vector3.Angle (boyObject.transform.position, transform.position);

// Entering the run: with speed 5 and runSpeed 2, as NewHeadingRoutine sets for following,
// SimpleMove gets 5*2.5*2 = 25 units per second, or 15 when dist2 exceeds 80.
if (dist > (DetectionRange+4f) && move && !running) {
						running = true;
						caughtuptoDad = false;
						anim.CrossFade("Run");


			Vector3 forward = _transform.TransformDirection(Vector3.forward);

            if(dist2 > 80f) {
				controller.SimpleMove (forward * speed* 1.5f*runSpeed);

            } 
			else {
				controller.SimpleMove (forward * speed* 2.5f*runSpeed);
			}


				if(dist2 > 0f) {

		Vector3 direction = (targetPosition - _transform.position).normalized;
	Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

		Quaternion lookRotationNew = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
		// Each frame the Slerp covers deltaTime*turnSpeed of the remaining angle, e.g. 3/60 = 5%
		// per frame at 60 fps while following.
		_transform.rotation = Quaternion.Slerp(_transform.rotation, lookRotation, Time.deltaTime * turnSpeed);
				}

}
else if (dist > (DetectionRange +1f) && move && running) {

						Vector3 forward = _transform.TransformDirection(Vector3.forward);

						// This is the angle between the two Euler-angle triples taken as vectors.
						// Above 90 the run slows to 1x; otherwise it is 3.5x until the horse has
						// once caught up, then 2x.
						float dist3 = Vector3.Angle(_transform.eulerAngles,target.eulerAngles);


						anim.CrossFade("Run");

						if(dist3>90f) {

		controller.SimpleMove (forward * speed* 1f*runSpeed);

						}
						else if(caughtuptoDad) {
							controller.SimpleMove (forward * speed* 2f*runSpeed);

						}
						else {
								controller.SimpleMove (forward * speed* 3.5f*runSpeed);

						}

							if(dist2 > 0f) {

		Vector3 direction = (targetPosition - _transform.position).normalized;
	Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

		Quaternion lookRotationNew = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
		_transform.rotation = Quaternion.Slerp(_transform.rotation, lookRotation, Time.deltaTime * turnSpeed);
				}


	} 

else if (dist > DetectionRange && move) {
	
	// After the horse slows to a walk near the target, later runs use the lower 2x speed until
	// running starts again above DetectionRange+4.
	caughtuptoDad = true;

	Vector3 forward = _transform.TransformDirection(Vector3.forward);
	 controller.SimpleMove (forward * speed*runSpeed);

	anim.CrossFade("Walk");

if(dist2 > 0f) {
		Vector3 direction = (targetPosition - _transform.position).normalized;
	Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

		Quaternion lookRotationNew = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
		_transform.rotation = Quaternion.Slerp(_transform.rotation, lookRotation, Time.deltaTime * turnSpeed);
}
	


				
}
else if (dist > (DetectionRange + 2f) && !move) {
				// Reached once move is false and the followed object is more than DetectionRange+2
				// away; the motion itself starts on later frames through the branches above.
				move = true;
				anim.CrossFade("Walk", 0.15f);

       

				if (running) {
						running = false;

               

				}
              
				
		}
else if (move) {
						

						// Arrival at DetectionRange or closer: following ends, the "dogDadImg" UI
						// image is hidden, the rigidbody sleeps now and again 0.3 s later through
						// dogAvoidRot, and the pending give-up timer is cancelled.
						anim.CrossFade("Walk");
						followDAd = false;
						running = false;

GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;

                        GetComponent<Rigidbody>().Sleep();


            Invoke("dogAvoidRot",0.3f);
						CancelInvoke("dadUnreachable");

// Setting stay blocks this whole branch, so Idle holds for the 8 seconds until stayForAwhile
// clears it.
if(stayAwhile) {

			stay = true;

							anim.CrossFade("Idle");

							Invoke("stayForAwhile",8f);
						
		}

						
					

				}
	}
						else {

						float dist = Vector3.Distance (boyObject.transform.position, _transform.position);
float dist2 = Vector3.Angle (boyObject.transform.position, _transform.position);


						// With move false the horse only idles here; nothing in this branch sets
						// move back to true.
						if(!move)
						{

									anim.CrossFade("Idle",0.15f);


						}


					else if (dist > (DetectionRange + 10f) && !followDAd && !running)
				{

		

   						// The horse has drifted beyond DetectionRange+10 (11 by default): it
   						// switches to following, gives up after 15 s if the object is not reached,
   						// and runs this frame at 2.5x speed; from the next frame the follow branch
   						// takes over.
   						followDAd = true;

Invoke("dadUnreachable",15f);

						anim.CrossFade("Run");     


			Vector3 forward = transform.TransformDirection(Vector3.forward);

            
				controller.SimpleMove (forward * speed * 2.5f*runSpeed);





								if(dist2 > 0f && move) {
		Vector3 direction = (targetPosition - _transform.position).normalized;
	Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

		Quaternion lookRotationNew = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
		_transform.rotation = Quaternion.Slerp(_transform.rotation, lookRotation, Time.deltaTime * turnSpeed);
						}

				}



				else {

	Vector3 forward = _transform.TransformDirection(Vector3.forward);

            
				// Wandering moves forward at speed*runSpeed while turning gradually, so the path
				// to targetPosition curves rather than running straight.
				controller.SimpleMove (forward * speed*runSpeed);

					if(dist2 > 0f && move ) {
		Vector3 direction = (targetPosition - _transform.position).normalized;
	Quaternion lookRotation = Quaternion.LookRotation(direction, Vector3.up);

		Quaternion lookRotationNew = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
		_transform.rotation = Quaternion.Slerp(_transform.rotation, lookRotation, Time.deltaTime * turnSpeed);
						}

float distToTarget = Vector3.Distance(targetPosition , _transform.position);

			// Within 2 units of the wander point, a new point is picked in the square of
			// half-width maxDistance around the start, e.g. a start at (0,0) gives x and z each in
			// [-30, 30].
			if (distToTarget < 2f && move) {
                  
                    float maxRangeX = startingx-maxDistance;
                    float maxRangeX2 = startingx+maxDistance;
                    headingx = UnityEngine.Random.Range(maxRangeX,maxRangeX2);

                    float maxRangeZ = startingy-maxDistance;
                    float maxRangeZ2 = startingy+maxDistance;
                    headingy = UnityEngine.Random.Range(maxRangeZ,maxRangeZ2);
			
	targetPosition = new Vector3(headingx, _transform.position.y, headingy);
    
                }
			  }}
						}
						

if (reigned) {

	// Publishes the ridden horse's x and z to all shaders as _obsx and _obsy every frame.
	Shader.SetGlobalFloat("_obsx",transform.position.x);
	Shader.SetGlobalFloat("_obsy",transform.position.z);


	    Vector3 moveVector; 
		Vector3 zeroVector = Vector3.zero;
    if(gamePad) {
    var dpad = characterActions.MoveX;
    var dpad2 = characterActions.MoveY;
if(((float)dpad<0.2f && (float)dpad>-0.2f) && ((float)dpad2<-0.03f) || ((float)dpad<0.2f && (float)dpad>-0.2f) && ((float)dpad2>0.03f)) {


                    moveVector = new Vector3 (0f, 0f, (float)characterActions.MoveY);

                }
                else {

moveVector = new Vector3 ((float)characterActions.MoveX, 0f, (float)characterActions.MoveY);

                }



    }
       
        else if(mouse) {

                    moveVector = new Vector3 (characterActions.Move.X, 0f, characterActions.Move.Y);
        }
        else {
            moveVector = new Vector3 (CnInputManager.GetAxis("Horizontal"), 0f, CnInputManager.GetAxis("Vertical"));
            zeroVector = Vector3.zero;
        }


    var forward = _transform.TransformDirection(Vector3.forward);
 


        // Turning, and the joystick clip choice, happen only while there is input; the throttle
        // code further down runs every frame either way.
        if (moveVector != zeroVector)
        {

            if(gamePad) {

                    var vect = new Vector2 (characterActions.Move.X, characterActions.Move.Y); 

       var vect2 = new Vector2 (characterActions.Move.X, characterActions.Move.Y); 
    var vect3 = characterActions.Move.X*10;

    // The stick magnitude is clamped to 0..1; turning below needs it to be above zero.
    turny = Mathf.Clamp01 (new Vector2 (characterActions.Move.Y, characterActions.Move.X).magnitude);
     var absMoveY = Mathf.Abs (characterActions.Move.Y);

    // While backing up (Move.Y < 0) the turn direction is mirrored: pushing left yaws by +50*|X|
    // degrees instead of -50*|X|.
    if (0f > characterActions.Move.Y) {

if(turny > 0f) {

if(characterActions.Move.X < -0.1f) {
        var mult = Mathf.Abs(characterActions.Move.X) *1f;
         targetDir = Quaternion.Euler (new Vector3 (0f, 50*mult, 0f));
            _lookRotations = _transform.rotation * targetDir;
// The Slerp aims at a rotation offset from the current one, so each frame turns a fraction of that
// offset: with X = 1 at 60 fps that is about 50*3/60 = 2.5 degrees per frame, roughly 150 degrees
// per second.
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*3f);

    }
   
   if (characterActions.Move.X > 0.1f) {
                var mult = Mathf.Abs(characterActions.Move.X) *-1f;

   targetDir =Quaternion.Euler (new Vector3 (0f, 50*mult, 0f));
            _lookRotations = _transform.rotation * targetDir;
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*3f);
    }

}

            }
    
else if(turny > 0f) {

if(characterActions.Move.X < -0.1f) {
        var mult = Mathf.Abs(characterActions.Move.X) *-1f;
            targetDir = Quaternion.Euler (new Vector3 (0f, 50*mult, 0f));
            _lookRotations = _transform.rotation * targetDir;
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*3f);

    
        
    }
   
   if (characterActions.Move.X > 0.1f) {
                var mult = Mathf.Abs(characterActions.Move.X) *1f;
        

            targetDir = Quaternion.Euler (new Vector3 (0f, 50*mult, 0f));
            _lookRotations = _transform.rotation * targetDir;
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*3f);
    }


            }

                
        }
        
        




            else  if(mouse){

                if (0f < characterActions.Move.X) {
					// Mouse mode turns at a fixed 200 degrees per second in the direction of
					// Move.X, whatever its size.
					_transform.RotateAround(_transform.position, _transform.up, 200*Time.deltaTime);

            }
                else if (0f > characterActions.Move.X) {
                    _transform.RotateAround(_transform.position, _transform.up, -200*Time.deltaTime);
}

            }
        

else {

Vector2 posA = new Vector2(joybase.transform.position.x, joybase.transform.position.y);
              Vector2 posB = new Vector2 (joystick.transform.position.x, joystick.transform.position.y);
              // The stick's offset from the joystick base in screen units, divided by 40; it sets
              // both the turn damping and the speed.
              float distveritcal = Vector2.Distance (posA, posB)/40f;
              // Larger stick offsets turn more slowly: a 100-unit offset with screenMultiplier 1
              // gives distveritcal 2.5 and speedMultY 1.8 - 2.5*33.33/50 ≈ 0.13.
              float speedMultY = 1.8f-(distveritcal*33.33f*screenMultiplier)/50f;

               

                        if (joystick.transform.position.x > joybase.transform.position.x) {

		float multSpeedTurn = (joystick.transform.position.x-joybase.transform.position.x)/50f;

				 targetDir =Quaternion.Euler (new Vector3 (0f, 5*multSpeedTurn*speedMultY, 0f));
            _lookRotations = _transform.rotation * targetDir;
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*300f);
								
							
                    }
					
                    if (joystick.transform.position.x < joybase.transform.position.x) {

							float multSpeedTurn = (joybase.transform.position.x-joystick.transform.position.x)/50f;
   targetDir = Quaternion.Euler (new Vector3 (0f, -5*multSpeedTurn* speedMultY, 0f));
            _lookRotations = _transform.rotation * targetDir;
_transform.rotation = Quaternion.Slerp(_transform.rotation, _lookRotations, Time.deltaTime*300f);
                    }

// Pulling the stick more than 15 screen units below the base backs the horse up; any other
// position moves it forward.
if (joybase.transform.position.y > joystick.transform.position.y+15f) {

    controller.SimpleMove (forward * -5f * screenMultiplier*distveritcal);

						anim.CrossFade("WalkBack");

						animationName = "WalkBack";

	

				}
                else {

     controller.SimpleMove (forward * 10f * screenMultiplier*distveritcal);
               

           
                // An offset under 0.75*40 = 30 screen units walks and a larger one runs; the clip
                // then plays at distveritcal/2.
                if(distveritcal < 0.75f) {

                    anim.CrossFade("Walk");
						animationName = "Walk";

						runBool = false;

					
                } else {

                    anim.CrossFade("Run");
						animationName = "Run";

						runBool = true;
                    
                }

					 AnimationState state = anim[animationName];
					 state.speed = distveritcal/2f;

                }
           
                }




        
        
        }
        else {

			anim.CrossFade("Idle");

							// With no input, the rigidbody rotation eases toward the current yaw
							// with zero pitch and roll, levelling the horse.
							targetDir = Quaternion.Euler (new Vector3 (0f, _transform.eulerAngles.y, 0f));
            GetComponent<Rigidbody>().rotation = Quaternion.Slerp(GetComponent<Rigidbody>().rotation, targetDir, Time.deltaTime*0.8f);
       
        
        }




        if(gamePad) {
             if (0f > characterActions.Move.Y) {
				// Backing: horseSpeed eases toward -turny, and SimpleMove uses half the forward
				// factor, 5 instead of 10.
				turny = Mathf.Lerp(turny, characterActions.Move.Y, 0.03f);
				turny = Mathf.Abs(turny) ;
									horseSpeed = Mathf.Lerp(horseSpeed, -turny, 0.03f);

            controller.SimpleMove (forward * 5f*horseSpeed);

            // Recording the direction once horseSpeed turns negative means releasing the stick
            // keeps easing in reverse instead of switching to the forward decay.
            if (0f > horseSpeed) {
                wasWalkingback = true;
            }
        }
        else if (0f < characterActions.Move.Y) {

		 // horseSpeed moves 3% of the way to its goal each frame: holding full forward from rest,
		 // it reaches 0.5 after about 23 frames and the Run threshold of 0.65 after about 35.
		 turny = Mathf.Lerp(turny, characterActions.Move.Y, 0.03f);
				turny = Mathf.Abs(turny) ;

									horseSpeed = Mathf.Lerp(horseSpeed, turny, 0.03f);
            controller.SimpleMove (forward * 10f*horseSpeed);

            if (0f < horseSpeed) {
                wasWalkingback = false;
            }
        }
        else if (wasWalkingback) {
            // With the stick released after backing, turny decays faster (13% per frame) and
            // horseSpeed follows it up toward zero.
            turny = Mathf.Lerp(turny, characterActions.Move.Y, 0.13f);
				turny = Mathf.Abs(turny) ;

									horseSpeed = Mathf.Lerp(horseSpeed, -turny, 0.03f);
            controller.SimpleMove (forward * 5f*horseSpeed);
        }
        else {
// Released after moving forward: turny and horseSpeed both decay by 3% per frame, so the horse
// coasts to a stop.
turny = Mathf.Lerp(turny, characterActions.Move.Y, 0.03f);

				turny = Mathf.Abs(turny) ;         
								horseSpeed = Mathf.Lerp(horseSpeed, turny, 0.03f);
            controller.SimpleMove (forward * 10f*horseSpeed);
        }


        }
        else if(mouse){

 if (0f > characterActions.Move.Y) {
				turny = Mathf.Lerp(turny, 1f, 0.13f);
            // Mouse mode folds Time.deltaTime into the speed, and turny eases toward 1 rather than
            // toward the size of the input.
            controller.SimpleMove (forward *  -200f*turny*Time.deltaTime);
            wasWalkingback = true;
        }
        else if (0f < characterActions.Move.Y) {
turny = Mathf.Lerp(turny, 1f, 0.13f);
            controller.SimpleMove (forward * 400f* turny*Time.deltaTime);
            wasWalkingback = false;
        }
        else if (wasWalkingback) {
			 turny = Mathf.Lerp(turny, 0f, 0.13f);
				turny = Mathf.Abs(turny) ;
                controller.SimpleMove (forward * -5f*turny);
        }
        else {
                     turny = Mathf.Lerp(turny, 0, 0.03f);
				turny = Mathf.Abs(turny) ;
            controller.SimpleMove (forward * 10f * turny);
        }


        }else {
 

					Vector2 posA = new Vector2(joybase.transform.position.x, joybase.transform.position.y);
              Vector2 posB = new Vector2 (joystick.transform.position.x, joystick.transform.position.y);

// The offset is divided by 50 here rather than by 40 as in the turning code, and turny eases 3%
// per frame toward it.
float distveritcal = Vector2.Distance (posA, posB)/50f;


turny = Mathf.Lerp(turny, distveritcal, 0.03f);
				turny = Mathf.Abs(turny) ;
            controller.SimpleMove (forward * 10f * turny);



        }


        if (!gamePad) {
            // Clip choice by horseSpeed applies to the gamepad only; horseSpeed is not updated otherwise.
        }
        else if (wasWalkingback) {
            // A negative horseSpeed gives WalkBack a negative playback speed, e.g. -0.5 plays it
            // at -1.
            anim.CrossFade("WalkBack");
			animationName = "WalkBack";

			 AnimationState state = anim[animationName];
					 state.speed = horseSpeed*2f;

					 runBool = false;
        }


		else if(horseSpeed < 0.65f) {

            anim.CrossFade("Walk");
			animationName = "Walk";

			 AnimationState state = anim[animationName];
					 state.speed = horseSpeed*3.8f;

					 runBool = false;

        }
        else {
            anim.CrossFade("Run");
			animationName = "Run";

			 AnimationState state = anim[animationName];
					 state.speed = horseSpeed*1.5f;

					 runBool = true;
        }

        // A near-zero throttle on either side switches to Idle and resets turny; exactly zero
        // matches neither test and keeps the clip chosen above.
        if(horseSpeed < 0.03f && horseSpeed > 0f) {

            anim.CrossFade("Idle");
            turny = 0f;
            AnimationState state = anim["Idle"];
					 state.speed = 1f;
        }
        if(horseSpeed > -0.03f && horseSpeed < 0f) {

            anim.CrossFade("Idle");
            turny = 0f;
            AnimationState state = anim["Idle"];
					 state.speed = 1f;
        }

	
	}







}

	/// <summary>
	/// Calls NewHeadingRoutine, waits directionChangeInterval seconds and repeats until stopped;
	/// Awake drives the same routine through InvokeRepeating instead.
	/// </summary>
	IEnumerator NewHeading()
	{
		while (true) {
			NewHeadingRoutine();

          
			yield return new WaitForSeconds (directionChangeInterval);
		}
	}

    /// <summary>
    /// Puts the rigidbody to sleep again; Update schedules this 0.3 s after the immediate Sleep it
    /// calls on arrival.
    /// </summary>
    void dogAvoidRot() {

GetComponent<Rigidbody>().Sleep();

    }





    /// <summary>
    /// Starts a short detour when the trigger touches an "obstruction". Cancelling the pending
    /// cancelObstacle first lets each new contact restart the timer rather than letting it end
    /// early.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
	
        if (col.transform.tag == "obstruction")
        {
            CancelInvoke("cancelObstacle");


	float avoidTime = 0.5f;

	if(followDAd) {



		float w = col.GetComponent<Collider>().bounds.size.x;                         // Object Width
		float d = col.GetComponent<Collider>().bounds.size.z;                         // Object Depth

		float area = d*w;

		// While following, a small footprint (width*depth under 2, e.g. 1 x 1.5) shortens the
		// detour to 0.1 s; otherwise it lasts 0.5 s.
		if(area < 2f) {

			avoidTime = 0.1f;

		}

	}

			hasObstacle = true;

			

			// The candidate points lie 20 ahead and 40 to either side; the one whose position
			// vector from the world origin makes the smaller angle with the followed object's
			// position vector wins.
			float avoidRight = Vector3.Angle(this.transform.position + this.transform.forward*20f + this.transform.right*40f, boyObject.transform.position);
			float avoidLeft = Vector3.Angle(this.transform.position + this.transform.forward*20f + this.transform.right*-40f, boyObject.transform.position);

			if(avoidRight < avoidLeft) {

				targetPosition = this.transform.position + this.transform.forward*20f + this.transform.right*40f;

			}
			else {

				targetPosition = this.transform.position + this.transform.forward*20f + this.transform.right*-40f;

			}

			Invoke("cancelObstacle",avoidTime);

        }
        
	



    }

	/// <summary>
	/// Ending avoidance lets Update's follow branch resume tracking the followed object each frame.
	/// </summary>
	void cancelObstacle() {

hasObstacle = false;


	}





	

	/// <summary>
	/// Runs every 0.4 s from Awake and looks 10 units straight ahead; the ray is drawn in the Scene
	/// view for debugging.
	/// </summary>
	void checkForObstacle() {

	    Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, forward * 10f);
        if (Physics.Raycast(transform.position, forward, out objectHit, 10f))
        {
            if (objectHit.collider.CompareTag("obstruction"))
            {
                CancelInvoke("cancelObstacle");
                // The int overload excludes its upper bound, so Xdir is 1 or 2 with equal chance.
                int Xdir = UnityEngine.Random.Range(1, 3);
                hasObstacle = true;
                if (Xdir == 1)
                {
                    // The target is a world point to one side of the horse, as far from it as the
                    // obstacle is. Avoidance lasts 3 seconds.
                    targetPosition = transform.position + Vector3.Cross(objectHit.transform.position - transform.position, Vector3.up);
                }
                else
                {
                    // Opposite side: for a horse at the origin and an obstacle at (0,0,5), the
                    // first branch gives (-5,0,0) and this one gives (5,0,0).
                    targetPosition = transform.position + Vector3.Cross(transform.position - objectHit.transform.position, Vector3.up);
                }

                // Holds the detour for 3 seconds, longer than the 0.5 s trigger detour; a new hit
                // before then restarts the timer.
                Invoke("cancelObstacle", 3f);
            }
        }
		
	}	


/// <summary>
/// Ends the timed pause started on arrival: it clears both stay flags and resumes walking, so
/// Update's autonomous branch runs again.
/// </summary>
public void stayForAwhile() {

stayAwhile = false;

	stay = false;
move = true;

	transform.GetComponent<Animation>().CrossFade("Walk", 0.15f);

}

/// <summary>
/// Gives up following when a timer set by followDadFunc or by the wander branch fires before
/// arrival. The horse idles with stay set and move cleared, and Update's autonomous branch stays
/// skipped until stay is cleared, for example by stayForAwhile.
/// </summary>
public void dadUnreachable() {


			stay = true;
				move = false;
				followDAd = false;
				transform.GetComponent<Animation>().CrossFade("Idle", 0.15f);
		

}

	/// <summary>
	/// Resets the clip speeds to fixed values; Run at 1.5384616 keeps the same Run-to-Walk ratio as
	/// Start, 2/1.3. It does not change reigned.
	/// </summary>
	public void unReign() {

anim = GetComponent<Animation>();

         foreach (AnimationState state in anim)
        {
            if (state.name == "Walk")
            {
                state.speed = 1;
            }
            if (state.name == "Run")
            {
                state.speed = 1.5384616f;
            }
            if (state.name == "WalkBack")
            {
                state.speed = -1;
            }
           

        }


	}



	




/// <summary>
/// While the horse is ridden, plays a hoof sound on the shared AudioSource of "sfxObj": sfxbtn3
/// when running and sfxbtn2 otherwise, each at a random pitch between 0.9 and 1.1.
/// </summary>
void horsefootStepSFx() {

	if(reigned) {

	var characterController = GetComponent<CharacterController>();

	// A small downward Move refreshes isGrounded for the fallback check below.
	_characterController.Move(Vector3.down * Time.deltaTime);

			RaycastHit hit;

 // A ray up to 2 units downward that hits something other than the horse counts as ground;
 // otherwise the CharacterController's grounded flag decides.
 if ( Physics.Raycast(transform.position, -transform.up, out hit, 2f ) &&  hit.transform != transform ) {

   				if(runBool) {

				sfxObj.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		        sfxObj.GetComponent<AudioSource>().PlayOneShot(sfxObj.GetComponent<soundManager>().sfxbtn3);

				}

				else {

				sfxObj.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		        sfxObj.GetComponent<AudioSource>().PlayOneShot(sfxObj.GetComponent<soundManager>().sfxbtn2);

				}

            
           

        } 
        else
		{

            if(_characterController.isGrounded )
			{

			      if(runBool) {

				sfxObj.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		        sfxObj.GetComponent<AudioSource>().PlayOneShot(sfxObj.GetComponent<soundManager>().sfxbtn3);

				}

				else {

				sfxObj.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(0.9f, 1.1f);
		        sfxObj.GetComponent<AudioSource>().PlayOneShot(sfxObj.GetComponent<soundManager>().sfxbtn2);

				}

            }

        }

}

		}
}
