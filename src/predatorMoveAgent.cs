/*
 * Drives one predator animal through a set of boolean state flags: roaming inside a square around
 * its spawn point, stalking and sprinting at prey, chasing and killing the DadWalk3 and BoyWalk3
 * characters, carrying and eating prey, and fleeing after arrow hits. Awake starts three timers by
 * name: NewHeadingRoutine decides the next state and destination every directionChangeInterval
 * seconds, checkForObstacle raycasts every 0.4 s, and checkForFalling respawns the animal if it
 * drops below the world. LateUpdate reads the flags each frame and turns them into NavMeshAgent
 * destinations, speeds and crossfaded clips. Trigger callbacks and delayed Invoke calls flip those
 * flags and schedule recoveries such as ressurection, stopeating and cancelObstacle. Every timed
 * callback is looked up by its string name, so renaming one of these methods silently stops its
 * Invoke from firing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Per-predator controller. The isLion, isTiger and isCroc flags change how clip speeds are scaled
/// in Start and how arrow hits are answered in OnTriggerEnter, and only lions start a chase of the
/// dad from NewHeadingRoutine.
/// </summary>
public class predatorMoveAgent : MonoBehaviour {

	
	/// <summary>
	/// Awake loops over this before Start reassigns it from GetComponent, so it must already be
	/// assigned in the inspector when the object wakes.
	/// </summary>
	public Animation anim;
	/// <summary>
	/// LateUpdate checks followDAd, followDeer, huntDeer and roaming in that order, and whichever
	/// branch runs clears the other three flags, so the first flag that is true wins.
	/// </summary>
	public bool followDAd; 
	public bool followDeer; 
	public bool huntDeer; 
	/// <summary>
	/// When either eating or idle is true, LateUpdate skips every movement branch and only holds
	/// agent.speed at zero.
	/// </summary>
	public bool eating;
	/// <summary>
	/// Set while a prey object is parented to the jaw. While it is set and eating is false,
	/// NewHeadingRoutine schedules starteating.
	/// </summary>
	public bool caughtprey;
	public bool idle;
	/// <summary>
	/// Set on defeat or on leaving a group attack. It blocks the chase branches and the whole of
	/// NewHeadingRoutine, while the roaming branch still runs, so a defeated predator keeps moving.
	/// ressurection or reGroup clears it.
	/// </summary>
	public bool dead;
	/// <summary>
	/// Latched when a kill sequence runs, so no second death is triggered until ressurection clears
	/// it 3 s later.
	/// </summary>
	public bool dadBoyDead;
	/// <summary>
	/// Set when the paw attack plays inside attack range. The kill checks in LateUpdate and
	/// OnTriggerEnter require it to be true.
	/// </summary>
	public bool attack;
	/// <summary>
	/// Counts ordinary arrows absorbed. The health bar fill is (5 - arrowHits) / 5, computed before
	/// the increment, so hits 1 to 5 show 1.0, 0.8, 0.6, 0.4 and 0.2. The sixth hit shows 0 and
	/// triggers the flee path, which resets the count to 0.
	/// </summary>
	private int arrowHits;
	/// <summary>
	/// dadIn and boyIn are true while that character's collider overlaps this predator's trigger.
	/// OnTriggerEnter and OnTriggerExit keep them up to date.
	/// </summary>
	private bool dadIn;
	private bool boyIn;
	/// <summary>
	/// While true, the chase branches stop copying the target's position into targetPosition, so a
	/// detour point chosen by obstacle handling survives. It also pauses the raycast in
	/// checkForObstacle.
	/// </summary>
	private bool hasObstacle;
	/// <summary>
	/// The most recent obstruction, set by the trigger or the raycast and read later by
	/// checkObstacle and cancelObstacle.
	/// </summary>
	private GameObject obstacleObj;
	/// <summary>
	/// Base agent speed. Walking uses it as is, chasing the dad uses 4 times it, and sprinting at
	/// prey or while fleeing uses 8 times it.
	/// </summary>
	public float speed = 5f;
	/// <summary>
	/// Set to 1 or 2 by state changes. In the shown code it is read only when a killed fawnMove
	/// prey gets speed runSpeed / 4.
	/// </summary>
	private float runSpeed = 1f;
	/// <summary>
	/// Awake replaces this with a random value up to 1 s either side, so 5 becomes anything from 4
	/// to 6.
	/// </summary>
	public float directionChangeInterval = 5f; 
	/// <summary>
	/// Half the width of the roaming square centred on the spawn point. With a spawn at x 10, z 20
	/// and a value of 30, random headings fall in x -20..40 and z -10..50.
	/// </summary>
	public float maxDistance = 30f;
	public Transform target;
	public string animationName = "walk";
	public float movementSpeed = 0.5f;
	private float runMovementSpeed=10f;
	public bool roaming = true;
	/// <summary>
	/// startingx and startingy hold the spawn x and z. startingy stores the z coordinate, and
	/// checkForFalling respawns the animal there.
	/// </summary>
	public float startingx;
	public float startingy;
	private CharacterController controller;
	/// <summary>
	/// turnSpeed changes with state: 1 while walking, 3 while chasing, raised during obstacle
	/// detours. It divides crossfade times, so 0.6 / turnSpeed gives 0.6 s at 1 and 0.2 s at 3.
	/// trueturnSpeed is an extra multiplier.
	/// </summary>
	public float trueturnSpeed = 1f;
	public float turnSpeed = 0.1f;
	/// <summary>
	/// The rest value that obstacle handling restores turnSpeed to. Start overwrites it with 1.
	/// </summary>
	private float iniTurnSpeed = 0.1f;
	public float headingx;
	public float headingy;
	/// <summary>
	/// The point pushed into agent.destination. Chase logic, random headings and obstacle detours
	/// all overwrite it, and the latest write wins.
	/// </summary>
	public Vector3 targetPosition;
	private Vector3 targetHolder;
	/// <summary>
	/// Offset added to the dad's position when it becomes the chase target. Start sets it to zero.
	/// </summary>
	private Vector3 addOneVector;
	private GameObject dadObject;
	private GameObject boyObject;
	/// <summary>
	/// Reference radius for the distance bands. The chases compare against DetectionRange plus 1,
	/// 2.5, 5 or 10.
	/// </summary>
	public float DetectionRange=1f;
	/// <summary>
	/// False while attacking or pausing. The chase and roaming branches act only when it is true,
	/// and NewHeadingRoutine or the re-arm branches set it back.
	/// </summary>
	public bool move = true;
	public bool running;
	public bool isLion;
	public bool isTiger;
	public bool isCroc;
	/// <summary>
	/// A caught prey is moved to bitespot's position and parented to jaw, so it is carried along
	/// with the animation.
	/// </summary>
	public GameObject jaw;
	public GameObject bitespot;
	/// <summary>
	/// The prey currently or last carried. The eating callbacks read it, and OnTriggerEnter
	/// compares colliding prey against it.
	/// </summary>
	private GameObject prey;
	/// <summary>
	/// While groupAttack is true, LateUpdate runs no chase or roam branch and NewHeadingRoutine
	/// does nothing. groupAttackThisObj marks a member that is actively attacking, and
	/// grouppacknumber is passed to GroupAttack.groupAttackNew.
	/// </summary>
	public bool groupAttack;
	public bool groupAttackThisObj;
	public int grouppacknumber;
	public AudioSource roarSFX;
	public AudioSource runningSFX;

	/// <summary>
	/// When set, LateUpdate adds thirty times gravity to the Rigidbody every frame.
	/// </summary>
	public bool madGravity;

	/// <summary>
	/// Set for 2 s by checkObstacle or cancelObstacle. While it is set, LateUpdate backs the animal
	/// away and skips every other branch.
	/// </summary>
	bool walkbackwards;
	GameObject SetupObj;


	/// <summary>
	/// Delay in seconds before cancelObstacle runs when an obstruction is hit during a group
	/// attack.
	/// </summary>
	public float obstaclewhilegroup = 2f;

	private RaycastHit objectHit;


	/// <summary>
	/// Keeps the last deathFlare instance spawned by stopeating.
	/// </summary>
	private GameObject smokey;


	UnityEngine.AI.NavMeshAgent agent;

	// Use this for initialization
	void Start () {
		 // LateUpdate and NewHeadingRoutine steer entirely through this agent, so the object needs
		 // a NavMeshAgent component.
		 agent = GetComponent<UnityEngine.AI.NavMeshAgent> ();

		// Turns off collisions and trigger contacts between this collider and the box collider on
		// dog_01. That object must exist in the scene, otherwise Find returns null here.
		Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());


		// Replaces the field's 0.1 start value, so obstacle recovery resets turnSpeed to 1, the
		// normal walking value.
		iniTurnSpeed = 1f;
		SetupObj = GameObject.Find("SetupObj");
		dadObject = GameObject.Find("DadWalk3");
		boyObject = GameObject.Find("BoyWalk3");

		// Example: a movementSpeed of 0.5 gives 2.
		runMovementSpeed = movementSpeed * 4;
			addOneVector = new Vector3 (0,0,0);
		
		anim = GetComponent<Animation>();
		// Non-lions scale clips by name. Walk plays at movementSpeed, and Run at movementSpeed /
		// 2.5, so 0.5 becomes 0.2. The tiger and croc checks come later in the same pass, so their
		// Run speeds (0.5 / 2.2 or 0.5 × 2) replace the generic one. Creeping speeds up by half
		// its current value. WalkBack gets a negative speed so the clip plays in reverse.
		if (!isLion) {
			foreach (AnimationState state in anim) {
				if (state.name == "Walk") {
					state.speed = movementSpeed;
				}
				if (state.name == "Run") {
					state.speed = movementSpeed / 2.5f;
				}
				if (state.name == "Creeping") {
					state.speed = state.speed * 1.5f;
				}
				if (state.name == "WalkBack") {
					state.speed = movementSpeed*-1f;
				}
				if (isTiger && state.name == "Run") {
					state.speed = movementSpeed / 2.2f;
				}
				if (isCroc && state.name == "Run") {
					state.speed = movementSpeed * 2f;
				}

			}



		} else {
			// Lions play every clip at movementSpeed except WalkBack, which runs in reverse at the
			// same rate.
			foreach (AnimationState state in anim) {
				state.speed = movementSpeed;
				if (state.name == "WalkBack") {
					state.speed = movementSpeed*-1f;
				}
			}
		}

		// Only untagged objects get the predator tag. An object with any other tag keeps it.
		if (this.gameObject.CompareTag("Untagged")){
			this.gameObject.tag = "predator";
		}

	}
	
	
	void Awake () {
		// Records the centre of the roaming square and the respawn point before any movement
		// happens.
		startingx = this.transform.position.x;
		startingy = this.transform.position.z;
		controller = this.GetComponent<CharacterController>();
				
		// These clip speeds are set again when Start runs later, so Start's values are the ones
		// that stay.
		if (!isLion) {
			foreach (AnimationState state in anim) {
				if (state.name == "Walk") {
					state.speed = movementSpeed*4;
				}
				if (state.name == "Run") {
					state.speed = movementSpeed;
				}
			}
		} else {
			foreach (AnimationState state in anim) {
				state.speed = movementSpeed;
			}
		}
		// Randomizing the interval keeps several predators from re-deciding on the same frame.
		directionChangeInterval = Random.Range(directionChangeInterval-1f,directionChangeInterval+1f);
		// Random.Range with integer arguments excludes the maximum, so this returns 7, 8 or 9, and
		// the fall check repeats every 7 to 9 s.
		float repeatpath = Random.Range (7, 10);
		InvokeRepeating ("NewHeadingRoutine", 0f, directionChangeInterval); 
		InvokeRepeating ("checkForObstacle", 0f, 0.4f);  
		InvokeRepeating ("checkForFalling", repeatpath, repeatpath);  

	}

	/// <summary>
	/// InvokeRepeating adds a schedule without cancelling an existing one, so calling this while
	/// NewHeadingRoutine is already repeating makes it run twice per interval.
	/// </summary>
	public void startReapeating(){
		InvokeRepeating ("NewHeadingRoutine", 0f, directionChangeInterval); 
	}


	/// <summary>
	/// Per-frame driver. Walking backwards takes precedence over everything, idle or eating only
	/// stop the agent, and group attack mode suppresses the chase and roam branches entirely.
	/// </summary>
	void LateUpdate () {
		if (madGravity) {
			GetComponent<Rigidbody> ().AddForce (30f * Physics.gravity);
		}


		// Vector3.Angle here compares the two world positions as vectors from the origin, so the
		// slerp runs whenever those vectors are not parallel.
		if (walkbackwards) {
			float angle = Vector3.Angle (dadObject.transform.position, transform.position);
			running = false;
			transform.GetComponent<Animation> ().CrossFade ("WalkBack", 0.2f);
			Vector3 forward = transform.TransformDirection (Vector3.forward);
			// SimpleMove with a negative forward vector backs the CharacterController away at base
			// speed.
			controller.SimpleMove (forward * speed*-1f);
			if (angle>0f) {
				Vector3 targetDir = targetPosition - transform.position;
				Quaternion lookRotation = Quaternion.LookRotation (targetDir);
				// Only the yaw of the look rotation is kept, so the body turns toward the target
				// without pitching.
				Quaternion lookRotationnoY = Quaternion.Euler (new Vector3 (0, lookRotation.eulerAngles.y, 0));
				transform.rotation = Quaternion.Slerp (transform.rotation, lookRotationnoY, Time.deltaTime * turnSpeed*trueturnSpeed/2f);
			}
		}else if (!idle && !eating) {
			if (!groupAttack) {
				if (followDAd) {
					followDeer = false;
					huntDeer = false;
					roaming = false;
					// A stopped agent while running means the path is blocked or the target has
					// been reached, so the predator plays Idle and runs no chase logic.
					if (agent.velocity == Vector3.zero && running) {
						transform.GetComponent<Animation> ().Play ("Idle");
					} 
					else if (!dead) {
						// While a detour is active, targetPosition keeps the detour point instead
						// of tracking the dad.
						if (!hasObstacle) {
							targetPosition = dadObject.transform.position;
							targetPosition = targetPosition + addOneVector;
						}
						float distance = Vector3.Distance (dadObject.transform.position, transform.position);
						float angle = Vector3.Angle (dadObject.transform.position, transform.position);
						agent.speed = 4*speed;
						if (!running && move) {
							running = true;
							agent.speed = 4*speed;
							transform.GetComponent<Animation> ().CrossFade ("Run");
						}


						// Three bands with hysteresis. The predator keeps running while more than
						// DetectionRange+1 away, and attacks once closer. After an attack has set
						// move to false, it starts running again only beyond DetectionRange+2.5.
						// With DetectionRange 1, it strikes inside 2 m and resumes the chase past
						// 3.5 m.
						if (distance > DetectionRange+1 && move && running) {
							agent.destination = targetPosition;
							agent.speed = 4*speed;
							// The angle between facing and the direction to the target selects the
							// clip. Above 45 degrees a turn clip plays, and the sign of cross.y
							// picks which one. Otherwise Run fades in.
							Vector3 targetDir = transform.rotation * Vector3.forward;
							Vector3 dir = (targetPosition - transform.position).normalized;
							float angledog = Vector3.Angle (targetDir, dir);
							Vector3 cross = Vector3.Cross (targetDir, dir);

							if (angledog > 45) {
								if (cross.y > 0) {
									transform.GetComponent<Animation> ().CrossFade ("RunTurnLeft");
								} else {
									transform.GetComponent<Animation> ().CrossFade ("RunTurnRight");
								}
							} else {
								// With turnSpeed 3 and trueturnSpeed 1 the fade takes 0.2 s.
								transform.GetComponent<Animation> ().CrossFade ("Run", 0.6f / turnSpeed * trueturnSpeed);
							}
							// Leaving attack range clears a pending attack, so the kill checks
							// stop applying until the next strike.
							if (attack) {
								attack = false;
								running = true;
								transform.GetComponent<Animation> ().CrossFade ("Run");
							}
						} else if (distance > DetectionRange + 2.5f && !move) {
							transform.GetComponent<Animation> ().CrossFade ("Run");
							running = true;
							move = true;

								agent.destination = targetPosition;
								agent.speed = 4*speed;
						
						} else if (move){
							move = false;
							running = false;
							transform.GetComponent<Animation> ().CrossFade ("Attack Right Paw");
							attack = true;
							// Clears leftover Rigidbody motion both before and after the agent is
							// stopped.
							stablePhysics ();
							
							agent.destination = targetPosition;
							agent.speed = 0f;

							stablePhysics ();

							// The kill runs only while the main Canvas is enabled. The sequence
							// itself disables that Canvas, so a second kill cannot start while the
							// death screen is showing.
							if (dadIn && followDAd && !dadBoyDead && attack) {
								if (GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled == true) {
									dadBoyDead = true;
									// If the dad is mid attack, dive or roll, death is queued
									// after that clip instead of cutting it off.
									if (dadObject.GetComponent<Animation> ().IsPlaying ("Armatureattack") || dadObject.GetComponent<Animation> ().IsPlaying ("dive") || dadObject.GetComponent<Animation> ().IsPlaying ("roll")) {
										dadObject.GetComponent<Animation> ().PlayQueued ("death");
									} else {
										dadObject.GetComponent<Animation> ().Play ("death");
									}
									// ressurection clears dadBoyDead after 3 s, which matches the
									// 3 s resurrect call on deathCanvas.
									Invoke ("ressurection", 3f);
									GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
									SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
									GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
									GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1F);
									GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
									GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1f, 3f, false);
									GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = dadObject;
									GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3f);
									dadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
									// If slow motion is active, it is toggled off through
									// switchBtn.
									bool sloON = GameObject.Find ("Button").GetComponent<hudBtns> ().isInSloMo;
									if (sloON) {
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
									}
								} 
									// These steps run whether or not the death screen fired. The
									// predator drops the chase, plays Eating with move false, and
									// restarts NewHeadingRoutine after 2 s to pick a new heading.
									followDAd = false;
									roaming = true;
									attack = false;
									move = false;
									GetComponent<Animation> ().CrossFade ("Eating");
									CancelInvoke ("NewHeadingRoutine");
									InvokeRepeating ("NewHeadingRoutine", 2f, directionChangeInterval); 
									stablePhysics ();
									if (runningSFX) {
										runningSFX.Stop ();
									}
							} 
							// Same kill sequence for the boy, pointing deathCanvas.col at
							// boyObject.
							if (boyIn && followDAd && !dadBoyDead && attack) {
								if (GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled == true) {
									dadBoyDead = true;
									boyObject.GetComponent<Animation> ().Play ("death");
									Invoke ("ressurection", 3f);
									GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
									SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
									GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
									GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1F);
									GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
									GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1f, 3f, false);
									GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = boyObject;
									GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3f);
									boyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
									bool sloON = GameObject.Find ("Button").GetComponent<hudBtns> ().isInSloMo;
									if (sloON) {
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
									}
								}
								followDAd = false;
								roaming = true;
								attack = false;
								move = false;
								GetComponent<Animation> ().CrossFade ("Eating");
								CancelInvoke ("NewHeadingRoutine");
								InvokeRepeating ("NewHeadingRoutine", 2f, directionChangeInterval); 
								stablePhysics ();
								if (runningSFX) {
									runningSFX.Stop ();
								}
							}

						} 
					} else {
						// A dead predator abandons the dad chase at once.
						followDAd = false;
						if (runningSFX) {
							runningSFX.Stop ();
						}
					}

				} 
				else if (followDeer) {
						followDAd = false;
					huntDeer = false;
						
					roaming = false;
					if (runningSFX) {
						runningSFX.Stop ();
					}
					if (!dead) {
						// If the followed target is gone, the predator returns to roaming with a
						// fresh random point at walking speed.
						if (target == null) {
							followDeer = false;
							roaming = true;
							move = true;
							running = false;

							transform.GetComponent<Animation> ().Play ("Walk");
							// A random point inside the square of side 2 × maxDistance around the
							// spawn, kept at the current height.
							float minH = startingx - maxDistance;
							float maxH = startingx + maxDistance;
							
							headingx = Random.Range (minH, maxH);
							
							float minZ = startingy - maxDistance;
							float maxZ = startingy + maxDistance;
							
							headingy = Random.Range (minZ, maxZ);
							
							targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
							agent.destination = targetPosition;
							agent.speed = speed;
							turnSpeed = 1f;
							runSpeed = 1f;
						} else {

							if (!hasObstacle) {
								targetPosition =  target.transform.position;
							}
							float distance = Vector3.Distance (target.transform.position, transform.position);
							float angle = Vector3.Angle (target.transform.position, transform.position);
							// Bands for following: beyond DetectionRange+10 it runs at 8 × speed.
							// Between +1 and +10 it starts running if it was not already, and once
							// running the next band takes over. Inside DetectionRange it walks,
							// stops following and returns to roaming. With DetectionRange 1: 12 m
							// runs, 5 m keeps running, 0.8 m ends the follow.
							if (distance > DetectionRange + 10 && move) {
								running = true;
								Vector3 targetDir = transform.rotation * Vector3.forward;
								Vector3 dir = (targetPosition - transform.position).normalized;
								float angledog = Vector3.Angle (targetDir, dir);
								Vector3 cross = Vector3.Cross (targetDir, dir);

								if (angledog > 45) {
									if (cross.y > 0) {
										transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
									} else {
										transform.GetComponent<Animation>().CrossFade("RunTurnRight");
									}
								} else {
									transform.GetComponent<Animation>().CrossFade("Run", 0.6f/turnSpeed*trueturnSpeed);
								}
								agent.destination = targetPosition;
								agent.speed = 8*speed;
							} else if (distance > DetectionRange+1 && distance < DetectionRange+10 && move && !running) {

								running = true;
								Vector3 targetDir = transform.rotation * Vector3.forward;
								Vector3 dir = (targetPosition - transform.position).normalized;
								float angledog = Vector3.Angle (targetDir, dir);
								Vector3 cross = Vector3.Cross (targetDir, dir);

								if (angledog > 45) {
										if (cross.y > 0) {
											transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
										} else {
											transform.GetComponent<Animation>().CrossFade("RunTurnRight");
										}
								} else {
									transform.GetComponent<Animation>().CrossFade("Run",0.6f/turnSpeed);
								}


								agent.destination = targetPosition;
								agent.speed = 8*speed;
							} else if (distance > DetectionRange && move) {
								Vector3 targetDir = transform.rotation * Vector3.forward;
								Vector3 dir = (targetPosition - transform.position).normalized;
								float angledog = Vector3.Angle (targetDir, dir);
								Vector3 cross = Vector3.Cross (targetDir, dir);

								if (angledog > 45) {
										if (cross.y > 0) {
											transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
										} else {
											transform.GetComponent<Animation>().CrossFade("RunTurnRight");
										}
								} else {
										transform.GetComponent<Animation>().CrossFade("Run",0.6f/turnSpeed);
								}
								agent.destination = targetPosition;
								agent.speed = 8*speed;
							} else if (move){
								transform.GetComponent<Animation>().CrossFade("Walk",0.2f);
								followDeer = false;
								roaming = true;
								running = false;
								if (runningSFX) {
									runningSFX.Stop ();
								}
								agent.destination = targetPosition;
								agent.speed = speed;
							}
						}
					} else {
						followDeer = false;
					}
				} 
				else if (huntDeer) {
						followDAd = false;
						followDeer = false;
						roaming = false;
						
						if (!dead) {
							if (target == null) {
								huntDeer = false;
								roaming = true;
								move = true;
								running = false;

								transform.GetComponent<Animation> ().Play ("Walk");
								float minH = startingx - maxDistance;
								float maxH = startingx + maxDistance;
								
								headingx = Random.Range (minH, maxH);
								
								float minZ = startingy - maxDistance;
								float maxZ = startingy + maxDistance;
								
								headingy = Random.Range (minZ, maxZ);
								
								targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
								agent.destination = targetPosition;
								agent.speed = speed;
								turnSpeed = 1f;
								runSpeed = 1f;
							} else {

								if (!hasObstacle) {
									targetPosition =  target.transform.position;
								}
								float distance = Vector3.Distance (target.transform.position, transform.position);
								float angle = Vector3.Angle (target.transform.position, transform.position);
								// Hunting bands: beyond DetectionRange+5 it creeps at base speed
								// with Creeping clips. Between +1 and +5 it sprints at 8 × speed.
								// Closer than that, it paw-attacks and stops. With DetectionRange
								// 1 it creeps at 10 m, sprints at 4 m and strikes under 2 m.
								// Catching the prey itself happens in OnTriggerEnter.
								if (distance > DetectionRange + 5 && move) {

									running = false;
									agent.destination = targetPosition;
									agent.speed = speed;
									Vector3 targetDir = transform.rotation * Vector3.forward;
									Vector3 dir = (targetPosition - transform.position).normalized;
									float angledog = Vector3.Angle (targetDir, dir);
									Vector3 cross = Vector3.Cross (targetDir, dir);

									if (angledog > 45) {
										if (cross.y > 0) {
											transform.GetComponent<Animation>().CrossFade("CreepingTurnRight");
										} else {
											transform.GetComponent<Animation>().CrossFade("CreepingTurnLeft");
										}
									} else {
										transform.GetComponent<Animation>().CrossFade("Creeping",0.6f/turnSpeed);
									}

								} else if (distance > DetectionRange+1 && distance < DetectionRange+5 && move) {
									running = true;
									agent.destination = targetPosition;
									agent.speed = 8*speed;
									Vector3 targetDir = transform.rotation * Vector3.forward;
									Vector3 dir = (targetPosition - transform.position).normalized;
									float angledog = Vector3.Angle (targetDir, dir);
									Vector3 cross = Vector3.Cross (targetDir, dir);
									if (angledog > 45) {
										if (cross.y < 0) {
											transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
										} else {
											transform.GetComponent<Animation>().CrossFade("RunTurnRight");
										}
									} else {
										transform.GetComponent<Animation>().CrossFade("Run",0.6f/turnSpeed);
									}
								} else if (distance > DetectionRange+1 && !move){
									transform.GetComponent<Animation>().CrossFade("Run");
								
									move = true;
									running = true;
									attack = false;
								} else if (move) {
									move = false;
									followDAd = false;
									roaming = true;
									running = false;
									if (runningSFX) {
										runningSFX.Stop ();
									}
									move = false;
									transform.GetComponent<Animation> ().CrossFade ("Attack Right Paw");
									attack = true;
									stablePhysics ();
									agent.destination = targetPosition;
									agent.speed = 0f;
								}
							}
						} else {
							huntDeer = false;
						}
				} 
				else if (roaming) {
						followDeer = false;
						huntDeer = false;
						followDAd = false;
						if (runningSFX) {
							runningSFX.Stop ();
						}

						// Roaming acts only while move is true. NewHeadingRoutine sets move to
						// false to pause and sets it back to true to start a new walk.
						if (move) {
							Vector3 targetDir = (targetPosition - this.transform.position).normalized;
							Vector3 forward = transform.TransformDirection (Vector3.forward);
							// Arrival is measured against the agent's current destination. Within
							// 2 m, a new random point is chosen.
							float distance = Vector3.Distance (agent.destination, transform.position);

							if (distance < 2f && move) {
								float minH = startingx - maxDistance;
								float maxH = startingx + maxDistance;

								headingx = Random.Range (minH, maxH);

								float minZ = startingy - maxDistance;
								float maxZ = startingy + maxDistance;

								headingy = Random.Range (minZ, maxZ);

								targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
							}
							// running stays true after the flee paths in OnTriggerEnter, which
							// also set roaming, so a defeated predator sprints to its random point
							// at 8 × speed rather than walking.
							if (!running) {
								
								Vector3 targetDirect = transform.rotation * Vector3.forward;
								Vector3 dir = (targetPosition - transform.position).normalized;
								float anglepred = Vector3.Angle (targetDirect, dir);
								Vector3 cross = Vector3.Cross (targetDirect, dir);

								if (anglepred > 45) {
									if (cross.y > 0) {
										transform.GetComponent<Animation> ().CrossFade ("WalkTurnRight", 0.5f);
									} else {
										transform.GetComponent<Animation> ().CrossFade ("WalkTurnLeft", 0.5f);
									}
								} else {
									transform.GetComponent<Animation> ().CrossFade ("Walk", 0.6f / turnSpeed);
								}
								agent.destination = targetPosition;
								agent.speed = speed;

							} else {
								
								Vector3 targetDir2 = transform.rotation * Vector3.forward;
								Vector3 dir2 = (targetPosition - transform.position).normalized;
								float angledog = Vector3.Angle (targetDir2, dir2);
								Vector3 cross1 = Vector3.Cross (targetDir2, dir2);
								if (angledog > 45) {
									if (cross1.y > 0) {
										transform.GetComponent<Animation> ().CrossFade ("RunTurnLeft");
									} else {
										transform.GetComponent<Animation> ().CrossFade ("RunTurnRight");
									}
								} else {
									transform.GetComponent<Animation> ().CrossFade ("Run",0.6f / turnSpeed);
								}
								agent.destination = targetPosition;
								agent.speed = 8 * speed;
							
							}

							// Adds a force equal to the body's weight on top of normal gravity
							// every frame while roaming.
							GetComponent<Rigidbody> ().AddForce (Physics.gravity * GetComponent<Rigidbody> ().mass);
							// If the body has tipped, with pitch between 45 and 320 degrees, pitch
							// and roll are reset and the yaw turns 90 degrees. A pitch of 60
							// triggers the reset. A pitch of 330, which is 30 degrees the other
							// way, is left alone.
							if (transform.eulerAngles.x > 45) {
								if (transform.eulerAngles.x < 320) {
									transform.eulerAngles = new Vector3 (0, transform.eulerAngles.y+90, 0);
								}
							}
						}
					}
				}
		} 
		else {
			// Idle or eating: the agent is held still.
			agent.speed = 0;
		}
	}

	/// <summary>
	/// Coroutine form of the heading timer. It calls NewHeadingRoutine, then waits
	/// directionChangeInterval, and repeats until it is stopped.
	/// </summary>
	IEnumerator NewHeading(){
		while (true) {
			NewHeadingRoutine ();
			yield return new WaitForSeconds (directionChangeInterval);
		}
	}



	/// <summary>
	/// Decision tick, skipped entirely while dead or in a group attack. In order: carried prey
	/// schedules eating; an active follow, hunt or dad chase just raises turnSpeed to 3 and
	/// unpauses; a paused roamer starts a new walk. A moving roamer rolls 0 to 9: on a 9 it looks
	/// for prey, on 0 to 3 a lion checks for the dad, and otherwise it starts a new walk.
	/// </summary>
	public void NewHeadingRoutine () {

		if (!dead && !groupAttack) {
			if (caughtprey && !eating) {
				// The Rigidbody turns kinematic while the prey is carried, and starteating follows
				// one second after a full interval.
				Invoke ("starteating", directionChangeInterval+1f);
				GetComponent<Rigidbody> ().isKinematic = true;
			} else if (followDeer) {
				turnSpeed = 3f;
			
				idle = false;
				move = true;
			}
			else if (huntDeer) {
				turnSpeed = 3f;
			
				idle = false;
				move = true;
			} 
			else if (followDAd) {
				targetPosition = dadObject.transform.position;
				turnSpeed = 3f;
				runSpeed = 2f;
				idle = false;
				move = true;
			} 
			else if (!move) {
				if (roaming) { //starting each roam
					idle = false;
					move = true;
					if (!dead) {
						running = false;
					}
					transform.GetComponent<Animation> ().Play ("Walk");

					float minH = startingx - maxDistance;
					float maxH = startingx + maxDistance;

					headingx = Random.Range (minH, maxH);

					float minZ = startingy - maxDistance;
					float maxZ = startingy + maxDistance;

					headingy = Random.Range (minZ, maxZ);

					targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
					turnSpeed = 1f;
					runSpeed = 1f;
					Vector3 targetDir = transform.rotation * Vector3.forward;
					Vector3 dir = (targetPosition - transform.position).normalized;
					float angledog = Vector3.Angle (targetDir, dir);
					Vector3 cross = Vector3.Cross (targetDir, dir);

				}
			} 


			else if (roaming && !huntDeer && !dead) {
				// Integer Random.Range excludes 10, so only a roll of 9 passes, a 10 percent
				// chance. A roll of 0 to 3 has a 40 percent chance and applies to lions only.
				// Non-lions rolling 0 to 3 fall through to a new walk.
				int randInt = Random.Range (0, 10);
				if (randInt > 8) {
					GameObject[] preys = GameObject.FindGameObjectsWithTag ("prey");
					// The first prey within 30 units starts a hunt, and later prey are skipped.
					// Each farther prey checked before that sets an idle pause, which the hunt
					// then undoes. If no prey is near, the predator idles with a new heading for
					// one interval. With no prey tagged at all, nothing changes.
					foreach (GameObject prey in preys) {
						if (!huntDeer) {
							float distdeerup = Vector3.Distance (prey.transform.position, transform.position);
							if (distdeerup < 30) {
								huntDeer = true;
								target = prey.transform;
								turnSpeed = 3f;
								idle = false;
								move = true;
							} else {
								idle = true;
								move = false;
								stablePhysics ();
								transform.GetComponent<Animation> ().Play ("Idle");

								float minH = startingx - maxDistance;
								float maxH = startingx + maxDistance;

								headingx = Random.Range (minH, maxH);

								float minZ = startingy - maxDistance;
								float maxZ = startingy + maxDistance;

								headingy = Random.Range (minZ, maxZ);

								targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
								turnSpeed = 0.5f;
								runSpeed = 1f;
								agent.speed = 0f;
							}
						}
					}
				} else if (randInt < 4 && isLion) {

					// A lion within 15 units of the dad starts chasing it. If dog_01's task is
					// dogFollowDad, the dog is retargeted onto this predator with followDrone set,
					// and three HUD icons are hidden.
					float distupdad = Vector3.Distance (dadObject.transform.position, transform.position);

					if (distupdad < 15) {
						followDAd = true;
						if (runningSFX) {
							runningSFX.PlayDelayed (0f);
						}
						if (GetComponent<AudioSource> ())
							GetComponent<AudioSource> ().PlayDelayed (0f);
						if (GameObject.Find ("dog_01").GetComponent<dogMove> ().task == "dogFollowDad") {
							GameObject.Find ("dog_01").GetComponent<dogMove> ().target = this.transform;
							GameObject.Find ("dog_01").GetComponent<dogMove> ().followDrone = true;
							GameObject.Find ("dog_01").GetComponent<dogMove> ().followDAd = false;
							GameObject.Find ("dog_01").GetComponent<dogMove> ().followDeer = false;
							GameObject.Find ("dog_01").GetComponent<dogMove> ().followObj = false;
							GameObject.Find ("dogFireImg").GetComponent<Image> ().enabled = false;
							GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
							GameObject.Find ("dogTentImg").GetComponent<Image> ().enabled = false;
							GameObject.Find ("dog_01").GetComponent<Animation> ().CrossFade ("run");
						}
					}

				} else {
					idle = false;
					move = true;
					running = false;
					transform.GetComponent<Animation> ().Play ("Walk");

					float minH = startingx - maxDistance;
					float maxH = startingx + maxDistance;

					headingx = Random.Range (minH, maxH);

					float minZ = startingy - maxDistance;
					float maxZ = startingy + maxDistance;

					headingy = Random.Range (minZ, maxZ);

					targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
					turnSpeed = 1f;
					runSpeed = 1f;
					Vector3 targetDir = transform.rotation * Vector3.forward;
					Vector3 dir = (targetPosition - transform.position).normalized;
					float angledog = Vector3.Angle (targetDir, dir);
					Vector3 cross = Vector3.Cross (targetDir, dir);
				}
			}
				else if (followDeer) {
				turnSpeed = 3f;
			
				idle = false;
				move = true;
			}
			else if (huntDeer) {
				turnSpeed = 3f;
			
				idle = false;
				move = true;
			} 
			else if (followDAd) {
				targetPosition = dadObject.transform.position;
				turnSpeed = 3f;
				runSpeed = 2f;
				idle = false;
				move = true;
			} 
			else {

				idle = false;
				move = true;
				running = false;
				transform.GetComponent<Animation> ().Play ("Walk");

				float minH = startingx - maxDistance;
				float maxH = startingx + maxDistance;

				headingx = Random.Range (minH, maxH);

				float minZ = startingy - maxDistance;
				float maxZ = startingy + maxDistance;

				headingy = Random.Range (minZ, maxZ);

				targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
				turnSpeed = 1f;
				runSpeed = 1f;
				Vector3 targetDir = transform.rotation * Vector3.forward;
				Vector3 dir = (targetPosition - transform.position).normalized;
				float angledog = Vector3.Angle (targetDir, dir);
				Vector3 cross = Vector3.Cross (targetDir, dir);
			}
		
		
		} 
	}

	/// <summary>
	/// Variant tick that sends the predator away from the dad. It cancels the repeating routine,
	/// aims 20 units past its own position on each axis on the side away from the dad, and restarts
	/// the routine after 6 s. Example: at the origin with the dad at x -5, z 10, the heading is x
	/// 20, z -20.
	/// </summary>
	public void NewHeadingRoutine2(){
		if (!dead) {
			if (caughtprey) {
				Invoke ("starteating", directionChangeInterval+1f);
				GetComponent<Rigidbody> ().isKinematic = true;
			} else {
				CancelInvoke ("NewHeadingRoutine");
				running = false;
				transform.GetComponent<Animation>().Play ("Walk");

				if (!followDAd) {
					targetPosition = dadObject.transform.position;
					turnSpeed = 3f;
					runSpeed = 2f;
					if (dadObject.transform.position.x < transform.position.x) {
						headingx = transform.position.x + 20f;
					} else {
						headingx = transform.position.x - 20f;
					}
					if (dadObject.transform.position.z < transform.position.z) {
						headingy = transform.position.z + 20f;
					} else {
						headingy = transform.position.z - 20f;
					}

					targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
					anim = GetComponent<Animation>();
				}

				InvokeRepeating ("NewHeadingRoutine", 6f, directionChangeInterval); 
			}
		}
	}

	/// <summary>
	/// Ends any dad chase or follow and sends the predator back to roaming at walking pace with a
	/// new random point. The arrow handling schedules it 15 s after each hit, cancelling the
	/// previous schedule, so retaliation lasts 15 s after the latest hit.
	/// </summary>
	void followDadFunc(){
		move = true;
		followDeer = false;
		followDAd = false;
		if (runningSFX) {
			runningSFX.Stop ();
		}
		roaming = true;
		running = false;
		transform.GetComponent<Animation> ().CrossFade ("Walk", 0.15f);
		float minH = startingx - maxDistance;
		float maxH = startingx + maxDistance;

		headingx = Random.Range (minH, maxH);

		float minZ = startingy - maxDistance;
		float maxZ = startingy + maxDistance;

		headingy = Random.Range (minZ, maxZ);

		targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
	
	}




	/// <summary>
	/// Dispatches on what entered the trigger. The obstruction check is a separate if; the rest
	/// form one chain in this order: arrows tagged projectile, the dad or boy, anything whose root
	/// is tagged prey, and the pet horse.
	/// </summary>
	void OnTriggerEnter (Collider col){
		if (col.transform.CompareTag ("obstruction")) {
			CancelInvoke ("cancelObstacle");
			// Integer range 1 to 3 returns 1 or 2, an even choice of detour side.
			int randint = Random.Range (1, 3);
			obstacleObj = col.gameObject;
			// Multiplies only from the rest value, so repeated contacts do not compound: 1 becomes
			// 4 once.
			if (turnSpeed == iniTurnSpeed) {
				turnSpeed = iniTurnSpeed * 4;
			}
			if (randint == 1) {
				// Default detour: 30 units back and 90 units sideways. The group attack and dad
				// chase branches below replace it.
				targetPosition = this.transform.position - transform.forward * 30 + transform.right * 90;
			} else {
				targetPosition = this.transform.position - transform.forward * 30 - transform.right * 90;
			}
			// Lions check 0.3 s later whether they are still pressed head-on into the obstruction,
			// and back away if so.
			if (isLion) {
				Invoke ("checkObstacle", 0.3f);
			}
			if (groupAttack) {
				Invoke ("cancelObstacle", obstaclewhilegroup);
				// The side is chosen by Vector3.Angle between each candidate point and the dad's
				// position, both taken as vectors from the world origin.
				float angle = Vector3.Angle ((transform.position + (transform.forward * 20) + (transform.right * 400)), dadObject.transform.position);
				float angle2 = Vector3.Angle ((transform.position + (transform.forward * 20) + (transform.right * -400)), dadObject.transform.position);
				if (angle < angle2) {
					targetPosition = transform.position + (transform.forward * 20) + (transform.right * 400);
				} else {
					targetPosition = transform.position + (transform.forward * 20) + (transform.right * -400);
				}
			} else if (followDAd) {
				float angle = Vector3.Angle ((transform.position + (transform.forward * 2) + (transform.right * 4)), dadObject.transform.position);
				float angle2 = Vector3.Angle ((transform.position + (transform.forward * 2) + (transform.right * -4)), dadObject.transform.position);
				if (angle < angle2) {
					targetPosition = transform.position + (transform.forward * 20) + (transform.right * 40);
				} else {
					targetPosition = transform.position + (transform.forward * 20) + (transform.right * -40);
				}
				Invoke ("cancelObstacle", 1f);
			} else {
				Invoke ("cancelObstacle", 1f);
				hasObstacle = true;
			}
		}




		if (col.transform.CompareTag ("projectile") && !dead) {

			// Only arrows whose triggerON is set count as hits, and the branch is skipped entirely
			// while the predator is dead.
			if(col.GetComponent<bowMove>().triggerON){

				col.GetComponent<bowMove> ().sparks.SetActive (true);
				// A hit interrupts eating. The pending stopeating and checkeating calls are
				// cancelled and the heading timer restarts immediately.
				if (eating) {
					CancelInvoke ("stopeating");
					CancelInvoke ("checkeating");
					eating = false;
					caughtprey = false;
					InvokeRepeating ("NewHeadingRoutine", 0f, directionChangeInterval);
				}
				if (!isLion) {

					// A group member that is hit leaves the attack. It stands still, is marked
					// dead for 5 s, and GroupAttack forms a new pack for grouppacknumber.
					if (groupAttackThisObj) {
						groupAttackThisObj = false;
						if (runningSFX) {
							runningSFX.Stop ();
						}
						if (isLion){
							transform.GetComponent<Animation> ().CrossFade ("Lion_Howl");
							if (roarSFX != null && !roarSFX.isPlaying) {
								roarSFX.PlayDelayed (0f);
							}
						} else {
							transform.GetComponent<Animation> ().CrossFade ("Idle");
						}
						move = false;

						stablePhysics ();

						dead = true;
						move = false;
						Invoke ("ressurection", 5f);
						GameObject.Find ("groupAttack").GetComponent<GroupAttack> ().groupAttackNew (grouppacknumber);
					} else {
						// Shows the health popup, which hides 2 s after the latest hit. The arrow
						// is parented to the Root/Hips bone with its local offset halved, and the
						// health canvas is parented to this predator.
						CancelInvoke ("hidepopup");
						Invoke ("hidepopup", 2f);
						GameObject.Find ("healthImage").GetComponent<Image> ().fillAmount = 1f;
						col.gameObject.transform.SetParent (gameObject.transform.Find("Root/Hips"));
						col.transform.localPosition = col.transform.localPosition / 2f;
						GameObject.Find ("healthCanvas").GetComponent<childNoRotate> ().enabled = true;
						GameObject.Find ("healthCanvas").transform.position = this.transform.position;
						GameObject.Find ("healthCanvas").transform.SetParent (this.transform);
						GameObject.Find ("healthImage").GetComponent<Image> ().CrossFadeAlpha (1f, 0.2f, false);
						GameObject.Find ("healthImage").GetComponent<Image> ().fillAmount = ((5f - arrowHits) / 5f);
						bool isFire = col.gameObject.GetComponent<bowMove> ().fireArrow;
				
						if (!dead || dead) {
							CancelInvoke ("followDadFunc");
							Invoke ("followDadFunc", 15f);
							// Fewer than 5 counted hits and not a fire arrow: the predator pauses
							// with a paw strike, then charges the dad through predAttack after 1
							// s. Otherwise it is defeated: the count resets, it is marked dead and
							// it flees to a random point for 20 s until ressurection.
							if (arrowHits < 5 && !dead && !isFire) {
							
								CancelInvoke ("followDadFunc");
								Invoke ("predAttack", 1f);
								Invoke ("followDadFunc", 15f);
								arrowHits = arrowHits + 1;
								followDAd = false;
								followDeer = false;
								roaming = false;
								move = false;
								stablePhysics ();
								transform.GetComponent<Animation> ().CrossFade ("Attack Right Paw");
								if (runningSFX) {
									runningSFX.Stop ();
								}
							} else {
								arrowHits = 0;
								followDAd = false;
								followDeer = false;
								huntDeer = false;
								roaming = true;
								running = true;
								attack = false;
								move = true;
								dead = true;
						
								float minH = startingx - maxDistance;
								float maxH = startingx + maxDistance;
						
								headingx = Random.Range (minH, maxH);
						
								float minZ = startingy - maxDistance;
								float maxZ = startingy + maxDistance;
						
								headingy = Random.Range (minZ, maxZ);
						
								targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);


								// Cancelling first leaves a single ressurection pending, 20 s from
								// this defeat.
								CancelInvoke ("ressurection");
								Invoke ("ressurection", 20f);
								transform.GetComponent<Animation> ().CrossFade ("Run");
								if (runningSFX) {
									runningSFX.Stop ();
								}
							}	
					
						}
					}
				} else {
					// Lion version of the same handling. It howls and roars, retaliates through
					// lionAttack, and on defeat also cancels the pending lionAttack and
					// followDadFunc.
					if (groupAttackThisObj) {
						groupAttackThisObj = false;
						if (runningSFX) {
							runningSFX.Stop ();
						}
						if (isLion){
							transform.GetComponent<Animation> ().CrossFade ("Lion_Howl");
							if (roarSFX != null && !roarSFX.isPlaying) {
								roarSFX.PlayDelayed (0f);
							}
						} else {
							transform.GetComponent<Animation> ().CrossFade ("Idle");
						}
						move = false;

						dead = true;
						move = false;
						Invoke ("ressurection", 5f);
						GameObject.Find ("groupAttack").GetComponent<GroupAttack> ().groupAttackNew (grouppacknumber);

						stablePhysics ();

					} else {
						CancelInvoke ("hidepopup");
						Invoke ("hidepopup", 2f);
						GameObject.Find ("healthImage").GetComponent<Image> ().fillAmount = 1f;
						col.gameObject.transform.SetParent (gameObject.transform.Find("Root/Hips"));
						col.transform.localPosition = col.transform.localPosition / 2f;
						GameObject.Find ("healthCanvas").GetComponent<childNoRotate> ().enabled = true;
						GameObject.Find ("healthCanvas").transform.position = this.transform.position;
						GameObject.Find ("healthCanvas").transform.SetParent (this.transform);
						GameObject.Find ("healthImage").GetComponent<Image> ().CrossFadeAlpha (1f, 0.2f, false);
						GameObject.Find ("healthImage").GetComponent<Image> ().fillAmount = ((5f - arrowHits) / 5f);

						if (!dead || dead) {
							bool isFire = col.gameObject.GetComponent<bowMove> ().fireArrow;
							if (arrowHits < 5 && !dead && !isFire) {
								CancelInvoke ("followDadFunc");
								Invoke ("lionAttack", 1f);
								Invoke ("followDadFunc", 15f);
								arrowHits = arrowHits + 1;
								followDAd = false;
								followDeer = false;
								roaming = false;
								transform.GetComponent<Animation> ().CrossFade ("Lion_Howl");
								if (roarSFX != null && !roarSFX.isPlaying) {
									roarSFX.PlayDelayed (0f);
								}
								move = false;
								stablePhysics ();

								if (runningSFX) {
									runningSFX.Stop ();
								}
							} else {
								CancelInvoke ("lionAttack");
								arrowHits = 0;
								followDAd = false;
								followDeer = false;
								huntDeer = false;
								roaming = true;
								running = true;
								attack = false;
								move = true;
								dead = true;
								if (roarSFX != null && !roarSFX.isPlaying) {
									roarSFX.PlayDelayed (0f);
								}

								float minH = startingx - maxDistance;
								float maxH = startingx + maxDistance;

								headingx = Random.Range (minH, maxH);

								float minZ = startingy - maxDistance;
								float maxZ = startingy + maxDistance;

								headingy = Random.Range (minZ, maxZ);

								targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
								CancelInvoke ("followDadFunc");
								CancelInvoke ("ressurection");
								Invoke ("ressurection", 20f);
								transform.GetComponent<Animation> ().CrossFade ("Run");
								if (runningSFX) {
									runningSFX.Stop ();
								}
							}	

						}
					}
		
				}
			}


		} else if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject) {
			// Records which character is inside the trigger. LateUpdate's attack branch and
			// OnTriggerExit use these flags.
			if (col.transform.root.gameObject == dadObject) {
				dadIn = true;
			} else {
				boyIn = true;
			}
			// hudBtns.attack decides the outcome. If it is false, a predator in mid attack kills
			// the character. If it is true, a predator outside group mode is defeated and flees,
			// and a group member breaks off and its pack regroups.
			bool tryHits = GameObject.Find ("Button").GetComponent<hudBtns> ().attack;

			if (!tryHits) {

				// A kill needs an active dad chase, a strike already played, and no death pending.
				if (followDAd && !dadBoyDead && attack) {
					if (GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled == true) {
						dadBoyDead = true;
						Invoke ("ressurection", 3f);
						GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
						SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
						GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
						GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1F);
						GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
						GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1f, 3f, false);
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = col.transform.root.gameObject;
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3f);
						bool sloON = GameObject.Find ("Button").GetComponent<hudBtns> ().isInSloMo;
						if (sloON) {
							GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
						}

						// Only the character that actually entered is deactivated and plays its
						// death clip.
						if (col.transform.root.gameObject == dadObject) {
							dadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;

							if (dadObject.GetComponent<Animation> ().IsPlaying ("Armatureattack") || dadObject.GetComponent<Animation> ().IsPlaying ("dive") || dadObject.GetComponent<Animation> ().IsPlaying ("roll")) {
								dadObject.GetComponent<Animation> ().PlayQueued ("death");
							} else {
								dadObject.GetComponent<Animation> ().Play ("death");
							} 
						} else {
							boyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
							boyObject.GetComponent<Animation> ().Play ("death");
						}
					}
					
					followDAd = false;
					roaming = true;
					attack = false;
					move = false;
					stablePhysics ();

					GetComponent<Animation> ().CrossFade ("Eating");
					CancelInvoke ("NewHeadingRoutine");
					InvokeRepeating ("NewHeadingRoutine", 2f, directionChangeInterval); 
					if (runningSFX) {
						runningSFX.Stop ();
					}
				}
				// Group member kill: same death sequence, and GroupAttack is told through
				// stopAttackDied.
				if (groupAttackThisObj && !dadBoyDead && attack) {
					if (GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled == true) {
						dadBoyDead = true;
						Invoke ("ressurection", 3f);
						GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;

						SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
						GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
						GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1F);
						GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
						GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1f, 3f, false);
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = col.transform.root.gameObject;
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3f);
						bool sloON = GameObject.Find ("Button").GetComponent<hudBtns> ().isInSloMo;
						if (sloON) {
							GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
						}

						if (col.transform.root.gameObject == dadObject) {
							dadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;

							if (dadObject.GetComponent<Animation> ().IsPlaying ("Armatureattack") || dadObject.GetComponent<Animation> ().IsPlaying ("dive") || dadObject.GetComponent<Animation> ().IsPlaying ("roll")) {
								dadObject.GetComponent<Animation> ().PlayQueued ("death");
							} else {
								dadObject.GetComponent<Animation> ().Play ("death");
							} 
						} else {
							boyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
							boyObject.GetComponent<Animation> ().Play ("death");
						}
					}
					followDAd = false;
					roaming = true;
					attack = false;
					move = false;
					stablePhysics ();

					GetComponent<Animation> ().CrossFade ("Eating");
					CancelInvoke ("NewHeadingRoutine");
					InvokeRepeating ("NewHeadingRoutine", 2f, directionChangeInterval); 
					GameObject.Find ("groupAttack").GetComponent<GroupAttack> ().stopAttackDied ();
					if (runningSFX) {
						runningSFX.Stop ();
					}
				}
			} else if (!groupAttack) { //not in attack but fighting back? lets lion die
				CancelInvoke ("lionAttack");
				arrowHits = 0;
				followDAd = false;
				followDeer = false;
				huntDeer = false;
				roaming = true;
				running = true;
				attack = false;
				move = true;
				dead = true;

				// The flee point is a random spot in the spawn square, and ressurection follows 20
				// s later.
				float minH = startingx - maxDistance;
				float maxH = startingx + maxDistance;

				headingx = Random.Range (minH, maxH);

				float minZ = startingy - maxDistance;
				float maxZ = startingy + maxDistance;

				headingy = Random.Range (minZ, maxZ);

				targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
				CancelInvoke ("followDadFunc");

				Invoke("ressurection", 20f);
				transform.GetComponent<Animation> ().CrossFade ("Run");
				if (runningSFX) {
					runningSFX.Stop ();
				}
			} else {
				if (groupAttackThisObj) {
					groupAttackThisObj = false;
					if (runningSFX) {
						runningSFX.Stop ();
					}
					if (isLion){
						transform.GetComponent<Animation> ().CrossFade ("Lion_Howl");
						if (roarSFX != null && !roarSFX.isPlaying) {
							roarSFX.PlayDelayed (0f);
						}
					} else {
						transform.GetComponent<Animation> ().CrossFade ("Idle");
					}
					move = false;

					dead = true;
					move = false;
					GameObject.Find ("groupAttack").GetComponent<GroupAttack> ().groupAttackNew (grouppacknumber);
					Invoke ("ressurection", 5f);
					stablePhysics ();
				} 
			}


		} 
		else if (col.transform.root.CompareTag ("prey") && !caughtprey && !dead) {
			// Touching the fawnMove object already recorded in prey does not catch it again. The
			// predator just resumes roaming with a new walk point.
			if (col.gameObject.GetComponent<fawnMove>() != null && (col.gameObject == prey)) {
				if (!eating) {

					followDAd = false;
					followDeer = false;
					roaming = true;
					caughtprey = false;
					eating = false;
					attack = false;
					idle = false;
					running = false;
					transform.GetComponent<Animation> ().Play ("Walk");
					float minH = startingx - maxDistance;
					float maxH = startingx + maxDistance;

					headingx = Random.Range (minH, maxH);

					float minZ = startingy - maxDistance;
					float maxZ = startingy + maxDistance;

					headingy = Random.Range (minZ, maxZ);

					targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
					turnSpeed = 1f;
					runSpeed = 1f;
					move = true;
					if (runningSFX) {
						runningSFX.Stop ();
					}

				}
			} else if (!col.gameObject.GetComponent<fawnMove> () || col.gameObject.GetComponent<fawnMove> ().dead) {
				if (!eating) {
					
					prey = col.gameObject;
					if (prey.GetComponent<Rigidbody> ()) {
						Destroy (prey.GetComponent<Rigidbody> ());
					}
					col.gameObject.GetComponent<Collider> ().enabled = false;
					col.gameObject.transform.position = bitespot.transform.position;
					col.gameObject.transform.SetParent (jaw.transform);
					prey.GetComponent<Animation> () ["death"].normalizedTime = 1;
					if (col.GetComponent<CarryButtonShow> ().animalMarker) {
						// The prey's marker sinks 15 units over 2 s through iTween, and its
						// DestroyIntime timer is triggered at once with an 11 s time.
						iTween.MoveAdd (col.GetComponent<CarryButtonShow> ().animalMarker.gameObject, iTween.Hash ("y", -15, "time", 2, "easeType", "easeincubic", "loopType", "none"));
						if (col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ()) {
							col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ().destryTime = 11f;
							col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ().Invoke ("destroyandInst", 0f);
						}
					}
					// Objects whose root is named zebra get a fixed offset in the jaw.
					if (col.transform.root.name == "zebra") {
						Vector3 pos15 = new Vector3 (0.203f, -0.43f, 0.778f);

						col.transform.localPosition = pos15;
					}

					followDAd = false;
					followDeer = false;
					roaming = true;
					caughtprey = true;
					idle = false;
					running = false;
					transform.GetComponent<Animation> ().Play ("Walk");
					float minH = startingx - maxDistance;
					float maxH = startingx + maxDistance;

					headingx = Random.Range (minH, maxH);

					float minZ = startingy - maxDistance;
					float maxZ = startingy + maxDistance;

					headingy = Random.Range (minZ, maxZ);

					targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
					turnSpeed = 1f;
					runSpeed = 1f;

					move = true;
					// The heading timer stops while carrying. prepeating starts eating 6 s later,
					// and the prey moves to the predator layer.
					CancelInvoke ("NewHeadingRoutine");
					Invoke ("prepeating", 6f);
					prey.layer = LayerMask.NameToLayer ("predator");
					if (runningSFX) {
						runningSFX.Stop ();
					}
				}
			} else {
				// Live fawnMove prey is killed here. If it has a Rigidbody, a copy is spawned at
				// its own animalRespawn object, or at the scene's animalRespawn when it has none.
				// The copy gets the original's start point and speed, and its colliders are
				// re-enabled. The original is marked dead, slowed to runSpeed / 4 (0.25 when
				// runSpeed is 1), and handed to predatorkill.
				prey = col.gameObject;
				if (prey.GetComponent<Rigidbody> ()) {
					GameObject spawnspot = GameObject.Find ("animalRespawn");
					if (prey.GetComponent<fawnMove> ().animalRespawn) {
						spawnspot = prey.GetComponent<fawnMove> ().animalRespawn;
					}
					GameObject myPre = Instantiate (prey, spawnspot.transform.position, spawnspot.transform.rotation);
					myPre.transform.name = prey.transform.name;
					myPre.GetComponent<fawnMove> ().startingx = prey.GetComponent<fawnMove> ().startingx;
					myPre.GetComponent<fawnMove> ().startingy = prey.GetComponent<fawnMove> ().startingy;
					myPre.GetComponent<fawnMove> ().run = 1;
					myPre.GetComponent<fawnMove> ().dead = false;
					myPre.GetComponent<fawnMove> ().speed = prey.GetComponent<fawnMove> ().speed;
					foreach (Collider col1 in myPre.GetComponents<Collider>()) {
						col1.enabled = true;
					}
					if (prey.GetComponent<Rigidbody> ()) {
						Destroy (prey.GetComponent<Rigidbody> ());
					}

					prey.GetComponent<fawnMove> ().dead = true;
					prey.GetComponent<fawnMove> ().speed = runSpeed / 4;
					prey.GetComponent<fawnMove> ().run = 0;
					prey.GetComponent<fawnMove> ().eating = false;
					prey.GetComponent<fawnMove> ().predatorkill (this.gameObject);
					myPre.GetComponent<fawnMove> ().enabled = true;
				}
				col.gameObject.GetComponent<Collider> ().enabled = false;
				col.gameObject.transform.position = bitespot.transform.position;
				col.gameObject.transform.SetParent (jaw.transform);
				prey.GetComponent<Animation> () ["death"].normalizedTime = 1;
				if (col.GetComponent<CarryButtonShow> ().animalMarker) {
					iTween.MoveAdd (col.GetComponent<CarryButtonShow> ().animalMarker.gameObject, iTween.Hash ("y", -15, "time", 2, "easeType", "easeincubic", "loopType", "none"));
					if (col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ()) {
						col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ().destryTime = 11f;
						col.GetComponent<CarryButtonShow> ().animalMarker.GetComponent<DestroyIntime> ().Invoke ("destroyandInst", 0f);
					}
				}

				if (col.transform.root.name == "zebra") {
					Vector3 pos15 = new Vector3 (0.203f, -0.43f, 0.778f);
					col.transform.localPosition = pos15;
				}

				followDAd = false;
				followDeer = false;
				roaming = true;
				caughtprey = true;
				idle = false;
				running = false;
				transform.GetComponent<Animation> ().Play ("Walk");
				float minH = startingx - maxDistance;
				float maxH = startingx + maxDistance;

				headingx = Random.Range (minH, maxH);

				float minZ = startingy - maxDistance;
				float maxZ = startingy + maxDistance;

				headingy = Random.Range (minZ, maxZ);

				targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);
				turnSpeed = 1f;
				runSpeed = 1f;

				move = true;
				CancelInvoke ("NewHeadingRoutine");
				Invoke ("prepeating", 6f);
			
				prey.layer = LayerMask.NameToLayer ("predator");
				if (runningSFX) {
					runningSFX.Stop ();
				}
			}
		} else if (col.transform.root.CompareTag ("pethorse")) {
			// During a group attack the horse only knocks this member out of the attack. Otherwise
			// the predator is defeated and flees for 20 s, as with arrows.
			if (groupAttack) {
				groupAttackThisObj = false;
				if (runningSFX) {
					runningSFX.Stop ();
				}
			} else {
				
				arrowHits = 0;
				followDAd = false;
				followDeer = false;
				huntDeer = false;
				roaming = true;
				running = true;
				attack = false;
				move = true;
				dead = true;

				float minH = startingx - maxDistance;
				float maxH = startingx + maxDistance;

				headingx = Random.Range (minH, maxH);

				float minZ = startingy - maxDistance;
				float maxZ = startingy + maxDistance;

				headingy = Random.Range (minZ, maxZ);

				targetPosition = new Vector3 (headingx, this.transform.position.y, headingy);

				Invoke ("ressurection", 20f);
				transform.GetComponent<Animation> ().CrossFade ("Run");
				if (runningSFX) {
					runningSFX.Stop ();
				}

		
			}
		}
	}

	/// <summary>
	/// Clears dadIn or boyIn when that character leaves the trigger, so a later strike no longer
	/// kills.
	/// </summary>
	void OnTriggerExit (Collider col){
		if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject) {
			if (col.transform.root.gameObject == dadObject) {
				dadIn = false;
			} else {
				boyIn = false;
			}
		}		
	}



	/// <summary>
	/// Gives the carried prey a Rigidbody again, then starts eating 0.01 s later, after the new
	/// body exists, so starteating can set its mass.
	/// </summary>
	void prepeating(){
		if (prey != null) {
		prey.AddComponent<Rigidbody>();
		}
		Invoke ("starteating",0.01f);
	}
	/// <summary>
	/// Eating state: the agent stops, the prey is dropped from the jaw with its collider re-enabled
	/// and its mass set to 5. checkeating runs at 3 s and stopeating at 6 s.
	/// </summary>
	void starteating(){
		attack = false;
		huntDeer = false;
		eating = true;
		running = false;
		move = false;
		roaming = true;
		stablePhysics ();
		agent.speed = 0f;
		transform.GetComponent<Animation> ().Play ("Eating");
		if (prey != null) {
			prey.transform.SetParent (null);
			prey.GetComponent<Collider> ().enabled = true;
			if (prey.GetComponent<Rigidbody> () != null) {
				prey.GetComponent<Rigidbody> ().mass = 5f;
			}
		}
		Invoke ("stopeating", 6);
		Invoke ("checkeating",3);

	}

	/// <summary>
	/// If the HUD reports the player carrying this prey, eating stops, the predator charges the
	/// dad, and the pending stopeating is cancelled.
	/// </summary>
	void checkeating (){
		if( prey.gameObject == GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj) {
			followDAd = true;
			if (runningSFX) {
				runningSFX.PlayDelayed (0f);
			}
			move = true;
			if (GetComponent<AudioSource> ())
				GetComponent<AudioSource> ().PlayDelayed (0f);
			transform.GetComponent<Animation> ().CrossFade ("Run");
			eating = false;
			caughtprey = false;
			move = true;
			followDeer = false;
			running = true;
			CancelInvoke ("stopeating");
		}
	}
	void stopeating(){
		// If dog_01 was targeting this prey, the dog stops following it and its deer icon is
		// hidden.
		if (GameObject.Find ("dog_01").GetComponent<dogMove> ().target && prey && prey.transform == GameObject.Find ("dog_01").GetComponent<dogMove> ().target) {
			GameObject.Find ("dog_01").GetComponent<dogMove> ().followDeer = false;
			GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
		}

		// Prey the player is not carrying is replaced by a deathFlare one unit below it and
		// destroyed. If the player is carrying it, the predator charges the dad instead.
		if ( prey.gameObject != GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj) {
			GameObject mD = Instantiate (SetupObj.GetComponent<qualitySetup>().deathFlare, prey.transform.position + Vector3.down, SetupObj.GetComponent<qualitySetup>().deathFlare.transform.rotation);
			mD.SetActive (true);

			smokey = mD;
			Destroy (prey);
		} else {
				followDAd = true;
				if (runningSFX) {
					runningSFX.PlayDelayed (0f);
				}
				move = true;
				if (GetComponent<AudioSource> ())
					GetComponent<AudioSource> ().PlayDelayed (0f);
				transform.GetComponent<Animation> ().CrossFade ("Run");
		}
		eating = false;
		caughtprey = false;
		move = true;
		followDeer = false;
		roaming = true;
		running = false;
		transform.GetComponent<Animation> ().Play ("Walk");
		// Eating is done and the heading timer resumes right away.
		InvokeRepeating ("NewHeadingRoutine", 0f, directionChangeInterval); 
	}

	void hidepopup(){
		GameObject.Find ("healthCanvas").GetComponent<childNoRotate> ().enabled = false;
		GameObject.Find ("healthImage").GetComponent<Image> ().CrossFadeAlpha (0f, 0.2f, false);
	}

	/// <summary>
	/// Ends a defeat or kill state. It clears dead and dadBoyDead and returns to roaming, but move
	/// is left as it was.
	/// </summary>
	void ressurection(){
		dead = false;
		followDAd = false;
		roaming = true;
		attack = false;
		dadBoyDead = false;
		running = false;
		if (runningSFX) {
			runningSFX.Stop ();
		}
	}

	/// <summary>
	/// Backs away for 2 s only if the obstruction lies within 45 degrees ahead, measured on the
	/// horizontal plane, and the two collider bounds overlap.
	/// </summary>
	void checkObstacle(){
		Vector3 heading = obstacleObj.transform.position - transform.position;
		Vector3 forward = transform.forward;
		float angle = Vector2.Angle(new Vector2(heading.x, heading.z), new Vector2(forward.x, forward.z));
		if (angle < 45f) {
			if (GetComponent<Collider> ().bounds.Intersects (obstacleObj.GetComponent<Collider> ().bounds)) {
				walkbackwards = true;
				Invoke ("cancelWalkback", 2);
			}
		}


	}


	/// <summary>
	/// Lions still pressed head-on into the obstruction back away again instead of clearing it.
	/// Every other case clears the detour and restores turnSpeed.
	/// </summary>
	void cancelObstacle(){
		if (isLion) {
		
			Vector3 heading = obstacleObj.transform.position - transform.position;
			Vector3 forward = transform.forward;
			float angle = Vector2.Angle(new Vector2(heading.x, heading.z), new Vector2(forward.x, forward.z));
			if (angle < 45f) {
				if (GetComponent<Collider> ().bounds.Intersects (obstacleObj.GetComponent<Collider> ().bounds)) {
					walkbackwards = true;
					Invoke ("cancelWalkback", 2);
				} else {
					hasObstacle = false;
					turnSpeed = iniTurnSpeed;
				}
			} else {
				hasObstacle = false;
				turnSpeed = iniTurnSpeed;
			}
		}else {
			hasObstacle = false;
			turnSpeed = iniTurnSpeed;
		}

	}
	/// <summary>
	/// After backing away, the predator keeps hasObstacle set and heads for a point 20 units ahead
	/// and 400 sideways, on the side chosen by the origin-based angle to the dad. The detour clears
	/// after 2 s.
	/// </summary>
	void cancelWalkback(){
		walkbackwards = false;
		hasObstacle = true;
		turnSpeed = iniTurnSpeed;
		Invoke ("cancelObstacle", 2f);
		float angle = Vector3.Angle ((transform.position + (transform.forward * 20) + (transform.right * 400)), dadObject.transform.position);
		float angle2 = Vector3.Angle ((transform.position + (transform.forward * 20) + (transform.right * -400)), dadObject.transform.position);
		if (angle < angle2) {
			targetPosition = transform.position + (transform.forward * 20) + (transform.right * 400);
		} else {
			targetPosition = transform.position + (transform.forward * 20) + (transform.right * -400);
		}
	}

	/// <summary>
	/// Runs 1 s after a lion is hit. If it is still alive, it charges the dad with sounds. If it
	/// was defeated in the meantime, it keeps running in roam mode.
	/// </summary>
	void lionAttack(){
		if (!dead) {
			followDAd = true;
			if (runningSFX) {
				runningSFX.PlayDelayed (0f);
			}
			move = true;
			if (GetComponent<AudioSource> ())
				GetComponent<AudioSource> ().PlayDelayed (0f);
			transform.GetComponent<Animation> ().CrossFade ("Run");
		} else {
			move = true;
			roaming = true;
			followDAd = false;
			transform.GetComponent<Animation> ().CrossFade ("Run");
			if (runningSFX) {
				runningSFX.Stop ();
			}
		}
	}

	/// <summary>
	/// Non-lion counterpart of lionAttack, without stopping the running sound on the defeated path.
	/// </summary>
	void predAttack(){
		if (!dead) {
			followDAd = true;
			if (runningSFX) {
				runningSFX.PlayDelayed (0f);
			}
			move = true;
			if (GetComponent<AudioSource> ())
				GetComponent<AudioSource> ().PlayDelayed (0f);
			transform.GetComponent<Animation> ().CrossFade ("Run");
		} else {
			move = true;
			roaming = true;
			followDAd = false;
			transform.GetComponent<Animation> ().CrossFade ("Run");
		}
	}

	/// <summary>
	/// Every 0.4 s a ray is cast 10 units forward from the pivot. An obstruction hit sets a detour
	/// 40 units ahead and 20 sideways and doubles turnSpeed. During a dad chase the side follows
	/// the dad and the detour clears after 1 s. Otherwise the side is random and it clears after 3
	/// s.
	/// </summary>
	void checkForObstacle() {
		if (!hasObstacle) {
			Vector3 forward2 = transform.TransformDirection (Vector3.forward);
			Debug.DrawRay (transform.position, forward2 * 10);
			if (Physics.Raycast (transform.position, forward2, out objectHit, 10)) {
				if (objectHit.collider.CompareTag ("obstruction")) {
					obstacleObj = objectHit.collider.gameObject;
					CancelInvoke ("cancelObstacle");
					int randint = Random.Range (1, 3);
					if (hasObstacle == false) {
						hasObstacle = true;
						turnSpeed = iniTurnSpeed * 2;
					}
					if (followDAd) {
						float angle = Vector3.Angle ((transform.position + (transform.forward * 4) + (transform.right * 2)), dadObject.transform.position);
						float angle2 = Vector3.Angle ((transform.position + (transform.forward * 4) + (transform.right * -2)), dadObject.transform.position);
						if (angle < angle2) {
							targetPosition = transform.position + (transform.forward * 40) + (transform.right * 20);
						} else {
							targetPosition = transform.position + (transform.forward * 40) + (transform.right * -20);
						}
						Invoke ("cancelObstacle", 1f);
					} else {
						if (randint == 1) {
							targetPosition = this.transform.position + transform.forward * 40 + transform.right * 20;
						} else {
							targetPosition = this.transform.position + transform.forward * 40 - transform.right * 20;
						}
						Invoke ("cancelObstacle", 3f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Toggling isKinematic, zeroing both velocities and cycling sleep clears any motion the
	/// Rigidbody has built up before the agent stops or changes course.
	/// </summary>
	void stablePhysics(){
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Rigidbody> ().isKinematic = false;
		GetComponent<Rigidbody> ().velocity = Vector3.zero;
		GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
		GetComponent<Rigidbody> (). Sleep ();
		GetComponent<Rigidbody> (). WakeUp ();
	}



	/// <summary>
	/// Leaves group mode for 5 s. reGroup then restores it and clears dead.
	/// </summary>
	public void deGroup(){
		groupAttack = false;
		Invoke ("reGroup", 5f);

	}

	void reGroup(){
		groupAttack = true;
		dead = false;
	}

	/// <summary>
	/// Anything at or below y -100 is put back at the spawn x and z, 20 units up.
	/// </summary>
	void checkForFalling (){
		if (this.transform.position.y > -100f) {
		} else {
			this.transform.position = new Vector3 (
				startingx, 20f, startingy);
		}
	}


}
