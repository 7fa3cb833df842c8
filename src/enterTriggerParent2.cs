/*
 * Makes the boy ride along with this object: entering parents him to it and leaving unparents him,
 * both skipped while he is being carried.
 */
using UnityEngine;

public class enterTriggerParent2 : MonoBehaviour {
	public bool sfx;
	public GameObject sfxObj;

	void Start () {
		if (sfx) {
			// With sfx set, sfxObj is turned up to full volume 2 seconds after Start.
			Invoke ("volumeUp", 2);
		}

	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "BoyWalk3" ) {
		bool holdingKid = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
			if (holdingKid == false) {
				GameObject.Find ("BoyWalk3").transform.SetParent (this.gameObject.transform);
				if (sfx) {
					sfxObj.GetComponent<AudioSource> ().PlayDelayed (0f);
				}
			}
		}
	}
	void OnTriggerExit(Collider col)
{
	if (col.gameObject.name == "BoyWalk3" ) {
		bool holdingKid = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;

			if (holdingKid == false) {
				// The CharacterController stays off for the 0.1 seconds until parentFunc unparents
				// the boy and turns it back on.
				col.GetComponent<CharacterController> ().enabled = false;
				Invoke ("parentFunc", 0.1f);

			}
	}
}
	public void parentFunc()
	{
		GameObject.Find ("BoyWalk3").transform.SetParent (null);
		GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ().enabled = true;

	}
	public void volumeUp()
	{
		sfxObj.GetComponent<AudioSource> ().volume = 1;

	}

}
