/*
 * Moves a Rigidbody object toward a random point near its starting spot, picking a new point on a
 * fixed timer. Each physics step it turns gradually toward that point while pushing forward at
 * constant speed. Awake records the start and starts the timer; FixedUpdate does the steering and
 * moving.
 */
using UnityEngine;
using System;

public class whaleMove : MonoBehaviour
{
		public Animation anim;
		public float startingx;
		public float startingy;
		public float headingx;
		public float headingy;
		public float speed = 5f;
		public float directionChangeInterval = 5f;
		public float maxHeadingChange = 30f;
		public string animationName="swim";
		public float movementSpeed=1f;
	    public float turnSpeed = 0.1f;
		public float maxDistance=30f;
		private CharacterController controller;
		private float heading;
		private Vector3 targetRotation;
		private  Vector3 targetPosition;
		 
		
	// Use this for initialization
	void Start ()
	{	
		anim = GetComponent<Animation>();

		foreach(AnimationState state in anim)
		{		
			state.speed = movementSpeed;
			
		  }
		GetComponent<Animation>().Play();
	}
		void Awake ()
	{	
		startingx = transform.position.x;
		startingy = transform.position.z;
		controller = GetComponent<CharacterController>();
	
		// The interval is read once here, so later changes to directionChangeInterval do not alter
		// the timer.
		InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
	}

	void FixedUpdate ()
	{
			Vector3 lTargetDir =  targetPosition- transform.position;
			Quaternion targetRotation1 = Quaternion.LookRotation(lTargetDir);
			Quaternion toRotation = Quaternion.Euler(new Vector3(0, targetRotation1.eulerAngles.y, targetRotation1.eulerAngles.z * -1));
			// Slerp by deltaTime*turnSpeed turns only a fraction of the way each step, so the path
			// curves toward the target instead of snapping to it.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation1, Time.deltaTime * turnSpeed);
			Vector3 fwd = transform.TransformDirection(Vector3.forward);
		GetComponent<Rigidbody>().MovePosition(transform.position + fwd * speed *  Time.deltaTime);
		// Gravity scaled by mass is added as a force on every physics step.
		GetComponent<Rigidbody>().AddForce(Physics.gravity * GetComponent<Rigidbody>().mass);
	}

	public  void NewHeadingRoutine ()
	{
		
		// The target lies in a square around the start: start x 10 with maxDistance 30 gives x
		// from -20 to 40. The height stays at the current y.
		var minx=startingx-maxDistance;
        var maxx=startingx+maxDistance;
		var miny=startingy-maxDistance;
        var maxy=startingy+maxDistance;
		headingx=UnityEngine.Random.Range(minx,maxx);
		headingy=UnityEngine.Random.Range(miny,maxy);
	 targetPosition = new Vector3  (headingx, transform.position.y,  headingy);
		anim = GetComponent<Animation>();

		// Reapplying movementSpeed here lets a changed value reach the animations at the next
		// heading change.
		foreach(AnimationState state in anim)
		{		
			state.speed = movementSpeed;
			
		  }
	}
 
		
}
