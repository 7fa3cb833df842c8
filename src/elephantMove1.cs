/*
 * Drives a wandering animal with timed invokes and Rigidbody moves. NewHeadingRoutine, repeated
 * from Awake, switches between grazing (standing still under the "Eating" clip), walking to a
 * random point in a square around the spawn spot, and a short flee that OnTriggerEnter starts.
 * FixedUpdate reads the shared targetPosition, eating and run fields on each physics step, turns
 * toward the target and pushes the body forward. checkForObstacle and the trigger handler
 * overwrite targetPosition and briefly raise turnSpeed to steer away from obstructions. A follower
 * copies its leader's targetPosition instead of drawing its own.
 */
using UnityEngine;
using System.Collections;

public class elephantMove1 : MonoBehaviour {

	public float speed = 5f;
	public float directionChangeInterval = 5f;
	public float maxHeadingChange = 30f;
	public string animationName = "forward";
	public string animationName2 = "forward";
	public float movementSpeed = 1;
	private float turnSpeed = 0.1f;
	/// <summary>
	/// Set in Start to four times speed, so dividing by 4 when a flee ends gives back the starting
	/// speed, e.g. 5 becomes 20 and then 5 again.
	/// </summary>
	private float runSpeed;
	public Animation anim;
	/// <summary>
	/// Spawn coordinates taken in Awake; startingy holds the world z, and the two centre the square
	/// that wander targets are drawn from.
	/// </summary>
	public float startingx;
	public float startingy;
	public float maxDistance = 30;
	private float startingTrueY;
	public float headingx;
	public float headingy;
	public bool runFromEnemy;
	/// <summary>
	/// While true, FixedUpdate neither turns nor moves the body.
	/// </summary>
	private bool eating = false;
	/// <summary>
	/// Marks the first NewHeadingRoutine call after grazing began, so leaving grazing takes two
	/// calls.
	/// </summary>
	private bool waseating = false;
	public bool dead;
	public bool isBird;
	/// <summary>
	/// 0 means normal wandering; OnTriggerEnter sets 1, and each NewHeadingRoutine call raises it
	/// until 3, after which it returns to 0.
	/// </summary>
	private int run = 0;
	public GameObject predator;
	public bool isLeader;
	/// <summary>
	/// When set, targets are copied from this object's elephantMove1 instead of being drawn at
	/// random.
	/// </summary>
	public GameObject followThis;
	
	private CharacterController controller;
	private float heading;
	private Vector3 targetRotation;
	public Vector3 targetPosition;
	RaycastHit objectHit;

	// Use this for initialization
	void Start () {
        // Start runs after Awake, so runSpeed comes from the inspector speed before any flee
        // changes it.
        runSpeed = speed * 4;

		anim = this.GetComponent<Animation>();
		// Applies movementSpeed as the playback rate of every clip; each state change in
		// NewHeadingRoutine repeats this.
		foreach (AnimationState state in anim)
		{
			state.speed = movementSpeed;
		}
		this.GetComponent<Animation>().Play();
	}
	
	void Awake () {
		startingx = transform.position.x;
		startingy = transform.position.z;
		startingTrueY = transform.position.y;
		controller = GetComponent<CharacterController>();
		// Shifts the interval by up to one second either way (5 becomes a value in 4..6), so
		// animals with the same setting get different timings.
		directionChangeInterval = Random.Range(directionChangeInterval - 1, directionChangeInterval + 1);
		// A zero delay makes the first heading pick happen straight away; obstacle checks then run
		// once per second on their own timer.
		InvokeRepeating("NewHeadingRoutine", 0.0f, directionChangeInterval);
		InvokeRepeating("checkForObstacle", 0.0f, 1f);
		// A missing or destroyed leader reference is replaced by a real null, and a live leader is
		// kept as it is.
		if(followThis)
		{
		}
		else
		{
			followThis = null;

		}

    }
	
