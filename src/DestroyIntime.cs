/*
 * Destroys this object destryTime seconds after destroyandInst is called; nothing happens before
 * that call.
 */
using UnityEngine;

public class DestroyIntime : MonoBehaviour {

	public float destryTime=5.0f;
	// Use this for initialization
	void Start () {
	
	}

	void OnDisable(){

	}

	public void destroyandInst(){

		Invoke ("destroyNow", destryTime);

	}

	void destroyNow(){

		Destroy(this.gameObject);
		
	}
}
