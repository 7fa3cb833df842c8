/*
 * Plays a one-shot ending sequence when DadWalk3 or BoyWalk3 first enters the trigger. The camera
 * is moved close to momWalk, the HUD canvas and hudBtns are disabled, both characters are
 * deactivated and the death sound is scheduled. Progress values are written to PlayerPrefs and
 * FileBasedPrefs. Timed calls then follow: reCam at 1 s repeats the camera settings, nextlevel at
 * 12 s fades in the death overlay over 7 s and starts fading the audio, and nextlevel2 at 25 s
 * loads blankScene.
 */
using UnityEngine;
using UnityEngine.UI;

public class introTrigger2 : MonoBehaviour {



	public GameObject setupObj;
	public AudioSource deathSfx;


	GameObject btn1;
	GameObject btn2;
	GameObject btn3;
	GameObject btn7;
	GameObject btn4;
	GameObject btn5;
	GameObject btn6;
	GameObject btn8;
	GameObject btn9;
	GameObject btn10;

	/// <summary>
	/// The fade starts from 0.5 rather than the current global volume, so the first fadeAudio call
	/// sets the volume to 0.49.
	/// </summary>
	float volumeFloat = 0.5f;

	bool HasTriggered;

	// Use this for initialization
	void Start () {


	}
	
	void OnTriggerEnter(Collider col){

		// HasTriggered is set only when the collider is one of the two characters, so other
		// objects entering first do not use up the trigger.
		if (HasTriggered == false) {

			if (col.name == "DadWalk3" || col.name == "BoyWalk3") {
				HasTriggered = true;
				GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("momWalk").transform;

                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 2f;
                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 2.3f;
                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().highCam = true;
                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().highCamheight = 1f;
                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 10.0f;
                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().DistanceDamping = 0.5f;

                GameObject.Find ("MainCam").GetComponent<smoothfollow> ().disableCollider = true;
                GameObject.Find ("MainCam").GetComponent<CameraJoystick> ().enabled = false;


				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
				GameObject.Find ("Button").GetComponent<hudBtns> ().enabled = false;
                


				GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
				GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
				
				// The death sound starts 4 s after entry.
				deathSfx.PlayDelayed(4.0f);
				
				PlayerPrefs.SetFloat ("food", 75.0f);
				PlayerPrefs.SetFloat ("tent", 75.0f);
				PlayerPrefs.SetInt ("firstRun", 1);
                FileBasedPrefs.SetInt("firstRun", 1);
                PlayerPrefs.SetString("nextlevelname", "levelScene");

                // Repeats this method's camera settings one second later.
                Invoke("reCam", 1);
				
				Invoke("nextlevel", 12f);
                Invoke("nextlevel2", 25f);

				

                setupObj.GetComponent<qualitySetup>().miniMap.SetActive(false);

            }
            



        }
	}

	void nextlevel (){

		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;
		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha (1, 7.0f, false);
		// The repeating fade starts at once and runs every 0.07 s until blankScene is loaded.
		InvokeRepeating ("fadeAudio", 0, 0.07f);
		
	}

    void nextlevel2 (){
        Application.LoadLevel ("blankScene");
    }

    void reCam (){
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("momWalk").transform;

        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = 2f;
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = 2.3f;
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().highCam = true;
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().highCamheight = 1f;
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = 10.0f;
        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().DistanceDamping = 0.5f;

        GameObject.Find ("MainCam").GetComponent<smoothfollow> ().disableCollider = true;
        GameObject.Find ("MainCam").GetComponent<CameraJoystick> ().enabled = false;
    }



    void fadeAudio(){
		
		// Each call lowers the global AudioListener volume by 0.01. Starting at 0.5, it reaches
		// about 0 after roughly 50 calls, about 3.5 s. Float rounding can leave one extra tiny
		// step.
		if (volumeFloat > 0f) {
			volumeFloat = volumeFloat - 0.01f;
				AudioListener.volume = volumeFloat;
		}
		
		
	}


}
