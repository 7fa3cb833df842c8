/*
 * Each frame, tests whether the player's collider bounds overlap this pad's. On overlap it plays,
 * once, the animation of the object named by this pad's tag if that object's platTag matches, and
 * the pad with one particular name loads another level.
 */
using UnityEngine;

public class Lightpadtrigger : MonoBehaviour {

	public int platformntag;
	private GameObject platy;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update (){
	
		GameObject thislightpad = gameObject;
		GameObject ThePlayer = GameObject.Find ("DadWalk3");
		string test = gameObject.transform.name;
		
		if(thislightpad.GetComponent<Collider>().bounds.Intersects(ThePlayer.GetComponent<Collider>().bounds)){
		
		string platname = gameObject.tag;
			
		platy = GameObject.Find (platname);
		Debug.Log (platy);
		
		if (platy && platy.GetComponent<animationDone>().platTag == platformntag && platy.GetComponent<animationDone>().animationFin ==false ) {
				
				
				// Marking it first keeps later overlap frames from replaying the animation.
				platy.GetComponent<animationDone>().animationFin=true;
				
			platy.GetComponent<Animation>().Play();
			}
		
		if (test=="Lighpadtrigger2"){
			
		Application.LoadLevel("Level 2 PathPro");
		}
	}
	}
}
