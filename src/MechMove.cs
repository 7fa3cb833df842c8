/*
 * Drives one enemy mech: it roams a square around its spawn point on a NavMeshAgent, notices the
 * objects named BoyWalk3 and piggySpot by distance and facing, then chases, strafes, hovers and
 * fires cannon shots or grenades. Most behaviour is scheduled by method name through Invoke and
 * InvokeRepeating: NewHeadingRoutine picks headings on a timer started in Awake, findDad searches
 * after a hit, altStrafe flips strafe sides, and launchFunc, landFunc and landFunc2 run a timed
 * hover. LateUpdate reads the shared flags (followDAd, move, running, strafe, hovering, dead) each
 * frame and turns them into agent targets, speeds and animations. Projectile triggers count hits
 * toward hitsTodie, update a health bar and alert nearby mechs; the lethal hit throws the body
 * with physics and removes this component.
 */
using UnityEngine;
using UnityEngine.UI;
public class MechMove : MonoBehaviour
{
	public Animation anim;
	/// <summary>
	/// Scales every movement speed: walking uses 3 * speed and running 8 * speed, so the default 5
	/// gives agent speeds of 15 and 40, and strafing moves at 3 * speed through the
	/// CharacterController.
	/// </summary>
	public float speed = 5f;
	/// <summary>
	/// While true, LateUpdate runs the chase, strafe and hover logic instead of roaming; it is set
	/// when a target is noticed or after a hit, and non-boss mechs clear it when a heading routine
	/// returns them to roaming.
	/// </summary>
	public bool followDAd;
    public bool followDeer;
	public bool shooting;
	private float runSpeed = 1f;
	/// <summary>
	/// eating and waseating form a handshake inside NewHeadingRoutine and findDad: noticing a
	/// target sets both, and the next heading tick that sees waseating restarts the repeating
	/// heading timer and clears it.
	/// </summary>
	public bool eating;
	public bool waseating;

	public bool idle;
	/// <summary>
	/// Set on the lethal hit; a boss whose shoot or LateUpdate sees it set removes its own
	/// components.
	/// </summary>
	public bool dead;
    public bool dadBoyDead;
	public bool attack;

	/// <summary>
	/// Seconds between NewHeadingRoutine calls; Awake shifts it by up to one second either way, so
	/// the default 5 becomes a value from 4 to 6.
	/// </summary>
	public float directionChangeInterval = 5f;
    private int arrowHits;
	/// <summary>
	/// Half-width of the roaming square: random headings fall within this many units of the spawn
	/// point on both x and z.
	/// </summary>
	public float maxDistance = 30f;
	public string AnimatorName = "walk";
	public float movementSpeed = 0.5f;
	public float runAnimSpeed = 2f;
	/// <summary>
	/// While true, LateUpdate keeps the detour target chosen by checkForObstacle instead of
	/// resetting the target to the spot each frame; cancelObstacle clears it 3 seconds later.
	/// </summary>
	public bool hasObstacle;

	public Transform target;

	/// <summary>
	/// startingx and startingy are the spawn x and z recorded in Awake; startingy holds the z
	/// coordinate, and the roaming square is centred on these two values.
	/// </summary>
	public float startingx;
	public float startingy;
	CharacterController controller;
	/// <summary>
	/// headingx and headingy are the last random heading on x and z; targetPosition is built from
	/// them at the mech's current height.
	/// </summary>
	public float headingx;
	public float headingy;

	private float runMovementSpeed = 10f;
	public bool roaming = true;
	/// <summary>
	/// Where the agent is sent; rewritten by the heading routines, by hits, by obstacle detours
	/// and, in follow mode, each frame from the spot's position.
	/// </summary>
	public Vector3 targetPosition;
	Vector3 addOneVector;

	public float turnSpeed = 0.1f;
	/// <summary>
	/// Base distance for LateUpdate's chase tiers; each tier adds a fixed offset of 10, 20, 2.5 or
	/// 3.5 units to it.
	/// </summary>
	public float DetectionRange = 1f;

	GameObject piggyObject;
	GameObject dadObject;
	GameObject boyObject;
	public bool running;
	private Transform playerhead;
	/// <summary>
	/// Counts findDad's counted search calls; starting at 10 keeps that counted phase off until a
	/// hit resets it to 0.
	/// </summary>
	private int searching = 10;
	/// <summary>
	/// False while the mech is stopped at close range; LateUpdate clears it to hover and attack,
	/// and sets it again once the boy is far enough away.
	/// </summary>
	public bool move = true;
	public GameObject leftCannon;
	public GameObject rightCannon;
    /// <summary>
    /// True while LateUpdate moves the mech sideways; once set it holds until the boy is beyond
    /// DetectionRange + 20.
    /// </summary>
    public bool strafe;
    /// <summary>
    /// Flipped by every cannon shot, so shots alternate between the right and left cannon.
    /// </summary>
    public bool leftshooting;
    public GameObject explosionGO;
    public bool intense;
    /// <summary>
    /// Hit count beyond which the mech dies, and the denominator of the health bar fraction.
    /// </summary>
    public float hitsTodie = 5.0f;
    /// <summary>
    /// Bosses get their own health bar, keep followDAd once chasing, keep their turnSpeed, fire
    /// three shots per three-second cycle, pass any angle test when firing and report their defeat
    /// to BossCube.
    /// </summary>
    public bool isBoss;
    public bool grenade;
    public GameObject grenadeObj;
    private GameObject prey;
	void Start ()
	{
		// Caches the nav agent and named scene objects, stops this mech's colliders from colliding
		// with DadWalk3, BoyWalk3 and dog_01, builds a boss health bar and sets clip speeds.
		// GameObject.Find returns null when no object has the name, so these objects must exist at
		// startup or the chained GetComponent calls throw.
		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();

		rotationOnTriggerStay = Quaternion.Euler (0f, 2f, 0f);

		Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
		Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
		Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());
		piggyObject = GameObject.Find ("piggySpot");
		dadObject = GameObject.Find ("DadWalk3");
		boyObject = GameObject.Find ("BoyWalk3");
		// Four times movementSpeed: the default 0.5 gives 2.
		runMovementSpeed = movementSpeed * 4;
		// The zero vector, so adding it to the spot's position in LateUpdate leaves the target
		// unchanged.
		addOneVector = new Vector3(0f,0f,0f);
		SetupObj = GameObject.Find("SetupObj");
		// Three units above the spawn height.
		startinglaunch = transform.position.y + 3;

