/*
 * Makes this object trail camTarget with a dead zone: it snaps onto the target at start and eases
 * toward it only after the target strays.
 */
using UnityEngine;

public class lerpTowards : MonoBehaviour {
	public GameObject camTarget;
	public float speed = 2.0f;
	private Vector3 FollowObjlastPos;

	private bool centerPos;

	public GameObject mainCam;

	void Start () {
		transform.position = camTarget.transform.position;
		FollowObjlastPos = transform.position;
		if (!mainCam) {
			mainCam = GameObject.Find ("MainCam");
		}
	}
		
	// Update is called once per frame
	void Update () {
		float distance = Vector3.Distance (FollowObjlastPos, camTarget.transform.position);

		// Beyond 2 units from the last recorded position, it lerps by speed * deltaTime (2 * 0.016
		// closes about 3% of the gap per frame), then keeps settling until within 0.5.
		if (distance > 2) {
			transform.position = Vector3.Lerp (transform.position, camTarget.transform.position, speed * Time.deltaTime);
			FollowObjlastPos = transform.position;
			centerPos = true;
		} else {
			if (centerPos) {
				distance = Vector3.Distance (FollowObjlastPos, camTarget.transform.position);

				if (distance > .5f) {
					transform.position = Vector3.Lerp (transform.position, camTarget.transform.position, speed * Time.deltaTime);
				} else {
					centerPos = false;
				}
			}
		}
	}
}
