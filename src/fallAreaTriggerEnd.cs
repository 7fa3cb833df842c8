/*
 * Runs a death or respawn sequence for whatever enters this trigger volume. If the entering
 * collider's root is named "DadWalk3Evil" or "BoyWalk3", it hides the main canvas, shows the death
 * canvas, plays the death sound and fades in the overlay. It then schedules the overlay's
 * resurrect and this class's resurrectDad or resurrectBoy, both after 3 s. The same death screen
 * runs when "DadWalk3" enters while hudBtns reports petHorsing. Any other collider with a
 * respawnScript is moved to its respawn object and has its velocities cleared.
 */
using UnityEngine;
using UnityEngine.UI;


public class fallAreaTriggerEnd : MonoBehaviour {
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	/// <summary>
	/// Set true when a death sequence begins and cleared by the invoked resurrect method 3 s later;
	/// while true, further entries skip that branch, so one death is not started twice.
	/// </summary>
	private bool isDyingDad;
	private bool isDyingBoy;
	private GameObject SetupObj;

	/// <summary>
	/// When false, a collider whose root is "dog_01" is neither respawned nor given dogStay.
	/// </summary>
	public bool dogCanRespawn = true;

	// Use this for initialization
	void Start () {
		// Looked up once by name; if any object is absent, Find returns null and the later
		// GetComponent calls through these fields throw.
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = GameObject.Find("Button");
		SetupObj = GameObject.Find("SetupObj");
	}

	void OnTriggerEnter(Collider col) {
		// Compares root names, so a collider on any child of these characters counts too.
		if(col.transform.root.name == "DadWalk3Evil" || col.transform.root.name == "BoyWalk3") {
			if(isDyingDad == false && col.transform.root.name == "DadWalk3Evil") {
			boundy2.GetComponent<ThidPersonExampleController>().deactivated = true;
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
			SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
			GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
			
			GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
			GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
			GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f,3f,false);
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = boundy2;
			// Invoke by name delays deathCanvas.resurrect by 3 s, the same length as the overlay
			// fade and the resurrectDad call below.
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
			boundy.GetComponent<Animation>().Play("death");
			isDyingDad = true;
			Invoke("resurrectDad", 3f);

				// GameObject.Find only finds active objects, so pauseCanvas is switched on just
				// long enough to read inSloMo and then off again; if slow motion was on, switchBtn
				// is called.
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
				bool temp = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
				if(temp == true) {
					GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
				}


				if(col.transform.root.name == "DadWalk3Evil") {
					// The evil character's relase is called only when its navFollowEnd target is
					// the "deathCyl" transform.
					if(col.transform.root.GetComponent<navFollowEnd>().target == GameObject.Find("deathCyl").transform) {
						col.transform.root.GetComponent<evilCatchKid>().relase();
					}
					if(col.gameObject.GetComponent<CharacterMotor>() != null) {
						col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
					}
				}

				if(col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor>() != null) {
					col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
			}
			// Unlike the branch above, no death animation is played, resurrectBoy is scheduled and
			// a carried object is let go when the collider is the dad.
			if(isDyingBoy == false && col.transform.root.name == "BoyWalk3") {
			boundy2.GetComponent<ThidPersonExampleController>().deactivated = true;
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
			SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
			GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
			GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
			GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
			GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f,3f,false);
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = boundy2;
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
			isDyingBoy = true;
			Invoke("resurrectBoy", 3f);
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
				bool temp = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
				if(temp == true) {
					GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
				}



				if(col.gameObject.name == boundy.name) {
					// carryObject is called only while carrying is true.
					if(boundy3.GetComponent<hudBtns>().carrying == true) {
						boundy3.GetComponent<hudBtns>().carryObject();
					}
					if(col.gameObject.GetComponent<CharacterMotor>() != null) {
						col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
					}
				}

				if(col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor>() != null) {
					col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
			}
		}
		else if(col.transform.name == "DadWalk3" && boundy3.GetComponent<hudBtns>().petHorsing == true) {
			boundy3.GetComponent<hudBtns>().petHorseBtn();
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
			SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
			GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
			GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
			GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
			GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f,3f,false);
			// Here the overlay gets the collider's root; the other branches give it boundy2.
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
				bool temp = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
				if(temp == true) {
					GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
				}



				if(col.gameObject.GetComponent<CharacterMotor>() != null) {
					col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
		}
		else {
			// Empty on purpose: the dog is skipped when respawning is off.
			if(col.transform.root.name == "dog_01" && dogCanRespawn == false) {	
			}
			else {
				// Objects without a respawnScript pass through untouched.
				if(col.GetComponent<respawnScript>() != null) {
				if(col.gameObject.name == boundy.name) {
					if(boundy3.GetComponent<hudBtns>().carrying == true) {
						boundy3.GetComponent<hudBtns>().carryObject();
					}
					if(col.gameObject.GetComponent<CharacterMotor>() != null) {
						col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
					}
				}
				if(col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor>() != null) {
					col.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
				// Position and rotation are copied from the respawn object, e.g. a body falling at
				// 20 m/s is placed there and then stopped below.
				col.gameObject.transform.position = col.GetComponent<respawnScript>().respawnAreaObject.transform.position;
				col.gameObject.transform.rotation = col.GetComponent<respawnScript>().respawnAreaObject.transform.rotation;


				if(col.gameObject.GetComponent<Rigidbody>()!=null) {
				// The kinematic toggle, zeroed velocities and Sleep then WakeUp reset the body so
				// it does not keep the fall speed it had before the move.
				col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				col.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
				col.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				col.gameObject.GetComponent<Rigidbody>().Sleep();
				col.gameObject.GetComponent<Rigidbody>().WakeUp();
				}
				}
			}
		}
		// Runs after every branch, so a dog respawned above is also sent dogStay in the same call.
		if(col.transform.root.name == "dog_01" && dogCanRespawn == true) {
			GameObject.Find("Button").GetComponent<hudBtns>().dogStay();
		}
	}

	/// <summary>
	/// Both boundy2 and boundy need a respawnScript here, or this throws when invoked.
	/// </summary>
	void resurrectDad() {
		isDyingDad = false;
		boundy2.transform.position = boundy2.GetComponent<respawnScript>().respawnAreaObject.gameObject.transform.position;
		boundy.transform.position = boundy.GetComponent<respawnScript>().respawnAreaObject.gameObject.transform.position;
		GameObject.Find("DadWalk3Evil").GetComponent<evilCatchKid>().relase();
	}

	/// <summary>
	/// Only boundy is moved back.
	/// </summary>
	void resurrectBoy() {
		isDyingBoy = false;
		boundy.transform.position = boundy.GetComponent<respawnScript>().respawnAreaObject.gameObject.transform.position;
	}
}
