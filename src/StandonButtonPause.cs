/*
 * Acts as a pressure button. When a named object enters, this object sinks 0.15 units and
 * movingObject slides to its Start position plus the movingWall offset over intime seconds.
 * insideTrig counts the objects inside, and when it falls to zero, waitandGo is scheduled after
 * waitTime to slide both back. While that return is pending, the waiting flag makes OnTriggerEnter
 * ignore everything. DadWalk3 is parented to this object while on it, and parentFunc unparents it
 * shortly after it leaves.
 */
using UnityEngine;
using UnityEngine.UI; 

public class StandonButtonPause : MonoBehaviour {
	public GameObject movingObject;
	public GameObject objectUsedAsTrigger; 
	public GameObject objectUsedAsTrigger2; 
	public GameObject objectUsedAsTrigger3; 
	public string triggerName; 
	private float movingy2; 
	public int dadDiamonds; 
	
	public int boyDiamonds; 
	public Canvas enableCanvas;
	public bool disableGravity;
	private float startingy; 
	private float startingWallx;
	private float startingWally;
	private float startingWallz;

	/// <summary>
	/// Offset from the rest position to the pressed target; e.g. a rest x of 2 and a movingWallx of
	/// 5 give a target x of 7.
	/// </summary>
	public float movingWallx;
	public float movingWally;
	public float movingWallz;
	private float movingWallx2;
	private float movingWally2;
	private float movingWallz2;
	public bool isON; 
	/// <summary>
	/// Qualifying colliders currently inside; the button starts returning only when this reaches
	/// zero.
	/// </summary>
	public float insideTrig;
	public GameObject forceoffObj; 
	public float intime = 15f;
	public float outTime = 15f;
	private bool piggyin;

