/*
 * Carries the object named DadWalk3 with this object. Entering parents it here and turns its
 * CharacterMotor off. Leaving turns the motor back on and detaches the object a tenth of a second
 * later. Both steps are skipped while reverseBehavior reports playing.
 */
using UnityEngine;

public class enterTriggerParent : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter (Collider col) {
	if(col.gameObject.name=="DadWalk3"&&!col.GetComponent<reverseBehavior>().playing){
	col.transform.SetParent(transform);
	col.GetComponent<CharacterMotor>().enabled = false;
	}
	}
	
	void OnTriggerExit (Collider col) {
	if(col.gameObject.name=="DadWalk3"&&!col.GetComponent<reverseBehavior>().playing){
		col.GetComponent<CharacterMotor>().enabled = true;
	// The controller stays off until parentFunc unparents the object and turns it back on.
	col.GetComponent<CharacterController>().enabled = false;
	Invoke ("parentFunc",0.1f);
	}
	}
	
	public void parentFunc(){
	GameObject.Find ("DadWalk3").transform.SetParent (null);
	GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled = true;
	}
}
