/*
 * Raises MainCam 100 units and lowers fog density from 0.3 by 0.002 every 0.01 s until it reaches
 * fogAmount; with the default 0.04, that takes 130 steps.
 */
using UnityEngine;

public class fadeSceneOut : MonoBehaviour {
	public GameObject vigCAm;
	private float vigAmount;
	 public float fogAmount = 0.04f;
	// Use this for initialization
	void Start () {
	vigCAm = GameObject.Find("MainCam");
	vigCAm.transform.Translate(0,  100, 0);
	vigAmount = RenderSettings.fogDensity;
	vigAmount = 0.3F; 
	InvokeRepeating("fadeVign", 0.0F, 0.01F);
	}
	void fadeVign () {
vigAmount=vigAmount-0.002F; 
                        RenderSettings.fogDensity = vigAmount; 
                        if (vigAmount <= fogAmount) 
     						 { 
     						     CancelInvoke("fadeVign"); 
     						 } 
	}
}
