/*
 * Drives a dog with a NavMeshAgent and legacy Animation clips in one of three modes, picked each
 * LateUpdate by the followDAd and followDeer flags: following the object named DadWalk3, chasing
 * the assigned target, or wandering toward a chosen point. Distances measured against
 * DetectionRange flip the shared flags move, running, followDAd and followDeer and switch clips
 * with CrossFade. NewHeadingRoutine runs on a repeating Invoke started in Awake, picking random
 * wander points or playing resting clips while the dog is stopped. NewHeadingRoutine2 replaces
 * that schedule with a point away from the followed object, and followDadFunc restores following
 * 15 seconds after the target is reached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.AI;

public class dogNav : MonoBehaviour
{
    public Animation anim;
    public float speed = 5.0f;
    /// <summary>
    /// Multiplier on speed for the wander SimpleMove: NewHeadingRoutine sets 1 for wandering and 2
    /// while following, e.g. 5 * 2 = 10 units per second.
    /// </summary>
    private float runSpeed = 1.0f;
    public float directionChangeInterval = 5f;
    public float maxDistance = 30f;
    public string animationName = "walk";
    public float movementSpeed = .5f;
    private float runMovementSpeed = 10f;

	public bool followDAd = true;
	public bool followDeer;
    private bool dead;
	public Transform target;


    private float turnSpeed = 0.1f;
    /// <summary>
    /// LateUpdate offsets every threshold from this value: +4 starts the run, +1 and +2 gate the
    /// middle cases, and +10 pulls a wandering dog back to following.
    /// </summary>
    public float DetectionRange = 1f;

    /// <summary>
    /// Spawn position on the ground plane, so startingy holds the z coordinate.
    /// </summary>
    public float startingx;
    public float startingy;
    
    private CharacterController controller;
    public float headingx;
    public float headingy;
    private Vector3 targetPosition;



    /// <summary>
    /// Offset added to the followed object's position when it becomes the destination; Start sets
    /// it to zero.
    /// </summary>
    private Vector3 addOneVector;

    /// <summary>
    /// False while the dog rests after reaching the target; most branches in LateUpdate and
    /// NewHeadingRoutine test it first.
    /// </summary>
    public bool move = true;

    private GameObject boyObject;

    public bool running;

    void Start()
    {
        // Ignore collisions with the dad and the boy
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        boyObject = GameObject.Find("DadWalk3");


        runMovementSpeed = movementSpeed * 4;

        addOneVector = new Vector3(0, 0, 0);
		anim = GetComponent<Animation>();

        // Set animation speeds
        foreach (AnimationState state in anim)
        {
            if (state.name == "walk")
            { state.speed = movementSpeed * 4; }
            if (state.name == "run")
            { state.speed = movementSpeed; }
        }

	}

    /// <summary>
    /// Awake runs before Start, so this loop uses whatever anim holds at that point, and Start
    /// reassigns it from GetComponent afterwards.
    /// </summary>
    void Awake()
    {
        startingx = transform.position.x;

        startingy = transform.position.z;

        controller = GetComponent<CharacterController>();

        // Set animation speeds
        foreach (AnimationState state in anim)
        {
            if (state.name == "walk")
            { state.speed = movementSpeed * 4; }
            if (state.name == "run")
            { state.speed = movementSpeed; }
        }
        // The first call is immediate, then one every directionChangeInterval seconds (5 by
        // default); the interval is read once here.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }

    void LateUpdate()
    {
        if (!dead)
        {
            // Traced with DetectionRange 1 and move true: beyond 5 a walking dog starts running; a
            // running dog keeps running until it is within 1, where the last branch stops
            // following and the dog drops into wander mode.
            if (followDAd)
            {
                // Dogs Target the Boy
                targetPosition = boyObject.transform.position;
                targetPosition = targetPosition + addOneVector;
                float distance = Vector3.Distance(boyObject.transform.position, transform.position);

                NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
                agent.destination = targetPosition;
                // Check if the distance to the boy is greater than DetectionRoom
                // IF TRUE dogs are too far away. Speed them up.
                if (distance > DetectionRange + 4f && move && !running)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                }

                // IF TRUE dogs are a bit close. Keep the current pace.
                else if (distance > DetectionRange + 1f && move && running)
                {
                }

                else if (distance > DetectionRange && move)
                {
                }

                // Boy has caught up to the dog
                else if (distance > DetectionRange + 2f && !move)
                {
                    move = true;
                    transform.GetComponent<Animation>().CrossFade("walk", .15f); // Start walking
                    if (running)
                    {
                        running = false;
                    }
                }

                // Boy is close. Stop following.
                else if (move)
                {
                    transform.GetComponent<Animation>().CrossFade("walk");
                    followDAd = false;
                    running = false;
                }


            }

            else if (followDeer)
            {
                // Dogs target the deer
                targetPosition = target.transform.position;
                float distance = Vector3.Distance(target.transform.position, transform.position);

                UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
                agent.destination = targetPosition;
                // IF TRUE dogs are too far away. Speed them up.
                if (distance > DetectionRange + 4f && move && !running)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                }

                // IF TRUE dogs are a bit close. Keep the current pace.
                else if (distance > DetectionRange + 1f && move && running)
                {
                }

                else if (distance > DetectionRange && move)
                {
                }

                // Target has moved away again
                else if (distance > DetectionRange + 2f && !move)
                {
                    move = true;
                    followDeer = false;
                    followDAd = true;
                    transform.GetComponent<Animation>().CrossFade("walk", .15f); // Start walking
                    if (running)
                    {
                        running = false;
                    }
                }

                // Dog reached the target. Rest, then follow the dad again.
                else if (move)
                {
                    move = false;
                    transform.GetComponent<Animation>().CrossFade("idle2", .15f);
                    followDAd = false;
                    running = false;


                    // move stays false for these 15 seconds, so NewHeadingRoutine plays only
                    // resting behaviour in that time.
                    Invoke("followDadFunc", 15f);
                }


            }
            else
            {
                // Dogs wander towards their current heading
                float distance = Vector3.Distance(boyObject.transform.position, transform.position);

                UnityEngine.AI.NavMeshAgent agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
                agent.destination = targetPosition;
                // IF TRUE dogs are too far away from the boy. Follow him again.
                if (distance > DetectionRange + 10f && !followDAd && !running)
                {
                    followDAd = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                }
                else
                {

                    Vector3 forward = transform.TransformDirection(Vector3.forward);

                    controller.SimpleMove(forward * speed * runSpeed);

                }
            }
        }
    }

    /// <summary>
    /// Endless loop that calls NewHeadingRoutine and then waits the interval; it ends only when the
    /// coroutine is stopped or the object is disabled.
    /// </summary>
    IEnumerator NewHeading()
    {
        while (true)
        {
            NewHeadingRoutine();
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }


    public void NewHeadingRoutine()
    {
        if (!move)
        {
			if (followDeer)
			{
			}
			else
			{
				// Once idle is playing, later calls leave it alone; otherwise lie down fades in
				// and idle is queued after it.
				if (transform.GetComponent<Animation>().IsPlaying ("idle"))
				{
				}
				else
				{
						transform.GetComponent<Animation>().CrossFade ("lie down");
						transform.GetComponent<Animation>().PlayQueued("idle");
				}
			}
        }
        else if (!followDAd)
        {
            transform.GetComponent<Animation>().Play("walk");
            // The wander point falls in a square of side 2 * maxDistance around the followed
            // object, e.g. object x = 10 and maxDistance 30 give x in [-20, 40].
            float minX = boyObject.transform.position.x - maxDistance / 1;
            float maxX = boyObject.transform.position.x + maxDistance / 1;

            headingx = Random.Range(minX, maxX);

            float minY = boyObject.transform.position.z - maxDistance / 1;
            float maxY = boyObject.transform.position.z + maxDistance / 1;

            headingy = Random.Range(minY, maxY);
            // The dog's own height is kept, so only x and z are randomised.
            targetPosition = new Vector3(headingx, transform.position.y, headingy);

            turnSpeed = 1f;

            // Set movement speeds
            runSpeed = 1f;

        }
		else if (followDeer)
		{
			// Already Handled in Update
			transform.GetComponent<Animation>().Play("walk");
		}
        else
        {
            // LateUpdate's follow branch overwrites targetPosition each frame; runSpeed 2 still
            // applies to wandering until the next wander heading resets it to 1.
            targetPosition = boyObject.transform.position;

            turnSpeed = 3f;
            // Set movement speeds
            runSpeed = 2f;
        }
    }

    public void NewHeadingRoutine2()
    {
        if (!dead)
        {


        // Cancelling first keeps a second repeating schedule from stacking on top of the one
        // started in Awake.
        CancelInvoke("NewHeadingRoutine");

        transform.GetComponent<Animation>().Play("walk");

        if (!followDAd)
        {
            targetPosition = boyObject.transform.position;
            // Set movement speeds
            turnSpeed = 3f;
            runSpeed = 2f;
            // Each axis moves 20 units away from the followed object: dog x = 5 and object x = 0
            // give headingx = 25.
            if (boyObject.transform.position.x < transform.position.x)
            {
                headingx = transform.position.x + 20f;
            }
            else
            {
                headingx = transform.position.x - 20f;
            }
            if (boyObject.transform.position.z < transform.position.z)
            {
                headingy = transform.position.z + 20f;
            }
            else
            {
                headingy = transform.position.z - 20f;
            }


            targetPosition = new Vector3(headingx, transform.position.y, headingy);




            anim = GetComponent<Animation>();

        }

        // The 6-second delay keeps this heading in place before random wandering resumes.
        InvokeRepeating("NewHeadingRoutine", 6, directionChangeInterval);
        }
    }

	void followDadFunc()
	{
		move = true;
		followDeer = false;
		followDAd = true;
		transform.GetComponent<Animation>().CrossFade("walk", .15f);
	}
}
