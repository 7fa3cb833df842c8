/*
 * Each frame after movement, turns the object to match the main camera, offset by -10 degrees
 * about y.
 */
using UnityEngine;

public class childNoRotate : MonoBehaviour {
	Quaternion iniRot;
	public Camera mainCam;

	// Use this for initialization
	void Start () {
	iniRot = Quaternion.Euler(0,-10,0);
}
	
	void LateUpdate () {
	
	transform.rotation = mainCam.transform.rotation * iniRot;
	}
}