        if (isBoss)
        {

            // The boss clones the scene object named healthCanvas and parents the copy to itself
            // so the bar moves with the mech.
            GameObject newparticle = Instantiate(GameObject.Find("healthCanvas"), transform.position, transform.rotation) as GameObject;
            newparticle.transform.SetParent(transform);
            newparticle.GetComponent<childNoRotate>().enabled = true;

            newparticle.transform.position = transform.position;

            // The copy and its healthImage child are renamed so that the GameObject.Find lookups
            // for healthCanvas and healthImage, which serve ordinary mechs, match the scene's
            // original and not this copy.
            newparticle.name = "healthBoss";
            healthCanvas = newparticle;
            healthImage = newparticle.transform.Find("healthImage").gameObject;
            healthImage.name = "healthImageBoss";

        }

		anim = GetComponent<Animation>();
		// Every clip first takes movementSpeed as its playback speed, then named clips override
		// it; names match exactly, so StrafeLeft and strafeRight must keep the casing the
		// CrossFade calls use.
		foreach (AnimationState state in anim) 
		{
			state.speed = movementSpeed;
		if(state.name == "idle")
			{
				state.speed = 2.5f;
				}
				if(state.name == "runForward")
				{
					state.speed = runAnimSpeed;
					}
					if(state.name == "dodgeLeft")
					{
						state.speed = 1.50f;
						}
						if(state.name == "dodgeRight")
						{
							state.speed = 1.50f;
							}
							if(state.name == "strafeRight")
							{
								state.speed = 1.50f;
								}
								if(state.name == "StrafeLeft")
								{
									state.speed = 1.50f;
									}
			
		}
		
