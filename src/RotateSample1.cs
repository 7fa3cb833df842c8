/*
 * Spins this object one full turn about axis every speed seconds, looping forever.
 */
using UnityEngine;

public class RotateSample1 : MonoBehaviour {
	public string axis = "y";
	public int speed = 8;
	
	void Start () {
		iTween.RotateAdd(gameObject, iTween.Hash("" + axis, 360.0f, "time", speed, "easeType", "linear", "loopType", "loop"));
	}
}
