/*
 * Opens a scene by thinning fog step by step to a target, optionally lifting the camera and
 * running a zoom out and back before enabling the HUD canvas and the title script. For exponential
 * fog, fadeVign lowers the density; for linear fog, it pushes the end distance out. Start picks
 * the mode from RenderSettings.fogMode, and fadeVign cancels itself once it reaches fogAmount.
 */
using UnityEngine;

public class fadeSceneIn : MonoBehaviour {
	public GameObject vigCAm;
	private float vigAmount;
	public bool startzoom;
	public bool fadeInTitle;
	 public float fogAmount = 0.04f;
	 public bool startFromHigh = true;
	 public float zoomwait = 1f;
	  public float cameraHeight = 100f;
	  /// <summary>
	  /// Start overwrites this: 1 for non-linear fog, 2 for linear.
	  /// </summary>
	  public int fogType = 1;
	   	float distCam = 20f;
	// Use this for initialization
	void Start () {
	if(startFromHigh){
	vigCAm.transform.Translate(0,  cameraHeight, 0);
	}
	if(startzoom){
	Invoke("zoomStart", zoomwait);
	}
	if(fadeInTitle){
	if(GameObject.Find("LevelTitle")){
	 GameObject.Find("LevelTitle").GetComponent<CanvasRenderer>().SetAlpha(0);
	GameObject.Find("LevelTitle").GetComponent<TMPro.TextMeshProUGUI>().CrossFadeAlpha(1,5f, false) ;
		}
	}
	vigCAm = GameObject.Find("MainCam");
	vigAmount = RenderSettings.fogDensity;
	vigAmount = 0.3F; 
	// Invoke never runs inline, so the first step already sees the mode and values chosen below.
	InvokeRepeating("fadeVign", 0.0F, 0.005F);
	if(RenderSettings.fogMode==FogMode.Linear){
		fogType = 2;
		vigAmount = 10.0F; 
		// In linear mode, fogAmount becomes the scene's end distance, replacing the inspector
		// value, and the fade starts at 10 or at the fog start distance if that is larger.
		fogAmount = RenderSettings.fogEndDistance;
		
			if(vigAmount <RenderSettings.fogStartDistance){
			vigAmount = RenderSettings.fogStartDistance;
			}
	}else{
	fogType = 1;
	}
	}
	void fadeVign () {
	if(fogType==1){
// Example: going from 0.3 down to the default 0.04 takes 260 steps of 0.001.
vigAmount=vigAmount-0.001F; 
                        RenderSettings.fogDensity = vigAmount; 
                        if (vigAmount <= fogAmount) 
     						 { 
     						     CancelInvoke("fadeVign"); 
     						 } 
	}else{
	// Example: with an end distance of 300 and a start of 10, this takes 2900 steps of 0.1.
	vigAmount=vigAmount+0.1F; 
                        RenderSettings.fogEndDistance = vigAmount; 
                        if (vigAmount >= fogAmount) 
     						 { 
     						     CancelInvoke("fadeVign"); 
     						 } 

	
	}
	
	}
	void zoomStart(){
	vigCAm.GetComponent<smoothfollow>().DistanceDamping = 100f;
	// distCam keeps the pre-zoom distance so that zoomStart2 can restore it 0.2 s after the camera
	// is pushed 40 units farther out.
	distCam = vigCAm.GetComponent<smoothfollow>().distance;
	vigCAm.GetComponent<smoothfollow>().distance = distCam + 40f;
		Invoke("zoomStart2", 0.2f);
		}
			void zoomStart2(){
			vigCAm.GetComponent<smoothfollow>().DistanceDamping = 0.2f;
			vigCAm.GetComponent<smoothfollow>().distance = distCam;
			Invoke("zoomStart3", 10f);
			}
				void zoomStart3(){
				vigCAm.GetComponent<smoothfollow>().DistanceDamping = 1f;
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
				if(GameObject.Find("LevelTitle")){
				 GameObject.Find("LevelTitle").GetComponent<titleScript>().enabled = true;
				 }
				}
}
