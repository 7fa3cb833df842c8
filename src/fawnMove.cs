/*
 * Drives a wandering prey animal (fawn, zebra and similar) through Unity physics and legacy
 * Animation clips. Awake records a spawn point and schedules two repeating timers:
 * NewHeadingRoutine picks a random destination and a walk, eat or run mood, and checkForObstacle
 * raycasts ahead. Every FixedUpdate steers the Rigidbody toward targetPosition, or toward a
 * followed object or the object named DadWalk3 when those flags are set. Trigger contacts change
 * state: fleeing from the Player, following a haystackTrig, or dying to a projectile or predator.
 * A death clones a fresh animal at a respawn point, alerts nearby prey, the dog and predators, and
 * destroys this component.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class fawnMove : MonoBehaviour {
	/// <summary>
	/// Set once in Start: 8 for a buck, 4 otherwise; NewHeadingRoutine uses it at full value while
	/// running and at a quarter for the calm walk after a run.
	/// </summary>
	private float runSpeed;
	public   float speed = 5f;
	private float turnSpeed = 0.1f; //The turn speed of the object
	
	public float directionChangeInterval = 5.0f; //How much time until the object changes direction: lower = more jittery
	public float maxHeadingChange = 30;       //Maximum that the object will turn:    higher = more jittery
	
	public Animation anim;
	public string animationName = "forward";
	public string animationName2 = "forward";
	public float movementSpeed = 1f;
	
	public bool manualStartPos;
	public float startingx;
	public float startingy;
	public float headingx;
	public float headingy;
	
	/// <summary>
	/// When true, touching anything whose root is tagged Player starts a flight.
	/// </summary>
	public bool runFromEnemy;
	/// <summary>
	/// While true, FixedUpdate does nothing, so the animal stands still; NewHeadingRoutine,
	/// endfollowtarget and endEat clear it.
	/// </summary>
	public bool eating;
	public bool dead;
	public bool caught;
	/// <summary>
	/// Flight counter read by NewHeadingRoutine: 0 is calm, 1 and 2 are running ticks that count
	/// up, and 3 or more ends the flight and resets to 0.
	/// </summary>
	public int run;
	public GameObject predator;
	public float maxDistance = 30; //How far it's allowed to go away from the spawn point
	
	public bool buck;
	
	/// <summary>
	/// Distance bands for following are offsets from this value, e.g. with 1 the animal runs to
	/// DadWalk3 beyond 6 and stops within 1.
	/// </summary>
	public float DetectionRange = 1.0f;
	public GameObject animalRespawn;
	public GameObject animalMarker;
	
	CharacterController controller; //The Character Controller
	float heading; //The direction the object is facing
	Vector3 targetRotation; //Its target direction
	Vector3 targetPosition; //The direction the object is going

	/// <summary>
	/// Set while an obstacle avoidance turn is in progress; it stops FixedUpdate overwriting
	/// targetPosition with the followed object's position and stops checkForObstacle from
	/// raycasting again.
	/// </summary>
	bool hasObstacle;
	RaycastHit objectHit;

	public bool followDAd;
	private GameObject boyObject;

	/// <summary>
	/// Per-animal random offset from 0.1 to 0.5, chosen in Start, added to walk speeds and clip
	/// speeds so a herd does not move in lockstep.
	/// </summary>
	float slightRandom =0.2f;

	public Transform target;
	/// <summary>
	/// Always the zero vector here, so adding it to a followed position leaves that position
	/// unchanged.
	/// </summary>
	private Vector3 addOneVector;
	/// <summary>
	/// Hysteresis flag for following DadWalk3: once the animal is within DetectionRange it idles,
	/// and it only starts moving again after the gap grows beyond DetectionRange + 2.
	/// </summary>
	bool caughtuptoDad;

	public bool followtarget;
	public bool eattarget;

	/// <summary>
	/// Set on nearby prey when one of them is shot; it blocks the DadWalk3 follow branch in
	/// FixedUpdate even when followDAd is true.
	/// </summary>
	public bool dontTrustDad;
	public bool cannotIgnoreObstruction;
	/// <summary>
	/// The root object of the last haystackTrig touched; FixedUpdate follows it and drops the
	/// follow mode if it is destroyed.
	/// </summary>
	private GameObject followthistarget;

	private Transform _transform;
	private Rigidbody _rigidbody;


	/// <summary>
	/// Decided by the exact object name "zebra"; zebras keep eating for 0.5 s after a heading
	/// change instead of stopping at once.
	/// </summary>
	private bool isZebra;


	/// <summary>
	/// Runs after Awake, so the heading and obstacle timers are already scheduled when the
	/// animation speeds are first set here.
	/// </summary>
	void Start() {
		boyObject = GameObject.Find("DadWalk3");
		addOneVector = new Vector3 (0, 0, 0);
		// Example: a value of 0.3 with movementSpeed 1 plays every clip at 1.3 speed.
		slightRandom = Random.Range (0.1f, 0.5f);
		anim = GetComponent<Animation>();
		_transform = GetComponent<Transform>();
		_rigidbody = GetComponent<Rigidbody>();
		foreach (AnimationState state in anim) {
			
			state.speed = movementSpeed + slightRandom;
			
			// A buck's run clip is then overwritten to twice movementSpeed, with no random offset.
			if (buck == true && state.name == "run") {
				state.speed = movementSpeed*2f;
			}
		}
		
		if (buck == true) {
			runSpeed = 8f;
		} else {
			runSpeed = 4f;
		}

		if (gameObject.name=="zebra") {
			isZebra = true;
		} else {
			isZebra = false;
		}

		// Starts the Animation component's default clip.
		GetComponent<Animation>().Play();


	}
	


	void Awake() {
		
		// With manualStartPos set, the inspector values of startingx and startingy are kept as the
		// centre of the wander area; otherwise the spawn position's x and z are used.
		if (manualStartPos == false) {
			startingx = transform.position.x;
			startingy = transform.position.z;
		}
		controller = GetComponent<CharacterController>();
		// Jitters the interval by up to one second either way, e.g. 5 becomes a value between 4
		// and 6, so animals spawned together do not change heading together.
		directionChangeInterval = Random.Range (directionChangeInterval-1.0f, directionChangeInterval+1.0f);
		// Both timers start immediately; OnTriggerEnter and deathRoutine later cancel and
		// reschedule the heading timer at a fixed 5 s rate.
		InvokeRepeating ("NewHeadingRoutine", 0, directionChangeInterval);
		InvokeRepeating ("checkForObstacle", 0, 1.0f);

	}

	/// <summary>
	/// Picks one of three movement modes each physics step: follow a haystack target, follow
	/// DadWalk3, or walk toward the wander point. Every moving branch turns the body toward
	/// targetPosition and pushes it forward along its own facing.
	/// </summary>
	void FixedUpdate() {
		
		if (!eating) {
			if (!dead) {
		if (followtarget == true) {
						
						if (followthistarget == null) {
							followtarget = false;
							target = null;
						} else {
						
							if (hasObstacle == false) {
							
								// During an avoidance turn the detour point is kept instead of the
								// followed position.
								targetPosition = followthistarget.transform.position;
								targetPosition = targetPosition + addOneVector;
							}
							
							float distance = Vector3.Distance (followthistarget.transform.position, transform.position);
							float distance2 = Vector3.Angle (followthistarget.transform.position, _transform.position);
							
							// With DetectionRange 1: beyond 201 the animal gives up and returns to
							// wandering at once, between 2 and 201 it walks toward the target, and
							// within 2 it starts eating.
							if (distance > DetectionRange + 200 && dead == false) {
								anim.CrossFade (animationName);
								followtarget = false;
								Invoke("endfollowtarget",0f);
								_rigidbody.Sleep();
							} else if (distance > DetectionRange + 1) {
								anim.CrossFade (animationName, 1.0f);
								run = 0;
								speed = 1f + slightRandom;
								Vector3 relativePos2 = (targetPosition - _transform.position).normalized;
								Quaternion rotation2 = Quaternion.LookRotation (relativePos2);
								// Keeps only the yaw of the look direction, so the animal never
								// pitches toward a target above or below it.
								Quaternion TargetRotation2 = Quaternion.Euler (new Vector3 (0.0f, rotation2.eulerAngles.y, rotation2.eulerAngles.z * -1));
								// Turns three times faster than in the other modes; in FixedUpdate
								// Time.deltaTime is the fixed step, e.g. 0.02 × 0.1 × 3 = 0.006 of
								// the remaining angle per step.
								_transform.rotation = Quaternion.Slerp (_transform.rotation, TargetRotation2, Time.deltaTime * turnSpeed * 3f);
								Vector3 goforwards32 = _transform.TransformDirection (Vector3.forward);
								_rigidbody.MovePosition (_transform.position + goforwards32 * speed * Time.deltaTime);
								// Adds a force equal to the body's weight every step, on top of
								// whatever gravity the Rigidbody already receives, to keep it
								// pressed onto the terrain.
								_rigidbody.AddForce (Physics.gravity * _rigidbody.mass);
								// Euler x lies in 0 to 360, so a value between 45 and 320 means
								// the body is tipped more than 45 degrees nose-down or 40 degrees
								// nose-up; it is then levelled and turned 90 degrees to walk away
								// from the slope.
								if (_transform.eulerAngles.x > 45) { //stop from climbing up trees
									if (_transform.eulerAngles.x < 320) {
										_transform.eulerAngles = new Vector3 (0, _transform.eulerAngles.y + 90, 0);
									}
								}
								
								
							} else {
								// eattarget makes this block run only once per approach;
								// endfollowtarget, scheduled 3 s later, clears both flags and ends
								// the eating.
								if (followtarget == true && eattarget == false) {



										eattarget = true;
										// Setting eating here freezes FixedUpdate entirely until
										// endfollowtarget releases it.
										Invoke("endfollowtarget",3f);
										eating = true;
										anim.CrossFade ("eat", 1.0f);
										float minStartx = startingx - maxDistance;
										float maxStartx = startingx + maxDistance;
										headingx = Random.Range (minStartx, maxStartx);
										
										float minStarty = startingy - maxDistance;
										float maxStarty = startingy + maxDistance;
										headingy = Random.Range (minStarty, maxStarty);
										
										targetPosition = new Vector3 (headingx, _transform.position.y, headingy);
										turnSpeed = 0.1f;
										
										anim = GetComponent<Animation>();
										foreach (AnimationState state in anim) {
											state.speed = movementSpeed + slightRandom;
										}
										// Reaching a haystack carried by DadWalk3 makes the animal
										// follow DadWalk3 afterwards.
										if (followthistarget.transform.root.name=="DadWalk3") {
											followDAd = true;
										}
										_rigidbody.Sleep();



								}
							}
							
							
						}
				} else if (followDAd == true && dontTrustDad == false) {
						// Ties the public target to DadWalk3 while this mode is active.
						target = boyObject.transform;
						
						if (hasObstacle == false) {
							
							targetPosition = boyObject.transform.position;
							targetPosition = targetPosition + addOneVector;
						}
						
						float distance = Vector3.Distance (boyObject.transform.position, transform.position);
						float distance2 = Vector3.Angle (boyObject.transform.position, _transform.position);

						// Bands with DetectionRange 1 and not yet caught up: beyond 201 stop
						// following, beyond 6 run at 4 + slightRandom, between 1 and 6 walk at 1 +
						// slightRandom, within 1 idle.
						if (distance > DetectionRange + 200 && dead == false) {
								anim.CrossFade (animationName);
								followDAd = false;
								caughtuptoDad = false;
								_rigidbody.Sleep();
						} else if (distance > DetectionRange + 5 && caughtuptoDad == false) {
							anim.CrossFade (animationName2, 1.0f);
							// run = 1 here means the next NewHeadingRoutine call treats the animal
							// as fleeing and counts the run up.
							run = 1;
							speed = 4f + slightRandom;
							Vector3 relativePos2 = (targetPosition - _transform.position).normalized;
							Quaternion rotation2 = Quaternion.LookRotation (relativePos2);
							Quaternion TargetRotation2 = Quaternion.Euler (new Vector3 (0.0f, rotation2.eulerAngles.y, rotation2.eulerAngles.z * -1));
							_transform.rotation = Quaternion.Slerp (_transform.rotation, TargetRotation2, Time.deltaTime * turnSpeed);
							Vector3 goforwards2 = transform.TransformDirection (Vector3.forward); 
							_rigidbody.MovePosition (_transform.position + goforwards2 * speed * Time.deltaTime);
							_rigidbody.AddForce (Physics.gravity * _rigidbody.mass);
							if (_transform.eulerAngles.x > 45) { //stop from climbing up trees
								if (_transform.eulerAngles.x < 320) {
									_transform.eulerAngles = new Vector3 (0, _transform.eulerAngles.y + 90, 0);
								}
							}
						} else if (distance > DetectionRange && caughtuptoDad == false) {
							
							anim.CrossFade (animationName, 1.0f);
							run = 0;
							speed = 1f + slightRandom;
							Vector3 relativePos2 = (targetPosition - _transform.position).normalized;
							Quaternion rotation2 = Quaternion.LookRotation (relativePos2);
							Quaternion TargetRotation2 = Quaternion.Euler (new Vector3 (0.0f, rotation2.eulerAngles.y, rotation2.eulerAngles.z * -1));
							_transform.rotation = Quaternion.Slerp (_transform.rotation, TargetRotation2, Time.deltaTime * turnSpeed);
							Vector3 goforwards2 = _transform.TransformDirection (Vector3.forward); 
							_rigidbody.MovePosition (_transform.position + goforwards2 * speed * Time.deltaTime);
							_rigidbody.AddForce (Physics.gravity * _rigidbody.mass);
							if (_transform.eulerAngles.x > 45) { //stop from climbing up trees
								if (_transform.eulerAngles.x < 320) {
									_transform.eulerAngles = new Vector3 (0, _transform.eulerAngles.y + 90, 0);
								}
							}
						} else if (distance > DetectionRange + 2 && caughtuptoDad == true) {
							caughtuptoDad = false;
						} else if (followDAd == true) {
							
							anim.CrossFade ("idle", 0.2f);
							caughtuptoDad = true;
							// Sleep stops the Rigidbody from drifting while it idles.
							_rigidbody.Sleep();
						}
					} else {
						
						// Default wander: heads for the point chosen by NewHeadingRoutine,
						// endfollowtarget or the obstacle handlers at the current speed.
						Vector3 relativePos = (targetPosition - _transform.position).normalized;
						Quaternion rotation = Quaternion.LookRotation (relativePos);
						Quaternion TargetRotation2 = Quaternion.Euler (new Vector3 (0.0f, rotation.eulerAngles.y, rotation.eulerAngles.z * -1));
						_transform.rotation = Quaternion.Slerp (_transform.rotation, TargetRotation2, Time.deltaTime * turnSpeed);
						
						Vector3 goforwards23 = _transform.TransformDirection (Vector3.forward); 
						_rigidbody.MovePosition (_transform.position + goforwards23 * speed * Time.deltaTime);
						
						_rigidbody.AddForce (Physics.gravity * _rigidbody.mass);
						if (_transform.eulerAngles.x > 45) { //stop from climbing up trees
							if (_transform.eulerAngles.x < 320) {
								_transform.eulerAngles = new Vector3 (0, _transform.eulerAngles.y + 90, 0);
							}
						}
					}
				
				

			}


		}
	}
	

	IEnumerator NewHeading() {
		while (true) {
			NewHeadingRoutine();	
			yield return new WaitForSeconds(directionChangeInterval);
		}
	}
	


	/// <summary>
	/// Called by the repeating timer to pick a new destination and mood; the branch taken depends
	/// on run. It also spreads the DadWalk3 follow to other prey within 25 units.
	/// </summary>
	public void NewHeadingRoutine() {
		
	
		if (followDAd == true) {
			GameObject[] gameObj1 = GameObject.FindGameObjectsWithTag("prey"); //Get all the prey objects in the hierarchy
		
			for (int z =0; z<gameObj1.Length; z++) {
				
				// Only objects that carry this component are changed, and the animal itself is
				// skipped.
				if (gameObj1[z].GetComponent<fawnMove>() && gameObj1[z]!=gameObject) {
					
					float distance = Vector3.Distance(gameObj1[z].transform.position, transform.position);
					if (distance<25) {
						gameObj1[z].GetComponent<fawnMove>().followDAd=true;
					}
				}
			}
		}
		// Calm state: bucks walk at 2, others at 1 + slightRandom.
		if (run == 0) {
			
			if (buck == true) {
				speed = 2f;
			} else {
				speed = 1f + slightRandom;
			}
			// Random.Range with ints excludes the top value, so this is true for 0 to 6, seven
			// chances in ten. The net effect: an animal that was not eating and rolls 7 to 9
			// starts eating for this whole interval; in every other case it walks to a new point.
			if (Random.Range(0,10)<7) {
				eating = true;
			}
			if (eating == false) {

					eating = true;
					transform.GetComponent<Animation>().CrossFade ("eat" , 1.0f);
					
					// The new wander point is uniform in a square of side 2 × maxDistance around
					// the spawn, e.g. spawn (10, 20) with maxDistance 30 gives x in −20 to 40 and
					// z in −10 to 50.
					float minStartx = startingx - maxDistance;
					float maxStartx = startingx + maxDistance;
					headingx = Random.Range(minStartx, maxStartx);
					
					float minStarty = startingy - maxDistance;
					float maxStarty = startingy + maxDistance;
					headingy = Random.Range(minStarty, maxStarty);
					
					targetPosition = new Vector3(headingx, transform.position.y, headingy);
					
					// Calm headings always use the slow turn rate; running headings use 1.
					turnSpeed = 0.1f;
					
					anim = GetComponent<Animation>();
					foreach (AnimationState state in anim) {
						state.speed = movementSpeed;
					}

			} else {


					if (isZebra == true) {
					Invoke ("endEat", 0.5f);
					} else {
						eating = false;
					}
					transform.GetComponent<Animation>().CrossFade (animationName , 1.0f);
					
					float minStartx = startingx - maxDistance;
					float maxStartx = startingx + maxDistance;
					headingx = Random.Range(minStartx, maxStartx);
					
					float minStarty = startingy - maxDistance;
					float maxStarty = startingy + maxDistance;
					headingy = Random.Range(minStarty, maxStarty);
					
					targetPosition = new Vector3(headingx, transform.position.y, headingy);
					
					turnSpeed = 0.1f;
					
					anim = GetComponent<Animation>();
					foreach (AnimationState state in anim) {
						state.speed = movementSpeed;
					}

			}
		} else  if (run <3) {
			
			run = run+1;
			speed = runSpeed;
			transform.GetComponent<Animation>().CrossFade (animationName2 , 1.0f);
			float minStartx = startingx - maxDistance;
			float maxStartx = startingx + maxDistance;
			headingx = Random.Range(minStartx, maxStartx);
			
			float minStarty = startingy - maxDistance;
			float maxStarty = startingy + maxDistance;
			headingy = Random.Range(minStarty, maxStarty);
			
			targetPosition = new Vector3(headingx, transform.position.y, headingy);
			
			turnSpeed = 1f;
			
			anim = GetComponent<Animation>();
			foreach (AnimationState state in anim) {
				state.speed = movementSpeed;
			}
		} else {
			
			run = 0;
			eating = false;
			speed = runSpeed/4f;
			transform.GetComponent<Animation>().CrossFade (animationName , 1.0f);
			float minStartx = startingx - maxDistance;
			float maxStartx = startingx + maxDistance;
			headingx = Random.Range(minStartx, maxStartx);
			
			float minStarty = startingy - maxDistance;
			float maxStarty = startingy + maxDistance;
			headingy = Random.Range(minStarty, maxStarty);
			
			targetPosition = new Vector3(headingx, transform.position.y, headingy);
			
			turnSpeed = 0.1f;
			
			anim = GetComponent<Animation>();
			foreach (AnimationState state in anim) {
				state.speed = movementSpeed;
			}
		}
		
	}
	
	
	/// <summary>
	/// Dispatches on what was touched: obstruction-tagged objects, then one of the Player root, a
	/// haystackTrig, a projectile or a predator.
	/// </summary>
	void OnTriggerEnter(Collider col) {

		if (col.transform.CompareTag ("obstruction")) {
			hasObstacle = true;
			int option = Random.Range(1, 2);
			if (option == 1) {
				// Detours to a point 5 units to the right and turns four times faster;
				// obstructionFunc undoes both after one second.
				targetPosition = transform.position + transform.right*5;
			}
			else {
				targetPosition = transform.position + transform.right*5;
			}
			turnSpeed = turnSpeed*4f;
			Invoke("obstructionFunc", 1);
			
			if (cannotIgnoreObstruction == false) {
				// Lets the animal pass through this obstruction afterwards; this assumes a
				// BoxCollider on the same object.
				Physics.IgnoreCollision(col, gameObject.GetComponent<BoxCollider>());
			}
		}

		if (col.transform.root.CompareTag("Player")) {
			if (runFromEnemy == true) {
				transform.GetComponent<Animation>().CrossFade (animationName2 , 1.0f);
				run = 1;
				eating = false;
				// Replacing the jittered timer with a 0.5 s delay makes the first running tick
				// come almost at once, then every 5 s.
				CancelInvoke("NewHeadingRoutine");
		       InvokeRepeating ("NewHeadingRoutine", 0.5f, 5.0f);
			}
		} else if (col.transform.name == "haystackTrig") {

			if (col.transform.root.name == "DadWalk3") {
				followDAd = true;
				followtarget = true;
				followthistarget = col.transform.root.gameObject;
			} else {
				followtarget= true;
				followthistarget = col.transform.root.gameObject;
				// A haystack not carried by DadWalk3 is only followed for 20 s.
				Invoke("foundTarget" , 20f);
			}


		} else if (col.transform.CompareTag("projectile")) {
			// Only projectiles whose bowMove has triggerON set count as hits.
			if (col.GetComponent<bowMove>().triggerON == true) {


					if (dead == false) {
						dead = true;
						speed = runSpeed/4f;
						run = 0;
						eating = false;
						// The inspector field animalRespawn takes precedence over a scene object
						// named animalRespawn.
						GameObject animalRespawn1 = GameObject.Find("animalRespawn");
						
						if (animalRespawn) {
							animalRespawn1 = animalRespawn;
						}

					if (GetComponent<CarryButtonShow>()) {
						GetComponent<CarryButtonShow>().checkPopUp();
					}
						
						// The clone is made before deathRoutine runs, so it copies a still-enabled
						// component without the projectile as a child. dead is already true at
						// this point, which is why the clone has it reset to false below.
						GameObject respawnedAnimal = Instantiate(gameObject, animalRespawn1.transform.position, animalRespawn1.transform.rotation);
						respawnedAnimal.transform.name = gameObject.name;
						respawnedAnimal.GetComponent<fawnMove>().startingx = startingx;
						respawnedAnimal.GetComponent<fawnMove>().startingy = startingy;
						// run = 1 makes the replacement animal start out fleeing.
						respawnedAnimal.GetComponent<fawnMove>().run = 1;
						respawnedAnimal.GetComponent<fawnMove>().dead = false;
						respawnedAnimal.GetComponent<fawnMove>().destroyMarker();
						if (buck == true) {
							respawnedAnimal.GetComponent<fawnMove>().speed = 2f;
						} else {
							respawnedAnimal.GetComponent<fawnMove>().speed = 1f;
						}
						
						// Re-enables every collider on the clone in case any were disabled on the
						// original.
						foreach (Collider col1 in respawnedAnimal.GetComponents<Collider>() ) {
							col1.enabled = true;
						}


						deathRoutine(col.gameObject);
						
						
					} else {
				
						
						// The projectile is attached to a spine bone found by path, chosen by
						// exact object name; for other names it stays unparented but its local
						// offset is still halved.
						if (gameObject.name == "fawn") {
						col.gameObject.transform.SetParent(gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine"));
						}
						if (gameObject.name == "zebra") {
							col.gameObject.transform.SetParent(gameObject.transform.Find("spine1_loResSpine1/spine1_loResSpine2/spine1_loResSpine3"));
						}
						col.transform.localPosition = col.transform.localPosition/2f;

				
					}
			}
		}  else if (col.transform.CompareTag("predator")) {
			
			if (dead == false) {
				dead = true;
				GameObject animalRespawn1 = GameObject.Find("animalRespawn");
				
				if (animalRespawn) {
					animalRespawn1 = animalRespawn;
				}
				
				GameObject respawnedAnimal = Instantiate(gameObject, animalRespawn1.transform.position, animalRespawn1.transform.rotation);
				
				if (gameObject.name == "fawn") {
					respawnedAnimal.transform.name = "fawn";
				}
				if (gameObject.name == "zebra") {
					respawnedAnimal.transform.name = "zebra";
				}
				respawnedAnimal.GetComponent<fawnMove>().startingx = startingx;
				respawnedAnimal.GetComponent<fawnMove>().startingy = startingy;
				respawnedAnimal.GetComponent<fawnMove>().run = 1;
				respawnedAnimal.GetComponent<fawnMove>().dead = false;
				respawnedAnimal.GetComponent<fawnMove>().speed = 2f;
				respawnedAnimal.GetComponent<fawnMove>().destroyMarker();
				foreach (Collider col1 in respawnedAnimal.GetComponents<Collider>() ) {
					col1.enabled = true;
				}

				// Removing the Rigidbody leaves the carcass unaffected by physics forces.
				if (GetComponent<Rigidbody>()) {
					Destroy(GetComponent<Rigidbody>());
				}

				speed = runSpeed/4f;
				run = 0;
				eating = false;
				predatorkill(col.gameObject);
				if (buck == true) {
					respawnedAnimal.GetComponent<fawnMove>().speed = 2f;
				} else {
					respawnedAnimal.GetComponent<fawnMove>().speed = 1f;
				}

				
				// Destroy is deferred to the end of the frame, so the remaining lines of this call
				// still run.
				Destroy(GetComponent<fawnMove>());
			} else { //else if already dead
				if (col.tag != "camTrigger") {
					// Turns the carcass 40 degrees about the vertical axis each further predator
					// contact.
					transform.Rotate(Vector3.up, 40f);	
				}
			}
		}
	}
	
	/// <summary>
	/// Handles a shot death: attaches the projectile to the body, stops all behaviour, plays the
	/// death clip, then lets the scene react: an optional cry, the dog, nearby prey and the
	/// assigned predator.
	/// </summary>
	private void deathRoutine(GameObject col) {
		
		if (gameObject.name == "fawn") {
			col.gameObject.transform.SetParent(gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine"));
		}
		if (gameObject.name == "zebra") {
			col.gameObject.transform.SetParent(gameObject.transform.Find("spine1_loResSpine1/spine1_loResSpine2/spine1_loResSpine3"));
		}
		col.transform.localPosition = col.transform.localPosition/2f;
		
		// Disabling, stopping coroutines and cancelling invokes take effect at once, unlike
		// Destroy, so no timer fires on the carcass before the component is removed.
		GetComponent<fawnMove>().enabled = false;
		GetComponent<fawnMove>().StopAllCoroutines();
		GetComponent<fawnMove>().CancelInvoke();
		GetComponent<Animation>().Play("death");
		Destroy(GetComponent<fawnMove>());
		// Expects a child named Fawn_2K with a turnoffInvisible component.
		Destroy(transform.Find("Fawn_2K").GetComponent<turnoffInvisible>());

		
		if (GameObject.Find ("deerCry")) {
			float pitch = Random.Range (0.8f,1.2f);
			// Both bounds are ints, so the result is 1 to 9 and the cry plays for 3 to 9, seven
			// chances in nine, at a pitch between 0.8 and 1.2.
			float randomiser = Random.Range(1, 10);
			if (randomiser>2) {
				GameObject.Find ("deerCry").GetComponent<AudioSource>().pitch=pitch;
				GameObject.Find ("deerCry").GetComponent<AudioSource>().PlayDelayed(0f);
			}
		}

		if (GameObject.Find ("dog_01")) {
			bool followDrone = GameObject.Find ("dog_01").GetComponent<dogMove>().followDrone;
			bool followObj = GameObject.Find ("dog_01").GetComponent<dogMove>().followObj;
			bool stay = GameObject.Find ("dog_01").GetComponent<dogMove>().stay;
			float deerNearDog = Vector3.Distance(GameObject.Find("dog_01").transform.position, transform.position);
			float deerNearBoy = Vector3.Distance(GameObject.Find("dog_01").transform.position, boyObject.transform.position);
			// The dog is sent to the carcass only if it is within 22 units of it and within 13
			// units of boyObject, and it is not following a drone or an object nor told to stay.
			if (deerNearDog<22 && deerNearBoy<13 && followDrone == false && followObj == false && stay == false) {
				GameObject.Find ("dog_01").GetComponent<dogMove>().target = transform;
				GameObject.Find ("dog_01").GetComponent<dogMove>().followDeer = true;
				GameObject.Find ("dog_01").GetComponent<dogMove>().followDAd = false;
				
				// Swaps the dog status icons to show the deer icon.
				GameObject.Find ("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find ("dogDeerImg").GetComponent<Image>().enabled = true;
				GameObject.Find ("dogTentImg").GetComponent<Image>().enabled = false;
			}
		}

		GameObject[] gameObj2 = GameObject.FindGameObjectsWithTag("prey"); //Get all the prey objects in the hierarchy
		
		for (int z =0; z<gameObj2.Length; z++) {
			
			if (gameObj2[z].GetComponent<fawnMove>() && gameObj2[z]!=gameObject) {
				
				float distance = Vector3.Distance(gameObj2[z].transform.position, transform.position);
				// Prey within 15 units stop following DadWalk3 for good via dontTrustDad and start
				// fleeing on the same 0.5 s / 5 s schedule the Player contact uses.
				if (distance<15) {
					gameObj2[z].GetComponent<fawnMove>().followDAd=false;
					gameObj2[z].GetComponent<fawnMove>().GetComponent<Animation>().CrossFade (gameObj2[z].GetComponent<fawnMove>().animationName2 , 1.0f);
					gameObj2[z].GetComponent<fawnMove>().run = 1;
					gameObj2[z].GetComponent<fawnMove>().eating = false;
					gameObj2[z].GetComponent<fawnMove>().dontTrustDad=true;
					gameObj2[z].GetComponent<fawnMove>().CancelInvoke("NewHeadingRoutine");
		      		gameObj2[z].GetComponent<fawnMove>().InvokeRepeating ("NewHeadingRoutine", 0.5f, 5.0f);
				}
				
				
			}
		}
		
		if (predator) {
			bool predator1; //set as tag predator first
			// An object tagged predator is read as predatorMove; any other tag is read as
			// bigcatMove.
			if (predator.CompareTag("predator")) { //set tag as predator from inspector
				predator1 = predator.GetComponent<predatorMove>().dead;
			} else { //else its a cat
				predator1 = predator.GetComponent<bigcatMove>().dead;
			} //so now predator1 is true if dead
			
			if (!predator1) { //so only do below if predator 1 is false (not dead)
				if (predator.CompareTag("predator")) {
					
					bool pRedEating = predator.GetComponent<predatorMove>().eating;
					bool pRedCaughtPrey = predator.GetComponent<predatorMove>().caughtprey;
					// The predator is redirected unless it is both eating and already holding
					// prey.
					if (!pRedEating || !pRedCaughtPrey) {
				predator.GetComponent<predatorMove>().target = transform;
				predator.GetComponent<predatorMove>().followDeer = true;
				predator.GetComponent<predatorMove>().followDAd = false;
				predator.GetComponent<predatorMove>().idle = false;
				predator.GetComponent<predatorMove>().move = true;
				predator.GetComponent<predatorMove>().running = false;
				predator.GetComponent<predatorMove>().roaming = false;
				predator.GetComponent<Animation>().CrossFade("Creeping");
					}
				} else { //else if its a cat
					predator.GetComponent<bigcatMove>().target = transform;
					predator.GetComponent<bigcatMove>().followDeer = true;	
					predator.GetComponent<bigcatMove>().followDAd = false;
					predator.GetComponent<bigcatMove>().idle = false;
					predator.GetComponent<bigcatMove>().move = true;
					predator.GetComponent<bigcatMove>().roaming = false;
				
				}	
			} //for both (cat or pred) setting tracking to true
		} //so basically when it kills the deer, if a predator exists, then make it so it is (or not) dead, and set it to track the deer
	}
	
	/// <summary>
	/// Handles a predator kill: the same shutdown and dog alert as deathRoutine, then the killer,
	/// if alive and not eating, is set to track the carcass. Only a killer with predatorMove is
	/// redirected; a predatorMoveAgent killer is only read for its dead flag.
	/// </summary>
	public void predatorkill(GameObject col) {
		
		GetComponent<fawnMove>().enabled = false;
		GetComponent<fawnMove>().StopAllCoroutines();
		GetComponent<fawnMove>().CancelInvoke();
		GetComponent<Animation>().Play("death");
		Destroy(GetComponent<fawnMove>());
		Destroy(transform.Find("Fawn_2K").GetComponent<turnoffInvisible>());

		if (GameObject.Find ("dog_01")) {
			bool followDrone = GameObject.Find ("dog_01").GetComponent<dogMove>().followDrone;
			bool followObj = GameObject.Find ("dog_01").GetComponent<dogMove>().followObj;
			bool stay = GameObject.Find ("dog_01").GetComponent<dogMove>().stay;
			float deerNearDog = Vector3.Distance(GameObject.Find("dog_01").transform.position, transform.position);
			float deerNearBoy = Vector3.Distance(GameObject.Find("dog_01").transform.position, boyObject.transform.position);
			if (deerNearDog<22 && deerNearBoy<13 && followDrone == false && followObj == false && stay == false) {
				GameObject.Find ("dog_01").GetComponent<dogMove>().target = transform;
				GameObject.Find ("dog_01").GetComponent<dogMove>().followDeer = true;
				GameObject.Find ("dog_01").GetComponent<dogMove>().followDAd = false;
				
				GameObject.Find ("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find ("dogDeerImg").GetComponent<Image>().enabled = true;
				GameObject.Find ("dogTentImg").GetComponent<Image>().enabled = false;
			}
		}
		
		bool predator1; //set as tag predator first
		if (col.CompareTag("predator")) { //set tag as predator from inspector
			if (col.GetComponent<predatorMove>()) {
			predator1 = col.GetComponent<predatorMove>().dead;
			
			} else if (col.GetComponent<predatorMoveAgent>()) {
				predator1 = col.GetComponent<predatorMoveAgent>().dead;
			} else {
				predator1 = col.GetComponent<predatorMove>().dead;
			}
		} else { //else its a cat
			predator1 = col.GetComponent<bigcatMove>().dead;
		} //so now predator1 is true if dead
		
		// Runs only when the killer is alive and has predatorMove.
		if (!predator1 && col.GetComponent<predatorMove>()) { //so only do below if predator 1 is false (not dead)
			bool pRedEating= col.GetComponent<predatorMove>().eating;
			if (!pRedEating) {
			col.GetComponent<predatorMove>().target = transform;
			col.GetComponent<predatorMove>().followDeer = true;	
			col.GetComponent<predatorMove>().followDAd = false;
			col.GetComponent<predatorMove>().huntDeer = false;
			col.GetComponent<predatorMove>().idle = false;
			col.GetComponent<predatorMove>().move = true;
			col.GetComponent<predatorMove>().running = false;
			col.GetComponent<predatorMove>().roaming = false;
			col.GetComponent<predatorMove>().attack = false;
			col.GetComponent<Animation>().CrossFade("Creeping");
			}
		}
	}
	
	/// <summary>
	/// Runs one second after an obstruction is met and reverses the ×4 turn boost.
	/// </summary>
	void obstructionFunc() {
		turnSpeed = turnSpeed/4f;
		hasObstacle = false;
	}
	
	/// <summary>
	/// Called every second; while no avoidance turn is active, casts a 10-unit ray straight ahead
	/// (the debug line is drawn 15 long).
	/// </summary>
	void checkForObstacle() {
		if (hasObstacle == false) {
			Vector3 goforwards2 = transform.TransformDirection(Vector3.forward); 
			Debug.DrawRay (transform.position, goforwards2 * 15);
			if (Physics.Raycast(transform.position, goforwards2, out objectHit, 10f)) {	
				if (objectHit.collider.CompareTag ("obstruction")) {
					hasObstacle = true;
					CancelInvoke("cancelObstacle");
					int option = Random.Range(1, 2);
					if (option == 1) {
						// Mirrors the obstacle's position through the animal, e.g. animal at (0,
						// 0, 0) and obstacle at (3, 0, 4) gives a target of (−3, 0, −4).
						targetPosition = transform.position + (transform.position - objectHit.transform.position);
					}
					else {
						targetPosition = transform.position + (transform.position - objectHit.transform.position);
					}
					turnSpeed = turnSpeed*4f;
					Invoke ("obstructionFunc", 1.0f);
				}
			}
		}
	}

	/// <summary>
	/// Schedules the marker to rise at 20 s and be destroyed at 28 s, one second after its 0.1 s +
	/// 7 s rise ends.
	/// </summary>
	public void Markerinvoke() {
		Invoke ("liftMarker" , 20f);
		Invoke ("destroyMarker" , 28f);
	}

	public void liftMarker() {
		// Raises the marker 30 units over 7 s with a cubic ease, taking its x from the marker but
		// its z from the animal.
		iTween.MoveTo(animalMarker.gameObject, iTween.Hash("x" , animalMarker.transform.position.x, "y", animalMarker.transform.position.y+30f , "z", transform.position.z,  "easeType", "easeInOutCubic", "loopType", "none", "delay", .1 , "time", 7f));
	}

	/// <summary>
	/// Guarded by Unity's null test, so calling it twice or with no marker assigned does nothing.
	/// </summary>
	public void destroyMarker() {
		if (animalMarker) {
			Destroy (animalMarker.gameObject);
		}
	}

	/// <summary>
	/// Ends the haystack follow: clears followtarget and eattarget, stops eating (after 0.5 s for
	/// zebras), and picks a fresh wander point at the slow turn rate.
	/// </summary>
	void endfollowtarget() {
		followtarget = false;
			eattarget = false;
			if (isZebra == true) {
				Invoke ("endEat", 0.5f);
			} else {
				eating = false;
			}
			transform.GetComponent<Animation>().CrossFade (animationName , 1.0f);
			float minStartx = startingx - maxDistance;
			float maxStartx = startingx + maxDistance;
			headingx = Random.Range(minStartx, maxStartx);
			
			float minStarty = startingy - maxDistance;
			float maxStarty = startingy + maxDistance;
			headingy = Random.Range(minStarty, maxStarty);
			
			targetPosition = new Vector3(headingx, transform.position.y, headingy);
			
			turnSpeed = 0.1f;
			
			anim = GetComponent<Animation>();
			foreach (AnimationState state in anim) {
				state.speed = movementSpeed;
			}
	}

	/// <summary>
	/// Fires 20 s after a non-DadWalk3 haystack was touched; FixedUpdate then returns to the other
	/// movement modes.
	/// </summary>
	void foundTarget() {
		followtarget = false;
	}

	/// <summary>
	/// Invoked 0.5 s after a heading change so that zebras keep eating a little longer.
	/// </summary>
	private void endEat() {
		eating = false;
	}



}
