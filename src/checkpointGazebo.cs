/*
 * Fires a one-time checkpoint effect when DadWalk3 or BoyWalk3 enters. movingObject plays its
 * audio, shows its line renderer, and rises 2 units while spinning a full turn over 5.5 seconds.
 */
using UnityEngine;

public class checkpointGazebo : MonoBehaviour
{
	public GameObject movingObject;
	bool done;
	Transform camTarget;
	GameObject audioGO;
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	
	void Start()
	{
	
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
	}
	
	
	void OnTriggerEnter (Collider col)
	{
		// Characters are matched by name, so any object with either name also fires it.
		if((col.gameObject.name == boundy.name || col.gameObject.name == boundy2.name))
		{
			if(!done)
			{
				done = true;
				movingObject.GetComponent<AudioSource>().PlayDelayed (0f);
				movingObject.GetComponent<LineRenderer>().enabled = true;
				iTween.MoveAdd (movingObject, iTween.Hash("x", 0, "y", 2, "z", 0 ,"islocal", true, "easeType", "linear", "loopType", "none", "delay", .1,  "time", 5.5f));
				iTween.RotateAdd(movingObject, iTween.Hash("x",0, "y", 360, "z", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 5.5));
				gameObject.GetComponent<AudioSource>().PlayDelayed(0f);
				
			}
		}
	}
}
