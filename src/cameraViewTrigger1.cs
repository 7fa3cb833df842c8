/*
 * A two-stage camera switch keyed on DadWalk3's ignorecollison.triggercamera flag. Entering an
 * object named cameraViewTrigger sets the flag; entering one named cameraViewChange afterwards
 * clears it, applies this object's height and distance to MainCam's smoothfollow, and starts a
 * four-second cooldown. The object's own name decides which of these it does.
 */
using UnityEngine;
using System.Collections;

public class cameraViewTrigger1 : MonoBehaviour {

public bool switchcamera;
public bool triggercamera;
public bool anglemore;
public float cameraHeight;
public float cameraDist;
public int cameraAngle;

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
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void OnTriggerEnter (Collider col){
	if(boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) ||  boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
		// The flag is set only from false, so re-entering cameraViewTrigger while it is set does
		// nothing.
		if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera==false && boundy3.name=="cameraViewTrigger"){
			GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera=true;
		}else if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera==true && switchcamera==false && boundy3.name=="cameraViewChange"){
			GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera=false;
			switchcamera = true;
			StartCoroutine(heightswap());
			GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = cameraDist;
			Vector3 autoCamV = GameObject.Find("MainCam").transform.eulerAngles;
			autoCamV.Set(GameObject.Find("MainCam").transform.rotation.x,cameraAngle,GameObject.Find("MainCam").transform.rotation.z);
			// anglemore records whether MainCam's yaw in degrees is at or above cameraAngle; for
			// example, yaw 350 against cameraAngle 90 sets it true.
			if(GameObject.Find("MainCam").transform.eulerAngles.y < cameraAngle){
				anglemore=false;
				}else{
				anglemore=true;
				}
		}
		
	}
	}

	IEnumerator heightswap() {
	yield return new WaitForSeconds(4);
	triggercamera = false;
	switchcamera = false;
	// This also clears the copy that cameraViewTrigger took once in its Start.
	GameObject.Find("cameraViewTrigger").GetComponent<cameraViewTrigger>().triggercamera=false;
	}
	
	}
