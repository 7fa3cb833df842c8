using UnityEngine;

public class animationDone : MonoBehaviour {

	public int platTag;
	public bool animationFin;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only receives a value; it changes no state.
	/// </summary>
	void animationdone (int test){
		
		if (test == 1) {
			//animation finished
			
		}
		
	}
}
