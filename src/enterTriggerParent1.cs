/*
 * Parents the object named BoyWalk3 here on entry. On exit it turns the CharacterMotor on and the
 * CharacterController off, then 0.1 seconds later unparents the object and turns the controller
 * back on.
 */
using UnityEngine;

public class enterTriggerParent1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter (Collider col) {
	if(col.gameObject.name=="BoyWalk3"){
	GameObject.Find ("BoyWalk3").transform.SetParent(gameObject.transform);
	
	}
	}
	
	void OnTriggerExit (Collider col) {
	if(col.gameObject.name=="BoyWalk3"){
	col.GetComponent<CharacterMotor>().enabled = true;
	col.GetComponent<CharacterController>().enabled = false;
	Invoke ("parentFunc",0.1f);
	}
	}
	
	public void parentFunc(){
	GameObject.Find ("BoyWalk3").transform.SetParent (null);
	GameObject.Find ("BoyWalk3").GetComponent<CharacterController>().enabled = true;
	}
}
