/*
 * Raises an arena platform when a counter hits its target and briefly points the main camera at
 * it. CountComplete starts an iTween move, optionally sets the camera yaw, plays the platform
 * sound and stops the group attack; five seconds later, endAudio restores the yaw, enables
 * fadeAudio and points the camera back at the player.
 */
using UnityEngine;

public class ArenaSetup : MonoBehaviour {

	public int currentCount;
	public int count = 5;
	public GameObject movingObject;
	public float moveamount = -6.0f;
	public float moveTime = 5.0f;
	public bool setCamAngle;
	public float camAngle;
	private GameObject Maincamera;
	private float IniCamRot;

	// Use this for initialization
	void Start () {
	
	}

	public void CountComplete () {
		// Only an exact match starts the sequence, and currentCount is never changed in this
		// class.
		if (count == currentCount) {

			Maincamera = GameObject.Find("MainCam");
			iTween.MoveBy(movingObject, iTween.Hash("x", 0, "y", moveamount, "z", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none" , "delay", 0.1, "time", moveTime, "oncomplete", "AstarScan"));
			
			if (setCamAngle)
				{
				// The yaw is saved before being overwritten so endAudio can restore it.
				IniCamRot = Maincamera.GetComponent<smoothfollow>().targetRotation;
				Maincamera.GetComponent<smoothfollow>().targetRotation = camAngle;
				Maincamera.transform.rotation = Quaternion.Euler( new Vector3( Maincamera.transform.eulerAngles.x,  camAngle, Maincamera.transform.eulerAngles.z ) );
				}
			
			
			//change the camera target to the rising platform
			GameObject.Find ("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
			
			//start platform audio
			movingObject.GetComponent<AudioSource>().PlayDelayed(0.0f);
			// This delay is fixed at 5 seconds, so it does not follow moveTime.
			Invoke ("endAudio",5);
			
			//Stop group attack associated with arena
			GameObject.Find ("groupAttack").GetComponent<GroupAttack>().stopAttack();
		}

	}

	void endAudio () {


		if (setCamAngle)
		{				
					
			Maincamera.GetComponent<smoothfollow>().targetRotation = IniCamRot;
			Maincamera.transform.rotation = Quaternion.Euler( new Vector3( Maincamera.transform.eulerAngles.x,  IniCamRot, Maincamera.transform.eulerAngles.z ) );
		}
		//turnoff Platforms audio
		movingObject.GetComponent<fadeAudio>().enabled = true;
		
		//change the camera target back to Player
		GameObject.Find ("MainCam").GetComponent<smoothfollow>().target = GameObject.Find ("DadWalk3").transform;
	}
}
