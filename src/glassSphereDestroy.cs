/*
 * destroyMe waits seven seconds, then detaches the Fireworks child and sets it emitting. It
 * removes the sphere at once and the fireworks one second later.
 */
using UnityEngine;

public class glassSphereDestroy : MonoBehaviour {
	
	void Start () {
	
	}
	
	
	public void destroyMe () {
	Invoke ("destroyNow",7);
	}
	
	private void destroyNow(){
		Transform fireworks = transform.Find("Fireworks");
		// Unparenting first keeps the fireworks from being destroyed along with the sphere.
		fireworks.parent = null;
		fireworks.GetComponent<EllipsoidParticleEmitter>().emit=true;
		Destroy(fireworks.gameObject, 1f);
		Destroy(gameObject);
		}
}
