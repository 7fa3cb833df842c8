/*
 * Drives a NavMeshAgent character through modes held in the followDad, runfromDad, roam and stay
 * flags; Update acts on the first of these that is set, in that order, steering the agent and
 * cross-fading between the forward and awake clips by its velocity. NewHeadingRoutine runs on an
 * InvokeRepeating schedule and uses the distance to BoyWalk3 to switch into following and to pick
 * the next interval. It also draws random wander points within maxDistance of the start. Touching
 * the boy, or touching the dad while hudBtns reports carryingBoy, switches to runfromDad, and
 * grabKid then parents the boy to carrySpot. Projectiles, fall areas and the dad with attack set
 * slow the agent for 3 seconds; if it holds the boy they call relase and schedule restoreAttack 15
 * seconds later, which resumes following.
 */
using UnityEngine;
using UnityEngine.AI;

public class navFollow : MonoBehaviour {
    public float speed = 5;
    /// <summary>
    /// Seconds between NewHeadingRoutine calls; NewHeadingRoutine overwrites it with 1, 3 or 10,
    /// and relase restarts the schedule with whatever value it holds.
    /// </summary>
    public float directionChangeInterval = 5;
    public float maxHeadingChange = 30;
    public string animationName = "forward";
	public string animationName2 = "forward";
    public float movementSpeed = 1; 

    /// <summary>
    /// Half-width of the square around (startingx, startingy) that wander points come from; with
    /// startingx 10 and 30 here, headingx falls between -20 and 40.
    /// </summary>
    public float maxDistance = 30;
    public bool followDad;
	public bool runfromDad;
	public bool roam;
	public bool stay;
	public bool holdingKid;
	public bool dead;
    public Transform target;
    public float currentSpeed;
	public float currentSpeed2;
	public Animation anim;
	float runSpeed;
    /// <summary>
    /// Agent speed captured in Start; each slowdown sets half of this rather than half the current
    /// speed, so hits within 3 seconds don't compound.
    /// </summary>
    float iniMovementSpeed = 1;

	public bool manualStartPos;
	/// <summary>
	/// Holds the z coordinate, since the wander square lies on the ground plane.
	/// </summary>
	public float startingx;
	public float startingy;
	public float headingx;
	public float headingy;
	public Vector3 targetPosition;
	public GameObject carrySpot;
	public GameObject shipSpot;
	GameObject dadVar;
	GameObject boyVar;

	NavMeshAgent agent;

	void Start()
	{
		// Both lookups happen once; NewHeadingRoutine and the trigger handlers dereference dadVar
		// and boyVar, so the objects must exist when Start runs.
		dadVar = GameObject.Find ("DadWalk3");
		boyVar = GameObject.Find ("BoyWalk3");

        anim = GetComponent<Animation>();
		agent = GetComponent<NavMeshAgent>();
        // Read before any slowdown can change agent.speed.
        iniMovementSpeed = agent.speed;
		InvokeRepeating ("NewHeadingRoutine", 0, directionChangeInterval);

		// Unless manualStartPos is set, the wander centre is the spawn position.
		if (!manualStartPos)
		{
			startingx = transform.position.x;
			startingy = transform.position.z;
		}

		// Forward plays at triple speed only until the first wander pick sets every clip to
		// movementSpeed.
		foreach(AnimationState state in anim) {
			if (state.name == "forward") {
				state.speed = 3;
			}
		}
	}

