using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Detects character collisions with the collider and makes this the checkpoint they respawn at.

// Respawn script checks for each object, for their checkpoint variable ,causing them to respawn at their checkpoint if fall off the map.
public class CheckpointRespawn : MonoBehaviour {
	/// <summary>
	/// Looked up once in Start, so the dad and boy must be named "DadWalk3" and "BoyWalk3" in the
	/// scene when it loads.
	/// </summary>
	GameObject dadVar;
	GameObject boyVar;
	void Start(){
		dadVar = GameObject.Find("DadWalk3");
		boyVar = GameObject.Find("BoyWalk3");
	}
	void OnTriggerEnter(Collider col){
		if(col.GetComponent<respawnScript>()){
			// An empty branch: on a boat-tagged checkpoint, any respawnScript holder other than
			// the dad is ignored here. The boy and horse checks below still run.
			if (this.gameObject.CompareTag ("boat") && col.gameObject!=dadVar) {
				// boat checkpoints only take the dad
			}else if( col.GetComponent <ThidPersonExampleController>() ) {
				// A deactivated controller keeps its old checkpoint.
				if (col.GetComponent<ThidPersonExampleController>().deactivated == false) {//stop changing checkpoint while deactivated
					col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
					// A carried boy moves with the dad, so he takes the same checkpoint.
					if (boyCarried) {
						boyVar.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					}
				}
			}else{
				col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
				if (boyCarried) {
					boyVar.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				}
			}
			// The boy always takes this checkpoint. The carried check repeats the same assignment.
			if (col.gameObject==boyVar){
				col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
				if (!boyCarried) {
					col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				}
			}
			if (col.CompareTag ("pethorse")) {
				col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				var reigned = GameObject.Find ("petHorse").GetComponent<pethorse>().reigned;
				// A reined horse carries the dad, and the boy if the dad carries him, so they take
				// the horse's checkpoint.
				if (reigned) {
					dadVar.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
					if (boyCarried) {
						boyVar.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					}
				}
			}
		}
	}
}
