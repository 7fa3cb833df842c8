/*
 * Rocks the object back and forth 5 degrees about local z, every 0.1 seconds.
 */
using UnityEngine;

public class RandomRotateVariation : MonoBehaviour {

	// Use this for initialization
	void Start () {

		iTween.RotateAdd(gameObject, iTween.Hash("z", 5f, "time", .1f, "easeType", "linear", "loopType", "pingpong", "isLocal", true)); 
	}

}
