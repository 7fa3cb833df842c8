/*
 * Reacts only to DadWalk3 entering, and only while dadAllowed is set. It then shows enableCanvas
 * if assigned, starts an iTween move of movingObject by movingx, movingy and movingz over time
 * seconds, and sets one flag on the Map1 waypointsScore.
 */
using UnityEngine;

public class StepTrigger : MonoBehaviour {
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	public GameObject movingObject;
	public Canvas enableCanvas;
	public float movingx;
	public float movingy;
	public float movingz;
	public int time = 15;
	public bool score1;
	public bool score2;
	public bool score3;
	public bool score4;
	public bool score5;
	public bool score6;
	public bool score7;
	public bool score8;
	public bool score9;
	public bool score10;
	public bool dadAllowed = true;
	public bool boyAllowed = true;

	void Start () {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
	}

	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.name == boundy.name){
			if(dadAllowed){
			if(enableCanvas != null){
				enableCanvas.GetComponent<Canvas>().enabled = true;
			}
			iTween.MoveBy(movingObject, iTween.Hash("x",movingx,"y",movingy, "z", movingz,"easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", time ,"islocal", true));	
			// The first true flag from score1 to score10 wins; e.g. with score3 and score7 both
			// set, only score3 is marked, and with none set badscore is marked instead.
			if(score1){
			GameObject.Find("Map1").GetComponent<waypointsScore>().score1 = true;
		}else if(score2){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score2 = true;
		}else if(score3){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score3 = true;
		}else if(score4){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score4 = true;
		}else if(score5){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score5 = true;
		}else if(score6){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score6 = true;
		}else if(score7){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score7 = true;
		}else if(score8){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score8 = true;
		}else if(score9){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score9 = true;
		}else if(score10){
				GameObject.Find("Map1").GetComponent<waypointsScore>().score10 = true;
		}else{
				GameObject.Find("Map1").GetComponent<waypointsScore>().badscore = true;
		}
			}
		}

	
}
	/// <summary>
	/// Empty handler for an AstarScan message, the name the button tweens in these scripts use as
	/// their completion callback.
	/// </summary>
	void AstarScan(){


	}
}
