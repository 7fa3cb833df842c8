/*
 * Shows a one-time run tutorial. Start hides the prompt. The first entry of an object named
 * "DadWalk3" fades the prompt in and hides the other tutorial groups, and holding RunWalk fades it
 * out a second later. The input actions come from the hudBtns component on btnObj at trigger time
 * rather than being built here. hasTriggered and doneRun gate the steps and are never cleared, so
 * the tutorial runs once per component lifetime.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;

public class introTriggerRun : MonoBehaviour {

    public GameObject tutRun;
    public GameObject tutRunText;
    public GameObject tutRunImage;
    public GameObject tutRunText1;
    public GameObject tutRunImage2;
    public GameObject  btnObj;

    bool hasTriggered;
    /// <summary>
    /// True when the "gamepad" pref is 0 or missing. The methods below read the pref again instead
    /// of using this field.
    /// </summary>
    public bool gamePad;

    public bool doneRun;

    /// <summary>
    /// Stays null until OnTriggerEnter copies it from hudBtns. Update reads it only after
    /// hasTriggered is set, because the &amp;&amp; stops at the false flag first.
    /// </summary>
    public MyCharacterActions characterActions;

    // Use this for initialization
    void Start () {

        if (PlayerPrefs.GetInt("gamepad", 0) == 0)
        {
            gamePad = true;
        }
        else
        {
            gamePad = false;
        }

        // The alpha is zeroed so that later CrossFadeAlpha calls start from transparent.
        // tutRunText stays active, while the other four objects are deactivated.
        tutRun.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunImage2.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunImage.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunText.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunText1.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRun.SetActive(false);
        tutRunImage2.SetActive(false);
        tutRunImage.SetActive(false);
        tutRunText1.SetActive(false);



    }

    // Update is called once per frame
    void Update () {

        // While RunWalk is held and doneRun is false, a new one-second Invoke is queued on every
        // frame. The first runTouchedWait sets doneRun, which stops further queuing.
        if (hasTriggered == true && characterActions.RunWalk.IsPressed && doneRun == false)
        {
            Invoke("runTouchedWait", 1f);
        }

    }

    void OnTriggerEnter(Collider col)
    {


        // Matches by object name, not by reference as the rewind trigger does.
        if (col.name == "DadWalk3" && hasTriggered == false)
        {
            // Uses the same action set that hudBtns on btnObj holds.
            characterActions = btnObj.GetComponent<hudBtns>().characterActions;
            hasTriggered = true;




            // The objects are activated before the Find calls because Find returns only active
            // objects.
            tutRun.SetActive(true);
            tutRunText.SetActive(true);
            tutRunImage.SetActive(true);
            tutRunImage2.SetActive(true);
            tutRunText.GetComponent<Text>().text = LocalizationText.GetText("tutRun");
            // Pref 0 or missing: the panel image and text fade in, and the second line stays
            // transparent. Other values: the second line shows a localized label and any stored
            // run binding, and the panel image stays hidden.
            if (PlayerPrefs.GetInt("gamepad",0) == 0)
            {
                GameObject.Find("tutRun").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                tutRunText1.GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            }
            else
            {
                tutRunText1.SetActive(true);
                GameObject.Find("tutRunText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunText (1)").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRunImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRun").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
                tutRunText1.GetComponent<Text>().text = LocalizationText.GetText("runtxtKey");
                if (PlayerPrefs.HasKey("Run-Bindings"))
                {
                    GameObject.Find("tutRunText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("Run-Bindings");
                }
            }

            // Zeroes the other tutorial groups, including the rewind and end-rewind prompts, so
            // only the run prompt shows. Every name must exist and be active, or Find returns null
            // and the call throws.
            GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewind").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewindText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewindImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewindImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewindText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutRewind").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutRewindText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutRewindImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutRewindImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutEndRewindText (1)").GetComponent<CanvasRenderer>().SetAlpha(0.0f);



        }
    }
    
    /// <summary>
    /// Runs one second after RunWalk is held. It fades the prompt out over 1 s, skips the two
    /// guarded objects if Find can't see them, and sets doneRun so Update stops queuing calls.
    /// </summary>
    void runTouchedWait()
    {
        if (GameObject.Find("tutRun"))
        {
            GameObject.Find("tutRun").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutRunText (1)"))
        {
            GameObject.Find("tutRunText (1)").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        GameObject.Find("tutRunText").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        GameObject.Find("tutRunImage").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        GameObject.Find("tutRunImage2").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        doneRun = true;
    }
}
