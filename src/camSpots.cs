/*
 * Holds one camera spot's damping, height, distance, angle, pause and speed settings, plus a link
 * to the next spot; it has no logic of its own.
 */
using UnityEngine;

public class camSpots : MonoBehaviour {

	public float heightDamp = 1;
	public float RotDamp = 0.1f;
	public float distDamp = 1;
	public float cameraHeight;
	public float cameraDist;
	public float cameraAngle;
	public int spotNumber = 1;
	public float pauseTime = 3;
	public float speedHere = 0.1f;
	public GameObject nextspot;



	// Use this for initialization
	void Start () {

	}
	

}
