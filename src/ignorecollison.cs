/*
 * At scene start, records the main camera's starting yaw and its smoothfollow height and distance.
 * It also turns off physics contacts between the dad and boy objects, and between the boy and a
 * cone. It then settles a fog value when none was set.
 */
using UnityEngine;

public class ignorecollison : MonoBehaviour {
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
	public bool offIgnore;
	public bool foglinear;
	public bool dadmove = true;


	void Start () {
		
	
		InitialcameraAngle = GameObject.Find ("MainCam").transform.localEulerAngles.y;
		InitialcameraHeight = GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height;
		InitialcameraDist = GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance;


		// offIgnore decides whether dad's Collider is paired with the boy's CharacterController or
		// with the boy's Collider; the two CharacterControllers are ignored in both cases.
		if (offIgnore == true) {
			Physics.IgnoreCollision (GameObject.Find ("DadWalk3").GetComponent<Collider> (), GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ());
			Physics.IgnoreCollision (GameObject.Find ("DadWalk3").GetComponent<CharacterController> (), GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ());
		} else {
			Physics.IgnoreCollision (GameObject.Find ("DadWalk3").GetComponent<Collider> (), GameObject.Find ("BoyWalk3").GetComponent<Collider> ());
			Physics.IgnoreCollision (GameObject.Find ("DadWalk3").GetComponent<CharacterController> (), GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ());
		}



		if (RenderSettings.fogMode == FogMode.Linear) {
			foglinear = true;
		} else {
			foglinear = false;
		}


		// Zero means unset. The value then comes from fadeSceneIn.fogAmount when MainCam has that
		// component; otherwise it is fogDensity for exponential fog or fogEndDistance for linear
		// fog, so in linear mode this field holds a distance.
		if (fogDensity == 0.0f) {
			if (foglinear == false) {
				if (GameObject.Find ("MainCam").GetComponent<fadeSceneIn> ()) {
					fogDensity = GameObject.Find ("MainCam").GetComponent<fadeSceneIn> ().fogAmount;
				} else {
					fogDensity = RenderSettings.fogDensity;
				}
			} else {
				if (GameObject.Find ("MainCam").GetComponent<fadeSceneIn> ()) {
					fogDensity = GameObject.Find ("MainCam").GetComponent<fadeSceneIn> ().fogAmount;
				} else {
					fogDensity = RenderSettings.fogEndDistance;
				}
			}
		}

	
		if (GameObject.Find ("Cone.001D").GetComponent<Collider> () != null) {
			Physics.IgnoreCollision (GameObject.Find ("Cone.001D").GetComponent<Collider> (), GameObject.Find ("BoyWalk3").GetComponent<Collider> ());
		}
	}

	/// <summary>
	/// Repeats the dad and boy Collider pairing from Start.
	/// </summary>
	void ignoreColl(){
		Physics.IgnoreCollision (GameObject.Find ("DadWalk3").GetComponent<Collider> (), GameObject.Find ("BoyWalk3").GetComponent<Collider> ());

	}
}
