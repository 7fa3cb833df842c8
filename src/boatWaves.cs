/*
 * Rocks this object forever by adding a local x and y rotation that eases back and forth over
 * wavetime seconds.
 */
using UnityEngine;

public class boatWaves : MonoBehaviour {

	public float wavetime=3f;
	public float waveamountx=3f;
	public float waveamounty=3f;
	// Use this for initialization
	void Start () {

		iTween.RotateAdd(this.gameObject, iTween.Hash("x", waveamountx,"y",waveamounty, "time", wavetime,"easeType", "easeinoutsine", "loopType", "pingpong","islocal",true));
	
	}
}
