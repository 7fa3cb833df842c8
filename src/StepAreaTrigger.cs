/*
 * Calls passed() on the Map1 waypointsScore each time DadWalk3 or BoyWalk3 leaves this trigger;
 * both are looked up by name in Start.
 */
using UnityEngine;

public class StepAreaTrigger : MonoBehaviour {

	public bool switchcamera;
	public bool triggercamera;
	public bool anglemore;
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	void Start () {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
	}

	void OnTriggerEnter(Collider col){

		if(!boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
		{
			if(boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
			{
			}
		}
	}

	void OnTriggerExit(Collider col){
		// The match is by name, so any collider named like either character counts.
		if(col.gameObject.name == boundy.name || col.gameObject.name ==boundy2.name){
			GameObject.Find("Map1").GetComponent<waypointsScore>().passed();
		}
	}

}
