/*
 * One-shot trigger that reveals the bow and gauge HUD and the arrow tutorial when DadWalk3 first
 * enters. Start caches BowArrow, foodGauge, tentGauge, tutArrow and dog_01 by name and hides all
 * of them except tutArrow. On the first entry, those hidden objects are shown along with fawn1,
 * fawn2 and fire1, and the tutorial buttons get the main hudBtns characterActions. The arrow hint
 * fades in according to the gamepad setting, and the switch, piggy and dog panels are hidden.
 * hasTriggered keeps it from happening twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class introTrigger1 : MonoBehaviour {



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
	public GameObject fawn1;
	public GameObject fawn2;

	public GameObject fire1;

	bool hasTriggered;
	// Use this for initialization
	void Start () {
		
		
		// The references must be cached here because GameObject.Find cannot locate these objects
		// after they are deactivated below.
		btn1 = GameObject.Find ("BowArrow");
		btn2 = GameObject.Find ("foodGauge");
		btn3 = GameObject.Find ("tentGauge");
		btn4 = GameObject.Find ("tutArrow");
		btn5 = GameObject.Find ("dog_01");
		
		btn1.SetActive(false);
		btn2.SetActive(false);
		btn3.SetActive(false);
		btn5.SetActive(false);
		
	}
	
	void OnTriggerEnter(Collider col){
		
		
		if (col.name == "DadWalk3") {
			
			if (hasTriggered == false)
			{
				
				
				hasTriggered = true;
				
				btn1.SetActive(true);
				btn2.SetActive(true);
				btn3.SetActive(true);
				btn5.SetActive(true);
				fawn1.SetActive(true);
				fawn2.SetActive(true);
				fire1.SetActive(true);
				
				// This Find succeeds because BowArrow was just reactivated above.
				if (GameObject.Find("BowArrow")){
				GameObject.Find("BowArrow").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
				}
				
				if (GameObject.Find("Button 7")){
					GameObject.Find("Button 7").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
				}
				
				if (GameObject.Find("dogBtn")){
					GameObject.Find("dogBtn").GetComponent<tutBtns>().characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
				}
				

				
				
				
				int gamepad = PlayerPrefs.GetInt("gamepad", 0);
				
				// With the setting at 0, the arrow icon and main text fade in over 2 s and the
				// alternate text is hidden. Otherwise the alternate text shows the binding text
				// and the icon is hidden.
				if(gamepad == 0){
					
					GameObject.Find("tutArrow").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowText").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowImage").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowImage2").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);

                    GameObject.Find("tutArrowText (1)").GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);

					
				}else{
					
					GameObject.Find("tutArrowText").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowText (1)").GetComponent<Text>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowImage").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);
					GameObject.Find("tutArrowImage2").GetComponent<Image>().CrossFadeAlpha(1.0f,2.0f,false);

                    GameObject.Find("tutArrow").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0);
                    GameObject.Find("tutArrowText (1)").GetComponent<Text>().text = LocalizationText.GetText("equipBowtxtKey");
                    // A stored equipBow-Bindings string replaces the localized default.
                    if (PlayerPrefs.HasKey("equipBow-Bindings"))
                    {
                        GameObject.Find("tutArrowText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("equipBow-Bindings");
                    }
                }

                // These other tutorial panels are hidden instantly so only the arrow hint remains.
                GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0);


                GameObject.Find ("tutPiggy").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutPiggyText").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutPiggyImage").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutPiggyImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

				
				
				GameObject.Find ("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0);
				GameObject.Find ("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0);
				
				
				
				
				
			}
			
			
		}
		
	}
	
}
