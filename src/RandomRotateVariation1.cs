/*
 * Sways the object slowly by 10, 6 and 2 degrees on local z, x and y, swinging every 7.1 seconds.
 */
using UnityEngine;

public class RandomRotateVariation1 : MonoBehaviour {

	// Use this for initialization
	void Start () {

		iTween.RotateAdd(gameObject, iTween.Hash("z", 10f, "x", 6f, "y", 2f, "time", 7.1f, "easeType", "linear", "loopType", "pingpong", "isLocal", true)); 
	}

}
