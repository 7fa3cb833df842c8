/*
 * A kill and respawn zone like fallAreaInfinite, with added rules for the pet horse and the dog.
 * Dad or Boy entering starts a death sequence only when hudBtns.dead is false, and this script
 * sets dead to true itself, so a single death blocks new ones from this trigger until dead is
 * cleared. When Dad dies, any object he carries that has a respawnScript is sent back to its
 * respawn point. Boy is unparented unless piggyback is on. The horse path kills Dad when he or the
 * horse falls while riding. Other respawnable objects are reset, with dog- and pethorse-tagged
 * roots skipped when their inspector switches are off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fallAreaTrigger : MonoBehaviour {
	
	
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	private bool isDyingDad;
	private bool isDyingBoy;
	private GameObject SetupObj;
	/// <summary>
	/// Inspector switch. When false, roots tagged dog are neither respawned nor sent dogStay by
	/// this trigger.
	/// </summary>
	public bool dogCanRespawn = true;
	/// <summary>
	/// Inspector switch. When false, pethorse-tagged roots are not respawned, and a collider under
	/// the petHorse root does not start the riding death.
	/// </summary>
	public bool horseCanRespawn = true;

	// Use this for initialization
	void Start () 
	{
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = GameObject.Find("Button");
		SetupObj = GameObject.Find("SetupObj");
	}

	void OnTriggerEnter (Collider col)
	{

		
		// Roots are compared by reference with the objects found in Start, not by name.
		if (col.transform.root.gameObject == boundy || col.transform.root.gameObject == boundy2) {
						// Besides the per-character guard, the shared hudBtns.dead flag blocks
						// this sequence while any death is showing. This script only ever sets
						// that flag to true.
						if (!isDyingDad && col.transform.root.name == "DadWalk3" && !GameObject.Find ("Button").GetComponent<hudBtns> ().dead) {
								boundy.GetComponent<ThidPersonExampleController> ().deactivated = true;
								GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
								
								SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
								GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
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
								isDyingDad = true;
								Invoke ("resurrectDad", 3);
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
								bool inSloMo = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo;
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (false);
								if (inSloMo) {
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
								}
								// The carried object is saved before carryObject runs, so the
								// reference is kept whatever that call does to hudBtns. If it has
								// a respawnScript, only its position is reset; its rotation and
								// velocity stay as they are.
								if (col.transform.root.name == "DadWalk3") {

										if (boundy3.GetComponent<hudBtns> ().carrying) {

												GameObject objy = boundy3.GetComponent<hudBtns> ().carryingThisobj;
												boundy3.GetComponent<hudBtns> ().carryObject ();
												if (objy.GetComponent<respawnScript> ()) {
														objy.transform.position = objy.GetComponent<respawnScript> ().respawnAreaObject.transform.position;
												}
										}
										if (col.gameObject.GetComponent<CharacterMotor> () != null) {
												col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
										}
								}
								if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor> () != null) {
										col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
								}
						}
						if (!isDyingBoy && col.transform.root.name == "BoyWalk3" && !GameObject.Find ("Button").GetComponent<hudBtns> ().dead) {
								boundy2.GetComponent<ThidPersonExampleController> ().deactivated = true;
								GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
								
								SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
								GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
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
				
								// Boy is detached from his parent unless hudBtns reports
								// piggyback, in which case he keeps his parent.
								bool puggyback = GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback;
								if (!puggyback) {
										boundy2.transform.SetParent (null);
								}
								if (inSloMo) {
				GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
				}
				if (col.gameObject.name == boundy.name) {
					if(boundy3.GetComponent<hudBtns>().carrying)
						{
							boundy3.GetComponent<hudBtns>().carryObject ();
						}
					if (col.gameObject.GetComponent<CharacterMotor>() != null) {
						col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
					}
				}
				if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor>() != null) {
					col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
				}
			}
		}
		else if (col.transform.name == "DadWalk3" && boundy3.GetComponent<hudBtns> ().petHorsing || col.transform.root.name == "petHorse" && boundy3.GetComponent<hudBtns> ().petHorsing && horseCanRespawn) {
						boundy3.GetComponent<hudBtns> ().petHorseBtn ();
						GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
						SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
						GameObject.Find ("Button").GetComponent<hudBtns> ().dead = true;
						GameObject.Find ("AudioObj").GetComponent<AudioSource> ().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().deathSFX, 1.0F);
						GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
						GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, 3, false);
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().col = boundy.transform.root.gameObject;
						GameObject.Find ("deathOverlay").GetComponent<deathCanvas> ().Invoke ("resurrect", 3);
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
		else if ((!col.transform.root.CompareTag("dog") || col.transform.root.CompareTag("dog") && dogCanRespawn) && (!col.transform.root.CompareTag("pethorse") || col.transform.root.CompareTag("pethorse") && horseCanRespawn)) {
			if (col.GetComponent<respawnScript> () != null) {
				if (col.gameObject.name == boundy.name) {
					if(boundy3.GetComponent<hudBtns>().carrying)
					{
					boundy3.GetComponent<hudBtns>().carryObject ();
					}
					if (col.gameObject.GetComponent<CharacterMotor> () != null) {
						col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
					}
				}
				if (col.gameObject.name == boundy2.name && col.gameObject.GetComponent<CharacterMotor> () != null) {
					col.GetComponent<CharacterMotor> ().movement.velocity = Vector3.zero;
				}
				col.gameObject.transform.position = col.GetComponent<respawnScript> ().respawnAreaObject.transform.position;
				col.gameObject.transform.rotation = col.GetComponent<respawnScript> ().respawnAreaObject.transform.rotation;
				// After respawning, Boy is also unparented unless piggyback is on, matching the
				// death path.
				if (col.gameObject.name == boundy2.name) {
						bool puggyback = GameObject.Find ("Button").GetComponent<hudBtns> ().piggyback;
						if (!puggyback) {
								boundy2.transform.SetParent (null);
						}
				}
				
				// The kinematic toggle, zeroed velocities and the sleep and wake cycle leave the
				// body at rest at its respawn point.
				if (col.gameObject.GetComponent<Rigidbody> () != null) {
					col.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
					col.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
					col.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
					col.gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
					col.gameObject.GetComponent<Rigidbody> ().Sleep ();
					col.gameObject.GetComponent<Rigidbody> ().WakeUp ();
				}
			}
		}
		// Runs after the chain above whichever branch ran, so a respawned dog is also told to
		// stay.
		if (col.transform.root.CompareTag ("dog") && dogCanRespawn) {
				GameObject.Find ("Button").GetComponent<hudBtns> ().dogStay ();
		}
	}
	/// <summary>
	/// Cleared three seconds after Dad's sequence starts. hudBtns.dead must still be false before
	/// another death can begin here.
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
