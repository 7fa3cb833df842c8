using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Detects character collisions with the collider and makes this the checkpoint they respawn at.

// Respawn script checks for each object, for their checkpoint variable ,causing them to respawn at their checkpoint if fall off the map.
public class CheckpointRespawn1 : MonoBehaviour {

	/// <summary>
	/// Checkpoints are ordered by number and tracked through ignorecollison.kidCaught. A character
	/// moves only forward, or to the checkpoint one before its number. For example, with number 3,
	/// kidCaught of 2 or more is accepted and is raised to 3.
	/// </summary>
	[Tooltip ("based on kidcaught")]
	public int checkpointnumber;
	/// <summary>
	/// Computed once in Start, so changing checkpointnumber at runtime leaves this stale.
	/// </summary>
	int checkpointnumberPrev;
	void Start(){
		//defaults towards prev checkpoint
		checkpointnumberPrev = checkpointnumber-1;
	}
	void OnTriggerEnter(Collider col){
		if(col.GetComponent<respawnScript>()){
			// Matched by name, not tag: only "DadWalk3" may use the checkpoint named "dadBoat".
			if (this.gameObject.name =="dadBoat" && col.name !="DadWalk3") {
				// the boat checkpoint only takes the dad
			}else if( col.GetComponent <ThidPersonExampleController>() ) {
				// Every controller holder must also have ignorecollison, or this lookup fails.
				if (col.GetComponent<ignorecollison>().kidCaught >=checkpointnumberPrev && col.GetComponent<ThidPersonExampleController>().deactivated == false) {//stop changing checkpoint while deactivated
					col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					if(col.GetComponent<ignorecollison>().kidCaught<checkpointnumber){
						// Never lowers kidCaught, so stepping back onto an earlier checkpoint
						// keeps the progress.
						col.GetComponent<ignorecollison>().kidCaught = checkpointnumber;}
					var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
					if (boyCarried) {
						GameObject.Find ("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
						// Unlike the dad, the carried boy's kidCaught is set outright, so it can
						// move down as well as up.
						GameObject.Find ("BoyWalk3").GetComponent<ignorecollison>().kidCaught = checkpointnumber;
					}
				}
			}else if (col.name != "BoyWalk3") {
				col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
				if (boyCarried) {
					// Holders without a controller, other than the boy, land here and are
					// assigned with no progress check. The boy block below applies the
					// numbering rule to him.
					GameObject.Find ("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				}
			}

			// When the boy is carried, this block skips him and his checkpoint comes from the
			// dad's branch.
			if (col.name=="BoyWalk3" && col.GetComponent<ignorecollison>().kidCaught>=checkpointnumberPrev){
				var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
				if (!boyCarried) {
					col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					if(col.GetComponent<ignorecollison>().kidCaught<checkpointnumber){
						col.GetComponent<ignorecollison>().kidCaught = checkpointnumber;}
				}
			}
			if (col.name== ("petHorse") ) {
				col.GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
				var reigned = GameObject.Find ("petHorse").GetComponent<pethorse>().reigned;
				// When the horse is reined, the dad and a carried boy take this checkpoint without
				// any kidCaught check or update.
				if (reigned) {
					GameObject.Find ("DadWalk3").GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					var boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
					if (boyCarried) {
						GameObject.Find ("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject = this.gameObject;
					}
				}
			}
		}
	}
}
