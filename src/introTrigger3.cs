/*
 * Shows the switch-character tutorial prompt the first time the object named "DadWalk3" enters
 * this trigger, but only once readyTrigger is true. On that entry it copies the characterActions
 * of the "Button" object's hudBtns onto the tutBtns of whichever of three tutorial buttons are
 * present. It then fades in one of two versions of the switch prompt, chosen by the saved
 * "gamepad" preference, and hides the piggy, dog and arrow prompts at once.
 */
using UnityEngine;
using System.Collections.Generic;  //For Dictionary and List

using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class introTrigger3 : MonoBehaviour
{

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

    /// <summary>
    /// Must be true for an entry to count. An entry while it is false leaves hasTriggered unset, so
    /// a later entry after it turns true can still show the prompt.
    /// </summary>
    public bool readyTrigger;
	bool hasTriggered = false; //triggers tutorial only once.
	// Use this for initialization
	void Start ()
	{

}

	void OnTriggerEnter(Collider col){
        // Matches by object name only, so every collider with another name is ignored.
        if (col.name == "DadWalk3")
        {

            if (!hasTriggered && readyTrigger)
            {
                hasTriggered = true;
                //Changes the tutorial buttons to dad buttons
                if (GameObject.Find("BowArrow"))
                {
                    // GameObject.Find returns null for missing or inactive objects, so these three
                    // buttons are optional; "Button" is looked up without a check and must exist
                    // with a hudBtns component.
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

                // A missing "gamepad" key reads as 0, so this branch is the default.
                // CrossFadeAlpha(1, 2, false) brings each element to full opacity over 2 seconds,
                // following Time.timeScale.
                if (PlayerPrefs.GetInt("gamepad", 0) == 0)
                {
                    GameObject.Find("tutSwitch").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    // SetAlpha(0) hides this text instantly while leaving the object active.
                    GameObject.Find("tutSwitchText (1)").GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);
                }
                else
                {
                    GameObject.Find("tutSwitchText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchText (1)").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutSwitchImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    GameObject.Find("tutSwitch").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0);

                    // The localized label is written first and then replaced by the saved binding
                    // string when one exists, so a stored binding wins.
                    GameObject.Find("tutSwitchText (1)").GetComponent<Text>().text = LocalizationText.GetText("switchPlayertxtKey");

                    if (PlayerPrefs.HasKey("switchPlayer-Bindings"))
                    {
                        GameObject.Find("tutSwitchText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("switchPlayer-Bindings");
                    }
                }
                // These lookups are unchecked, so every piggy, dog and arrow prompt object must
                // exist and be active here.
                GameObject.Find("tutPiggy").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutPiggyText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutPiggyImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutPiggyImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowImage2").GetComponent<CanvasRenderer>().SetAlpha(0);



            }
        }

    }

    
}
