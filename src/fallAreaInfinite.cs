/*
 * Kill zone for a trigger collider. When a collider under the Dad or Boy root enters, it turns off
 * that character's controller, swaps the main HUD Canvas for the death canvas with a sound and a
 * three-second overlay fade, and asks the deathOverlay's deathCanvas component to call resurrect
 * on the entering root three seconds later. A per-character flag stops repeated entries from
 * restarting the sequence, and a matching Invoke clears that flag at the same three-second mark.
 * While petHorsing is set, a DadWalk3 object under another root gets the same death treatment.
 * Other colliders with a respawnScript are moved back to their respawn area with their motion
 * cleared. All scene objects are looked up by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fallAreaInfinite : MonoBehaviour {
	
	
	/// <summary>
	/// Scene object named DadWalk3, found once in Start. Its Animation plays the death clip, its
	/// controller is deactivated, and its name is compared with the collider's.
	/// </summary>
	private GameObject boundy;
	/// <summary>
	/// Scene object named BoyWalk3. Its name is compared with the collider's so that Boy's
	/// CharacterMotor can be stopped.
	/// </summary>
	private GameObject boundy2;
	/// <summary>
	/// Scene object named Button. The hudBtns component on it supplies the carrying and petHorsing
	/// state used here, and its methods are called here.
	/// </summary>
	private GameObject boundy3;
	/// <summary>
	/// True from the start of Dad's death sequence until resurrectDad runs three seconds later, so
	/// further trigger entries during that time do nothing for Dad.
	/// </summary>
	private bool isDyingDad;
	/// <summary>
	/// Same guard for Boy, cleared by resurrectBoy.
	/// </summary>
	private bool isDyingBoy;
	/// <summary>
	/// Holds the qualitySetup component whose deathCanvas and pauseCanvas objects are switched on
	/// and off here.
	/// </summary>
	private GameObject SetupObj;

	// Use this for initialization
	void Start () 
	{
		// GameObject.Find only returns active objects, so each of these four must be active when
		// Start runs.
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = GameObject.Find("Button");
		SetupObj = GameObject.Find("SetupObj");
	}

	
	void OnTriggerEnter (Collider col)
	{
		// Matching on the root's name lets any child collider of a character count as that
		// character.
		if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3") 
				{
						// The overlay's resurrect and this script's resurrectDad are both
						// scheduled three seconds out, so the guard lifts when resurrect is
						// called.
						if (!isDyingDad && col.transform.root.name == "DadWalk3") {
								boundy.GetComponent<ThidPersonExampleController> ().deactivated = true;
								GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
								SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
								GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1.0F);
								GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
								GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, 3, false);
								GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = col.transform.root.gameObject;
								GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3);
								// If an attack, dive or roll clip is playing, death is queued
								// after it rather than cutting it off. Otherwise death starts at
								// once.
								if (boundy.GetComponent<Animation> ().IsPlaying ("Armatureattack") || boundy.GetComponent<Animation> ().IsPlaying ("dive") || boundy.GetComponent<Animation> ().IsPlaying ("roll")) {
										boundy.GetComponent<Animation> ().PlayQueued ("death");
								}
								else {
										boundy.GetComponent<Animation> ().Play ("death");
								}
								isDyingDad = true;
								Invoke ("resurrectDad", 3);
								// Find skips inactive objects, so pauseCanvas is switched on just
								// long enough to reach its pauseMenu and read inSloMo, then
								// switched off again in the same call.
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
								bool inSloMo = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo;
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (false);
								if (inSloMo) {
										// switchBtn is called only when slow motion was on at the
										// moment of death.
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
								}
								// These checks compare the collider's own object rather than its
								// root, so a child collider with another name skips the carry drop
								// and the motor reset.
								if (col.gameObject.name == boundy.name) {
										// Whatever Dad is carrying is passed through carryObject,
										// and his CharacterMotor velocity is zeroed so the fall
										// speed does not carry over.
										if (boundy3.GetComponent<hudBtns> ().carrying) {
												boundy3.GetComponent<hudBtns> ().carryObject ();
										}
										if (col.gameObject.GetComponent<CharacterMotor> () != null) {
												col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
										}
								}
								if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor> () != null) {
										col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
								}
						}
						// Mirrors Dad's sequence under the isDyingBoy guard, but plays no death
						// animation.
						if (!isDyingBoy && col.transform.root.name == "BoyWalk3") {
								boundy2.GetComponent<ThidPersonExampleController> ().deactivated = true;
								GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
								
								SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
								GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1.0F);
								GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
								GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, 3, false);
								GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = col.transform.root.gameObject;
								GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3);
								isDyingBoy = true;
								Invoke ("resurrectBoy", 3);
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
								bool inSloMo = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo;
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (false);
								
								if (inSloMo) {
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
								}
								if (col.gameObject.name == boundy.name) {
										if (boundy3.GetComponent<hudBtns> ().carrying) {
												boundy3.GetComponent<hudBtns> ().carryObject ();
										}
										if (col.gameObject.GetComponent<CharacterMotor> () != null) {
												col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
										}
								}
								if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor> () != null) {
										col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
								}
						}
				} 
		else if (col.transform.name == "DadWalk3" && boundy3.GetComponent<hudBtns> ().petHorsing) {
						boundy3.GetComponent<hudBtns> ().petHorseBtn ();
						GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
						SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
						GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1.0F);
						GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
						GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, 3, false);
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = col.transform.root.gameObject;
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3);
						if (boundy.GetComponent<Animation> ().IsPlaying ("Armatureattack") || boundy.GetComponent<Animation> ().IsPlaying ("dive") || boundy.GetComponent<Animation> ().IsPlaying ("roll")) {
								boundy.GetComponent<Animation> ().PlayQueued ("death");
						}
						else {
								boundy.GetComponent<Animation> ().Play ("death");
						}
						SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
						bool inSloMo = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo;
						SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (false);
						if (inSloMo) {
								GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
						}
						if (col.gameObject.GetComponent<CharacterMotor> () != null) {
								col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
						}
				} 
		else if (col.GetComponent<respawnScript>() != null) {
			if (col.gameObject.name == boundy.name) {
				if (boundy3.GetComponent<hudBtns> ().carrying) {
					boundy3.GetComponent<hudBtns> ().carryObject ();
				}
				if (col.gameObject.GetComponent<CharacterMotor> () != null) {
					col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
				}
			}
			if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor> () != null) {
				col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
			}
			col.gameObject.transform.position = col.GetComponent<respawnScript>().respawnAreaObject.transform.position;
			col.gameObject.transform.rotation = col.GetComponent<respawnScript>().respawnAreaObject.transform.rotation;
			// Toggling isKinematic, zeroing both velocities and then sleeping and waking the body
			// clears the momentum from the fall, so the object starts at rest.
			if (col.gameObject.GetComponent<Rigidbody> () != null) {
				col.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
				col.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
				col.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
				col.gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
				col.gameObject.GetComponent<Rigidbody> ().Sleep ();
				col.gameObject.GetComponent<Rigidbody> ().WakeUp ();
			}
		}
		// This check is separate from the chain above, so a collider under the dog_01 root sets
		// dogMenu and calls dogStay even if a branch above also ran.
		if (col.transform.root.name == "dog_01") {
			GameObject.Find("Button").GetComponent<hudBtns>().dogMenu = true;
			GameObject.Find("Button").GetComponent<hudBtns>().dogStay();
		}
	}
	/// <summary>
	/// Runs from Invoke three seconds after Dad's sequence starts, so a later entry can trigger a
	/// new death.
	/// </summary>
	void resurrectDad()
	{
		isDyingDad = false;
	}
	void resurrectBoy()
	{
		isDyingBoy = false;
	}

}
