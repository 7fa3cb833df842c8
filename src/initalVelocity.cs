/*
 * At start, applies one torque of (x, y, z), 4 on each axis by default, in the body's local frame.
 */
using UnityEngine;

public class initalVelocity : MonoBehaviour {
public float x=4;
public float y=4;
public float z=4;
	// Use this for initialization
	void Start () {
	Vector3 v3 = new Vector3(x, y, z);
	gameObject.GetComponent<Rigidbody>().AddRelativeTorque(v3);
	}
}
