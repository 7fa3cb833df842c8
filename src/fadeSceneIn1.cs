/*
 * Lifts MainCam, then raises the linear fog end distance from 0 by 1 every 0.05 s until it regains
 * the scene's end distance; with startFromHigh set, the camera is raised 100 units a second time.
 */
using UnityEngine;

public class fadeSceneIn1 : MonoBehaviour {
	public GameObject vigCAm;
	private float vigAmount;
	 public float fogAmount = 0.04f;
	 public bool startFromHigh = true;
	// Use this for initialization
	void Start () {
	vigCAm = GameObject.Find("MainCam");
	vigCAm.transform.Translate(0,  100, 0);
	fogAmount = RenderSettings.fogEndDistance;
	vigAmount = 0.0F; 
	InvokeRepeating("fadeVign", 0.0F, 0.05F);
	if(startFromHigh){
	vigCAm.transform.Translate(0,  100, 0);
	}
	}
	void fadeVign () {
vigAmount=vigAmount+1F; 
                        RenderSettings.fogEndDistance = vigAmount; 
                        // Example: an end distance of 200 is restored after 200 steps, about 10 s.
                        if (vigAmount >= fogAmount) 
     						 { 
     						     CancelInvoke("fadeVign"); 
     						 } 
	}
}
