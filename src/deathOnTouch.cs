/*
 * Reacts to any collider entering the trigger, with no filter on which one. It plays DadWalk3's
 * death animation, hides the main HUD canvas, shows the death canvas with a sound and a
 * three-second overlay fade, and queues resurrect on the overlay's deathCanvas component.
 */
using UnityEngine;

/// <summary>
/// Runs its death sequence when a collider enters this object's trigger, on contact.
/// The 3-second Invokes are queued once per entry.
/// </summary>
public class deathOnTouch : MonoBehaviour {
	public GameObject SetupObj;
	void  Start (){
	
	}

	 void  OnTriggerEnter (Collider other){
		GameObject.Find ("DadWalk3").GetComponent<Animation>().Play ("death");
		Invoke ("ressurection",3f);
		GameObject.Find ("Canvas").GetComponent <Canvas>().enabled = false;
		SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
		GameObject.Find ("Button").GetComponent <hudBtns>().dead = true;
		GameObject.Find ("AudioObj").GetComponent <AudioSource>().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1);
		GameObject.Find ("deathCanvas").GetComponent <Canvas>().enabled = true;
		GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image >().CrossFadeAlpha (1, 3, false);
		// The overlay is handed DadWalk3 as col before its resurrect call is queued three seconds
		// out.
		GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().col = GameObject.Find ("DadWalk3");
		GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().Invoke ("resurrect",3f);
		GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
		// switchBtn is called only when hudBtns reports slow motion as on.
		bool isInSloMo = GameObject.Find ("Button").GetComponent<hudBtns>().isInSloMo;
		if(isInSloMo)
		{
			GameObject.Find ("Button").GetComponent<hudBtns>().switchBtn();
		}
	}
}
