/*
 * Turns a hit from an object named "arrows" into a switch: this button sinks 0.15 units while
 * movingObject slides by the movingWall offsets from its resting position, both through iTween.
 * Start records the resting positions and the full travel distance. OnTriggerEnter starts both
 * tweens and sets isON, so later hits do nothing here while it stays true. It can also start an
 * audio clip that endAudio later hands to a fadeAudio component.
 */
using UnityEngine;

public class arrowBtn : MonoBehaviour
{
	public GameObject movingObject;
	public string triggerName;
	float movingy2;
	public int dadDiamonds;
	public int boyDiamonds;
	public Canvas enableCanvas;
	public bool disableGravity;
	float startingy;
	float startingWallx;
	float startingWally;
	float startingWallz;
	public float movingWallx;
	public float movingWally;
	public float movingWallz;
	float movingWallx2;
	float movingWally2;
	float movingWallz2;
	public bool isON;
	public float intime = 15;
	public float outTime = 15;
	public bool localmove = true;
	public GameObject forceoffObj;
	bool piggyin;
	public bool playAudio;
	public bool playAudioOnMovingObj;
	public float delayAudio;
	/// <summary>
	/// Distance from the resting pose to the target, measured once in Start; dist2 is later divided
	/// by it to scale the audio time.
	/// </summary>
	float dist;
	float dist2;
	
	GameObject boundy3;
	void Start()
	{
		boundy3 = gameObject;
		startingy = gameObject.transform.localPosition.y;
		
		startingWallx = movingObject.transform.localPosition.x;
		startingWally = movingObject.transform.localPosition.y;
		startingWallz = movingObject.transform.localPosition.z;
				
		dist = Vector3.Distance(new Vector3(movingWallx + startingWallx, movingWally + startingWally, movingWallz + startingWallz), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		
		
		
		Debug.Log("entered");
		//if arrows hit	
		if (col.gameObject.name == "arrows")
		{
			Debug.Log("hit");
			//if is off then on
			if(!isON)
			{
				Debug.Log("frigged");	
				movingy2 = startingy - .15f;
				movingWallx2 = movingWallx + startingWallx;
				movingWally2 = movingWally + startingWally;
				movingWallz2 = movingWallz + startingWallz;
				iTween.MoveTo (gameObject, iTween.Hash("y", movingy2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", 1, "oncomplete", "AstarScan"));
				iTween.MoveTo (movingObject, iTween.Hash("x", movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", intime, "oncomplete", "AstarScan"));
				isON = true;
				dist2 = Vector3.Distance(new Vector3(movingWallx2, movingWally2, movingWallz2), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
				// Audio time is scaled by the share of the path still left: with dist 4 and dist2
				// 2, durk is intime / 2. A zero dist falls back to the full intime and avoids
				// dividing by zero.
				float durk = dist > 0 ? intime * (dist2/dist) : intime;
				
				if(playAudio)
				{
					if(playAudioOnMovingObj)
					{
						movingObject.GetComponent<AudioSource>().Stop();
						movingObject.GetComponent<AudioSource>().PlayDelayed (delayAudio);
						// Cancelling first leaves a single pending endAudio, so the fade starts
						// durk seconds after the latest start.
						CancelInvoke("endAudio");
						Invoke("endAudio", durk);
						
					}else
					{
						AudioSource audio = GetComponent<AudioSource>();
						audio.Stop();
						audio.PlayDelayed (delayAudio);
					}
				}
				
			}
		}
		
	}
	void endAudio()
	{
		movingObject.GetComponent<fadeAudio>().enabled = true;
	}
	
}
