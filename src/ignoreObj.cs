/*
 * At start, turns off physics contact between this object's collider and up to three assigned
 * objects, skipping empty slots. object1 is paired by its CharacterController against this
 * object's CapsuleCollider.
 */
using UnityEngine;

public class ignoreObj : MonoBehaviour {
public GameObject object1;
public GameObject object2;
public GameObject object3;
	// Use this for initialization
	void Start () {
	if (object1!=null){
	Physics.IgnoreCollision(object1.GetComponent<CharacterController>(), GetComponent<CapsuleCollider>());
	}
	if (object2!=null){
	Physics.IgnoreCollision(object2.GetComponent<Collider>(), GetComponent<Collider>());
	}
	if (object3!=null){
	Physics.IgnoreCollision(object3.GetComponent<Collider>(), GetComponent<Collider>());
	}
	
	}
}
