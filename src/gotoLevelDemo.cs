/*
 * When either walking character enters the trigger, shows the demo text at full alpha, then fades
 * it out over 8 seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
 

public class gotoLevelDemo : MonoBehaviour
{
	public string nextlevelname;
	public GameObject vigCAm;
	private float vigAmount;
	public bool unlockedLevel;
	private GameObject SetupObj;
	private float blurAmount;
	public float fogAmount = 0.5f;
	
	
	void Start()  
	{
	 
		
		
	}
	
	
	void  OnTriggerEnter ( Collider col   )  
	{
		
		if (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3") {
			GameObject.Find ("demoText").GetComponent<Text> ().enabled = true; 
			// Alpha is set to 1 first so that the fade always starts from fully visible, even if
			// it is triggered again.
			GameObject.Find ("demoText").GetComponent<CanvasRenderer> ().SetAlpha (1.0f);	
			GameObject.Find ("demoText").GetComponent<Text> ().CrossFadeAlpha (0f, 8f, false);	



		}
		
	}


}