		// Play with no clip name starts the component's default clip.
		GetComponent<Animation>().Play();
	}
	
	void Awake ()
	{
		// Awake runs before Start: it records the spawn point, randomises the interval and starts
		// the repeating heading timer with no delay. Intense mechs also run findDad every second,
		// and because searching starts at 10 that repeat never cancels itself.
		startingx = transform.position.x;
		startingy = transform.position.z;

		controller = GetComponent<CharacterController> ();
		directionChangeInterval = Random.Range (directionChangeInterval - 1, directionChangeInterval + 1);
		InvokeRepeating ("NewHeadingRoutine",0,directionChangeInterval);
        if (intense)
        {
            InvokeRepeating("findDad", 0f, 1);
        }
	}

	void LateUpdate ()
	{
		if (followDAd) {
			// While hovering, the whole follow block is skipped, so the mech neither fires nor
			// steers until landFunc2 clears hovering.
			if (hovering == false) {
				// shooting latches so the firing schedule is set up once per follow episode;
				// leaving follow mode cancels it and clears the flag.
				if (shooting == false) {
					shooting = true;
					if (isBoss == true) {
						if (dead == false) {
							// A boss schedules shoot at offsets of 0.3, 0.6 and 1 seconds, each
							// repeating every 3 seconds, which gives a three-shot burst per cycle;
							// ordinary mechs fire once a second.
							InvokeRepeating ("shoot", 0.3f, 3f);
							InvokeRepeating ("shoot", 0.6f, 3f);
							InvokeRepeating ("shoot", 1f, 3f);
						} else {
							// A dead boss that reaches this point removes its animation, agent,
							// audio source and this component.
							GetComponent<Animation>().Stop();
							Destroy(GetComponent<Animation>());
							if (agent != null)
							{
								Destroy(agent);
							}
							if (GetComponent<AudioSource>() != null)
							{
								Destroy(GetComponent<AudioSource>());
							}
							Destroy(GetComponent<MechMove>());
						}
					} else {
						InvokeRepeating ("shoot", 1f, 1f);
					}
				}
				if (dead == false) {
					if (hasObstacle == false) {
						// Unless an obstacle detour is active, the target follows the spot every
						// frame.
						targetPosition = piggyObject.transform.position;
						targetPosition = targetPosition + addOneVector;
					}
					float distanceFromBoy = Vector3.Distance (boyObject.transform.position, transform.position);
					float angleToBoy = Vector3.Angle (boyObject.transform.position, transform.position);
					agent.enabled = true;
					agent.speed = 8 * speed;
					if (running == false && move) {
						running = true;
						agent.speed = 8 * speed;
						transform.GetComponent<Animation>().CrossFade ("runForward", 0.3f);
					}
					// Tiers with the default DetectionRange of 1: beyond 11 units and not
					// strafing, the agent chases; beyond 21 while strafing, strafing stops; beyond
					// 3.5 while moving and running, the mech strafes; beyond 4.5 while stopped, it
					// resumes; otherwise it stops and hovers. A mech that began strafing at 10
					// units keeps strafing anywhere from 3.5 to 21 units.
					if (distanceFromBoy > DetectionRange + 10f && move && running && strafe == false) {
						agent.destination = targetPosition;
						agent.enabled = true;
						if (attack) {
							attack = false;
						}
					} else if (distanceFromBoy > DetectionRange + 20f && strafe) {
						// Ending the strafe cancels the pending altStrafe and clears leftRightAlt,
						// so the next strafe starts a fresh side-switch chain.
						CancelInvoke ("altStrafe");
						leftRightAlt = false;
						strafe = false;
						transform.GetComponent<Animation>().CrossFade ("runForward", 0.3f);
					} else if (distanceFromBoy > DetectionRange + 2.5f && move && running) {
						// The agent, enabled earlier in this frame, is switched off so the
						// sideways SimpleMove moves the mech; leftRightAlt ensures one altStrafe
						// chain starts per strafe, first firing after 4 seconds.
						agent.enabled = false;
						if (leftRightAlt == false) {
							Invoke ("altStrafe", 4f);
							leftRightAlt = true;
						}
						Vector3 strafeDir = transform.TransformDirection (Vector3.right);
						if (strafeRight) {
							transform.GetComponent<Animation>().CrossFade ("strafeRight", 0.3f);
						} else {
							transform.GetComponent<Animation>().CrossFade ("StrafeLeft", 0.3f);
							strafeDir = transform.TransformDirection (Vector3.left);
						}
						// SimpleMove takes a speed in units per second and applies gravity itself,
						// so the default speed of 5 strafes at 15 units per second.
						controller.SimpleMove (strafeDir * speed * 3f);
						strafe = true;
						if (angleToBoy > 0f) {
							Vector3 lookDir = (targetPosition - transform.position).normalized;
							Quaternion lookRotation = Quaternion.LookRotation (lookDir);
							Quaternion flatRotation = Quaternion.Euler (new Vector3 (0f, lookRotation.eulerAngles.y, 0f));
							// While strafing, the mech turns toward the target about the vertical
							// axis only, with pitch and roll zeroed and the slerp factor scaled by
							// frame time.
							transform.rotation = Quaternion.Slerp (transform.rotation, flatRotation, Time.deltaTime * turnSpeed * 2f);
						}
						if (attack) {
							attack = false;
						}
					} else if (distanceFromBoy > DetectionRange + 3.5f && move == false) {
						// Once the boy is beyond DetectionRange + 3.5, a stopped mech turns the
						// agent back on and runs again.
						move = true;
						transform.GetComponent<Animation>().CrossFade ("runForward", 0.3f);
						agent.enabled = true;
					} else if (move) {
						// Close range: stop the agent, set attack and freeze the rigidbody with
						// stablePhysics. If not already hovering, crossfade to inAir and start
						// launchFunc 0.1 seconds later. running is cleared so the next approach
						// replays the runForward crossfade.
						move = false;
						running = false;
						agent.speed = 3 * speed;
						agent.enabled = false;
						attack = true;
						stablePhysics ();
						if (hovering == false) {
							transform.GetComponent<Animation>().CrossFade ("inAir", 1f);
							hovering = true;
							Invoke ("launchFunc", 0.1f);
						}
					}
				}
			}
		} else {
			if (shooting) {
				// Leaving follow mode cancels every pending shoot call.
				shooting = false;
				CancelInvoke ("shoot");
			}
			if (dead == false && move) {
				agent.enabled = true;
				// Roaming always clears strafe state, so a later chase starts in the
				// forward-running tier.
				CancelInvoke ("altStrafe");
				leftRightAlt = false;
				strafe = false;
				float distanceFromPathEnd = Vector3.Distance (agent.pathEndPosition, transform.position);
				// A new random point is chosen once the agent's path ends within 2 units of the
				// mech; with startingx 10 and maxDistance 30, headingx is drawn from -20 to 40.
				if (distanceFromPathEnd < 2f) {
					float maxx = startingx - maxDistance;
					float xval = startingx + maxDistance;
					
					headingx = Random.Range (maxx, xval);
					float maxy = startingy - maxDistance;
					float yval = startingy + maxDistance;
					
					headingy = Random.Range (maxy, yval);
					
					targetPosition = new Vector3 (headingx, transform.position.y, headingy);
				}
				if (running) {
					agent.speed = 8 * speed;
					agent.destination = targetPosition;
				} else {
					agent.speed = 3 * speed;
					agent.destination = targetPosition;
				}
			}
		}
	}
	
	//find a random direction to move in
	public void NewHeadingRoutine ()
	{
		// In follow mode, this either restarts the timer after a noticed target (waseating) or
		// lets a non-boss end the chase and walk to a random point. Otherwise it restarts a
		// stopped mech, or sets eating with a one-in-ten chance, checks the boy and then the spot,
		// and falls back to a new random heading.
		if (followDAd) {
			if (waseating) {
				// Noticing a target replaced the repeat with a single call 15 seconds later; this
				// tick restarts the repeat with a 1-second delay and clears waseating, so a
				// non-boss ends the chase on the tick after that, about 16 seconds in.
				CancelInvoke ("NewHeadingRoutine");
				InvokeRepeating ("NewHeadingRoutine", 1, directionChangeInterval);
				waseating = false;
			} else {

                // Bosses keep followDAd here, so this branch never sends a chasing boss back to
                // roaming.
                if (isBoss == false) {followDAd = false;}
				eating = false;
				
				float maxx = startingx - maxDistance;
				float xval = startingx + maxDistance;
				
				headingx = Random.Range (maxx, xval);
				float maxy = startingy - maxDistance;
				float yval = startingy + maxDistance;
				
				headingy = Random.Range (maxy, yval);
				
				targetPosition = new Vector3 (headingx, transform.position.y, headingy);
                if (isBoss == false){turnSpeed = 1.0f;}
				transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
				running = false;
				agent.enabled = true;
				agent.speed = 3 * speed;

			}
		} else {
			if (move == false) {
				
				idle = false;
				move = true;
				
				transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
				float maxx = startingx - maxDistance;
				float xval = startingx + maxDistance;
				
				headingx = Random.Range (maxx, xval);
				float maxy = startingy - maxDistance;
				float yval = startingy + maxDistance;
				
				headingy = Random.Range (maxy, yval);
				
				targetPosition = new Vector3 (headingx, transform.position.y, headingy);
				if (isBoss == false) {
					turnSpeed = 1.0f;
				}
				runSpeed = 1.0f;
				running = false;
				
				agent.enabled = true;
				agent.speed = 3 * speed;
			} else {
				// Random.Range with two ints excludes the upper bound and yields 0 to 9, so eating
				// is set with a one-in-ten chance each tick.
				if (Random.Range (0, 10) < 1) {
					eating = true;
				}
				
				if (eating == false) {
					
					// distanceFromPig2 measures the boy and distanceFromPig the spot; the boy is
					// checked first, within 15 units.
					float distanceFromPig2 = Vector3.Distance (boyObject.transform.position, transform.position);
					float distanceFromPig = Vector3.Distance (piggyObject.transform.position, transform.position);
					if (distanceFromPig2 < 15) {
						Vector3 targetDir = boyObject.transform.position - transform.position;
						float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
						
						float distance = targetDir.magnitude;
						// The boy is noticed when within 90 degrees of the mech's forward and
						// closer than 10 units, or when the mech is within 1 unit of the spot: a
						// boy 8 units away at 60 degrees qualifies, one 8 units away at 120
						// degrees does not.
						if ((Mathf.Abs (angle) < 90 && distance < 10) || distanceFromPig < 1) {
							Debug.Log ("target is in front of me");
							followDAd = true;
							targetPosition = boyObject.transform.position;
							running = true;
							agent.speed = 8 * speed;
							agent.enabled = true;
							transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
                            // Noticing a target points dog_01's dogMove at this mech with
                            // followDrone set and its other follow flags cleared, hides the three
                            // dog images and starts the dog's run clip.
                            GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                            eating = true;
                            waseating = true;
                            // The repeating timer is replaced by one call in 15 seconds; that call
                            // sees followDAd and waseating set and restarts the repeat.
                            CancelInvoke("NewHeadingRoutine");
                            Invoke("NewHeadingRoutine", 15);
                        }
					} else if (distanceFromPig < 15) {
						Vector3 targetDir = piggyObject.transform.position - transform.position;
						float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
						
						float distance = targetDir.magnitude;
						if ((Mathf.Abs (angle) < 90 && distance < 10) || distanceFromPig < 1) {
							followDAd = true;
							targetPosition = piggyObject.transform.position;
							running = true;
							agent.speed = 8 * speed;
							agent.enabled = true;
							transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
                            GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                            eating = true;
                            waseating = true;
                            CancelInvoke("NewHeadingRoutine");
                            Invoke("NewHeadingRoutine", 15);
                        }
					} else {
						
						// Nothing in range: clear the flags and walk to a random heading, with
						// turnSpeed 2 here against 1 in the other roaming branches.
						eating = false;
						waseating = false;
						if (isBoss == false) {
							followDAd = false;
						}
						float maxx = startingx - maxDistance;
						float xval = startingx + maxDistance;
						
						headingx = Random.Range (maxx, xval);
						float maxy = startingy - maxDistance;
						float yval = startingy + maxDistance;
						
						headingy = Random.Range (maxy, yval);
						
						targetPosition = new Vector3 (headingx, transform.position.y, headingy);
						
						if (isBoss == false) {
							turnSpeed = 2.0f;
						}
						running = false;
						agent.speed = 3 * speed;
						agent.enabled = true;
						transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
					}
				} else {
					// If a target was noticed recently, restart the timer and keep walking without
					// a new heading; otherwise clear eating and pick a random heading.
					if (waseating) {
						CancelInvoke ("NewHeadingRoutine");
						InvokeRepeating ("NewHeadingRoutine", 1, directionChangeInterval);
						waseating = false;
						
						running = false;
						agent.speed = 3 * speed;
						agent.enabled = true;
						transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
					} else {
						eating = false;
						float maxx = startingx - maxDistance;
						float xval = startingx + maxDistance;
						
						headingx = Random.Range (maxx, xval);
						float maxy = startingy - maxDistance;
						float yval = startingy + maxDistance;
						
						headingy = Random.Range (maxy, yval);
						
						targetPosition = new Vector3 (headingx, transform.position.y, headingy);
						if (isBoss == false) {
							turnSpeed = 1.0f;
						}
						running = false;
						agent.speed = 3 * speed;
						agent.enabled = true;
						transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
					}
				}
			}
		}
	}
	
	public void NewHeadingRoutine2 ()
	{
		// Does nothing for a dead mech. Otherwise it stops the heading timer and, when not
		// following, sends the mech 20 units away from the boy on each axis: a boy with a smaller
		// x than the mech gives headingx = mech x + 20. The repeat restarts after 6 seconds.
		if (dead) {
			
		} else {
			CancelInvoke ("NewHeadingRoutine");
			transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
			if (followDAd == false) {
				
				targetPosition = boyObject.transform.position;
				if (isBoss == false) {
					turnSpeed = 3.0f;
				}
				runSpeed = 2;
				if (boyObject.transform.position.x < transform.position.x) {
					headingx = transform.position.x + 20;
				} else {
					headingx = transform.position.x - 20;
				}
				
				if (boyObject.transform.position.z < transform.position.z) {
					headingy = transform.position.z + 20;
				} else {
					headingy = transform.position.z - 20;
				}
				
				targetPosition = new Vector3 (headingx, transform.position.y, headingy);
			}
			InvokeRepeating ("NewHeadingRoutine", 6, directionChangeInterval);
		}
	}
	
	private void followDadFunc() {
        // Scheduled 15 seconds after a hit; returns the mech to walking toward a random point in
        // its roaming square, clearing followDeer and, for non-bosses, followDAd.
        move = true;
        followDeer = false;
        if (isBoss == false) {followDAd = false;}
		roaming = true;
		running = false;
		agent.enabled = true;
		agent.speed = 3 * speed;

		transform.GetComponent<Animation>().CrossFade ("walkForward", 0.15f);
		float maxx = startingx - maxDistance;
		float xval = startingx + maxDistance;
		
		headingx = Random.Range (maxx, xval);
		float maxy = startingy - maxDistance;
		float yval = startingy + maxDistance;
		
		headingy = Random.Range (maxy, yval);
		
		targetPosition = new Vector3 (headingx, transform.position.y, headingy);
	}
	void OnTriggerEnter (Collider col)
    {
        // Three trigger kinds: objects tagged projectile (damage, rate-limited), turretArrow
        // objects with SelfSeeker set (damage, not rate-limited), and colliders under DadWalk3 or
        // BoyWalk3 (presence flags).
        if (col.transform.CompareTag("projectile") && dead == false)
        {
            // isHitting stays set for 0.3 seconds until isHittingFunc clears it, so projectile
            // contacts within that time of a counted hit are ignored.
            if (isHitting == false)
            {
                isHitting = true;
                Invoke("isHittingFunc", 0.3f);
                // Random.Range(1, 4) yields 1, 2 or 3, so dodgeLeft plays one time in three and
                // dodgeRight otherwise.
                int randomNum = Random.Range(1, 4);
                if (randomNum > 2)
                {
                    transform.GetComponent<Animation>().Play("dodgeLeft");
                }
                else
                {
                    transform.GetComponent<Animation>().Play("dodgeRight");
                }
                // Cancelling before rescheduling keeps a single pending hidepopup, so the bar
                // hides 2 seconds after the latest hit.
                CancelInvoke("hidepopup");

                Invoke("hidepopup", 2f);
                // Sets whichever object GameObject.Find returns under the name healthImage to
                // full, before the branch below sets the fraction on the bar that applies.
                GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1;

                GameObject[] mechs;
                // Every other object tagged mech that has a MechMove and is within 25 units is
                // sent running to the spot. It gets NewHeadingRoutine repeating from 0.5 seconds
                // every 5, followDadFunc in 15 seconds, and refollow after 1.05 seconds to set
                // followDAd and the run animation.
                mechs = GameObject.FindGameObjectsWithTag("mech");
                for (int i = 0; i < mechs.Length; i++)
                {
                    if (mechs[i].GetComponent<MechMove>() && mechs[i] != this.gameObject)
                    {
                        float distanceFromTarget_3 = Vector3.Distance(mechs[i].transform.position, transform.position);
                        if (distanceFromTarget_3 < 25f)
                        {
                            mechs[i].GetComponent<MechMove>().followDAd = false;
                            mechs[i].GetComponent<MechMove>().running = true;
                            mechs[i].GetComponent<MechMove>().roaming = false;
                            mechs[i].GetComponent<MechMove>().targetPosition = piggyObject.transform.position;
                            mechs[i].GetComponent<MechMove>().InvokeRepeating("NewHeadingRoutine", 0.5f, 5);
                            mechs[i].GetComponent<MechMove>().CancelInvoke("followDadFunc");
                            mechs[i].GetComponent<MechMove>().Invoke("followDadFunc", 15f);
                            mechs[i].GetComponent<MechMove>().Invoke("refollow", 1.05f);

                        }
                    }
                }


                col.transform.localPosition = col.transform.localPosition / 2;

                // The fraction uses arrowHits before this hit is counted below: with hitsTodie 5
                // and two earlier hits it is (5 - 2) / 5 = 0.6. hitsTodie is a float, so this is
                // not integer division.
                if (isBoss == true)
                {
                    healthImage.GetComponent<Image>().fillAmount = 1;
                    healthImage.GetComponent<Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;

                    Debug.Log((hitsTodie - arrowHits) / hitsTodie);
                    Debug.Log(hitsTodie);
                    Debug.Log(arrowHits);
                }
                    else
                {
                    // Ordinary mechs share the scene's single healthCanvas: each hit moves it onto
                    // this mech, parents it here and fades the image in over 0.2 seconds.
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(transform);
                    GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1,0.2f,false);

                    GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
                }




                if (dead == false)
                {

                    float distanceFromTarget = Vector3.Distance(piggyObject.transform.position, transform.position);
                    
                    Vector3 targetDir = piggyObject.transform.position - transform.position;
                    
                    
                    float angle = Vector3.Angle(transform.TransformDirection(Vector3.forward), targetDir);
                    
                    
                    
                    
                    float distance = targetDir.magnitude;
                    
                    bool followingDaddy = false;
                    // Vector3.Angle returns 0 to 180, so the angle test fails only when the spot
                    // is exactly behind, and a distance under 45 mostly decides. Following also
                    // schedules followDadFunc in 15 seconds, replacing any pending call.
                    if ((Mathf.Abs(angle) < 180 && distance < 45) || distanceFromTarget < 1)
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15);
                        followingDaddy = true;
                        followDAd = true;
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                    }
                    else
                    {
                        // Otherwise the mech runs and starts findDad every 2 seconds after a
                        // 2-second delay; resetting searching to 0 gives findDad ten counted
                        // searches before it cancels itself, unless the mech is intense.
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        running = true;
                        agent.speed = 8 * speed;
                        searching = 0;
                        targetPosition = transform.forward * -10f;
                        InvokeRepeating("findDad", 2, 2);
                    }
                    // Hits are counted up to hitsTodie, and a hit arriving when arrowHits already
                    // equals it is lethal, so with hitsTodie 5 the sixth hit kills.
                    if (arrowHits < hitsTodie)
                    {
                        arrowHits += 1;
                        followDeer = false;
                        roaming = false;
                        targetPosition = piggyObject.transform.position;
                        if (isBoss == false) { followDAd = false; }
                        // Among projectile hits, only the first launches the hover, since
                        // arrowHits is 1 only then.
                        if (arrowHits < 2)
                        {

                            Invoke("launchFunc", 0.1f);
                        }
                        // followDAd was just cleared for non-bosses; it is set again when the spot
                        // was in range, so such a mech keeps chasing.
                        if (followingDaddy)
                        {
                            followDAd = true;
                            transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                            running = true;
                            agent.speed = 8 * speed;
                        }
                        // The heading timer is pushed back, so the next NewHeadingRoutine comes 15
                        // seconds after the hit.
                        CancelInvoke("NewHeadingRoutine");

                        InvokeRepeating("NewHeadingRoutine", 15, directionChangeInterval);
                    }
                    else
                    {
                        // Lethal hit: flags reset, the explosion object shown, a boss reports to
                        // BossCube's BossDestroy, the animation stopped and removed, and the body
                        // handed to physics.
                        arrowHits = 0;
                        if (isBoss == false) { followDAd = false; }
                        followDeer = false;
                        agent.speed = 8 * speed;
                        roaming = true;
                        running = true;
                        attack = false;
                        move = true;
                        dead = true;

                        float maxx = startingx - maxDistance;
                        float xval = startingx + maxDistance;

                        headingx = Random.Range(maxx, xval);
                        float maxy = startingy - maxDistance;
                        float yval = startingy + maxDistance;

                        headingy = Random.Range(maxy, yval);

                        explosionGO.SetActive(true);

                        if (isBoss == true)
                        {
                            BossCube.GetComponent<BossDestroy>().bossDefeated(this.gameObject);
                        }

                        targetPosition = new Vector3(headingx, transform.position.y, headingy);
                        GetComponent<Animation>().Stop();
                        Destroy(GetComponent<Animation>());

                        CancelInvoke("NewHeadingRoutine");
                        // stablePhysics zeroes the velocities while kinematic; turning kinematic
                        // off right after lets the forces below start from rest.
                        stablePhysics();
                        GetComponent<Rigidbody>().isKinematic = false;
                        GetComponent<Rigidbody>().freezeRotation = false;
                        // The push is a cross product with the projectile's forward, so it is
                        // perpendicular to that forward, scaled by -200, plus 150 upward and a
                        // fixed torque on all three axes.
                        Vector3 trans = col.transform.TransformDirection(col.transform.forward.normalized);
                        trans = Vector3.Cross(trans, col.transform.forward.normalized);

                        GetComponent<Rigidbody>().AddForce(trans * -200f);
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                        GetComponent<Rigidbody>().AddTorque(50f, 50f, 50f);
                        // Removing the agent, the audio source and this component ends all
                        // movement and scheduling from this script.
                        if (agent != null)
                        {
                            Destroy(agent);
                        }
                        if (GetComponent<AudioSource>() != null)
                        {
                            Destroy(GetComponent<AudioSource>());
                        }
                        Destroy(GetComponent<MechMove>());

                    }
                }
            }
        }
		else if(col.transform.CompareTag("turretArrow"))
        {
            // Only turretArrow objects with SelfSeeker set hurt the mech here; there is no
            // isHitting rate limit, and the follow test is narrower: within 90 degrees and under
            // 35 units.
            if (col.GetComponent<turretArrow>().SelfSeeker == true)
            {
                
                int randomNum = Random.Range(1, 4);
                if (randomNum > 2)
                {
                    transform.GetComponent<Animation>().Play("dodgeLeft");
                }
                else
                {
                    transform.GetComponent<Animation>().Play("dodgeRight");
                }
                CancelInvoke("hidepopup");

                Invoke("hidepopup", 2f);
                GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1;
                col.transform.localPosition = col.transform.localPosition / 2;

                if (isBoss == true)
                {
                    healthImage.GetComponent<Image>().fillAmount = 1;
                    healthImage.GetComponent<Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;

                    Debug.Log((hitsTodie - arrowHits) / hitsTodie);
                    Debug.Log(hitsTodie);
                    Debug.Log(arrowHits);
                }
                else
                {
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(transform);
                    GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1, 0.2f, false);

                    GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
                }



                if (dead == false)
                {

                    float distanceFromTarget = Vector3.Distance(piggyObject.transform.position, transform.position);

                    Vector3 targetDir = piggyObject.transform.position - transform.position;


                    float angle = Vector3.Angle(transform.TransformDirection(Vector3.forward), targetDir);




                    float distance = targetDir.magnitude;

                    bool followingDaddy = false;
                    if ((Mathf.Abs(angle) < 90 && distance < 35) || distanceFromTarget < 1)
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15);
                        followingDaddy = true;
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        running = true;
                        agent.speed = 8 * speed;
                        searching = 0;
                        targetPosition = transform.forward * -10f;
                        InvokeRepeating("findDad", 2, 2);
                    }
                    if (arrowHits < hitsTodie)
                    {
                        arrowHits += 1;
                        followDeer = false;
                        roaming = false;
                        targetPosition = piggyObject.transform.position;

                        // A non-lethal seeker hit crossfades to idle; if the spot was in range,
                        // refollow runs after 1.05 seconds to resume the run.
                        transform.GetComponent<Animation>().CrossFade("idle", 1f);

                        if (isBoss == false) { followDAd = false; }
                        if (followingDaddy)
                        {
                            Invoke("refollow", 1.05f);
                        }
                        CancelInvoke("NewHeadingRoutine");

                        InvokeRepeating("NewHeadingRoutine", 15, directionChangeInterval);
                    }
                    else
                    {
                        arrowHits = 0;
                        if (isBoss == false) { followDAd = false; }
                        followDeer = false;
                        agent.speed = 8 * speed;
                        roaming = true;
                        running = true;
                        attack = false;
                        move = true;
                        dead = true;

                        float maxx = startingx - maxDistance;
                        float xval = startingx + maxDistance;

                        headingx = Random.Range(maxx, xval);
                        float maxy = startingy - maxDistance;
                        float yval = startingy + maxDistance;

                        headingy = Random.Range(maxy, yval);

                        explosionGO.SetActive(true);

                        if (isBoss == true)
                        {
                            BossCube.GetComponent<BossDestroy>().bossDefeated(this.gameObject);
                        }

                        targetPosition = new Vector3(headingx, transform.position.y, headingy);
                        // The deactivating crossfade starts, but the animation component is
                        // stopped and destroyed further down in this same call.
                        transform.GetComponent<Animation>().CrossFade("deactivating", 1f);
                        CancelInvoke("NewHeadingRoutine");
                        stablePhysics();
                        GetComponent<Rigidbody>().isKinematic = false;
                        GetComponent<Rigidbody>().freezeRotation = false;
                        Vector3 trans = col.transform.TransformDirection(col.transform.forward.normalized);
                        trans = Vector3.Cross(trans, col.transform.forward.normalized);

                        GetComponent<Rigidbody>().AddForce(trans * -200f);
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                        GetComponent<Rigidbody>().AddTorque(50f, 50f, 50f);
                        GetComponent<Animation>().Stop();
                        Destroy(GetComponent<Animation>());
                        if (agent != null)
                        {
                            Destroy(agent);
                        }
                        if (GetComponent<AudioSource>() != null)
                        {
                            Destroy(GetComponent<AudioSource>());
                        }
                        Destroy(GetComponent<MechMove>());

                    }
                }
            }
        }
		else if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject) {
			
			// The root of the entering collider is compared, so a collider on any child of
			// DadWalk3 or BoyWalk3 sets dadIn or boyIn; OnTriggerExit clears them the same way.
			if (col.transform.root.gameObject == dadObject) {
				
				dadIn = true;
            } else
            {
				boyIn = true;
			}
			
			bool attack = GameObject.Find("Button").GetComponent<hudBtns>().attack;
            
		}
	}

	/// <summary>
	/// leftRightAlt is true while an altStrafe chain is pending; strafeRight selects which side
	/// LateUpdate strafes toward.
	/// </summary>
	private bool leftRightAlt = false;
	private bool strafeRight = false;
	void OnTriggerExit(Collider col)
	{
		if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject) {
			
			if (col.transform.root.gameObject == dadObject) {
				
				dadIn = false;
			} else {
				boyIn = false;
			}
		}
	}
	
    void hidepopup()
    {
        // Runs 2 seconds after the latest hit: disables childNoRotate on the shared healthCanvas
        // and fades healthImage out over 0.2 seconds. The lookup is by name, so a boss's renamed
        // bar is not affected.
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
    }

    void shoot()
	{
        // Runs on the schedule set in LateUpdate. A dead boss first removes its components. While
        // cantAttack is false, it throws a grenade at the boy if grenade is set, or else fires an
        // alternating cannon shot at the spot when the range and angle tests pass.
        if(isBoss == true)
        {
            if (dead == true)
            {
                GetComponent<Animation>().Stop();
                Destroy(GetComponent<Animation>());

                if (agent != null)
                {
                    Destroy(agent);
                }
                if (GetComponent<AudioSource>() != null)
                {
                    Destroy(GetComponent<AudioSource>());
                }
                Destroy(GetComponent<MechMove>());
            }
        }
        if (cantAttack == false)
        {
            Vector3 targetDir = piggyObject.transform.position - transform.position;
            float angle = Vector3.Angle(transform.TransformDirection(Vector3.forward), targetDir);

            float distance = targetDir.magnitude;

            if (grenade == true)
            {
                // The grenade spawns at the mech, is detached, aimed at the boy and pushed with 50
                // force per unit of distance, so a boy 10 units away gives 500;
                // grenadeTrigger.startdestroy is invoked 5 seconds later.
                GameObject newArrows = Instantiate(grenadeObj, transform.position, grenadeObj.transform.rotation) as GameObject;
                newArrows.transform.SetParent(null);
                newArrows.transform.localScale = new Vector3(1, 1, 1);
                float distanceFromTarget4 = Vector3.Distance(boyObject.transform.position, newArrows.transform.position);

                newArrows.transform.LookAt(boyObject.transform);
                newArrows.GetComponent<Rigidbody>().AddForce(newArrows.transform.forward * (distanceFromTarget4 * 50));
                newArrows.name = "grenade";
                newArrows.GetComponent<grenadeTrigger>().Invoke("startdestroy", 5f);
            }
            else {


                // Vector3.Angle never exceeds 180, so a boss's limit of 360 accepts any direction,
                // while other mechs need the spot within 90 degrees of forward; both need it
                // closer than 25 units.
                float compare = 90f;
                if (isBoss == true)
                {
                    compare = 360;
                }
                if (Mathf.Abs(angle) < compare && distance < 25f)
                {
                    if (leftshooting == true)
                    {
                        leftshooting = false;
                        // The cannon object itself is cloned at its own world pose, detached,
                        // shrunk to 0.3, aimed at the spot and switched on as a turretArrow whose
                        // dad is the spot and whose turretShoot is this mech.
                        GameObject newArrows = Instantiate(leftCannon, leftCannon.transform.position, leftCannon.transform.rotation) as GameObject;
                        newArrows.transform.SetParent(null);
                        newArrows.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                        newArrows.transform.LookAt(piggyObject.transform);

                        newArrows.GetComponent<BoxCollider>().enabled = true;
                        newArrows.GetComponent<turretArrow>().enabled = true;
                        newArrows.GetComponent<turretArrow>().triggerON = true;
                        newArrows.GetComponent<turretArrow>().dad = piggyObject;
                        newArrows.GetComponent<turretArrow>().turretShoot = this.gameObject;
                        if (isBoss == true)
                        {
                            newArrows.GetComponent<turretArrow>().seeker = true;
                        }
                        newArrows.GetComponent<TrailRenderer>().enabled = true;

                        newArrows.name = "turretArrows";
                        newArrows.GetComponent<turretArrow>().startdestroy();

                        if (newArrows.GetComponent<AudioSource>() != null)
                        {
                            newArrows.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        leftshooting = true;

                        GameObject newArrows = Instantiate(rightCannon, rightCannon.transform.position, rightCannon.transform.rotation) as GameObject;
                        newArrows.transform.SetParent(null);
                        newArrows.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                        newArrows.transform.LookAt(piggyObject.transform);
                        newArrows.GetComponent<BoxCollider>().enabled = true;
                        newArrows.GetComponent<turretArrow>().enabled = true;
                        newArrows.GetComponent<turretArrow>().triggerON = true;
                        newArrows.GetComponent<TrailRenderer>().enabled = true;

                        newArrows.GetComponent<turretArrow>().dad = piggyObject;
                        newArrows.GetComponent<turretArrow>().turretShoot = this.gameObject;
                        if (isBoss == true)
                        {
                            newArrows.GetComponent<turretArrow>().seeker = true;
                        }

                        newArrows.name = "turretArrows";
                        newArrows.GetComponent<turretArrow>().startdestroy();

                        if (newArrows.GetComponent<AudioSource>() != null)
                        {
                            newArrows.GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
    }
	
	void ressurection()
	{
		dadBoyDead = false;
	}
	void cancelObstacle()
	{
		hasObstacle = false;
	}
	void refollow()
	{
		// Returns the mech to running follow mode; hits schedule it 1.05 seconds out, so it lands
		// after the hit handling has cleared followDAd.
		followDAd = true;
        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
        running = true;
        agent.speed = 8 * speed;
    }
	
	void checkForObstacle()
	{
		// Casts a 10-unit ray forward. On striking something tagged obstruction, it sets
		// hasObstacle, picks a detour target and reschedules cancelObstacle, so the detour lasts 3
		// seconds from the latest sighting.
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		Debug.DrawRay(transform.position, fwd * 10);
		
		if (Physics.Raycast (transform.position, fwd, out objectHit, 10f) && objectHit.collider.CompareTag("obstruction")) {
			
			CancelInvoke ("cancelObstacle");
			// Random.Range(1, 3) with ints gives 1 or 2.
			int random = Random.Range(1,3);
			hasObstacle = true;
			if(followDAd == false)
            {
				if(random == 1)
				{
					// While roaming, the detour target is a world point away from the
					// obstruction, as far from the mech as the obstruction is.
					targetPosition = transform.position + (transform.position - objectHit.transform.position);
				}
				else
                {
					targetPosition = transform.position + (transform.position - objectHit.transform.position);
				}
			}
            else if(random == 1)
            {
				// While following, the detour shifts the current target 10 units to the mech's
				// right or left; LateUpdate leaves it alone while hasObstacle is set.
				targetPosition = targetPosition + transform.right*10f;
			}
            else
            {
				targetPosition = targetPosition - transform.right*10f;
			}
			Invoke("cancelObstacle",3f);
		}
	}

	void stablePhysics()
	{
		// Makes the rigidbody kinematic with zero linear and angular velocity, so a hover or the
		// death push starts from rest.
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
		GetComponent<Rigidbody> ().Sleep ();
		GetComponent<Rigidbody> ().WakeUp ();
	}

	private GameObject SetupObj;
	private UnityEngine.AI.NavMeshAgent agent;
	void launchFunc ()
	{
		// Hover: with gravity off and the body kinematic, iTween raises the mech 25 units and
		// moves it 5 forward in local space over 2 seconds after a 0.1-second delay, levelling
		// pitch and roll while keeping yaw. landFunc runs at 2 seconds and landFunc2 3 seconds
		// later, so hovering stays set for about 5 seconds.
		hovering = true;
		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		
		iTween.MoveAdd (gameObject, iTween.Hash ("x", 0, "y", 25, "z", 5, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 2f, "oncomplete", "AstarScan"));
		
		iTween.RotateTo (gameObject, iTween.Hash ("x", 0, "y", transform.eulerAngles.y, "z", 0, "islocal", false, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 2f, "oncomplete", "AstarScan"));
		
		Invoke ("landFunc", 2f);
		
	}



	void landFunc ()
	{
		Invoke ("landFunc2", 3f);
		// Lands under gravity with only yaw free, and snaps the rotation to identity, which faces
		// the mech along world +z.
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<Rigidbody> ().useGravity = true;
		
		GetComponent<Rigidbody> ().isKinematic = false;
		transform.rotation = Quaternion.Euler (Vector3.zero);
	}
	
	void landFunc2 ()
	{
		// Ends the hover window and makes the body kinematic without gravity again, so only the
		// agent or the controller moves it.
		hovering = false;
		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().isKinematic = true;
	}

	void altStrafe()
	{
		// Flips the strafe side and reschedules itself after 3 to 7 whole seconds, since
		// Random.Range with ints excludes 8; the chain stops only when LateUpdate cancels it.
		if (strafeRight)
        {
			strafeRight = false;
		}
        else
        {
			strafeRight = true;
		}
		Invoke ("altStrafe",Random.Range (3, 8));
	}
	float startinglaunch;
    private bool dadIn;
    private bool boyIn;
    private bool hovering;
	void findDad ()
	{
		
		
		// Search run every 2 seconds after a hit, or every second from Awake for intense mechs.
		// The first block repeats NewHeadingRoutine's target check with wider ranges: boy within
		// 25 and in front under 20, else spot within 35 and in front under 20. The counted block
		// below widens them again, to 35 and 25.
		if (followDAd == false) {
			
			float distanceFromPig2 = Vector3.Distance (boyObject.transform.position, transform.position);
			
			
			float distanceFromPig = Vector3.Distance (piggyObject.transform.position, transform.position);
			
			if (distanceFromPig2 < 25) {
				Vector3 targetDir = boyObject.transform.position - transform.position;
				float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
				
				float distance = targetDir.magnitude;
				if ((Mathf.Abs (angle) < 90 && distance < 20) || distanceFromPig < 1) {

					Debug.Log ("target is in front of me");
					followDAd = true;
					targetPosition = boyObject.transform.position;
					transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
					running = true;
					agent.speed = 8 * speed;
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating = true;
                    waseating = true;
                    CancelInvoke("NewHeadingRoutine");
                    Invoke("NewHeadingRoutine", 15);
                }
			} else if (distanceFromPig < 35) {
				Vector3 targetDir = piggyObject.transform.position - transform.position;
				float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
				
				float distance = targetDir.magnitude;
				if ((Mathf.Abs (angle) < 90 && distance < 20) || distanceFromPig < 1) {
					followDAd = true;
					targetPosition = piggyObject.transform.position;
					transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
					running = true;
					agent.speed = 8 * speed;


                    GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating = true;
                    waseating = true;
                    CancelInvoke("NewHeadingRoutine");
                    Invoke("NewHeadingRoutine", 15);
                }
			} else {
				
				eating = false;
				waseating = false;
				if (isBoss == false) {
					followDAd = false;
				}
				float maxx = startingx - maxDistance;
				float xval = startingx + maxDistance;
				
				headingx = Random.Range (maxx, xval);
				float maxy = startingy - maxDistance;
				float yval = startingy + maxDistance;
				
				headingy = Random.Range (maxy, yval);
				
				targetPosition = new Vector3 (headingx, transform.position.y, headingy);
				if (isBoss == false) {
					turnSpeed = 2.0f;
				}
				transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
			}
		}
		
		
		// After a hit resets searching to 0, calls at 2, 4, ... 20 seconds raise it to 10, and the
		// call at 22 seconds cancels the repeat for a mech that is not intense.
		if (searching < 10) {
			searching = searching + 1;
			
			if (followDAd == false) {
				
				float distanceFromPig2 = Vector3.Distance (boyObject.transform.position, transform.position);
				
				
				float distanceFromPig = Vector3.Distance (piggyObject.transform.position, transform.position);
				
				if (distanceFromPig2 < 35) {
					Vector3 targetDir = boyObject.transform.position - transform.position;
					float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
					
					float distance = targetDir.magnitude;
					if ((Mathf.Abs (angle) < 90 && distance < 25) || distanceFromPig < 1) {
						Debug.Log ("target is in front of me");
						followDAd = true;
						targetPosition = boyObject.transform.position;
						transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating = true;
                        waseating = true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }
                } else if (distanceFromPig < 35) {
					Vector3 targetDir = piggyObject.transform.position - transform.position;
					float angle = Vector3.Angle (transform.TransformDirection (Vector3.forward), targetDir);
					float distance = targetDir.magnitude;
					if ((Mathf.Abs (angle) < 90 && distance < 25) || distanceFromPig < 1) {
						followDAd = true;
						targetPosition = piggyObject.transform.position;
						transform.GetComponent<Animation>().CrossFade ("runForward", 1f);
						running = true;
						agent.speed = 8 * speed;
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating = true;
                        waseating = true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }


				} else {
					
					eating = false;
					waseating = false;
					if (isBoss == false) {
						followDAd = false;
					}
					float maxx = startingx - maxDistance;
					float xval = startingx + maxDistance;
					
					headingx = Random.Range (maxx, xval);
					float maxy = startingy - maxDistance;
					float yval = startingy + maxDistance;
					
					headingy = Random.Range (maxy, yval);
					
					targetPosition = new Vector3 (headingx, transform.position.y, headingy);
					
					if (isBoss == false) {
						turnSpeed = 2.0f;
					}
					transform.GetComponent<Animation>().CrossFade ("walkForward", 1f);
				}
			}
		} else {
			if (intense == false)
			{
				CancelInvoke("findDad");
			}
		}
	}
    public void waitToshoot()
    {
        // Blocks shoot from firing for 2 seconds until canshoot clears cantAttack.
        cantAttack = true;
        Invoke("canshoot", 2f);
    }

    void canshoot()
    {
        cantAttack = false;
    }
	void isHittingFunc()
	{
		isHitting = false;
	}
    /// <summary>
    /// Its BossDestroy receives bossDefeated with this mech when a boss dies.
    /// </summary>
    public GameObject BossCube;
    /// <summary>
    /// healthCanvas and healthImage are assigned only for bosses, in Start, and refer to the boss's
    /// own cloned bar.
    /// </summary>
    public GameObject healthCanvas;
    public GameObject healthImage;
    public bool cantAttack;
    /// <summary>
    /// Set in Start to a 2-degree yaw rotation.
    /// </summary>
    Quaternion rotationOnTriggerStay;
    /// <summary>
    /// Receives the raycast result in checkForObstacle.
    /// </summary>
    RaycastHit objectHit;
    private bool isHitting;
}
