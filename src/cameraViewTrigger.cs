/*
 * When a collider enters this trigger and the CameraJoystick on MainCam has movingCam false, this
 * trigger's height, distance and angle are pushed into MainCam's smoothfollow and stored as the
 * Initialcamera values on a walker's ignorecollison. The dadmove flag on DadWalk3 picks the
 * walker: DadWalk3 when it is set, BoyWalk3 otherwise. Start caches both walkers, and
 * OnTriggerEnter uses them.
 */
using UnityEngine;

public class cameraViewTrigger : MonoBehaviour {

/// <summary>
/// switchcheight and switchdist gate only height and distance, while the angle is applied whenever
/// the chosen walker's bounds overlap this trigger.
/// </summary>
public bool switchcheight;
public bool switchdist;
/// <summary>
/// Copied once from DadWalk3 in Start, and later cleared on the object named cameraViewTrigger by
/// heightswap in cameraViewTrigger1.
/// </summary>
public bool triggercamera;
public bool anglemore;

public float cameraHeight;
public float cameraDist;
public float cameraAngle;

private GameObject boundy;
private GameObject boundy2;
private GameObject boundy3;
	// Use this for initialization
	void Start () {
	boundy = GameObject.Find("DadWalk3");
	boundy2 = GameObject.Find("BoyWalk3");
	boundy3 = this.gameObject;
	triggercamera = GameObject.Find ("DadWalk3").GetComponent<ignorecollison>().triggercamera;
	}

	void OnTriggerEnter (Collider col){
	if(! GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam){
	 bool t = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove;

	 if(t){
	 // The test compares axis-aligned collider boxes and ignores col, so any entering collider
	 // runs it, but values change only if DadWalk3's box overlaps this trigger's box at that
	 // moment.
	 if(boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
	  bool piggytest = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
							if(switchcheight){
	 							GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
	 							boundy.GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
	 							// BoyWalk3's stored value is updated here only while hudBtns
	 							// reports piggyback; the BoyWalk3 branch below never updates
	 							// DadWalk3.
	 							if(piggytest){
	 							boundy2.GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
	}
	 }
	 if(switchdist){
							GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = cameraDist;
							boundy.GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
	 						if(piggytest){
	 							boundy2.GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
	}
	 }
	 
							GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation= cameraAngle;
							boundy.GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
	
	 if(piggytest){
	 		boundy2.GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
	}
	 }
	 }else{
						  // Here only BoyWalk3's stored values change, with no piggyback check.
						  if(boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
							if(switchcheight){
	 							GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
	 							boundy2.GetComponent<ignorecollison>().InitialcameraHeight = cameraHeight;
	}
	 if(switchdist){
							GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = cameraDist;
							boundy2.GetComponent<ignorecollison>().InitialcameraDist = cameraDist;
	}
	 
							GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation= cameraAngle;
							boundy2.GetComponent<ignorecollison>().InitialcameraAngle = cameraAngle;
	 }
	 }
	 }
	}
	
}
