/*
 * On Start, records MainCam's current yaw and its smoothfollow height and distance as initial
 * camera values. It also turns off collisions between DadWalk3 and BoyWalk3 (both their colliders
 * and their CharacterControllers) and between Cone.001D and BoyWalk3, and fills in fogDensity from
 * the scene when it was left at zero.
 */
using UnityEngine;

public class ignorecollison1 : MonoBehaviour {

	public bool triggercamera;
	public int diamondCount;
	public int kidCaught;
	public float InitialcameraAngle;
    public float InitialcameraHeight;
    public float InitialcameraDist;
	public float fogDensity;
	public bool zoomvar;
	public bool safeZone;
	public bool transporting;
	public bool dadmove = true;

	// Use this for initialization
	void Start () {

		InitialcameraAngle = GameObject.Find("MainCam").transform.localEulerAngles.y;
        InitialcameraHeight = GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
        InitialcameraDist = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;


        Physics.IgnoreCollision(GameObject.Find ("DadWalk3").GetComponent<Collider>(),GameObject.Find ("BoyWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GameObject.Find ("DadWalk3").GetComponent<CharacterController>(),GameObject.Find ("BoyWalk3").GetComponent<CharacterController>());
		
		// A fogDensity of 0 means "use the scene's current fog density", so any nonzero value set
		// in the Inspector is kept.
		if (fogDensity == 0){
			fogDensity = RenderSettings.fogDensity;
				}

		if (GameObject.Find ("Cone.001D").GetComponent<Collider>() != null){

		Physics.IgnoreCollision(GameObject.Find ("Cone.001D").GetComponent<Collider>(), GameObject.Find ("BoyWalk3").GetComponent<Collider>());

		}

	}
}
