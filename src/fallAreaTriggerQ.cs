/*
 * A simpler fall trigger. When Dad or Boy enters, it shows the death canvas and the overlay fade,
 * plays Dad's death clip and schedules the overlay's resurrect for three seconds later, guarded
 * only by the main Canvas's enabled state. It plays no death sound and deactivates no controller.
 * Other objects with a respawnScript are moved to their respawn point with their motion cleared.
 * Two seconds after Start, startAngle writes fixed camera values onto Boy's ignorecollison
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class fallAreaTriggerQ : MonoBehaviour {
	
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	private GameObject SetupObj;

	// Use this for initialization
	void Start () 
	{
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = GameObject.Find("Button");
		SetupObj = GameObject.Find("SetupObj");
		// Invoke finds the method by this name string, so renaming startAngle means changing this
		// string too.
		Invoke ("startAngle", 2);
	}

	void OnTriggerEnter (Collider col)
	{
		// Either character's root starts the same sequence, and the death clip plays on Dad's
		// Animation whichever character entered.
		if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3") {
						// An enabled Canvas is used as the sign that no death is showing; it is
						// turned off here until resurrect turns it back on.
						if (GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled) {
								GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
								SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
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
				
								// pauseCanvas is active only long enough for Find to reach it and
								// read inSloMo, then it is switched off again in the same call.
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
								bool inSloMo = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo;
								SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (false);
								if (inSloMo) {
										GameObject.Find ("Button").GetComponent<hudBtns> ().switchBtn ();
								}
						}
				} 
		else {
			// There are no dog or horse rules here, so every collider outside the two characters
			// that has a respawnScript is reset.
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
				
				// The Rigidbody is reset the same way as in the other triggers, so it starts still
				// at its respawn point.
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
	}
	/// <summary>
	/// Sets Boy's initial camera height to 20, distance to 20 and angle to 350. BoyWalk3 is looked
	/// up again by name rather than through boundy2.
	/// </summary>
	void startAngle()
	{
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraHeight = 20;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraDist = 20;
		GameObject.Find ("BoyWalk3").GetComponent<ignorecollison> ().InitialcameraAngle = 350;
	}
}
