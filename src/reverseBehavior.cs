/*
 * Records this character's position and rotation into rolling lists five times a second. While
 * Rewind or FastForward is held, it replays that history by moving the transform between stored
 * samples. Start builds the input set and schedules record, and Update drives playback and watches
 * for input that ends it. playback freezes the controller, fades the attack HUD, changes camera
 * effects and muffles audio. stopPlayback undoes all of that, clears the history and resumes
 * recording, which stays paused for the whole playback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Xml.Linq;

public class reverseBehavior : MonoBehaviour {
	public bool isRec = true;
	private float tempX;
	private float tempY;
	private float tempZ; 
	private float rotX;
	private float rotY; 
	private float rotZ; 

	/// <summary>
	/// Flat x,y,z triples, one per record tick; rots holds the matching Euler angles, and both must
	/// stay the same length because the same current indexes both.
	/// </summary>
	private List<float> nums = new List<float>();

	private List<float> rots = new List<float>();
	public bool playing;

	/// <summary>
	/// Index of a sample's z value in nums and rots, so it moves in steps of 3; maxFrame is the
	/// last index at playback start.
	/// </summary>
	public int current;
	public int maxFrame;

	private bool playedNoRep;
	public float speed = .1f;

	public Vector3 currentPosi;
	public Vector3 lastPosi;

	public Vector3 currentRot;
	public Vector3 lastRot;
	public bool Startplaying;


	private bool fastForward;
	private bool rewind; 


	 int listCount;
	int attackNum;
	/// <summary>
	/// Captured once in Start; stopPlayback turns FxPro back on only if it was on then.
	/// </summary>
	bool fxproIsOn;

	private MyCharacterActions characterActions;



	// Use this for initialization
	void Start () {
	
		// record runs at once and then every 0.2 s, which is five samples a second.
		InvokeRepeating("record", 0.0F, 0.2F);


		characterActions = new MyCharacterActions();

		// Each action used here gets one controller and one keyboard binding; the rest of the set
		// stays unbound.
		characterActions.ActionBtn.AddDefaultBinding( InControl.InputControlType.Action1 );
		characterActions.ActionBtn.AddDefaultBinding( InControl.Key.E );

		characterActions.SloMo.AddDefaultBinding( InControl.InputControlType.Action3 );
		characterActions.SloMo.AddDefaultBinding( InControl.Key.Key2 );

		characterActions.Switch.AddDefaultBinding( InControl.InputControlType.LeftStickButton );
		characterActions.Switch.AddDefaultBinding( InControl.Key.Control );

		characterActions.FireAttack.AddDefaultBinding( InControl.InputControlType.RightBumper );
		characterActions.FireAttack.AddDefaultBinding( InControl.Key.Space );

		characterActions.Markers.AddDefaultBinding( InControl.InputControlType.DPadUp );
		characterActions.Markers.AddDefaultBinding( InControl.Key.X );

		characterActions.LookDown.AddDefaultBinding( InControl.InputControlType.DPadDown );
		characterActions.LookDown.AddDefaultBinding( InControl.Key.C );

		characterActions.Pause.AddDefaultBinding( InControl.InputControlType.Command );
		characterActions.Pause.AddDefaultBinding( InControl.Key.Escape );

		characterActions.Rewind.AddDefaultBinding( InControl.InputControlType.LeftTrigger );
		characterActions.Rewind.AddDefaultBinding( InControl.Key.Key1 );

		characterActions.FastForward.AddDefaultBinding( InControl.InputControlType.RightTrigger );
		characterActions.FastForward.AddDefaultBinding( InControl.Key.Key3 );

		if (GameObject.Find("MainCam").GetComponent<FxPro>().enabled == true) {
			fxproIsOn = true;
		}




	}
	
	// Update is called once per frame
	void Update () {
	

		if (playing) {


			// Rewind heads back toward currentPosi; current > 2 stops it at the first stored
			// sample, indices 0 to 2.
			if (rewind && current > 2) {


				// Step is speed*deltaTime*30; at speed 0.3 and 60 fps that is 0.15 units a frame,
				// 9 units a second.
				transform.position = Vector3.MoveTowards (transform.position, currentPosi, speed * Time.deltaTime * 30);
				Quaternion rotz = Quaternion.Euler (currentRot);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotz, speed * Time.deltaTime * 30);

				float dist = Vector3.Distance (transform.position, currentPosi);

				// Within 0.2 units counts as reached, so back up one sample. E.g. with 150 floats,
				// current goes from 149 to 146 and the new target is nums[144..146].
				if (dist < .2f) {
					current = current - 3;
					nextStep ();
				}
			}



			// Heads toward lastPosi, the sample after current. current stays a multiple of 3 away
			// from maxFrame, so after the +3 step prevStep's read of current+3 never passes
			// maxFrame.
			if (fastForward && current < maxFrame - 3) {
				

				transform.position = Vector3.MoveTowards (transform.position, lastPosi, speed * Time.deltaTime * 30);
				Quaternion rotz = Quaternion.Euler (lastRot);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotz, speed * Time.deltaTime * 30);

				float dist = Vector3.Distance (transform.position, lastPosi);

				if (dist < .2f) {
					current = current+3;
					prevStep ();
				}
			}



			// Any of these inputs ends playback at once and shows the attack gauge again.
			if (characterActions.LookDown.WasPressed || characterActions.Markers.WasPressed || characterActions.Switch.WasPressed || characterActions.ActionBtn.WasPressed || characterActions.SloMo.WasPressed || characterActions.FireAttack.WasPressed  || characterActions.Pause.WasPressed || Input.GetAxisRaw("Left Stick Click") > 0  || Input.GetButtonDown("Right Bumper")) {
			
				stopPlayback ();

				GameObject.Find ("attackGauge1").GetComponent<CanvasRenderer> ().SetAlpha(1);
				GameObject.Find ("attackbar1").GetComponent<CanvasRenderer> ().SetAlpha(1);

				// stopPlayback may already have started attack1Replenish; cancelling first leaves
				// one repeating call, first after 1 s, then every second.
				GameObject.Find ("Button").GetComponent<hudBtns> ().CancelInvoke ("attack1Replenish");

		
				GameObject.Find("Button").GetComponent<hudBtns>().InvokeRepeating ("attack1Replenish", 1.0F, 1F);
			
			}

	
		



		}



		// Rewind wins when both are held. These checks run whether or not playback is active, so
		// holding either one starts it.
		if (characterActions.Rewind.IsPressed) {

	

			// playback can refuse, for example with no full sample recorded; the direction flag is
			// still set, but Update ignores it while playing is false.
			if (!playing) {
				playback ();}



			fastForward = false;
			rewind = true;
			// Eases 10% per frame toward the trigger value times 0.3. A key reads 1, giving a
			// target of 0.3; a half-pulled trigger gives 0.15.
			speed = Mathf.Lerp (speed, characterActions.Rewind.Value*.3f, 0.1f);



		} else if (characterActions.FastForward.IsPressed) {

		
			if (!playing) {
				playback ();}
			
			
			rewind = false;
			fastForward = true;
			speed = Mathf.Lerp (speed, characterActions.FastForward.Value*.3f, 0.1f);
		       
		} else {
				
			// Releasing both holds playback in place; playing stays true, so only an interrupting
			// input ends it.
			rewind = false;
			fastForward = false;

		}

		


	}



	public void record (){

		if (isRec == true) {

			tempX = transform.position.x;
			tempY = transform.position.y;
			tempZ = transform.position.z;

			rotX = transform.eulerAngles.x;
			rotY = transform.eulerAngles.y;
			rotZ = transform.eulerAngles.z;

			nums.Add (tempX);
			nums.Add (tempY);
			nums.Add (tempZ);

			rots.Add (rotX);
			rots.Add (rotY);
			rots.Add (rotZ);

			// listCount follows nums only; rots is trimmed in the same step, so the two stay
			// aligned.
			listCount = nums.Count;

			// Caps history at 150 floats, or 50 samples, which is 10 s. The 51st sample brings the
			// count to 153, and the oldest triple is dropped back to 150.
			if (listCount > 150) {
				

				nums.RemoveRange (0, 3);
				rots.RemoveRange (0, 3);

			}


		}

	}



	public void playback() {

		// Needs at least one full sample, and an active, selected controller.
		if (nums.Count >= 3 && GetComponent<ThidPersonExampleController> ().deactivated == false && GetComponent<ThidPersonExampleController> ().selectedPlayer == true) {


			// Starts at the newest sample: currentPosi is the last recorded position and lastPosi
			// the live one.
			current = nums.Count - 1;

			maxFrame = nums.Count - 1;

			currentPosi = new Vector3 (nums [current - 2], nums [current - 1], nums [current]);

			lastPosi = GetComponent<Transform>().position;

			currentRot = new Vector3 (rots [current - 2], rots [current - 1], rots [current]);

			lastRot = new Vector3 (GetComponent<Transform>().rotation.x, GetComponent<Transform>().rotation.y, GetComponent<Transform>().rotation.z);



			playing = true;
			isRec = false;



			GetComponent<CharacterMotor>().enabled = false;
			transform.GetComponent<ThidPersonExampleController>().deactivated = true;






			// Saved here and written back in stopPlayback, so changes to attack1 during playback
			// are undone.
			attackNum = GameObject.Find("Button").GetComponent<hudBtns>().attack1;
			 

		
			GameObject.Find("Button").GetComponent<hudBtns>().reversing = true;

			GameObject.Find ("Button").GetComponent<hudBtns> ().CancelInvoke ("attack1Replenish");

			GameObject.Find ("Button").GetComponent<hudBtns> ().replenishingAttack = false;



			// FxPro is switched off while its settings change and then back on; stopPlayback
			// zeroes the same settings.
			GameObject.Find ("MainCam").GetComponent<FxPro> ().enabled = false;
			GameObject.Find ("MainCam").GetComponent<FxPro> ().FilmGrainTiling =.875F;

			GameObject.Find ("MainCam").GetComponent<FxPro> ().FilmGrainTiling =10F;
			GameObject.Find ("MainCam").GetComponent<FxPro> ().DesaturateFarObjsStrength =1;
			GameObject.Find ("MainCam").GetComponent<FxPro> ().enabled = true;


			GameObject.Find ("attackGauge1").GetComponent<Image> ().CrossFadeAlpha (0, 2, true);
			GameObject.Find ("attackbar1").GetComponent<Image> ().CrossFadeAlpha (0, 2, true);




			// A 300 Hz low-pass filter muffles audio during playback; stopPlayback removes it.
			transform.gameObject.AddComponent<AudioLowPassFilter> ();

			transform.gameObject.GetComponent<AudioLowPassFilter> ().cutoffFrequency = 300;
		
		


		}

	}

		/// <summary>
		/// Called after a rewind step. It loads the sample ending at current as the target and the
		/// one after it as lastPosi. Reading current+3 is in range because current has just moved
		/// down by 3.
		/// </summary>
		public void nextStep(){

		

		currentPosi = new Vector3 (nums [current - 2], nums [current - 1], nums [current]);
		lastPosi = new Vector3 (nums [current+1], nums [current+2], nums [current+3]);



		currentRot = new Vector3 (rots [current - 2], rots [current - 1], rots [current]);
		lastRot = new Vector3 (rots [current+1], rots [current+2], rots [current+3]);


		playing = true;

		}


	/// <summary>
	/// Called after a fast-forward step; it loads the same pair as nextStep, and Update then moves
	/// toward lastPosi.
	/// </summary>
	public void prevStep(){


		currentPosi = new Vector3 (nums [current - 2], nums [current - 1], nums [current]);
		lastPosi = new Vector3 (nums [current+1], nums [current+2], nums [current+3]);

		currentRot = new Vector3 (rots [current - 2], rots [current - 1], rots [current]);
		lastRot = new Vector3 (rots [current+1], rots [current+2], rots [current+3]);


		playing = true;
		}




	public void stopPlayback() {

		 playing = false;

		isRec = true;
		GetComponent<CharacterMotor>().enabled = true;
		transform.GetComponent<ThidPersonExampleController>().deactivated = false;

		// Emptying the lists means the next playback needs fresh history, so at least one record
		// tick must pass after this.
		nums.Clear();


		rots.Clear ();



		// reversing is cleared 0.3 s later rather than now.
		Invoke ("stopRevBool", .3f);




		GameObject.Find ("MainCam").GetComponent<FxPro> ().enabled = false;
		GameObject.Find ("MainCam").GetComponent<FxPro> ().LensCurvatureEnabled = false;
		GameObject.Find ("MainCam").GetComponent<FxPro> ().LensCurvaturePower = 0;
		GameObject.Find ("MainCam").GetComponent<FxPro> ().FilmGrainTiling = 0;

		GameObject.Find ("MainCam").GetComponent<FxPro> ().FilmGrainTiling =0;
		GameObject.Find ("MainCam").GetComponent<FxPro> ().DesaturateFarObjsStrength =0;

		if (fxproIsOn == true) {
			GameObject.Find ("MainCam").GetComponent<FxPro> ().enabled = true;
		}


		GameObject.Find("Button").GetComponent<hudBtns>().attack1 = attackNum ;


		// Restart the gauge only if replenishment is not already running.
		if (GameObject.Find ("Button").GetComponent<hudBtns> ().replenishingAttack == false) {
			
			GameObject.Find ("attackGauge1").GetComponent<Image> ().CrossFadeAlpha (1, .1f, true);
			GameObject.Find ("attackbar1").GetComponent<Image> ().CrossFadeAlpha (1, .1f, true);
			GameObject.Find("Button").GetComponent<hudBtns>().InvokeRepeating ("attack1Replenish", 1.0F, 1F);

		}


		// Unless carrying, play roll, then forward once roll ends.
		if (GetComponent<ThidPersonExampleController>().carry == false) {
		 
			GetComponent<Animation> ().Play ("roll");

			GetComponent<Animation> ().PlayQueued ("forward");
		}




		if (GetComponent<AudioLowPassFilter> ()) {
			Destroy (GetComponent<AudioLowPassFilter> ());
		}




	}

	/// <summary>
	/// Empties history without changing any playback state.
	/// </summary>
	public void clearAll(){


		nums.Clear();


		rots.Clear ();


	}


	public void stopRevBool(){

		GameObject.Find("Button").GetComponent<hudBtns>().reversing = false;

	}



	/// <summary>
	/// Compares the newest sample with those 4, 8 and 12 samples back (12 floats apart each), so
	/// nums must hold at least 39 floats; it also overwrites current and maxFrame. It logs when the
	/// newest point is within 6 units of the points 4 and 12 back, 8-back lies within 6 of 12-back,
	/// and the newest is over 6 from 8-back.
	/// </summary>
	public void circleFunc(){



		current = nums.Count - 1;

		maxFrame = nums.Count - 1;


		Vector3 check0 = new Vector3 (nums [current - 2], nums [current - 1], nums [current]);

		Vector3 check1 = new Vector3 (nums [current - 14], nums [current - 13], nums [current - 12]);

		Vector3 check2 = new Vector3 (nums [current - 26], nums [current - 25], nums [current - 24]);

		Vector3 check3 = new Vector3 (nums [current - 38], nums [current - 37], nums [current - 36]);


		float dist0 = Vector3.Distance (check0, check1);
		float dist1 = Vector3.Distance (check0, check2);
		float dist2 = Vector3.Distance (check2, check3);
		float dist3 = Vector3.Distance (check0, check3);

		if (dist0 < 6 && dist1 > 6 && dist3 < 6 && dist2 < 6) {

			Debug.Log ("pol");

		}

	




}

}
