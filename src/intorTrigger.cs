/*
 * One-shot trigger that reveals buttons and the piggy tutorial when DadWalk3 first enters. Start
 * hides the assigned buttons and sets the localized label. On the first entry, the buttons are
 * shown and each tutorial button that exists gets the main hudBtns characterActions. The selection
 * is cleared through noneBtn now and again 4 s later. The piggy hint fades in in a form chosen by
 * the stored gamepad setting, and the other tutorial panels are hidden. hasTriggered keeps later
 * entries from repeating any of this.
 */
using UnityEngine;
using UnityEngine.UI;

public class intorTrigger : MonoBehaviour {


	public GameObject btn1;
	public GameObject btn2;
	public GameObject btn3;
	GameObject btn7;
	public GameObject btn4;
	public GameObject btn5;
	GameObject btn6;
	GameObject btn8;
	public GameObject btn9;
	public GameObject btn10;
	
	bool hasTriggered;

	void Start () {

		
		btn1.SetActive(false);
		btn2.SetActive(false);
		btn3.SetActive(false);
		btn4.SetActive(false);
		btn5.SetActive(false);
		btn9.SetActive(false);

        btn3.GetComponent<Text>().text = LocalizationText.GetText("Button");
    }
	
	void OnTriggerEnter(Collider col){


		// Only the object named DadWalk3 triggers; other colliders are ignored.
		if (col.name == "DadWalk3") {

			if (hasTriggered == false)
			{


				hasTriggered = true;

				btn10.GetComponent<Image>().enabled = true;

				btn1.SetActive(true);
				btn2.SetActive(true);
				btn3.SetActive(true);
				btn4.SetActive(true);
				btn5.SetActive(true);
				btn9.SetActive(true);


				// Each tutorial button is updated only if Find locates it, since inactive or
				// absent objects return null.
				if (GameObject.Find("BowArrow"))
                {
                    GameObject.Find("BowArrow").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
                }
				
				if (GameObject.Find("Button 7"))
                {
                    GameObject.Find("Button 7").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
                }
				
				if (GameObject.Find("dogBtn"))
                {
                    GameObject.Find("dogBtn").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
                }
				
				GameObject.Find("Button").GetComponent<hudBtns>().noneBtn();
				// deMarker calls noneBtn a second time after 4 s.
				Invoke("deMarker", 4);



				int gamepad = PlayerPrefs.GetInt("gamepad", 0);

				// With no gamepad setting (0), the piggy icon and the first text fade in, and the
				// alternate text is hidden. Otherwise the alternate text, filled with key-binding
				// text, fades in and the icon is hidden. CrossFadeAlpha(1, 2, false) reaches full
				// opacity over 2 s.
				if(gamepad == 0){
					
					GameObject.Find("tutPiggy").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyText").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyImage").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyImage2").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
                    GameObject.Find("tutPiggyText (1)").GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);

					
				}else{
					
					GameObject.Find("tutPiggyText").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyText (1)").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyImage").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutPiggyImage2").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
                    GameObject.Find("tutPiggy").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0);


                    // The localized default is shown unless a stored piggy-Bindings string exists,
                    // which replaces it.
                    GameObject.Find("tutPiggyText (1)").GetComponent<Text>().text = LocalizationText.GetText("piggytxtKey");


                    if (PlayerPrefs.HasKey("piggy-Bindings"))
                    {
                        GameObject.Find("tutPiggyText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("piggy-Bindings");
                    }

                }

                // SetAlpha(0) hides these panels instantly, unlike the timed fades above.
                GameObject.Find ("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find ("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutArrowText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutArrowImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find ("tutArrowImage2").GetComponent<CanvasRenderer>().SetAlpha(0);



				GameObject.Find ("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0);


				GameObject.Find ("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

				// The bird hint fades out over 2 s. The first two elements are guarded because
				// Find may not locate them.
				if (GameObject.Find ("tutBird")){ GameObject.Find ("tutBird").GetComponent<Image>().CrossFadeAlpha(0.0f,2.0f,false);}
				if (GameObject.Find ("tutBirdText (1)")){ GameObject.Find ("tutBirdText (1)").GetComponent<Text>().CrossFadeAlpha(0.0f,2.0f,false);}
				GameObject.Find ("tutBirdText").GetComponent<Text>().CrossFadeAlpha(0.0f,2.0f,false);
				GameObject.Find ("tutBirdImage").GetComponent<Image>().CrossFadeAlpha(0.0f,2.0f,false);
				GameObject.Find ("tutBirdImage2").GetComponent<Image>().CrossFadeAlpha(0.0f,2.0f,false);


				GameObject.Find ("tutRun").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutRunText").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutRunImage").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutRunImage2").GetComponent<CanvasRenderer>().SetAlpha(0);


			
			}
		
		
		}

	}

	void deMarker(){
		
		GameObject.Find("Button").GetComponent<hudBtns>().noneBtn();
        
	}
}
