/*
 * Steers a NavMeshAgent toward target while followDad is set, or otherwise toward a random point
 * within maxDistance of its start, cross-fading between the forward and awake clips by velocity.
 * NewHeadingRoutine, repeated from Start every directionChangeInterval seconds, picks that point
 * and sets every clip's speed to movementSpeed; Update reapplies the destination each frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class navFollowEnd : MonoBehaviour {
    public float speed = 5;
    public float directionChangeInterval = 5;
    public float maxHeadingChange = 30;
    public string animationName = "forward";
	public string animationName2 = "forward";
    public float movementSpeed = 1; 

    /// <summary>
    /// Half-width of the wander square; startingx 0 gives headingx between -30 and 30.
    /// </summary>
    public float maxDistance = 30;
    public bool followDad;
    public Transform target;
    public float currentSpeed;
	public float currentSpeed2;
	public Animation anim;
	float runSpeed;

	public bool manualStartPos;
	public float startingx;
	public float startingy;
	public float headingx;
	public float headingy;
	public Vector3 targetPosition;

	NavMeshAgent agent;

	void Start()
	{
		anim = GetComponent<Animation>();
		agent = GetComponent<NavMeshAgent>();
		// The interval is read once here; changing directionChangeInterval later doesn't
		// reschedule.
		InvokeRepeating ("NewHeadingRoutine", 0, directionChangeInterval);

		if (!manualStartPos)
		{
			startingx = transform.position.x;
			startingy = transform.position.z;
		}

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
			agent.destination = target.position;
			// Only the x and z velocities are checked, each by its size against 0.1, so moving
			// in any direction plays forward.
			currentSpeed = Mathf.Abs(agent.velocity.x);
			currentSpeed2 = Mathf.Abs(agent.velocity.z);

			if (currentSpeed > .1 || currentSpeed2 > .1)
			{
				transform.GetComponent<Animation>().CrossFade("forward");

			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("awake");
			}
		}

		else
		{
			// Reassigned every frame; the point changes only when NewHeadingRoutine runs, whether
			// or not it was reached.
			agent.destination = targetPosition;
			currentSpeed = Mathf.Abs(agent.velocity.x);
			currentSpeed2 = Mathf.Abs(agent.velocity.z);

			if (currentSpeed > .1 || currentSpeed2 > .1)
			{
				transform.GetComponent<Animation>().CrossFade("forward");

			}
			else
			{
				transform.GetComponent<Animation>().CrossFade("awake");
			}
		}
	}

	public void NewHeadingRoutine()
    {
		// One-second cross-fade to animationName at each new heading.
		transform.GetComponent<Animation>().CrossFade(animationName, 1);
		float minRangeX = startingx - maxDistance;
		float maxRangeX = startingx + maxDistance;
		headingx = Random.Range(minRangeX, maxRangeX);

		float minRangeY = startingy - maxDistance;
		float maxRangeY = startingy + maxDistance;
		headingy = Random.Range(minRangeY, maxRangeY);

		// Height stays the current y; the navmesh agent resolves the point onto walkable ground.
		targetPosition = new Vector3(headingx, transform.position.y, headingy);

		anim = GetComponent<Animation>();

		foreach(AnimationState state in anim) {
			state.speed = movementSpeed;
		}
    }
}
