/*
 * Turns a trigger zone into a pressure plate that swings movingObject between two rotations, local
 * or world as localmove picks. OnTriggerEnter counts matching colliders into insideTrig and, if
 * the plate is off, starts an iTween rotation to (0,0,0) over intime and sets isON. OnTriggerExit
 * counts them down and, once the count reaches zero, rotates back to (0,78,0) over outTime;
 * TuronOffIsOn clears isON and the count when that tween ends. Piggyback and carrying flags are
 * read from the hudBtns component on the object named "Button", and the Dad's exit has its own
 * branch. Audio can play on this object or on movingObject, where endAudio later enables a
 * fadeAudio fade.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StandonButtonRotEnd : MonoBehaviour {
	public GameObject movingObject;
	public GameObject objectUsedAsTrigger;
	public GameObject objectUsedAsTrigger2;
	public GameObject objectUsedAsTrigger3;
	public string triggerName;
	float movingy2;
	public int dadDiamonds;
	public int boyDiamonds;
	public Canvas enableCanvas;
	public bool disableGravity;
	float startingy;

	// for walls
	float startingWallx;
	float startingWally;
	float startingWallz;
	public float movingWallx;
	public float movingWally;
	public float movingWallz;
	float movingWallx2;
	float movingWally2;
	float movingWallz2;
	/// <summary>
	/// True from the moment the on-rotation starts until TuronOffIsOn or ForceOffButton clears it,
	/// so a second entrant cannot restart the on-rotation.
	/// </summary>
	public bool isON;
	/// <summary>
	/// Number of matching colliders inside; the rotation back only starts when an exit brings it to
	/// zero or below.
	/// </summary>
	public float insideTrig;
	public GameObject forceoffObj;
	/// <summary>
	/// Set when the Dad enters while piggyback is on, so that the Dad's later exit is ignored while
	/// piggyback is still on.
	/// </summary>
	bool piggyin;

	public float intime=15f;
	public float outTime=15f;

	public bool localmove=true;
	 
	public bool playAudio;
	 public bool playAudioOnMovingObj;
	public float delayAudio;

	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	
	void Start () {
		boundy=objectUsedAsTrigger2;
		boundy2=objectUsedAsTrigger3;
		boundy3=gameObject;

		// Start values are read once; startingy is this object's own local height, which
		// ForceOffButton eases back to.
		startingy = gameObject.transform.localPosition.y;
		startingWallx = movingObject.transform.rotation.x;
		startingWally = movingObject.transform.rotation.y;
		startingWallz = movingObject.transform.rotation.z;
	}




	void OnTriggerEnter(Collider col)
	{
		bool piggy =GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback;
		bool carry =GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;

		// The boy riding piggyback without being carried is ignored, so he neither counts as an
		// occupant nor presses the plate.
		if (piggy && !carry && col.gameObject.name=="BoyWalk3") {
		} else {

		if (col.gameObject.name == objectUsedAsTrigger.name
		    || col.gameObject.name == objectUsedAsTrigger2.name
		    || col.gameObject.name == objectUsedAsTrigger3.name
		    || col.gameObject.name == triggerName) {
			insideTrig = insideTrig + 1;
			if (col.gameObject.name == "DadWalk3") {
				if (GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback) {
					piggyin = true;
				}
				// A Dad who is carrying is added and taken off again, leaving the count unchanged:
				// from 0, Dad enters carrying, 0 + 1 - 1 = 0, yet the isON check below still runs
				// and can start the rotation.
				if (GameObject.Find ("Button").GetComponent<hudBtns> ().carrying) {
					insideTrig = insideTrig - 1;
				}
			}
			// Only the first entrant while off starts the tween; later entrants only raise
			// insideTrig.
			if (isON == false) {
				movingy2 = startingy - .15f;
				movingWallx2 = movingWallx + startingWallx;
				movingWally2 = movingWally + startingWally;
				movingWallz2 = movingWallz + startingWallz;


				if (playAudio == true) {
					if (playAudioOnMovingObj == true) {
						movingObject.GetComponent<AudioSource> ().PlayDelayed (delayAudio);
						// Cancelling first keeps a single pending endAudio, timed to intime after
						// this press.
						CancelInvoke ("endAudio");
						Invoke ("endAudio", intime);
					} else {
						AudioSource source = GetComponent<AudioSource> ();
						source.PlayDelayed (delayAudio);
}
				}
				iTween.RotateTo (movingObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", intime)); 
				isON = true;
				// Turning this plate on switches off the linked StandonButton when that one is on.
				if (forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON == true) {
					forceoffObj.GetComponent<StandonButton> ().ForceOffButton ();

				}

			}
		}
	}
	}
	void OnTriggerExit(Collider col)
	{
	

		// For the Dad, an exit is counted only while piggyback is on and piggyin is false; with
		// piggyback off, or with piggyin set, the Dad's exit changes nothing.
		if (col.gameObject.name =="DadWalk3") {
			if (GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback&&piggyin==true) {
			} else {
				if (GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback&&piggyin==false) {
					insideTrig = insideTrig - 1;
					if (isON == true && insideTrig <= 0) {
						movingWallx2 = startingWallx - movingWallx;
						movingWally2 = startingWally - movingWally;
						movingWallz2 = startingWallz - movingWallz;


						if (playAudio == true) {
							if (playAudioOnMovingObj == true) {
								movingObject.GetComponent<AudioSource> ().PlayDelayed (delayAudio);
								CancelInvoke ("endAudio");

								Invoke ("endAudio", outTime);

							} else {
								AudioSource source = GetComponent<AudioSource> ();
								source.PlayDelayed (delayAudio);
							}
						}
						// The tween calls TuronOffIsOn on this object when it ends, so isON stays
						// true during the rotation back and a new entrant meanwhile only raises
						// insideTrig.
						iTween.RotateTo (movingObject, iTween.Hash ("x", 0, "y", 78, "z", 0, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", outTime, "oncomplete", "TuronOffIsOn", "oncompletetarget", gameObject)); 


						// Reset to zero so a count that dropped below zero does not carry into the
						// next press.
						insideTrig = 0;
					}
				}
			}
		
	} else {
		



		bool piggy =GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback;
		bool carry =GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;

		// Mirrors the entry filter, so the piggybacking boy's exit is not counted either.
		if (piggy && !carry && col.gameObject.name=="BoyWalk3") {
			} else {
				if (col.gameObject.name == objectUsedAsTrigger.name
			    || col.gameObject.name == objectUsedAsTrigger2.name
			    || col.gameObject.name == objectUsedAsTrigger3.name
			    || col.gameObject.name == triggerName) {
					insideTrig = insideTrig - 1;

					if (isON == true && insideTrig <= 0) {
						movingy2 = gameObject.transform.localPosition.y - startingy;
						movingWallx2 = startingWallx - movingWallx;
						movingWally2 = startingWally - movingWally;
						movingWallz2 = startingWallz - movingWallz;

						if (playAudio == true) {
							if (playAudioOnMovingObj == true) {
								movingObject.GetComponent<AudioSource> ().PlayDelayed (delayAudio);
							CancelInvoke ("endAudio");

								Invoke ("endAudio", outTime);

							} else {
								AudioSource source = GetComponent<AudioSource> ();
								source.PlayDelayed (delayAudio);
							}
						}
						Debug.Log ("adasdsa");
						iTween.RotateTo (movingObject, iTween.Hash ("x", 0, "y", 78, "z", 0, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", outTime, "oncomplete", "TuronOffIsOn", "oncompletetarget", gameObject)); 
						insideTrig = 0;
					}
				}
				// Cleared on any exit that passes the boy filter, whether or not the name matched
				// a trigger.
				piggyin=false;
			}
			
		}
	}



			



	/// <summary>
	/// Completion callback of the rotation back; also zeroes insideTrig, dropping anyone still
	/// counted as inside.
	/// </summary>
	void TuronOffIsOn () {

		isON = false;
		insideTrig = 0;
	}

	/// <summary>
	/// Called from another plate to reset this one: clears isON at once, eases this object back to
	/// its starting local height over 1 second and rotates movingObject back over outTime.
	/// </summary>
	public void ForceOffButton () {

		isON = false;
		movingy2 = gameObject.transform.localPosition.y - startingy;
		movingWallx2 = startingWallx - movingWallx;
		movingWally2 = startingWally - movingWally;
		movingWallz2 = startingWallz - movingWallz;
		iTween.MoveTo (gameObject, iTween.Hash ("y", startingy , "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1,"oncomplete","TuronOffIsOn"));
		iTween.RotateTo (movingObject, iTween.Hash ("x", 0, "y", 78, "z", 0, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", outTime, "oncomplete", "TuronOffIsOn")); 
}

	/// <summary>
	/// Run by Invoke after the audio starts; enabling fadeAudio on movingObject hands the sound
	/// over to that component.
	/// </summary>
	void endAudio()
	{
		movingObject.GetComponent<fadeAudio> ().enabled=true;
	}

}
