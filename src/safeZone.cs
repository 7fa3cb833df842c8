/*
 * Sets the ignorecollison safeZone flag on objects named BoyWalk3 or DadWalk3 while they are
 * inside this trigger, and clears it when they leave. Other names are ignored.
 */
using UnityEngine;

public class safeZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}




	void OnTriggerEnter(Collider col) 
	{




		if(col.name == "BoyWalk3"){



			col.GetComponent<ignorecollison>().safeZone = true;

		}



		if(col.name == "DadWalk3"){



			col.GetComponent<ignorecollison>().safeZone = true;

		}



}


	void OnTriggerExit(Collider col) 
	{


		if(col.name == "BoyWalk3"){



			col.GetComponent<ignorecollison>().safeZone = false;

		}



		if(col.name == "DadWalk3"){



			col.GetComponent<ignorecollison>().safeZone = false;

		}
	
	
	
	}




}
