/*
 * At start, makes this object's collider ignore the objects named DadWalk3, BoyWalk3 and dog_01,
 * each switched by its own flag. For the two walkers both the first Collider and the
 * CharacterController are excluded. The arrow script also lets objects with this component pass
 * without stopping.
 */
using UnityEngine;

public class ignorePlayers : MonoBehaviour {
	public bool ignoreDad=true;
	public bool ignoreBoy=true;
	public bool ignoreDog=true;
	// Use this for initialization
	void Start () {
	if(ignoreDad){
	Physics.IgnoreCollision(GameObject.Find("DadWalk3").GetComponent<Collider>(), GetComponent<Collider>());
	Physics.IgnoreCollision(GameObject.Find("DadWalk3").GetComponent<CharacterController>(), GetComponent<Collider>());
	}
	
	if(ignoreBoy){
	Physics.IgnoreCollision(GameObject.Find("BoyWalk3").GetComponent<Collider>(), GetComponent<Collider>());
	Physics.IgnoreCollision(GameObject.Find("BoyWalk3").GetComponent<CharacterController>(), GetComponent<Collider>());
	}
	
	if(ignoreDog){
	Physics.IgnoreCollision(GameObject.Find("dog_01").GetComponent<Collider>(), GetComponent<Collider>());
	}
	}
}
