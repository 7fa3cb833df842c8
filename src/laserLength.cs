/*
 * Casts a ray forward each frame and sets the line's second point to the hit distance; a miss
 * keeps it.
 */
using UnityEngine;

public class laserLength : MonoBehaviour {
	
	public LineRenderer LR;
	
	void Start()
	{
		LR = GetComponent<LineRenderer>();
	}
	void Update ()
	{
		Vector3 dwn = transform.forward;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, dwn, out hit))
		{
			float endPositionZ = hit.distance;
			Vector3 lineEnd = new Vector3(0,0,endPositionZ); 
			LR.SetPosition(1, lineEnd);
		}

	}
}
