/*
 * Drives a flying creature that wanders around its spawn point, trails the nearby characters found
 * as "BoyWalk3" and "DadWalk3", and reacts to trigger hits. Awake records the spawn point and
 * schedules NewHeadingRoutine every directionChangeInterval seconds. That routine is a small state
 * machine over run, eating, followBoy and followDad, and it picks targetPosition. FixedUpdate
 * steers toward targetPosition each physics step. OnTriggerEnter cancels or reschedules the
 * routine, knocks the body down, or starts a capture sequence. Delayed Invoke calls
 * (reactivateDad, launchFunc, landFunc, launchFunc2, obstructionFunc) later undo those effects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class droneMove : MonoBehaviour {

	/// <summary>
	/// Spawn point recorded in Awake; wander targets are drawn around it.
	/// </summary>
	public float startingx;
	/// <summary>
	/// Holds the spawn z coordinate, not y, because wandering happens on the horizontal x/z plane.
	/// </summary>
	public float startingy;
	/// <summary>
	/// Spawn height, the altitude the relaunch tweens return to.
	/// </summary>
	public float startinglaunch;
	/// <summary>
	/// Last random wander coordinates; headingy is a z value like startingy.
	/// </summary>
	public float headingx;
	public float headingy;
	public float speed = 5f;
    float runSpeed;
	/// <summary>
	/// Decaying speed used while grounded and eating; Start and every NewHeadingRoutine call reset
	/// it to speed.
	/// </summary>
	public float slowspeed = 5f;
	/// <summary>
	/// Selects the hit behaviour: when true, arrows and the dog knock the body down, and it can
	/// randomly land and relaunch; when false, an arrow disables the sensor and a later relaunch
	/// follows.
	/// </summary>
	public bool dieFromArrow;
	/// <summary>
	/// eating marks a knocked-down or idle phase; waseating makes the next eating pass restart the
	/// schedule once before eating is cleared.
	/// </summary>
	bool eating;
	bool waseating;
	public bool followDad;
	public bool followBoy;
	public bool dead;
	/// <summary>
	/// Follow counter: 0 means free, 1 to 2 means following and counting up on each heading call,
	/// and 3 means the next call ends the follow.
	/// </summary>
	int run;
	GameObject predator;
	GameObject DadObject;
	GameObject BoyObject;
	/// <summary>
	/// True while airborne after launchFunc; FixedUpdate only steers an eating creature when it is
	/// hovering.
	/// </summary>
	bool hovering;
	public Material deadMaterial;
	public GameObject sensor;

	/// <summary>
	/// Material captured in Start and restored when eating ends after a hit.
	/// </summary>
	Material objMaterial;
    CharacterController controller;
    public float directionChangeInterval = 5;
    public float maxHeadingChange = 30;
    public float movementSpeed = 1f;
    float heading;
    Vector3 targetRotation;
	Vector3 targetPosition;
	/// <summary>
	/// Slerp factor per unit of time; obstacle avoidance multiplies it by 4 for one second.
	/// </summary>
	float turnSpeed = 0.1f;
	/// <summary>
	/// Half-width of the square wander area around the spawn point.
	/// </summary>
	public float maxDistance = 30;
	/// <summary>
	/// Blocks overlapping obstacle reactions so the turn speed multiplier is not applied twice.
	/// </summary>
	bool hasObstacle;

	/// <summary>
	/// Runs after Awake, so the repeating heading call started there at delay 0 may run first; it
	/// relies on DadObject and BoyObject, which are assigned here.
	/// </summary>
	void Start(){
		// runSpeed is derived here; slowspeed is overwritten with speed, so its inspector value
		// has no effect.
		runSpeed = speed * 4f;
		slowspeed = speed;
		DadObject = GameObject.Find ("DadWalk3");
		BoyObject = GameObject.Find ("BoyWalk3");

		predator = GameObject.Find ("predator");

		// Reads the material of the renderer on the first grandchild; the same child is repainted
		// on hits and restored later.
		objMaterial = this.transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Renderer> ().material;

		// With no dead material assigned, the current material is used, so hits show no change of
		// look.
		if (deadMaterial == null) {
			deadMaterial = this.transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Renderer> ().material;
		}


	}

    /// <summary>
    /// Records the spawn pose and starts the heading schedule at delay 0, repeating every
    /// directionChangeInterval seconds.
    /// </summary>
    void Awake()
    {
		startingx = transform.position.x;
		startingy = transform.position.z;
		startinglaunch = transform.position.y;
        controller = GetComponent<CharacterController>();
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }

    /// <summary>
    /// Four modes in priority order: follow Dad, follow Boy, wander while not eating, and eating
    /// (coasting to a stop if grounded, or steering if hovering).
    /// </summary>
    void FixedUpdate()
    {
		if (followDad) {
			// Following tracks the character's live position every step rather than a heading
			// fixed at decision time.
			targetPosition = DadObject.transform.position;
			// compute target rotation
			var dirVector = (targetPosition - transform.position).normalized;
			var lookRotation = Quaternion.LookRotation (dirVector);
			// Keeps only yaw and mirrored roll from the look rotation, so the body never pitches
			// toward targets above or below it.
			var rotation2 = Quaternion.Euler (new Vector3 (0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));

			// Turns 20 times faster than wandering; with a 0.02 s step, turnSpeed 0.1 and
			// movementSpeed 1, t is 0.04 per step instead of 0.002.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation2, Time.deltaTime * turnSpeed*20f*movementSpeed);
			var forward = transform.TransformDirection (Vector3.forward);
			// Moves along its own forward axis at three times speed, so the path curves toward the
			// target instead of heading straight at it.
			GetComponent<Rigidbody> ().MovePosition (transform.position + forward * speed*3f * Time.deltaTime);

			// If pitch ends between 45 and 320 degrees (tilted more than about 40 degrees either
			// way), it is flattened and yaw jumps 90 degrees to break out.
			if (transform.eulerAngles.x > 45) {
				if (transform.eulerAngles.x < 320) {
					transform.eulerAngles = new Vector3 (0f, transform.eulerAngles.y + 90f, 0f);
				}
			}
		} else if (followBoy) {
			targetPosition = BoyObject.transform.position;
			// compute target rotation
			var dirVector = (targetPosition - transform.position).normalized;
			var lookRotation = Quaternion.LookRotation (dirVector);
			var rotation2 = Quaternion.Euler (new Vector3 (0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));

			transform.rotation = Quaternion.Slerp (transform.rotation, rotation2, Time.deltaTime * turnSpeed*20f*movementSpeed);
			var forward = transform.TransformDirection (Vector3.forward);
			GetComponent<Rigidbody> ().MovePosition (transform.position + forward * speed*3f * Time.deltaTime);

			if (transform.eulerAngles.x > 45) {
				if (transform.eulerAngles.x < 320) {
					transform.eulerAngles = new Vector3 (0f, transform.eulerAngles.y + 90f, 0f);
				}
			}
		} else if (!eating) {

			// compute target rotation
			var dirVector = (targetPosition - transform.position).normalized;
			var lookRotation = Quaternion.LookRotation (dirVector);
			var rotation2 = Quaternion.Euler (new Vector3 (0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));

			// The wander turn rate is slow: 0.02 × 0.1 × 1 gives 0.002 per step, so a wide turn
			// takes many seconds.
			transform.rotation = Quaternion.Slerp (transform.rotation, rotation2, Time.deltaTime * turnSpeed*movementSpeed);
			var forward = transform.TransformDirection (Vector3.forward);
			GetComponent<Rigidbody> ().MovePosition (transform.position + forward * speed * Time.deltaTime);

			if (transform.eulerAngles.x > 45) {
				if (transform.eulerAngles.x < 320) {
					transform.eulerAngles = new Vector3 (0f, transform.eulerAngles.y + 90f, 0f);
				}
			}

		} else {
			// A grounded eating creature does not steer; it only coasts forward.
			if (!hovering) {
				var forward = transform.TransformDirection (Vector3.forward);
				// Each step keeps 1 − 2·dt of the speed; with a 0.02 s step that is 0.96, so speed
				// 5 falls to about 1.5 after 30 steps (0.6 s).
				slowspeed = Mathf.Lerp (slowspeed, 0, 2 * Time.deltaTime);
				GetComponent<Rigidbody> ().MovePosition (transform.position + forward * slowspeed * Time.deltaTime);
			} else {

				// compute target rotation
				var dirVector = (targetPosition - transform.position).normalized;
				var lookRotation = Quaternion.LookRotation (dirVector);
				var rotation2 = Quaternion.Euler (new Vector3 (0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));

				transform.rotation = Quaternion.Slerp (transform.rotation, rotation2, Time.deltaTime * turnSpeed * movementSpeed);
				var forward = transform.TransformDirection (Vector3.forward);
				GetComponent<Rigidbody> ().MovePosition (transform.position + forward * speed * Time.deltaTime);
				if (transform.eulerAngles.x > 45) {
					if (transform.eulerAngles.x < 320) {
						transform.eulerAngles = new Vector3 (0f, transform.eulerAngles.y + 90f, 0f);
					}
				}
			} 

		}
	}

	/// <summary>
	/// Coroutine form of the same schedule: calls NewHeadingRoutine, waits directionChangeInterval,
	/// and loops until the coroutine is stopped.
	/// </summary>
	IEnumerator NewHeading()
    {
        while (true)
        {
            NewHeadingRoutine();
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }
  
    /// <summary>
    /// Called on each scheduled tick; it decides whether to start, continue or end a follow, to
    /// leave eating, or to pick a new random wander target.
    /// </summary>
    public void NewHeadingRoutine()
    {	
		slowspeed = speed;

		// Int Random.Range excludes 10, so values below 2 give a 20% chance per tick to land in 5
		// s if hovering, or to launch in 0.1 s if grounded.
		if (dieFromArrow) {
			if (hovering) {
				if (Random.Range (0, 10) < 2) {
					Invoke ("landFunc", 5f);
				}
			} else {
				if (Random.Range (0, 10) < 2) {
					Invoke ("launchFunc", 0.1f);
				}
			}
		}

		if (run == 0) {
			// Rolls 0 to 9; only 0 (a 10% chance) sets eating, which skips the proximity checks
			// and goes to the eating branch below.
			int boyOrDad = Random.Range (0, 10);

			if(boyOrDad < 1){
				eating = true;
			}

			if (!eating) {
				float distFromBoy = Vector3.Distance (BoyObject.transform.position, transform.position);
				float distFromDad = Vector3.Distance (DadObject.transform.position, transform.position);
				// The boy is checked first, so when both characters are within 15 units the
				// creature follows the boy.
				if (distFromBoy < 15) {
					if (hovering) {
						// A hovering creature is set to land before it starts following.
						Invoke ("landFunc", 0.1f);
					}
					followBoy = true;
					run = 1;
					// Points dog_01 at this creature and clears its other follow flags, then hides
					// the three dog command images.
					GameObject.Find ("dog_01").GetComponent<dogMove> ().target = this.transform;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDrone = true;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDAd = false;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDeer = false;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followObj = false;
					GameObject.Find ("dogFireImg").GetComponent<Image> ().enabled = false;
					GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
					GameObject.Find ("dogTentImg").GetComponent<Image> ().enabled = false;

					GameObject.Find ("dog_01").GetComponent<Animation> ().CrossFade ("run");
				} else if (distFromDad < 15) {
					if (hovering) {
						Invoke ("landFunc", 0.1f);
					}
					followDad = true;
					run = 1;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().target = this.transform;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDrone = true;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDAd = false;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followDeer = false;
					GameObject.Find ("dog_01").GetComponent<dogMove> ().followObj = false;
					GameObject.Find ("dogFireImg").GetComponent<Image> ().enabled = false;
					GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
					GameObject.Find ("dogTentImg").GetComponent<Image> ().enabled = false;
					GameObject.Find ("dog_01").GetComponent<Animation> ().CrossFade ("run");

				} else {
					// Float Random.Range; with startingx 100 and maxDistance 30 the target x lies
					// in 70 to 130, and the same holds for z around startingy.
					float minx = startingx - maxDistance;
					float maxx = startingx + maxDistance;
					headingx = Random.Range (minx, maxx);

					float miny = startingy - maxDistance;
					float maxy = startingy + maxDistance;
					headingy = Random.Range (miny, maxy);

					// The target keeps the current height, so wandering turns only on the
					// horizontal plane.
					targetPosition = new Vector3(headingx , transform.position.y, headingy);
					turnSpeed = 0.1f;
				}
			} else {
				// First eating pass after a hit or a lost follow: restarts the schedule with a 1 s
				// delay so the next pass comes soon. That pass clears eating.
				if (waseating) {
					CancelInvoke ("NewHeadingRoutine");
                    InvokeRepeating("NewHeadingRoutine", 1, directionChangeInterval);
					waseating = false;
				} else {
					eating = false;
					// Restores the material captured in Start, undoing the dead material set on a
					// hit.
					this.transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Renderer> ().material = objMaterial;



					float minx = startingx - maxDistance;
					float maxx = startingx + maxDistance;
					headingx = Random.Range (minx, maxx);

					float miny = startingy - maxDistance;
					float maxy = startingy + maxDistance;
					headingy = Random.Range (miny, maxy);

					targetPosition = new Vector3(headingx , transform.position.y, headingy);
					turnSpeed = 0.1f;

				}
			}
		} else if (run < 3) {
			run = run + 1;
			float distFromBoy = Vector3.Distance (BoyObject.transform.position, transform.position);
			float distFromDad = Vector3.Distance (DadObject.transform.position, transform.position);
			// Losing the character beyond 15 units ends the follow early and enters eating with
			// waseating set, so the next tick restarts the schedule.
			if (followBoy && distFromBoy > 15) {
				followBoy = false;
				eating = true;
				waseating = true;
				run = 0;
				float minx = startingx - maxDistance;
				float maxx = startingx + maxDistance;
				headingx = Random.Range (minx, maxx);

				float miny = startingy - maxDistance;
				float maxy = startingy + maxDistance;
				headingy = Random.Range (miny, maxy);

				targetPosition = new Vector3(headingx , transform.position.y, headingy);
				turnSpeed = 0.1f;
			} else if (followDad && distFromDad > 15) {
				followDad = false;
				eating = true;
				waseating = true;
				run = 0;
				float minx = startingx - maxDistance;
				float maxx = startingx + maxDistance;
				headingx = Random.Range (minx, maxx);

				float miny = startingy - maxDistance;
				float maxy = startingy + maxDistance;
				headingy = Random.Range (miny, maxy);

				targetPosition = new Vector3(headingx , transform.position.y, headingy);
				turnSpeed = 0.1f;

			}
		} else {
			run = 0;
			eating = false;
			followBoy = false;
			followDad = false;

			float minx = startingx - maxDistance;
			float maxx = startingx + maxDistance;
			headingx = Random.Range (minx, maxx);

			float miny = startingy - maxDistance;
			float maxy = startingy + maxDistance;
			headingy = Random.Range (miny, maxy);

			targetPosition = new Vector3(headingx , transform.position.y, headingy);
			turnSpeed = 0.1f;
		}
    }


	/// <summary>
	/// Handles, in order: obstacle avoidance, catching Dad or Boy, dog contact, arrow hits, and
	/// horse contact. The obstacle check is separate, so it can also run alongside one of the later
	/// branches.
	/// </summary>
	void OnTriggerEnter(Collider col){

		if (col.transform.tag == "obstruction") {
			if (!hasObstacle) {
				hasObstacle = true;
				// Int Range(1, 3) returns 1 or 2, so the sidestep is 5 units to the right or left
				// with equal odds.
				int newTurn = Random.Range (1, 3);
				if (newTurn==1) {
					targetPosition = transform.position + transform.right*5;
				} else {
					targetPosition = transform.position + transform.right*-5;
				}
				turnSpeed = turnSpeed*4f;
				// After 1 s the turn speed is divided back by 4. If NewHeadingRoutine resets it to
				// 0.1 within that second, the division leaves 0.025 until the next heading.
				Invoke ("obstructionFunc", 1f);
			}

		}
		//Check for dad or boy hit
		if (col.transform.root.name == "DadWalk3" && !DadObject.GetComponent<ThidPersonExampleController> ().deactivated || col.transform.root.name == "BoyWalk3" && !BoyObject.GetComponent<ThidPersonExampleController> ().deactivated) {

			// Passes unless dieFromArrow is set and the creature is eating, so a knocked-down
			// creature cannot catch anyone.
			if (!eating && dieFromArrow || !dieFromArrow) {
				// The schedule stays stopped until reactivateDad restarts it 7 s later.
				CancelInvoke ("NewHeadingRoutine");
				Invoke ("reactivateDad", 7);
				followDad = false;
				followBoy = false;
                GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
                GameObject.Find("Fireworks2").GetComponent<EllipsoidParticleEmitter>().emit = true;

				Vector3 position = col.transform.position + Vector3.up;
				// Clones the scene's glassSphere one unit above the caught character and parents
				// it there, so it moves with them.
				GameObject cl = Instantiate (GameObject.Find ("glassSphere"),
					position, col.transform.rotation);
				cl.transform.SetParent (col.transform);
				cl.GetComponent<glassSphereDestroy> ().destroyMe ();
				cl.tag = "sphereGlass";

				if (cl.GetComponent<AudioSource> ()) {
					cl.GetComponent<AudioSource> ().enabled = true;
				}

				if (col.transform.root.name == "BoyWalk3") {


					// With piggyback on, both characters are frozen and Dad is tweened into the
					// sphere over 6.7 s; otherwise only the boy is frozen and moved.
					if (GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback == true) {
						DadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						iTween.MoveTo (GameObject.Find ("DadWalk3"), cl.transform.position, 6.7f);
					} else {
						BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						iTween.MoveTo (GameObject.Find ("BoyWalk3"), cl.transform.position, 6.7f);
					}

					bool poDead;
					bool poEat;
					// The predator's state is read from predatorMove or bigcatMove depending on
					// the object's name; only a predator that is neither dead nor eating is sent
					// creeping after the boy.
					if (predator.name == "predator") {
						poDead = predator.GetComponent<predatorMove> ().dead;
						poEat = predator.GetComponent<predatorMove> ().eating;
					} else {
						poDead = predator.GetComponent<bigcatMove> ().dead;
						poEat = predator.GetComponent<bigcatMove> ().eating;
					}

					if (!poDead && !poEat) {
						predator.GetComponent<predatorMove> ().target = BoyObject.transform;
						predator.GetComponent<predatorMove> ().followDeer = false;
						predator.GetComponent<predatorMove> ().followDAd = true;
						predator.GetComponent<predatorMove> ().idle = false;
						predator.GetComponent<predatorMove> ().move = true;
						predator.GetComponent<predatorMove> ().roaming = false;
						predator.GetComponent<Animation> ().CrossFade ("Creeping");
					}
				} else {
					if (GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback == true) {
						DadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						iTween.MoveTo (GameObject.Find ("DadWalk3"), cl.transform.position, 6.7f);
					} else {
						DadObject.GetComponent<ThidPersonExampleController> ().deactivated = true;
						iTween.MoveTo (GameObject.Find ("DadWalk3"), cl.transform.position, 6.7f);
					}
					bool poDead;
					bool poEat;
					bool poCaught;
					if (predator.name == "predator") {
						poDead = predator.GetComponent<predatorMove> ().dead;
						poEat = predator.GetComponent<predatorMove> ().eating;
						poCaught = predator.GetComponent<predatorMove> ().caughtprey;
					} else {
						poDead = predator.GetComponent<bigcatMove> ().dead;
						poEat = predator.GetComponent<bigcatMove> ().eating;
						poCaught = predator.GetComponent<predatorMove> ().caughtprey;
					}
					
					// Dad is chased only if the predator has not also caught prey.
					if (!poDead && !poEat && !poCaught) {
						predator.GetComponent<predatorMove> ().target = DadObject.transform;
						predator.GetComponent<predatorMove> ().followDeer = false;
						predator.GetComponent<predatorMove> ().followDAd = true;
						predator.GetComponent<predatorMove> ().idle = false;
						predator.GetComponent<predatorMove> ().move = true;
						predator.GetComponent<predatorMove> ().roaming = false;
						predator.GetComponent<Animation> ().CrossFade ("Creeping");
					}
				}
				// After any capture, the dog follows the caught character instead of this
				// creature.
				GameObject.Find ("dog_01").GetComponent<dogMove> ().target = col.transform;
				GameObject.Find ("dog_01").GetComponent<dogMove> ().followDrone = false;
				GameObject.Find ("dog_01").GetComponent<dogMove> ().followDAd = true;
				GameObject.Find ("dog_01").GetComponent<dogMove> ().followDeer = false;
				GameObject.Find ("dog_01").GetComponent<dogMove> ().followObj = false;



			
			
				GameObject.Find ("dogFireImg").GetComponent<Image> ().enabled = false;
				GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
				GameObject.Find ("dogTentImg").GetComponent<Image> ().enabled = false;

            
				float minx = startingx - maxDistance;
				float maxx = startingx + maxDistance;
				headingx = Random.Range (minx, maxx);

				float miny = startingy - maxDistance;
				float maxy = startingy + maxDistance;
				headingy = Random.Range (miny, maxy);

				targetPosition = new Vector3(headingx , transform.position.y, headingy);
			}
				
				
			//Check for dog hit	
		} else if (col.transform.tag == "dog_01" && dieFromArrow) {
			if (!dead) {
				// Builds a push from the dog's facing and applies it with an upward kick and spin,
				// which requires a non-kinematic body.
				Vector3 temForce = col.transform.TransformDirection(col.transform.forward.normalized);
				Vector3 temForce2 = Vector3.Cross (temForce, col.transform.forward.normalized);

				GetComponent<Rigidbody> ().AddForce (temForce2 * -500);
				GetComponent<Rigidbody> ().AddForce (Vector3.up * 350);
				GetComponent<Rigidbody> ().AddTorque (100, 100, 100);

				run = 0;
				eating = true;
				waseating = true;
				followBoy = false;
				followDad = false;

				this.transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Renderer> ().material = deadMaterial;

				// The schedule resumes after 12 s; the eating passes then restore the material
				// about 1 s later, so the dead look lasts about 13 s.
				CancelInvoke ("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 12, directionChangeInterval);
			}


		//Check for dogDAD hit	
		} else if (col.transform.root.name == "dog_01" && followDad || col.transform.root.name == "dog_01" && followBoy) {
			CancelInvoke ("NewHeadingRoutine");
			Invoke ("reactivateDad", 7);
			followDad = false;
			followBoy = false;


			GameObject cl = Instantiate (GameObject.Find ("glassSphere"),
				              col.transform.position, col.transform.rotation);
			// This sphere is not parented, unlike the capture sphere.
			cl.GetComponent<glassSphereDestroy> ().destroyMe ();

			float minx = startingx - maxDistance;
			float maxx = startingx + maxDistance;
			headingx = Random.Range (minx, maxx);

			float miny = startingy - maxDistance;
			float maxy = startingy + maxDistance;
			headingy = Random.Range (miny, maxy);

			GameObject.Find ("dog_01").GetComponent<dogMove> ().followDAd = true;
			GameObject.Find ("dog_01").GetComponent<dogMove> ().followDrone = false;

			GameObject.Find ("dogFireImg").GetComponent<Image> ().enabled = false;
			GameObject.Find ("dogDeerImg").GetComponent<Image> ().enabled = false;
			GameObject.Find ("dogTentImg").GetComponent<Image> ().enabled = false;


		} else if (col.transform.tag == "projectile" && dieFromArrow) {
			// Turns physics on so the arrow force can launch the body; hovering is cleared so
			// FixedUpdate treats it as grounded.
			if (!dead) {
				hovering = false;
				GetComponent<Rigidbody> ().useGravity = true;
				GetComponent<Rigidbody> ().isKinematic = false;
				// The push direction comes from the arrow vector on the projectile's bowMove.
				Vector3 temForce = col.transform.TransformDirection(col.transform.GetComponent<bowMove>().arrow.normalized);

				GetComponent<Rigidbody> ().AddForce (temForce * 300);
				GetComponent<Rigidbody> ().AddForce (Vector3.up * 650);
				GetComponent<Rigidbody> ().AddTorque (100, 100, 100);

				run = 0;
				eating = true;
				waseating = true;
				followBoy = false;
				followDad = false;

				this.transform.transform.GetChild (0).transform.GetChild (0).GetComponent<Renderer> ().material = deadMaterial;

				CancelInvoke ("NewHeadingRoutine");
				InvokeRepeating ("NewHeadingRoutine", 12, directionChangeInterval);
			}
		} else if (col.transform.tag == "projectile" && !dieFromArrow) {
			// Releases every constraint so the body can tumble freely; launchFunc2 refreezes
			// rotation when it relaunches.
			if (!dead) {
				sensor.SetActive (false);
				GetComponent<Rigidbody> ().useGravity = true;
				GetComponent<Rigidbody> ().isKinematic = false;
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
				Vector3 temForce = col.transform.TransformDirection(col.transform.GetComponent<bowMove>().arrow.normalized);

				GetComponent<Rigidbody> ().AddForce (temForce * 300);
				GetComponent<Rigidbody> ().AddForce (Vector3.up * 650);
				GetComponent<Rigidbody> ().AddTorque (100, 100, 100);

				run = 0;
				eating = true;
				waseating = true;
				followBoy = false;
				followDad = false;

				// Cancels any pending relaunch first so repeated hits keep one relaunch, 20 s
				// after the latest hit. Headings resume 3 s after the relaunch starts.
				CancelInvoke ("launchFunc2");
				CancelInvoke ("NewHeadingRoutine");
				Invoke ("launchFunc2", 20f);
				InvokeRepeating ("NewHeadingRoutine", 23, directionChangeInterval);
			}
		} else if (col.transform.root.name == "Horse" || col.transform.root.name == "petHorse") {
			followDad = false;
			followBoy = false;

			float minx = startingx - maxDistance;
			float maxx = startingx + maxDistance;
			headingx = Random.Range (minx, maxx);

			float miny = startingy - maxDistance;
			float maxy = startingy + maxDistance;
			headingy = Random.Range (miny, maxy);

		}
			
	}
		
	/// <summary>
	/// Runs 7 s after a capture. It stops the fireworks, sends predatorMove or lionMove back to
	/// roaming, unfreezes both characters, and restarts the schedule.
	/// </summary>
	void reactivateDad(){
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = false;
        GameObject.Find("Fireworks2").GetComponent<EllipsoidParticleEmitter>().emit = false;
		if (predator.GetComponent<predatorMove>() != null) {
			predator.GetComponent<predatorMove> ().followDeer = false;
			predator.GetComponent<predatorMove> ().huntDeer = false;
			predator.GetComponent<predatorMove> ().followDAd = false;
			predator.GetComponent<predatorMove> ().attack = false;
			predator.GetComponent<predatorMove> ().idle = false;
			predator.GetComponent<predatorMove> ().move = true;
			predator.GetComponent<predatorMove> ().roaming = true;
            // IsInvoking prevents a second repeating schedule if a hit has already rescheduled
            // NewHeadingRoutine.
            if (!IsInvoking("NewHeadingRoutine")) InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
			DadObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			// Clears the character motors' stored velocity so the characters do not resume
			// movement carried over from the capture.
			DadObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);
			BoyObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);

		} else if (predator.GetComponent<lionMove>() != null) {
			predator.GetComponent<lionMove> ().followDeer = false;
			predator.GetComponent<lionMove> ().huntDeer = false;
			predator.GetComponent<lionMove> ().followDAd = false;
			predator.GetComponent<lionMove> ().attack = false;
			predator.GetComponent<lionMove> ().idle = false;
			predator.GetComponent<lionMove> ().move = true;
			predator.GetComponent<lionMove> ().roaming = true;
            if (!IsInvoking("NewHeadingRoutine")) InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
			DadObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			DadObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);
			BoyObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);

		} else {			
			DadObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			BoyObject.GetComponent<ThidPersonExampleController> ().deactivated = false;
			DadObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);
			BoyObject.GetComponent<CharacterMotor> ().movement.velocity.Set (0, 0, 0);
            if (!IsInvoking("NewHeadingRoutine")) InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
		}
	}

	/// <summary>
	/// Makes the body kinematic so the tweens, not physics, control it. Over 5 s it rises to the
	/// spawn height and levels pitch and roll while keeping yaw.
	/// </summary>
	void launchFunc(){
		hovering = true;
		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().isKinematic = true;

		LeanTween.move( this.gameObject, new Vector3(transform.position.x ,startinglaunch , transform.position.z) ,5f ).setEaseInOutCubic();
		LeanTween.rotateLocal( this.gameObject, new Vector3(0 , transform.eulerAngles.y , 0   ),5f ).setEaseInOutCubic();

	}

	/// <summary>
	/// Hands the body back to physics so gravity brings it down; FixedUpdate then treats it as
	/// grounded.
	/// </summary>
	void landFunc(){
		hovering = false;
		GetComponent<Rigidbody> ().useGravity = true;
		GetComponent<Rigidbody> ().isKinematic = false;

	}

	/// <summary>
	/// Undoes the ×4 turn boost from obstacle avoidance and allows the next obstacle reaction.
	/// </summary>
	void obstructionFunc(){
		turnSpeed = turnSpeed/4f;
		hasObstacle = false;
	}
	/// <summary>
	/// Relaunch after an arrow hit when dieFromArrow is off: it re-enables the sensor, tweens back
	/// to spawn height, and makes the body kinematic again.
	/// </summary>
	void launchFunc2(){
		sensor.SetActive (true);
		LeanTween.move( this.gameObject, new Vector3(transform.position.x ,startinglaunch , transform.position.z) ,5f ).setEaseInOutCubic();
		LeanTween.rotateLocal( this.gameObject, new Vector3(0 , transform.eulerAngles.y , 0   ),5f ).setEaseInOutCubic();

		GetComponent<Rigidbody> ().useGravity = false;
		GetComponent<Rigidbody> ().isKinematic = true;
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionY;
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;


	}


}
