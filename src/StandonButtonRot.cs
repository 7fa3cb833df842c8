/*
 * Acts as a pressure button that rotates rather than moves. When a named object enters, this
 * object sinks 0.15 units and movingObject turns to its Start Euler angles plus the movingWall
 * offsets over intime seconds. insideTrig counts the objects inside. As soon as an exit brings the
 * count to zero, the button rises and movingObject turns back over outTime in that same call, with
 * no delay and no parenting. ForceOffButton lets another button reverse this one at once.
 */
using UnityEngine;
using UnityEngine.UI; 

public class StandonButtonRot : MonoBehaviour {
	
	public GameObject movingObject;
	public GameObject objectUsedAsTrigger; 
	public GameObject objectUsedAsTrigger2; 
	public GameObject objectUsedAsTrigger3; 
	public string triggerName; 
	private float movingy2; 
	public int dadDiamonds; 
	public float intime = 15f;
	public float outTime = 15f;
	public int boyDiamonds; 
	public Canvas enableCanvas;
	public bool disableGravity;
	private float startingy; 
	private float startingWallx;
	private float startingWally;
	private float startingWallz;
	public bool localmove = true;
	/// <summary>
	/// Angle offsets in degrees; e.g. a start y of 90 and a movingWally of 90 give a target y of
	/// 180.
	/// </summary>
	public float movingWallx;
	public float movingWally;
	public float movingWallz;
	private float movingWallx2;
	private float movingWally2;
	private float movingWallz2;
	public bool isON; 
	/// <summary>
	/// Qualifying colliders currently inside; reaching zero triggers the return.
	/// </summary>
	public float insideTrig;
	public GameObject forceoffObj; 
	bool piggyin;
	public bool playAudio;
	public bool playAudioOnMovingObj;
	public float delayAudio;

	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	
	void Start () {


		boundy = objectUsedAsTrigger2;
		boundy2 = objectUsedAsTrigger3;
		boundy3 = gameObject;
		startingy = gameObject.transform.localPosition.y;
		// These are the Euler angles in the same space RotateTo uses, and serve as the start and
		// offset angles.
		Vector3 startRot = localmove ? movingObject.transform.localEulerAngles : movingObject.transform.eulerAngles;
		startingWallx = startRot.x;
		startingWally = startRot.y;
		startingWallz = startRot.z;
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		bool pb = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
		bool c = GameObject.Find("Button").GetComponent<hudBtns>().carrying;
		// BoyWalk3 is skipped while piggyback is set and carrying is not, so it doesn't add to the
		// count.
		if( pb == true && c == false && col.gameObject.name == "BoyWalk3")
		{
			
			} else if(col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name
		          || col.gameObject.name == triggerName){
			insideTrig += 1;

			if(col.gameObject.name == "DadWalk3"){
				if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback){
					piggyin = true;
				}
				// Undoes the increment above, so DadWalk3 carrying adds nothing to the count, yet
				// it can still start the rotation below.
				if(GameObject.Find("Button").GetComponent<hudBtns>().carrying){
					insideTrig -= 1;
				}
			}
			
			if(!isON){
				movingy2 = startingy - .15f;
				movingWallx2 = movingWallx + startingWallx;
				movingWally2 = movingWally + startingWally;
				movingWallz2 = movingWallz + startingWallz;
				
				
				if(playAudio){
					if(playAudioOnMovingObj){
						movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
						CancelInvoke("endAudio");
						Invoke("endAudio", intime);
					}else{
						
						AudioSource audio = GetComponent<AudioSource>();
						audio.PlayDelayed(delayAudio);
						
					}
					
					
				}
				iTween.MoveTo(gameObject, iTween.Hash("y",movingy2,  "islocal", true, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1, "oncomplete", "AstarScan"));
				// Turns in local or world Euler space according to localmove, the same space Start
				// read the angles from. Both tweens send AstarScan to their own object when done.
				iTween.RotateTo(movingObject, iTween.Hash("x",movingWallx2, "y",movingWally2, "z",movingWallz2, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", intime, "oncomplete", "AstarScan"));
				
				isON = true;
				if(forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON){
					forceoffObj.GetComponent<StandonButton>().ForceOffButton();
				}
			}
			
			
		}		
	}
	
	
	void OnTriggerExit(Collider col){

		// DadWalk3 that entered while piggyback was set changes nothing here. Otherwise, with
		// piggyback set, it is counted out and may start the return.
		if(col.gameObject.name == "DadWalk3" ){
			if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback && piggyin){
			} else if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback && !piggyin){
				insideTrig -= 1;
				if(isON){
					if(insideTrig > 0){
					}
					else
					{
						// Count reached zero, so the return starts right here rather than after a
						// wait.
						movingWallx2 = startingWallx - movingWallx;
						movingWally2 = startingWally - movingWally;
						movingWallz2 = startingWallz - movingWallz;
						if(playAudio){
							if(playAudioOnMovingObj){
								movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
								CancelInvoke("endAudio");
								Invoke("endAudio", outTime);
							}else{
								
								AudioSource audio = GetComponent<AudioSource>();
								audio.PlayDelayed(delayAudio);
								
							}
							
							
						}
						iTween.MoveTo(gameObject, iTween.Hash("y",startingy, "islocal", true, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1,"oncomplete", "TuronOffIsOn"));
						iTween.RotateTo(movingObject, iTween.Hash("x",startingWallx, "y",startingWally, "z",startingWallz, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", outTime,"oncomplete", "TuronOffIsOn"));
						insideTrig = 0;
					}
				}
			}
		}




		bool pb = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
		bool c = GameObject.Find("Button").GetComponent<hudBtns>().carrying;
		if( pb == true && c == false && col.gameObject.name == "BoyWalk3")
		{
		} else {
			if(col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name
		          || col.gameObject.name == triggerName){
			insideTrig -= 1;
			if(isON){
				// Others still inside keep it turned; e.g. with 2 inside, the first exit leaves 1,
				// and the second reaches 0 and turns movingObject back.
				if(insideTrig > 0){
				}
				else
				{
					movingy2 = gameObject.transform.localPosition.y - startingy;
					movingWallx2 = startingWallx - movingWallx;
					movingWally2 = startingWally - movingWally;
					movingWallz2 = startingWallz - movingWallz;
					if(playAudio){
						if(playAudioOnMovingObj){
							movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
							CancelInvoke("endAudio");
							Invoke("endAudio", outTime);
						}else{
							
							AudioSource audio = GetComponent<AudioSource>();
							audio.PlayDelayed(delayAudio);
							
						}
						
						
					}
					Debug.Log ("adasdsa");
				iTween.MoveTo(gameObject, iTween.Hash("y",startingy, "islocal", true,"easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1, "oncomplete", "TuronOffIsOn"));
				iTween.RotateTo(movingObject, iTween.Hash("x",startingWallx, "y",startingWally, "z",startingWallz, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", outTime, "oncomplete", "TuronOffIsOn"));
				// Zeroed at once; TuronOffIsOn zeroes it again when the button's return tween
				// ends.
				insideTrig = 0;
				}
				
				
				
			}
			
		}
		
		// Cleared on every exit except that of the skipped piggybacked boy.
		piggyin = false;
		}
	}
	
	/// <summary>
	/// Completion callback of the return tweens; it marks the button off so the next entry presses
	/// it again.
	/// </summary>
	void TuronOffIsOn()
	{
		isON = false;
		insideTrig = 0;
	}
	/// <summary>
	/// Called from another button; it sends this one back at once, with no audio.
	/// </summary>
	public void ForceOffButton(){
		isON = false;
		movingy2 = gameObject.transform.localPosition.y - startingy;
		movingWallx2 = startingWallx - movingWallx;
		movingWally2 = startingWally - movingWally;
		movingWallz2 = startingWallz - movingWallz;
		iTween.MoveTo(gameObject, iTween.Hash("y",startingy, "islocal", true, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1,"oncomplete", "TuronOffIsOn"));
		iTween.RotateTo(movingObject, iTween.Hash("x",startingWallx, "y",startingWally, "z",startingWallz, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", outTime,"oncomplete", "TuronOffIsOn"));
	}

	/// <summary>
	/// Enables fadeAudio on movingObject intime or outTime seconds after a rotation's audio starts.
	/// </summary>
	void endAudio(){
		movingObject.GetComponent<fadeAudio>().enabled = true;
	}
}
