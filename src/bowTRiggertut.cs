/*
 * Turns on the dogBtn tutorial button when a fawn without a fawnMove component enters this
 * trigger.
 */
using UnityEngine;

public class bowTRiggertut : MonoBehaviour {

	
	void OnTriggerEnter(Collider col) 
	{


		if(col.gameObject.name == "fawn"){

			if(col.gameObject.GetComponent<fawnMove>() == null){


				GameObject.Find("dogBtn").GetComponent<tutBtns>().dogon();


		}
		}


	}





}
