/*
 * Five seconds after destroyandInst is called, clones the scene's FX_Steam object here, lets it
 * emit for one second, then destroys this object.
 */
using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {
	public string nextlevelname;

	// Use this for initialization
	void Start () {
	
	}

	void OnDisable(){
		
	}

	public void destroyandInst(){
		
		Invoke ("destroyNow", 5f);

	}

	void destroyNow(){
		
		GameObject bullet = Instantiate(GameObject.Find ("FX_Steam"),transform.position,GameObject.Find ("FX_Steam").transform.rotation);
		
		bullet.GetComponent<EllipsoidParticleEmitter>().emit =true;
		
		Destroy (bullet,1f);
		
		Destroy(this.gameObject);
		
	}
}
