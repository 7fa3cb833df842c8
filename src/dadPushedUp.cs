/*
 * While the object named DadWalk3 stays in this trigger, moves its CharacterController along that
 * object's own up axis at power units per second.
 */
using UnityEngine;

public class dadPushedUp : MonoBehaviour {
public float power = 10.0f;
	// Use this for initialization
	void Start () {
	
	}

void OnTriggerStay(Collider other) {
if(other.transform.name=="DadWalk3"){
	Vector3 fwd = other.transform.TransformDirection(Vector3.up);
	other.transform.GetComponent<CharacterController>().Move(fwd*Time.deltaTime * power);
}
}
}
