using UnityEngine;

public class Targetheightchange : MonoBehaviour {


	public float distance ;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {


      
        // Distance from the camera's follow target to LightPad, recomputed every frame.
        distance = Vector3.Distance(GameObject.Find("MainCam").GetComponent<smoothfollow>().target.transform.position, GameObject.Find  ("LightPad").transform.position);

        if (distance > 8) {

				// This works out to 240 / distance + 5, so 8 units gives height 35 and 24 units
				// gives 15. At 8 or less the height keeps its last value.
				GameObject.Find("MainCam").GetComponent<smoothfollow>().height=120 / distance / 10 *20+5;

				}
	}
}