	public bool localmove = true;
	/// <summary>
	/// Set from the moment the count reaches zero until waitandGo runs; while it is set,
	/// OnTriggerEnter does nothing, so re-entering doesn't cancel the return.
	/// </summary>
	private bool waiting;
	public float waitTime = 5f; 
	public bool playAudio;
	public bool playAudioOnMovingObj;
	public float delayAudio;
	public bool parentObj = true;
	/// <summary>
	/// Records that DadWalk3 was parented, so OnTriggerExit undoes it even if parentObj or the
	/// reverseBehavior state changed meanwhile.
	/// </summary>
	bool didParent;
	bool boyIn;
	Vector3 dadscale;
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	
	void Start () {


			
		boundy = objectUsedAsTrigger2;
		boundy2 = objectUsedAsTrigger3;
		boundy3 = gameObject;
		startingy = gameObject.transform.localPosition.y;
		startingWallx = movingObject.transform.localPosition.x;
		startingWally = movingObject.transform.localPosition.y;
		startingWallz = movingObject.transform.localPosition.z;
		
		dadscale = GameObject.Find ("DadWalk3").transform.lossyScale;
	}
	
	
	void OnTriggerEnter(Collider col)
	{
		if(!waiting)
		{
			bool pb = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
			bool c = GameObject.Find("Button").GetComponent<hudBtns>().carrying;
		if( pb == true && c == false && col.gameObject.name == "BoyWalk3")
			{
			
			} 
		else if(col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name
		        || col.gameObject.name == triggerName){
			insideTrig += 1;

			if(col.gameObject.name == "DadWalk3"){

				// SetParent keeps the character's world position and makes it follow this object;
				// its CharacterMotor stays off until it leaves.
				if(!col.GetComponent<reverseBehavior>().playing && parentObj)
				{
					col.transform.SetParent(this.transform);

					col.GetComponent<CharacterMotor>().enabled = false;
					didParent = true;
				}
				if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback){
					piggyin = true;
				}
				// Undoes the increment above, so DadWalk3 carrying adds nothing to the count,
				// though it can still press the button below.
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
				// Both tweens wait 0.1 s. The button sinks in 1 s and movingObject slides for
				// intime seconds; each tween sends AstarScan to its own object when done.
				iTween.MoveTo(gameObject, iTween.Hash("y",movingy2, "islocal", true, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1, "oncomplete", "AstarScan"));
				iTween.MoveTo(movingObject, iTween.Hash("x",movingWallx2, "y",movingWally2, "z",movingWallz2, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f,"time", intime, "oncomplete", "AstarScan"));
				
				isON = true;
				if(forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON){
					forceoffObj.GetComponent<StandonButton>().ForceOffButton();
				}
				
			}
			
			
		}
		}
	}
	
	
	void OnTriggerExit(Collider col)
	{

		if(col.gameObject.name == "DadWalk3")
		{
			// && binds before ||, so this reads (not playing and parentObj) or didParent.
			if(!col.GetComponent<reverseBehavior>().playing && parentObj || didParent)
			{
				didParent = false;
				GameObject.Find ("DadWalk3").GetComponent<CharacterMotor>().enabled = true;
				// The CharacterController stays off until parentFunc, 0.1 s later, unparents
				// DadWalk3 and turns it back on.
				GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled = false;
				Invoke ("parentFunc", .1f);

			}
		
			if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback && piggyin){
			} else if(GameObject.Find("Button").GetComponent<hudBtns>().piggyback && !piggyin){
				insideTrig -= 1;
				if(isON){
					if(insideTrig > 0){
					}else{

						waiting = true;
						CancelInvoke ("waitandGo");
						// CancelInvoke comes first so only one return is pending; the similar path
						// below also cancels first.
						Invoke ("waitandGo", waitTime);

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
				// Others still inside keep the button pressed; e.g. with 2 inside, one leaving
				// leaves 1 and nothing happens, and the second brings it to 0 and starts the
				// waitTime wait.
				if(insideTrig > 0){
				}
				else
				{
					waiting = true;
					CancelInvoke("waitandGo");
					Invoke("waitandGo", waitTime);
				
				}
				
				
				
			}
			
		}
			piggyin = false;
		}
	}
	void waitandGo()
	{
		waiting = false;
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
		// The button's own tween ends after about 1.1 s and sends TuronOffIsOn to this object,
		// clearing isON, possibly before movingObject finishes its outTime return. Entries before
		// then only add to the count, which that call zeroes.
		iTween.MoveTo(gameObject, iTween.Hash("y",startingy, "islocal", true,"easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1,"oncomplete", "TuronOffIsOn"));
		iTween.MoveTo(movingObject, iTween.Hash("x",startingWallx, "y",startingWally, "z",startingWallz, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", outTime,"oncomplete", "TuronOffIsOn"));
		insideTrig = 0;
	}
	void TuronOffIsOn()
	{
		isON = false;
		insideTrig = 0;
	}
	public void ForceOffButton(){
		isON = false;
		movingy2 = gameObject.transform.localPosition.y - startingy;
		movingWallx2 = startingWallx - movingWallx;
		movingWally2 = startingWally - movingWally;
		movingWallz2 = startingWallz - movingWallz;
		iTween.MoveTo(gameObject, iTween.Hash("y",startingy, "islocal", true,"easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 1,"oncomplete", "TuronOffIsOn"));
		iTween.MoveTo(movingObject, iTween.Hash("x",startingWallx, "y",startingWally, "z",startingWallz, "islocal", localmove, "easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", outTime,"oncomplete", "TuronOffIsOn"));
	}

	void endAudio(){
		movingObject.GetComponent<fadeAudio>().enabled = true;
	}

	/// <summary>
	/// After SetParent(null), localScale equals world scale, so writing the lossyScale saved in
	/// Start restores the size DadWalk3 had then.
	/// </summary>
	public void parentFunc(){
		GameObject.Find ("DadWalk3").transform.SetParent(null);
		GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled = true;
		GameObject.Find ("DadWalk3").transform.localScale = dadscale;
	}
}
