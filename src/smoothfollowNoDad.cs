/*
 * Places the camera behind a target every LateUpdate without any collision bumping, cinematic lag
 * or wall fading. Yaw eases toward targetRotation, height toward target height plus height, and
 * distance toward distance, each by damping × deltaTime of the remaining gap. The camera then
 * looks straight at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]

public class smoothfollowNoDad : MonoBehaviour {
	
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float DistanceDamping = 1.0f;
	public float targetRotation = 33.0f;
	public bool fadeWalls =  false;
	
	int hits = 0;
	Shader hitShade;
	public GameObject hitObject;

	GameObject dadObject;

	Transform dadWalk;
	
	Shader hitShade2;
	public GameObject hitObject2;
	
	Shader hitShade3;
	public GameObject hitObject3;

	/// <summary>
	/// Distance actually used to place the camera; Start sets it to distance so the first frame
	/// does not ease in from 0.
	/// </summary>
	float currentdistance;
	
	Renderer rendy;
	Renderer rendy2;
	Renderer rendy3;
	
	private float vigAmount = 1;
	private float vigAmount2 = 1;
	private float vigAmount3 = 1;
	
	void Start () 
	{ 
		currentdistance = distance;
	}
	// Update is called once per frame
	
	void LateUpdate() {
		// Early out if we don't have a target
		if (!target) return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = targetRotation;
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// With DistanceDamping 1 and a 0.02 s frame, 2% of the gap closes per frame, so a change
		// to distance takes effect gradually.
		currentdistance = Mathf.Lerp (currentdistance, distance, DistanceDamping * Time.deltaTime);
		
		transform.position = target.position;
		// Sets the horizontal offset behind the target along the eased yaw; the next line then
		// replaces y with the damped height.
		transform.position -= currentRotation * Vector3.forward * currentdistance;
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
		transform.LookAt (target);
		 
    }
	
		/// <summary>
		/// Each call lowers rendy's material alpha by 0.02 from 1.0, and once it reaches 0.5 or
		/// below the method cancels its own repeated invoke.
		/// </summary>
		void fadeVign()
		{
			vigAmount -= 0.02f;
			var rendColor = rendy.material.color;
			rendColor.a = vigAmount;
			rendy.material.color = rendColor;
			if(vigAmount <= 0.5f)
			{
				CancelInvoke("fadeVign");
			}
		}
		void fadeVign2()
		{
			vigAmount2 -= 0.02f;
			var rendColor = rendy2.material.color;
			rendColor.a = vigAmount2;
			rendy2.material.color = rendColor;
			if(vigAmount2 <= 0.5f)
			{
				CancelInvoke("fadeVign2");
			}
		}
		void fadeVign3()
		{
			vigAmount3 -= 0.02f;
			var rendColor = rendy3.material.color;
			rendColor.a = vigAmount3;
			rendy3.material.color = rendColor;
			if(vigAmount3 <= 0.5f)
			{
				CancelInvoke("fadeVign3");
			}
		}
}
