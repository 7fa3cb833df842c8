/*
 * Runs a target game. When a projectile enters the trigger, the target sinks and the hit count is
 * shown and stored; two seconds later, newspot raises it at a random spot near where it started.
 * At 50 hits a Steam achievement is set, unless the score loaded at start was already 50 or more.
 */
using UnityEngine;
using UnityEngine.UI;
using Steamworks;

public class archeryManager : MonoBehaviour {

	public GameObject movingObject;
	public float startingx;
	public float startingz;
	public GameObject text;
	private bool isMoving = false;
	private int count = 0;
	private int score = 0;

	// Use this for initialization
	void Start () {
	
	startingx = movingObject.transform.position.x;
	startingz = movingObject.transform.position.z;
	score = PlayerPrefs.GetInt ("archeryScore", 0);

	text.GetComponent<Text>().text = "" + score;

	}
	


	void OnTriggerEnter(Collider col){

		// isMoving makes the trigger ignore further hits until newspot clears it.
		if (!isMoving && col.transform.CompareTag ("projectile")) {

			isMoving = true;

			movingObject.GetComponent<AudioSource> ().PlayDelayed (0.0f);

			iTween.MoveBy (movingObject, iTween.Hash ("x", 0, "y", -13, "z", 0, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 1));
			Invoke ("newspot", 2f);

			count = count + 1;

			text.GetComponent<Text> ().text = "" + count;

			PlayerPrefs.SetInt ("archeryScore", count);

			if (count == 50 && score < 50) {


				score = 51;
			
				SteamUserStats.SetAchievement ("widower3");
			
				SteamUserStats.StoreStats ();
			}



		
		}
	}

	public void newspot () {
	
	isMoving = false;

	float minx = startingx - 20;
	float maxx = startingx + 20;
	float randomx = Random.Range(minx, maxx);

	float minz = startingz - 20;
	float maxz = startingz + 20;
	float randomz = Random.Range(minz, maxz);

	// The target is moved 40 units lower so the upward 200-unit ray can find the ground above it.
	movingObject.transform.position = new Vector3 ((randomx), movingObject.transform.position.y -40, randomz);

	RaycastHit hit;
	Debug.Log ("archery");
	if(Physics.Raycast(movingObject.transform.position, movingObject.transform.up, out hit, 200f) && hit.transform != transform)
	{		
		
		if(hit.transform.gameObject.name == "Terrain")
		{
		// The target is placed 7 below the hit point and then raised by 14, so it ends 7 units
		// above it. If the ray hits anything other than Terrain, the target stays at the lowered
		// spot.
		float topdice = hit.point.y - 7;
			Debug.Log ("archerys");
		movingObject.transform.position = new Vector3 ((randomx), topdice, randomz);
		
		iTween.MoveBy(movingObject, iTween.Hash("x", 0, "y", 14, "z", 0, "easeType", "easeInOutCubic", "loopType", "none" , "delay", 0.1, "time", 1));
		movingObject.GetComponent<AudioSource>().PlayDelayed(0.0f);
						
		}
	}
	
	}

}
