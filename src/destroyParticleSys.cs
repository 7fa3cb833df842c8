/*
 * Destroys its object once the attached particle system has no live particles; noLoop stops
 * emission, so removal follows when the remaining particles die.
 */
using UnityEngine;

public class destroyParticleSys : MonoBehaviour {
	private ParticleSystem ps;
	
	public void Start(){
    	ps = GetComponent<ParticleSystem>();
		}
	
    public void Update() {
        if (ps && !ps.IsAlive()) {
            Object.Destroy(gameObject);
        }
    }
	
	public void noLoop(){
		if(ps){
		ps.Stop();}
	}
}