	void Update()
	{
		if (followDad)
		{
			// Re-set every frame so the agent tracks a moving target; target must be assigned
			// whenever followDad is set.
			agent.destination = target.position;
			// This is the velocity magnitude, so motion along any axis reads as moving.
			currentSpeed = agent.velocity.magnitude;
			currentSpeed2 = agent.velocity.z;

			if (currentSpeed > .1f || currentSpeed2 > .1f)
			{
				transform.GetComponent<Animation>().CrossFade("forward");
			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("awake");
			}
		}

		else if (runfromDad)
		{
			// With a shipSpot, pickup aimed the agent there; arriving within 1 unit drops the boy
			// and takes this character out of play until restoreAttack.
			if (shipSpot)
			{
				currentSpeed = agent.velocity.magnitude;
				currentSpeed2 = agent.velocity.z;

				if (currentSpeed > .1f || currentSpeed2 > .1f)
				{
					transform.GetComponent<Animation>().CrossFade("forward");
				}
				else
				{
					transform.GetComponent<Animation>().CrossFade("awake");
				}

				float targetDistShip = Vector3.Distance(shipSpot.transform.position, transform.position);

				if (targetDistShip < 1)
				{
					// relase restarts NewHeadingRoutine, but that routine does nothing once dead
					// is set below.
					relase();

					holdingKid = false;
					Invoke("restoreAttack", 15);
					followDad = false;
					runfromDad = false;
					roam = false;
					stay = true;
					dead = true;
					agent.isStopped = true;

					transform.GetComponent<Animation>().Play("awake");
					// No trigger handlers fire while the collider is off; restoreAttack turns it
					// back on.
					GetComponent<Collider>().enabled = false;

					currentSpeed = agent.velocity.x;
					currentSpeed2 = agent.velocity.z;
				}
			}

			else
			{
				// Without a shipSpot, fleeing is wandering: within 2 units of the path end, a new
				// random point is drawn and taken.
				float targetDist = Vector3.Distance(agent.pathEndPosition, transform.position);

				if (targetDist < 2)
				{
					float minRangeX = startingx - maxDistance;
					float maxRangeX = startingx + maxDistance;
					headingx = Random.Range(minRangeX, maxRangeX);

					float minRangeY = startingy - maxDistance;
					float maxRangeY = startingy + maxDistance;
					headingy = Random.Range(minRangeY, maxRangeY);

					targetPosition = new Vector3(headingx, transform.position.y, headingy);

					anim = GetComponent<Animation>();

					foreach(AnimationState state in anim) {
						// Every clip gets movementSpeed, not only forward.
						state.speed = movementSpeed;
					}

					agent.destination = targetPosition;
				}

				currentSpeed = agent.velocity.magnitude;
				currentSpeed2 = agent.velocity.z;

				if (currentSpeed > .1f || currentSpeed2 > .1f)
				{
					transform.GetComponent<Animation>().CrossFade("forward");
				}
				else
				{
					transform.GetComponent<Animation>().CrossFade("awake");
				}
			}
		}

		else if (roam)
		{
			// Roaming only updates the animation here; NewHeadingRoutine supplies its
			// destinations.
			currentSpeed = agent.velocity.magnitude;
			currentSpeed2 = agent.velocity.z;

			if (currentSpeed > .1f || currentSpeed2 > .1f)
			{
				transform.GetComponent<Animation>().CrossFade("forward");
			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("awake");
			}
		}

		else if (stay)
		{
			// One-shot: cleared on the first frame, after which no branch runs and the agent holds
			// the spot it was given.
			stay = false;
			agent.destination = transform.position;
			transform.GetComponent<Animation>().CrossFade("awake");
		}
	}

	public void NewHeadingRoutine()
    {
		// While dead, each call does nothing, though the schedule keeps firing.
		if (!dead)
		{
			float targetDistPlayer = Vector3.Distance(boyVar.transform.position, transform.position);
			float playerAngle = Vector3.Angle(boyVar.transform.position, transform.position);

			// Beyond 20 units following stops and the agent heads for the last wander point.
			if (followDad && targetDistPlayer > 20)
			{
				followDad = false;
				agent.destination = targetPosition;
			}

			if (runfromDad)
			{
				agent.destination = targetPosition;

				if (targetDistPlayer > 20)
				{
					runfromDad = false;
				}
			}

			// runfromDad may have been cleared just above, so this block can run in the same call.
			if (!runfromDad)
			{
				if (targetDistPlayer < 20)
				{
					if (!holdingKid)
					{
						Vector3 targetDir = boyVar.transform.position - transform.position;
						float targetAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), targetDir);
						float magTarget = targetDir.magnitude;

						// && binds before ||, so this is (within 90 degrees of facing and under 25
						// units) or under 8 units; a boy 10 units directly behind gives an angle
						// over 90 and 10 is not under 8, so no chase starts.
						if (Mathf.Abs(targetAngle) < 90 && magTarget < 25 || targetDistPlayer < 8)
						{
							// Chases the dad while hudBtns reports the boy is carried, otherwise
							// the boy.
							if (GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy)
							{
								target = dadVar.transform;
							}

							else
							{
								target = boyVar.transform;
							}

							followDad = true;
							runfromDad = false;
							roam = false;
							stay = false;

						}

						// Interval is 1 under 20 units, 3 under 50, 10 beyond; CancelInvoke first
						// keeps schedules from stacking.
						directionChangeInterval = 1;
						CancelInvoke("NewHeadingRoutine");
						InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
					}
				}

				else if (targetDistPlayer < 50)
				{
					directionChangeInterval = 3;
					CancelInvoke("NewHeadingRoutine");
					InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
				}

				else
				{
					directionChangeInterval = 10;
					CancelInvoke("NewHeadingRoutine");
					InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
				}

				float targetDist = Vector3.Distance(agent.pathEndPosition, transform.position);

				// Same pick as in Update, but only roam applies it to the agent; otherwise
				// targetPosition is just stored.
				if (targetDist < 2)
				{
					float minRangeX = startingx - maxDistance;
					float maxRangeX = startingx + maxDistance;
					headingx = Random.Range(minRangeX, maxRangeX);

					float minRangeY = startingy - maxDistance;
					float maxRangeY = startingy + maxDistance;
					headingy = Random.Range(minRangeY, maxRangeY);

					targetPosition = new Vector3(headingx, transform.position.y, headingy);

					anim = GetComponent<Animation>();

					foreach(AnimationState state in anim) {
						state.speed = movementSpeed;
					}

					if (roam)
					{
						agent.destination = targetPosition;
					}
				}
			}

