/*
 * Each physics step, moves this object to the target's screen position as seen by the main camera.
 */
using UnityEngine;

public class uiOverGameobject : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {

		Vector2 pos = Camera.main.WorldToScreenPoint(target.position);

		gameObject.transform.position = pos;
	}
}
