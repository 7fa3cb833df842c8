/*
 * Handles the exit trigger of a level: when an unlocked trigger is entered by either walking
 * character, it checks whether the boy is being carried and whether the tent and food bars are
 * above 15. On success it saves the gauges and the next level name to PlayerPrefs, starts the fog
 * fade (fadeVign) and blur ramp (fadeBlur), and walks the character into the trigger; fadeVign
 * loads the next scene once the fog reaches zero. On failure it shows a popup or a food or tent
 * message, which noPiggyTimer fades out and hideCanvas then clears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
 

public class gotoLevel : MonoBehaviour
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
    	    // Caches the camera and the setup object; both are used later by the trigger and the
    	    // fades.
    	    vigCAm = GameObject.Find ("MainCam");
	// Starts vigAmount from fog density, but OnTriggerEnter replaces it with the fog end distance
	// before fadeVign uses it.
	vigAmount = RenderSettings.fogDensity; 
	SetupObj = GameObject.Find ("SetupObj");

	
    }


    void  OnTriggerEnter ( Collider col   )  
    {
		if (unlockedLevel) {
			 
			if (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3") {
				// The carrying flag is read from the hudBtns component each time the trigger
				// fires.
				bool carryingBoy = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy; 
				if (carryingBoy) {
					
					// fadeVign counts this value down and writes it back as the fog end distance.
					vigAmount = RenderSettings.fogEndDistance;
					
					
					
					// Both bar widths are saved before the check, so they are stored whether the
					// level succeeds or fails.
					float tentAmount = GameObject.Find ("tentBar").GetComponent<gauges> ().barWidth; 
					PlayerPrefs.SetFloat ("tent", tentAmount);  
					
					float foodAmount = GameObject.Find ("foodBar").GetComponent<gauges> ().barWidth; 
					PlayerPrefs.SetFloat ("food", foodAmount);  
					
					// Both checks are strict: a bar at exactly 15 fails. For example, tent 20 and
					// food 10 takes the food branch, while tent 15 takes the tent branch whatever
					// the food value.
					if (tentAmount > 15) {
						if (foodAmount > 15) {
							GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 0f;
							GameObject.Find ("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity (); 
							GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().intensity = 0f;
							GameObject.Find ("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl> ().UpdateIntensity (); 
							 // The canvas is activated before the Find call below, because
							 // GameObject.Find only returns active objects.
							 SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
							SetupObj.GetComponent<qualitySetup> ().uiCam.SetActive (false);
							GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
							
							
							// The alpha is set to zero first so that the cross fade runs from
							// transparent to opaque over 2.8 seconds.
							GameObject.Find ("deathOverlay").GetComponent<CanvasRenderer> ().SetAlpha (0.0f); 
							GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1.0f, 2.8f, false);
							
							PlayerPrefs.SetString ("nextlevelname", nextlevelname);

							// Every 0.03 seconds fadeVign takes 0.3 off the fog distance; starting
							// from 30, for example, it takes 100 calls, about 3 seconds, to reach
							// zero and load the next scene.
							InvokeRepeating ("fadeVign", 0.0f, 0.03f);
							
							GameObject.Find ("selObj").GetComponent<AudioSource> ().PlayDelayed (0f); 
							
							// The depth of field and blur ramp run only if the camera has an FxPro
							// component.
							if(GameObject.Find ("MainCam").GetComponent<FxPro> ()) {
								GameObject.Find ("MainCam").GetComponent<FxPro> ().enabled = true;
								GameObject.Find ("MainCam").GetComponent<FxPro> ().DOFParams.AutoFocus = true;
								GameObject.Find ("MainCam").GetComponent<FxPro> ().DOFParams.FocalLengthMultiplier = 1f;
								
								InvokeRepeating ("fadeBlur", 0.0f, 0.007f);
								vigCAm.GetComponent <BlurOptimized>().enabled = true;
								// The blur starts at zero and fadeBlur raises it step by step.
								vigCAm.GetComponent <BlurOptimized> ().blurSize = 0f;
								vigCAm.GetComponent <BlurOptimized> ().downsample = 0;
							}
							// The controller is turned off so that iTween alone moves the
							// character to the trigger's position over 4 seconds.
							GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().enabled = false;
							GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
							
							iTween.MoveTo (GameObject.Find ("DadWalk3"), gameObject.transform.position, 4f); 
						} else {
							SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
							SetupObj.GetComponent<qualitySetup> ().deathCanvas.GetComponent<Canvas> ().enabled = true;
							// Each death element is enabled or disabled and given zero alpha, so
							// only the food message fades in.
							GameObject.Find ("deathOverlay").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);
							
							GameObject.Find ("foodDeath").GetComponent<Image> ().enabled = true; 
							GameObject.Find ("foodDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
							
							GameObject.Find ("foodDeathText").GetComponent<Text> ().enabled = true; 
							GameObject.Find ("foodDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
							
							GameObject.Find ("tentDeath").GetComponent<Image> ().enabled = false; 
							GameObject.Find ("tentDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
							GameObject.Find ("tentDeathText").GetComponent<Text> ().enabled = false; 
							GameObject.Find ("tentDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
							
							
							GameObject.Find ("foodDeath").GetComponent<Image> ().CrossFadeAlpha (1.0f, 3, false);
							GameObject.Find ("foodDeathText").GetComponent<Text> ().CrossFadeAlpha (1.0f, 3, false);
							// Any pending timer is cancelled before a new one is set, so firing
							// the trigger again restarts the 3-second countdown instead of adding
							// a second one.
							CancelInvoke ("noPiggyTimer"); 
							Invoke ("noPiggyTimer", 3); 		

							// LevelTitle is checked before its title bars are hidden.
							if(GameObject.Find ("LevelTitle")) {
								GameObject.Find ("LevelTitle").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);
								GameObject.Find ("titleBar1").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
								GameObject.Find ("titleBar2").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
							}
								
						}
					} else {
						// Tent failure mirrors the food branch, with the tent elements enabled and
						// the food elements disabled.
						SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
						SetupObj.GetComponent<qualitySetup> ().deathCanvas.GetComponent<Canvas> ().enabled = true;

						GameObject.Find ("deathOverlay").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);

						GameObject.Find ("tentDeath").GetComponent<Image> ().enabled = true; 
						GameObject.Find ("tentDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
						GameObject.Find ("tentDeathText").GetComponent<Text> ().enabled = true; 
						GameObject.Find ("tentDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		

						GameObject.Find ("foodDeath").GetComponent<Image> ().enabled = false; 
						GameObject.Find ("foodDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
						GameObject.Find ("foodDeathText").GetComponent<Text> ().enabled = false; 
						GameObject.Find ("foodDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	

						GameObject.Find ("tentDeath").GetComponent<Image> ().CrossFadeAlpha (1.0f, 3, false);
						GameObject.Find ("tentDeathText").GetComponent<Text> ().CrossFadeAlpha (1.0f, 3, false);
						CancelInvoke ("noPiggyTimer"); 
						Invoke ("noPiggyTimer", 3); 

						if(GameObject.Find ("LevelTitle")) {
							GameObject.Find ("LevelTitle").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);
							GameObject.Find ("titleBar1").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
							GameObject.Find ("titleBar2").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
						}

							
							

					}


				} else {
					// Without the boy, the popup is scaled up and faded in over 0.5 seconds, and
					// noPiggyTimer fades it out 2 seconds later.
					GameObject.Find ("poupPiggy").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f); 
					GameObject.Find ("poupPiggy").GetComponent<Image> ().CrossFadeAlpha (1.0f, 0.5f, false);
					Invoke ("noPiggyTimer", 2); 
				}
			}
		}
    }
    void  OnTriggerExit ( Collider col   )  
    {
     
    }


	private void fadeVign ()  {
		vigAmount = vigAmount - 0.3f; 
		RenderSettings.fogEndDistance = vigAmount;

		// Once the fog distance reaches zero, this stops repeating and flags the level music in
		// PlayerPrefs.
		if (vigAmount <= 0) {
			CancelInvoke ("fadeVign");
			
			PlayerPrefs.SetInt ("levelMusic", 1);
			
			// With the default value of 1, the game loads blankScene; it goes straight to
			// nextlevelname only when fastload was saved as 0.
			if(PlayerPrefs.GetInt("fastload", 1) == 0) {
				Debug.Log ("seeds");
				SceneManager.LoadScene(nextlevelname);
			} else {
				Debug.Log ("seeds");
				SceneManager.LoadScene("blankScene");
			}

		}
	}

	private void fadeBlur ()  {
		// At 0.002 per call, about 500 calls pass before the value goes above 1. By then the focal
		// multiplier has reached 1, the DOF blur size 2 and the camera blur size 10.
		blurAmount = blurAmount + 0.002f;
		if (blurAmount <= 1) {
			
			
			
			
			GameObject.Find ("MainCam").GetComponent<FxPro> ().DOFParams.FocalLengthMultiplier = blurAmount;
			
			
			GameObject.Find ("MainCam").GetComponent<FxPro> ().DOFParams.DOFBlurSize = blurAmount * 2;
			
			
			vigCAm.GetComponent <BlurOptimized> ().blurSize = blurAmount * 10;
		} else {
			CancelInvoke ("fadeBlur");
		}
	}
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Fades out the popup and all four death elements, then sets hideCanvas to run 3.5 seconds
	/// later, after the 3-second fades have finished.
	/// </summary>
	void noPiggyTimer () {
		GameObject.Find ("poupPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1.0f, false);
		
		GameObject.Find ("foodDeath").GetComponent<Image> ().CrossFadeAlpha (0.0f, 3, false);
		GameObject.Find ("foodDeathText").GetComponent<Text> ().CrossFadeAlpha (0.0f, 3, false);
		GameObject.Find ("tentDeath").GetComponent<Image> ().CrossFadeAlpha (0.0f, 3, false);
		GameObject.Find ("tentDeathText").GetComponent<Text> ().CrossFadeAlpha (0.0f, 3, false);
		
		CancelInvoke ("hideCanvas"); 			
		Invoke ("hideCanvas", 3.5f); 
	}
	
	void hidepopup () {
		// Activates the death canvas before Find looks it up, then fades the overlay in over 3
		// seconds.
		SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (true);
		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1.0f, 3, false);
	}
	
	/// <summary>
	/// Disables each death element and zeroes its alpha, so the next failure starts from a hidden
	/// state, then deactivates the death canvas.
	/// </summary>
	void hideCanvas () {
		GameObject.Find ("foodDeathText").GetComponent<Text> ().enabled = false; 
		GameObject.Find ("foodDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
		GameObject.Find ("tentDeathText").GetComponent<Text> ().enabled = false; 
		GameObject.Find ("tentDeathText").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
		
		
		GameObject.Find ("tentDeath").GetComponent<Image> ().enabled = false; 
		GameObject.Find ("tentDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
		GameObject.Find ("foodDeath").GetComponent<Image> ().enabled = false; 
		GameObject.Find ("foodDeath").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);		
		
		// The overlay is only touched if Find returns it.
		if(GameObject.Find ("deathOverlay")) {
			GameObject.Find ("deathOverlay").GetComponent<CanvasRenderer> ().SetAlpha (0.0f);	
		} 	
		SetupObj.GetComponent<qualitySetup> ().deathCanvas.GetComponent<Canvas> ().enabled = false;
		SetupObj.GetComponent<qualitySetup> ().deathCanvas.SetActive (false);
		
	}
}