			else
			{
				// Fleeing with no shipSpot only refreshes targetPosition here; the re-aim above
				// and Update move the agent.
				if (!shipSpot)
				{
					float minRangeX = startingx - maxDistance;
					float maxRangeX = startingx + maxDistance;
					headingx = Random.Range(minRangeX, maxRangeX);

					float minRangeY = startingy - maxDistance;
					float maxRangeY = startingy + maxDistance;
					headingy = Random.Range(minRangeY, maxRangeY);

					targetPosition = new Vector3(headingx, transform.position.y, headingy);

					anim = GetComponent<Animation>();

					foreach(AnimationState state in anim) {
						state.speed = movementSpeed;
					}
				}
			}
		}
    }

	/// <summary>
	/// Contact with the boy ending clears holdingKid. It is left set while he is parented to
	/// carrySpot.
	/// </summary>
	void OnTriggerExit(Collider col)
	{   
		if (col.gameObject.name == "BoyWalk3" && col.transform.parent != carrySpot.transform)
		{
			holdingKid = false;
		}
	}

    void OnTriggerEnter(Collider col)
    {   
		// A hit halves speed for 3 seconds; holding the boy drops him, plays death and disables
		// this character for 15 seconds, otherwise it rolls.
		if (col.transform.CompareTag("projectile"))
		{
            agent.speed = iniMovementSpeed/2;
            Invoke("restoreSpeed", 3);

			if (holdingKid)
			{
				holdingKid = false;
				relase();

				Invoke("restoreAttack", 15);
				followDad = false;
				runfromDad = false;
				roam = false;
				stay = true;
				dead = true;
				agent.isStopped = true;

				transform.GetComponent<Animation>().Play("death");
				GetComponent<Collider>().enabled = false;
			}

			else
			{
				transform.GetComponent<Animation>().Play("roll");
			}

			currentSpeed = agent.velocity.magnitude;
			currentSpeed2 = agent.velocity.z;

			if (currentSpeed > .1f || currentSpeed2 > .1f)
			{
				// Queued so forward or awake starts after the death or roll clip ends.
				transform.GetComponent<Animation>().PlayQueued("forward");
			}
			else
			{
				transform.GetComponent<Animation>().PlayQueued("awake");
			}
		}

		// Unlike other hits, this leaves the mode flags and dead unchanged, yet restoreAttack
		// still switches to following 15 seconds later.
		if (col.transform.GetComponent<fallAreaTrigger>())
		{
			agent.speed = iniMovementSpeed/2;
			Invoke("restoreSpeed", 3);

			if (holdingKid)
			{
				holdingKid = false;
				relase();

				Invoke("restoreAttack", 15);
			}
		}
		
		// Comparing roots lets any child collider of the boy count; !runfromDad stops repeated
		// contacts during flight from restarting the pickup.
		if (col.transform.root.gameObject == boyVar && !runfromDad)
		{
			if (!dead)
			{
				followDad = false;
				runfromDad = true;
				roam = false;
				stay = false;

				if (shipSpot)
				{
					agent.destination = shipSpot.transform.position;
				}

				else
				{
					agent.destination = targetPosition;
				}
				// Stops NewHeadingRoutine from re-aiming the flight; relase starts it again.
				CancelInvoke("NewHeadingRoutine");
				GameObject.Find("Button").GetComponent<hudBtns>().savior();
				Invoke("grabKid", .3f);
				// Set at once, while the boy is attached 0.3 seconds later by grabKid.
				holdingKid = true;
			}
		}

		else if (col.transform.root.gameObject == dadVar.gameObject)
		{
			// Contact with the attacking dad is handled like a projectile hit.
			if (GameObject.Find("Button").GetComponent<hudBtns>().attack)
			{
				agent.speed = iniMovementSpeed/2;
				Invoke("restoreSpeed", 3);

				if (holdingKid)
				{
					relase();
					holdingKid = false;

					Invoke("restoreAttack", 15);
					followDad = false;
					runfromDad = false;
					roam = false;
					stay = true;
					dead = true;
					agent.isStopped = true;

					transform.GetComponent<Animation>().Play("death");
					GetComponent<Collider>().enabled = false;

					currentSpeed = agent.velocity.x;
					currentSpeed2 = agent.velocity.z;
				}

				else
				{
					transform.GetComponent<Animation>().Play("roll");
				}

				currentSpeed = agent.velocity.magnitude;
				currentSpeed2 = agent.velocity.z;

				if (currentSpeed > .1f || currentSpeed2 > .1f)
				{
					transform.GetComponent<Animation>().PlayQueued("forward");
				}
				else
				{
					transform.GetComponent<Animation>().PlayQueued("awake");
				}
			}

			else if (GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy && !runfromDad)
			{
				if (GameObject.Find("Button").GetComponent<hudBtns>().charMarkers)
				{
					GameObject.Find("Button").GetComponent<hudBtns>().noneBtn();
				}

				GameObject.Find("Button").GetComponent<hudBtns>().savior();
				Invoke("grabKid", .3f);
				holdingKid = true;
				followDad = false;
				runfromDad = true;
				roam = false;
				stay = false;

				if (shipSpot)
				{
					agent.destination = shipSpot.transform.position;
				}

				else
				{
					agent.destination = targetPosition;
				}
				CancelInvoke("NewHeadingRoutine");
			}
		}
    }

    /// <summary>
    /// Called 3 seconds after each slowdown.
    /// </summary>
    public void restoreSpeed() {
        agent.speed = iniMovementSpeed;
    }

	/// <summary>
	/// Returns to chasing the boy; the queued clip is chosen from speed values left by the last
	/// update.
	/// </summary>
	public void restoreAttack()
	{
		followDad = true;
		runfromDad = false;
		roam = false;
		stay = false;
		target = boyVar.transform;
		dead = false;
		agent.isStopped = false;

		GetComponent<Collider>().enabled = true;
		if (currentSpeed > .1f || currentSpeed2 > .1f)
		{
			transform.GetComponent<Animation>().PlayQueued("forward");
		}
		else
		{
			transform.GetComponent<Animation>().PlayQueued("awake");
		}
	}

	/// <summary>
	/// Clears the piggyback flags on hudBtns and both controllers, then attaches the boy to
	/// carrySpot and disables his CharacterMotor so he rides along.
	/// </summary>
	public void grabKid()
	{
		if (shipSpot)
		{
			agent.destination = shipSpot.transform.position;
		}

		else
		{
			agent.destination = targetPosition;
		}

		GameObject.Find("Button").GetComponent<hudBtns>().piggyback = false;
		dadVar.GetComponent<ThidPersonExampleController>().piggy = false;
		boyVar.GetComponent<ThidPersonExampleController>().piggy = false;

		holdingKid = true;

		GameObject.Find("BoyWalk3").transform.position = carrySpot.transform.position;
		GameObject.Find("BoyWalk3").transform.localRotation = carrySpot.transform.localRotation;
		// SetParent keeps the world position just copied; being parented here is what makes
		// OnTriggerExit leave holdingKid set.
		GameObject.Find("BoyWalk3").transform.SetParent(carrySpot.transform);
		GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().enabled = false;
		GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;

		if (!GameObject.Find("Button").GetComponent<hudBtns>().charMarkers)
		{
			GameObject.Find("Button").GetComponent<hudBtns>().noneBtn();
		}
	}

	/// <summary>
	/// Undoes grabKid: unparents the boy, re-enables his movement components, restarts
	/// NewHeadingRoutine and points target back at him.
	/// </summary>
	public void relase()
	{
		InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);

		GameObject.Find("BoyWalk3").transform.SetParent(null);
		GameObject.Find("BoyWalk3").GetComponent<CharacterController>().enabled = true;
		GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().enabled = true;
		GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = false;
		GetComponent<navFollow>().target = GameObject.Find("BoyWalk3").transform;

		holdingKid = false;

		if (!GameObject.Find("Button").GetComponent<hudBtns>().charMarkers)
		{
			GameObject.Find("Button").GetComponent<hudBtns>().noneBtn();
		}
	}
}