	void FixedUpdate () {
		if (!eating)
		{
			
			var targetDirection = targetPosition - transform.position;
			targetDirection = targetDirection.normalized;
			Quaternion rotation = Quaternion.LookRotation(targetDirection);
			
			// Keeps the yaw of the look rotation, drops its pitch and negates its roll, so the
			// body stays level instead of tipping toward a target at another height.
			var finalRot = Quaternion.Euler(new Vector3(0, rotation.eulerAngles.y, rotation.eulerAngles.z * -1));
			
			// Each step moves the fraction Time.deltaTime * turnSpeed of the way; with a 0.02 s
			// step and turnSpeed 0.1 that is 0.2 percent, so turning stays slow until a flee (1)
			// or an obstacle (times 4) raises it.
			transform.rotation = Quaternion.Slerp(transform.rotation, finalRot, Time.deltaTime * turnSpeed );
			
			if (run > 0)
			{
				// While fleeing, the step is the fixed local vector (0, 0.3, 3) times 1.5, i.e.
				// 0.45 up and 4.5 forward per second, independent of speed, so the body also
				// climbs.
				var forward = transform.TransformDirection(Vector3.up * 0.3f + Vector3.forward * 3);
				this.transform.GetComponent<Rigidbody>().MovePosition(transform.position + forward * 1.5f * Time.deltaTime);
			}
			else
			{
				var forward = transform.TransformDirection(Vector3.forward);
				this.transform.GetComponent<Rigidbody>().MovePosition(transform.position + forward * speed * Time.deltaTime) ;
				// eulerAngles.x lies in 0..360, so this catches a pitch past 45 degrees one way or
				// past 40 the other; the body is then levelled and its yaw turned by 90 degrees.
				if (transform.eulerAngles.x > 45)
				{
					if (transform.eulerAngles.x < 320)
					{
						transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 90, 0);
					}
				}				
			}
		}
	}

	/// <summary>
	/// Coroutine form of the same repeat loop; Awake drives NewHeadingRoutine through
	/// InvokeRepeating instead.
	/// </summary>
	IEnumerator NewHeading () {
		while (true) {
			NewHeadingRoutine();
			yield return new WaitForSeconds (directionChangeInterval);
		}
	}
	
	/// <summary>
	/// With run at 0, a 70 percent draw forces eating true before the test, so grazing starts only
	/// when the animal was walking and the draw falls in the other 30 percent. Leaving grazing
	/// takes two calls. The first, with waseating set, switches to the walk clip but stays still
	/// and restarts the timer so the next call comes 0.5 s later. The second clears eating and
	/// picks a new target. With run above 0, the flee steps run instead.
	/// </summary>
	public void NewHeadingRoutine () {
		if (run == 0){
			if (Random.Range(0,10) < 7)
			{
				eating = true;
			}
			
			if (eating == false)
			{
				eating = true;
				waseating = true;
				this.transform.GetComponent<Animation>().CrossFade("Eating", 1);
				if (!followThis)
				{
					// The target lies in a square of side 2 * maxDistance around the spawn, at the
					// current height; with maxDistance 30 and spawn x 100, z 50, x falls in
					// 70..130 and z in 20..80.
					headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
					headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
					targetPosition = new Vector3(headingx,transform.position.y,headingy);
				}
				else
				{
					// The leader must carry elephantMove1; its target at this moment is copied,
					// and later changes to it are not tracked.
					targetPosition = followThis.GetComponent<elephantMove1>().targetPosition;
				}
				turnSpeed = 0.1f;
				anim = this.GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
			}
			else 
			{
			//eating
				if (waseating == true)
				{
				this.transform.GetComponent<Animation>().CrossFade(animationName, 1);
				// Restarting the repeat shortens the gap to the next call to 0.5 s and brings the
				// period back to directionChangeInterval after a flee had set it to 5 s.
				CancelInvoke("NewHeadingRoutine");
				InvokeRepeating("NewHeadingRoutine", 0.5f, directionChangeInterval);
				waseating = false;
				}
				else
				{
					eating = false;
					this.transform.GetComponent<Animation>().CrossFade(animationName, 1);
					if (!followThis)
					{
						headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
						headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
						targetPosition = new Vector3(headingx,transform.position.y,headingy);
					}
					else
					{
						targetPosition = followThis.GetComponent<elephantMove1>().targetPosition;
					}
					turnSpeed = 0.1f;
					anim = this.GetComponent<Animation>();
					foreach (AnimationState state in anim)
					{
						state.speed = movementSpeed;
					}
				}
			}
			
		}
		else
		{
			// A trigger sets run to 1 and invokes this with no delay, moving it to 2; five seconds
			// later it reaches 3, and the call after that ends the flee, so a flee lasts about ten
			// seconds.
			if (run < 3)
			{
				run = run + 1;
				speed = runSpeed;
				this.transform.GetComponent<Animation>().CrossFade(animationName2, 1);
				if (!followThis)
				{
					headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
					headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
					targetPosition = new Vector3(headingx,transform.position.y,headingy);
				}
				else
				{
					targetPosition = followThis.GetComponent<elephantMove1>().targetPosition;
				}
				// A turnSpeed of 1 is ten times the wandering rate, so the body swings round
				// quickly toward each flee target.
				turnSpeed = 1f;
				anim = this.GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
				
			}
			else
			{
				//kin turn on grvaity
				this.GetComponent<Rigidbody>().isKinematic = false;
				// Returns to wandering: Rigidbody physics is back on (a bird was made kinematic
				// when it fled), speed drops back to runSpeed / 4, and the next call rolls for
				// grazing again.
				run = 0;
				eating = false;
				speed = runSpeed / 4;
				this.transform.GetComponent<Animation>().CrossFade(animationName, 1);
				if (!followThis)
				{
					headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
					headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
					targetPosition = new Vector3(headingx,transform.position.y,headingy);
				}
				else
				{
					targetPosition = followThis.GetComponent<elephantMove1>().targetPosition;
				}
				turnSpeed = 0.1f;
				anim = this.GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.transform.CompareTag("obstruction"))
		{
			// The target is the point mirrored through the animal from the obstacle, e.g. self at
			// (0,0,0) and obstacle at (2,0,1) gives (-2,0,-1).
			var rando = Random.Range(1,3);
			if (rando == 1)
			{
				targetPosition = transform.position + (transform.position - col.transform.position);
			}
			else
			{
				targetPosition = transform.position + (transform.position - col.transform.position);
			}
			// Turning is four times faster for one second, until obstructionFunc divides it back.
			turnSpeed = turnSpeed * 4;
			Invoke("obstructionFunc",1f);
			Physics.IgnoreCollision(col, gameObject.GetComponent<BoxCollider>());
		}
		// Checks the root's tag, so any child collider of the player counts. Fleeing from the
		// player depends on runFromEnemy, while a projectile always starts a flee.
		if (col.transform.root.CompareTag("Player"))
		{
			if (runFromEnemy)
			{
				run = 1;
				eating = false;
				CancelInvoke("NewHeadingRoutine");
				// With run already 1, the immediate call starts the flee, and the 5 s period
				// replaces directionChangeInterval until grazing ends again.
				InvokeRepeating("NewHeadingRoutine", 0.0f, 5f);
				if (isBird)
				{
					// A bird is made kinematic for its flight, and the end of the flee turns
					// physics back on.
					GetComponent<Rigidbody>().isKinematic = true;
				}
			}
		}
		else if (col.transform.CompareTag("projectile"))
		{
			run = 1;
			eating = false;
			CancelInvoke("NewHeadingRoutine");
			InvokeRepeating("NewHeadingRoutine", 0.0f, 5f);
			if (isBird)
			{
				GetComponent<Rigidbody>().isKinematic = true;
			}
		}
	}
	/// <summary>
	/// Turns this animal into a carcass. The hitting object is parented to the spine bone at half
	/// its local offset, fawnMove is stopped and removed, and the death clip plays. The object
	/// named dog_01 and, if it is not dead, the predator are then pointed at this transform.
	/// </summary>
	void deathRoutine(GameObject col)
	{
		
		
		col.gameObject.transform.SetParent (gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine"));
		col.transform.localPosition = col.transform.localPosition / 2;
		
		GetComponent<fawnMove>().enabled = false;
		// Disabling fawnMove, stopping its coroutines and cancelling its invokes halts it at once,
		// because Destroy only takes effect at the end of the frame.
		GetComponent<fawnMove>().StopAllCoroutines();
		GetComponent<fawnMove>().CancelInvoke();
		GetComponent<Animation>().Play("death");
		Destroy(GetComponent<fawnMove>());
		
		Destroy(transform.Find("Fawn_2K").GetComponent<turnoffInvisible>());
		
		GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
		GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = true;
		GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
		bool pDead;
		
		// An object named exactly "predator" is read through predatorMove; any other predator
		// object is read through bigcatMove.
		if (predator.name == "predator")
		{
			pDead = predator.GetComponent<predatorMove>().dead;
		}
		else
		{
			pDead = predator.GetComponent<bigcatMove>().dead;
		}
		
		
		if (!pDead)
		{
			if (predator.name == "predator")
			{
				predator.GetComponent<predatorMove>().target = transform;
				predator.GetComponent<predatorMove>().followDeer = true;
				predator.GetComponent<predatorMove>().followDAd = false;
				predator.GetComponent<predatorMove>().idle = false;
				predator.GetComponent<predatorMove>().move = true;
				predator.GetComponent<predatorMove>().roaming = false;
				predator.GetComponent<Animation>().CrossFade("Creeping");
			}
			else
			{
				predator.GetComponent<bigcatMove>().target = transform;
				predator.GetComponent<bigcatMove>().followDeer = true;
				predator.GetComponent<bigcatMove>().followDAd = false;
				predator.GetComponent<bigcatMove>().idle = false;
				predator.GetComponent<bigcatMove>().move = true;
				predator.GetComponent<bigcatMove>().roaming = false;
			}
		} 
	}
	/// <summary>
	/// Undoes the times 4 turn boost one second after an obstacle was met.
	/// </summary>
	void obstructionFunc()
	{
		turnSpeed = turnSpeed / 4; 
	}
	/// <summary>
	/// Casts a 10-unit ray forward once per second; a hit tagged obstruction steers the animal away
	/// in the same way as the trigger handler.
	/// </summary>
	void checkForObstacle()
	{
		var forward = transform.TransformDirection(Vector3.forward);
		Debug.DrawRay(transform.position, forward * 15);
		if(Physics.Raycast(transform.position, forward, out objectHit, 10))
		{
			if (objectHit.collider.tag == "obstruction")
			{
				// Because the pending divide is cancelled first, two hits within a second raise
				// turnSpeed to 16 times its value with only one divide to follow, leaving 4 times
				// until NewHeadingRoutine resets it.
				CancelInvoke("obstructionFunc"); 
				var rando = Random.Range(1,3);
				if (rando == 1)
				{
					targetPosition = transform.position + (transform.position - objectHit.transform.position);
				}
				else
				{
					targetPosition = transform.position + (transform.position - objectHit.transform.position);
				}
				turnSpeed = turnSpeed * 4;
				Invoke("obstructionFunc",1f);
			} 
		} 
	}
}
