/*
 * Runs the same grazing, wandering and fleeing timer as the Rigidbody walker but hands movement to
 * a NavMeshAgent. NewHeadingRoutine, repeated every 5 s from Awake, picks targetPosition and the
 * clip on the child ElephantLP. FixedUpdate passes that target to the agent on each physics step
 * while the animal is not grazing. OnTriggerEnter starts a flee when an object under the DadWalk3
 * or BoyWalk3 root enters. On a projectile hit it spawns a replacement at animalRespawn before
 * deathRoutine turns this one into a carcass and sends the dog and the predator to it.
 */
using UnityEngine;
using System.Collections;

public class elephantNav : MonoBehaviour {
	
	public float speed = 5f;
	public float directionChangeInterval = 5f;
	public float maxHeadingChange = 30f;
	public string animationName = "forward";
	public string animationName2 = "forward";  
	public float movementSpeed = 1;
	private float turnSpeed = 0.1f;
	/// <summary>
	/// Four times speed from Start; dividing by 4 at the end of a flee gives back the starting
	/// speed.
	/// </summary>
	private float runSpeed;
	public Animation anim;
	/// <summary>
	/// Holds the spawn z, not y.
	/// </summary>
	public float startingx;
	public float startingy;
	public float maxDistance = 30;
	public float headingx;
	public float headingy;
	public bool runFromEnemy;
	/// <summary>
	/// While true, FixedUpdate sends no destination and the agent is disabled.
	/// </summary>
	private bool eating = false;
	public bool dead;
	private int run = 0;
	public GameObject predator;
	
	private CharacterController controller;
	private float heading;
	private Vector3 targetRotation;
	private Vector3 targetPosition;
	
	// Use this for initialization
	void Start () {
        runSpeed = speed * 4;

		// The Animation component sits on the child ElephantLP, not on this object.
		anim = transform.Find("ElephantLP").GetComponent<Animation>();
		foreach (AnimationState state in anim)
		{
			state.speed = movementSpeed;
		}
		transform.Find("ElephantLP").GetComponent<Animation>().Play();
	}
	
	void Awake () {
		startingx = transform.position.x;
		startingy = transform.position.z;
		controller = GetComponent<CharacterController>();
		// Fixed 5 s period; directionChangeInterval is read only by the NewHeading coroutine.
		InvokeRepeating("NewHeadingRoutine", 0.0f, 5f);
    }
	
	void FixedUpdate () {
		if (!eating)
		{
			var targetDirection = targetPosition - transform.position;
			targetDirection = targetDirection.normalized;
			Quaternion rotation = Quaternion.LookRotation(targetDirection);
			var finalRot = Quaternion.Euler(new Vector3(0, rotation.eulerAngles.y, rotation.eulerAngles.z * -1));
			// The tilt test reads the root's pitch but levels only the ElephantLP child model.
			if (transform.eulerAngles.x > 45)
			{
				if (transform.eulerAngles.x < 320)
				{
					transform.Find("ElephantLP").eulerAngles = new Vector3(0, transform.eulerAngles.y + 90, 0);
				}
			}
			// Setting the destination on every step makes the agent follow a target changed
			// mid-walk, such as a new flee point.
			var agent = this.GetComponent<UnityEngine.AI.NavMeshAgent>();
			agent.destination = targetPosition;;
		}
	}
	IEnumerator NewHeading () {
		while (true) {
			NewHeadingRoutine();
			yield return new WaitForSeconds (directionChangeInterval);
		}
	}
	
