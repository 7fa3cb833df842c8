/*
 * The first projectile-tagged contact makes the body physics-driven and removes this component, so
 * later hits do nothing.
 */
using UnityEngine;

public class diamondSource : MonoBehaviour {
	void OnTriggerEnter(Collider col) {
		if(col.transform.tag == "projectile") {
		GetComponent<Rigidbody>().isKinematic = false;
		Destroy(GetComponent<diamondSource>());
		}
		}
}
