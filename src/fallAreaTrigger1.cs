/*
 * When any collider enters, the main Canvas is swapped for a death canvas and the overlay fades in
 * over three seconds. The collider's root object is stored on the overlay's deathCanvas component,
 * and that component's resurrect is scheduled for the same three seconds. The resurrect below
 * moves the object found as "Canvas" back to its respawnScript's respawn point and stops its
 * motion.
 */
using UnityEngine;
using UnityEngine.UI;

public class fallAreaTrigger1 : MonoBehaviour {

	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;

	/// <summary>
	/// Looked up once by name, so these objects must exist when the scene starts. Only their names
	/// are compared later.
	/// </summary>
	void Start() {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = GameObject.Find("Button");
	}

	/// <summary>
	/// Any collider fires this. Its root object is handed to deathCanvas as the one to respawn.
	/// A further collider of the same root is ignored while its respawn is pending.
	/// </summary>
	void OnTriggerEnter(Collider col){
		// The repeat check only holds while deathCanvas has resurrect pending. A different root
		// arriving in that window overwrites col and schedules a second resurrect.
		if(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().IsInvoking("resurrect") && GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col == col.transform.root.gameObject){
			return;
		}
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
		GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
		GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f,3f,false);
		GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
		// The three-second delay matches the three-second fade above, so the respawn happens once
		// the overlay is fully opaque.
		GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect",3f);
	}

	void resurrect()
	{
		GameObject temp = GameObject.Find("Canvas");
		if(temp.GetComponent<respawnScript>() != null){
			if(temp.gameObject.name == boundy.name){
				// If the carrying flag on the Button object's hudBtns is set, carryObject is
				// called before the respawn.
				if(boundy3.GetComponent<hudBtns>().carrying){
					boundy3.GetComponent<hudBtns>().carryObject();
				}
				if(temp.gameObject.GetComponent<CharacterMotor>() != null){
					temp.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
			}
			if(temp.gameObject.name == boundy2.name){
				if(temp.gameObject.GetComponent<CharacterMotor>() != null){
					temp.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
				}
			}
			temp.gameObject.transform.position = temp.GetComponent<respawnScript>().respawnAreaObject.transform.position;
			temp.gameObject.transform.rotation = temp.GetComponent<respawnScript>().respawnAreaObject.transform.rotation;

			if(temp.gameObject.GetComponent<Rigidbody>() != null){
				// The body is set kinematic and back, and its linear and angular velocity are
				// zeroed. It is then slept and woken, so the fall's momentum is not carried to the
				// respawn point.
				temp.gameObject.GetComponent<Rigidbody>().isKinematic= true;
				temp.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				temp.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
				temp.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				temp.gameObject.GetComponent<Rigidbody>().Sleep();
				temp.gameObject.GetComponent<Rigidbody>().WakeUp();
			}
		}
	}
}