	public void NewHeadingRoutine () {
		// Enabled again on every tick because the grazing branch disables it.
		this.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
		
		if (run == 0){
			// Grazing lasts a single 5 s tick here: with eating already true, both outcomes of the
			// draw reach the walking branch, while a walking animal starts grazing on a 30 percent
			// draw.
			if (Random.Range(0,10) < 7)
			{
				eating = true;
			}
			
			if (eating == false)
			{
				eating = true;
				// Disabling the agent stops its path, so the animal stands still while the Eating
				// clip plays.
				this.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
				transform.Find("ElephantLP").GetComponent<Animation>().CrossFade("Eating", 1);
				headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
				headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
				targetPosition = new Vector3(headingx,transform.position.y,headingy);
				turnSpeed = 0.1f;
				anim = transform.Find("ElephantLP").GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
			}
			else 
			{
			//eating
					eating = false;
					transform.Find("ElephantLP").GetComponent<Animation>().CrossFade(animationName, 1);
					headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
					headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
					targetPosition = new Vector3(headingx,transform.position.y,headingy);
					turnSpeed = 0.1f;
					anim = transform.Find("ElephantLP").GetComponent<Animation>();
					foreach (AnimationState state in anim)
					{
						state.speed = movementSpeed;
					}
			}
			
		}
		else
		{
			// run goes from 1 to 2 when the trigger fires and from 2 to 3 five seconds later, and
			// the next tick returns to wandering; a flee target is still a random point in the
			// spawn square.
			if (run < 3)
			{
				run = run + 1;
				speed = runSpeed;
				transform.Find("ElephantLP").GetComponent<Animation>().CrossFade(animationName2, 1);
				headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
				headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
				targetPosition = new Vector3(headingx,transform.position.y,headingy);
				turnSpeed = 1f;
				anim = transform.Find("ElephantLP").GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
				
			}
			else
			{
				run = 0;
				eating = false;
				// runSpeed / 4 gives back the speed read in Start.
				speed = runSpeed / 4;
				transform.Find("ElephantLP").GetComponent<Animation>().CrossFade(animationName, 1);
				headingx = Random.Range(startingx - maxDistance, startingx + maxDistance);
				headingy = Random.Range(startingy - maxDistance, startingy + maxDistance);
				targetPosition = new Vector3(headingx,transform.position.y,headingy);
				turnSpeed = 0.1f;
				anim = transform.Find("ElephantLP").GetComponent<Animation>();
				foreach (AnimationState state in anim)
				{
					state.speed = movementSpeed;
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Matches the intruder by the name of its root object.
		if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3")
		{
			if (runFromEnemy)
			{
				run = 1;
				eating = false;
				CancelInvoke("NewHeadingRoutine");
				InvokeRepeating("NewHeadingRoutine", 0.0f, 5f);
			}
		}
		else if (col.transform.tag == "projectileQZQZQZQZQZQZQZQZQZQ")
		{
			// Only the first hit kills; later hits just lodge the projectile in the body.
			if (!dead)
			{
				dead = true;
			
			speed = runSpeed / 4;
			run = 0;
			eating = false;
				// Instantiate copies this object, including dead, which was set true above, so the
				// copy's dead flags are reset along with its spawn coordinates. The copy appears
				// at animalRespawn under the name fawn.
				GameObject newFawn = Instantiate(gameObject, GameObject.Find("animalRespawn").transform.position, GameObject.Find("animalRespawn").transform.rotation);
				newFawn.transform.name = "fawn";
				newFawn.GetComponent<fawnMove>().startingx = startingx;
				newFawn.GetComponent<fawnMove>().startingy = startingy;
				newFawn.GetComponent<fawnMove>().dead = false;
				newFawn.GetComponent<elephantNav>().dead = false;
				
				deathRoutine(col.gameObject);
			}
			else
			{
				// Parents the projectile to the spine bone and halves its local offset, pulling it
				// toward the bone.
				col.gameObject.transform.SetParent(gameObject.transform.Find ("Bip001/Bip001 Pelvis/Bip001 Spine"));
				col.transform.localPosition = col.transform.localPosition / 2;
			}
		}
	}
	/// <summary>
	/// Turns this animal into a carcass. The projectile is parented to the spine, fawnMove is
	/// stopped and removed, and the death clip plays. dog_01 and, if it is not dead, the predator
	/// are then pointed at this transform.
	/// </summary>
	void deathRoutine(GameObject col)
	{
		
		
		col.gameObject.transform.SetParent (gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine"));
		col.transform.localPosition = col.transform.localPosition / 2;
		
		GetComponent<fawnMove>().enabled = false;
		// Stopping fawnMove's coroutines and invokes halts it at once, because the Destroy below
		// only takes effect at the end of the frame.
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
}
