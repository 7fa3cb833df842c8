/*
 * Shows the bird tutorial prompt the first time "DadWalk3" enters this trigger and fades it out
 * once the player holds the action button through a short timed chain. Start hides and deactivates
 * the prompt elements. OnTriggerEnter activates them, takes the input actions from btnObj's
 * hudBtns, fades in a keyboard or gamepad version and hides the switch, arrow and dog prompts. It
 * also fades out the run prompt. Update then starts the chain Bird1, Bird2, Bird3 on a press: each
 * of the first two steps continues only while the button is held, and Bird3 fades the prompt out
 * and sets doneRun.
 */
using UnityEngine;
using System.Collections;  //For Coroutines
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class introTriggerBirds : MonoBehaviour
{
    public GameObject tutBird;
    public GameObject tutBirdText;
    public GameObject tutBirdImage;
    public GameObject tutBirdText1;
    public GameObject tutBirdImage2;
    public GameObject btnObj;

    bool hasTriggered = false; //triggers tutorial only once.

    /// <summary>
    /// True when the saved "gamepad" value is 0 or missing. OnTriggerEnter reads the preference
    /// directly instead of this field.
    /// </summary>
    public bool gamePad;

    /// <summary>
    /// Set by Bird3 at the end of a completed chain. Once set, Update starts no new chains.
    /// </summary>
    public bool doneRun;

    /// <summary>
    /// Null until the first trigger entry copies it from btnObj's hudBtns.
    /// </summary>
    public MyCharacterActions characterActions;

    // Use this for initialization
    void Start()
    {

        if (PlayerPrefs.GetInt("gamepad", 0) == 0)
        {
            gamePad = true;
        }
        else
        {
            gamePad = false;
        }

        // Zeroing alpha first makes the later CrossFadeAlpha calls fade up from fully transparent.
        // tutBirdText stays active.
        tutBird.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutBirdImage2.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutBirdImage.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutBirdText.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutBirdText1.GetComponent<CanvasRenderer>().SetAlpha(0);

        tutBird.SetActive(false);
        tutBirdImage2.SetActive(false);
        tutBirdImage.SetActive(false);
        tutBirdText1.SetActive(false);
    }

    private void Update()
    {
        // hasTriggered is tested first, so the null characterActions is never read before the
        // first entry. Each frame the button is down queues another Bird1, so several chains can
        // run at once, and any one reaching Bird3 ends the prompt.
        if (hasTriggered && characterActions.ActionBtn.IsPressed && !doneRun)
        {
            Invoke("Bird1", .3f);

        }
    }

    //if player enters collider
    void OnTriggerEnter(Collider col)
    {
        if (col.name == "DadWalk3")
        {

            if (!hasTriggered)
            {
                // btnObj must have a hudBtns component. Its actions are what Update and the Bird
                // steps poll.
                characterActions = btnObj.GetComponent<hudBtns>().characterActions;
                hasTriggered = true;
                // The objects are activated before the GameObject.Find lookups below because Find
                // skips inactive objects.
                tutBird.SetActive(true);
                tutBirdText.SetActive(true);
                tutBirdImage.SetActive(true);
                tutBirdImage2.SetActive(true);

                tutBirdText.GetComponent<Text>().text = LocalizationText.GetText("tutBird");
                // A value of 0 or no key selects this version, fading in over 2 seconds and
                // keeping the extra text line transparent.
                if (PlayerPrefs.GetInt("gamepad", 0) == 0)
                {
                    GameObject.Find("tutBird").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    tutBirdText1.GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);
                }
                else
                {
                    tutBirdText1.SetActive(true);
                    GameObject.Find("tutBirdText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdText (1)").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutBirdImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    GameObject.Find("tutBird").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0);

                    // The localized label is set first; a saved "action-Bindings" string then
                    // replaces it.
                    tutBirdText1.GetComponent<Text>().text = LocalizationText.GetText("actiontxtKey");

                    if (PlayerPrefs.HasKey("action-Bindings"))
                    {
                        GameObject.Find("tutBirdText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("action-Bindings");
                    }
                }
                                
                //Hides the non-dad tutorial messages
                GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutArrowImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0);

                GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0);
                // The run prompt fades out over 2 seconds instead of vanishing at once. Only
                // tutRun and its second text line are checked for presence; the rest must exist.
                if (GameObject.Find("tutRun"))
                {
                    GameObject.Find("tutRun").GetComponent<Image>().CrossFadeAlpha(0, 2, false);
                }
                if (GameObject.Find("tutRunText (1)"))
                {
                    GameObject.Find("tutRunText (1)").GetComponent<Text>().CrossFadeAlpha(0, 2, false);
                }
                GameObject.Find("tutRunText").GetComponent<Text>().CrossFadeAlpha(0, 2, false);
                GameObject.Find("tutRunImage").GetComponent<Image>().CrossFadeAlpha(0, 2, false);
                GameObject.Find("tutRunImage2").GetComponent<Image>().CrossFadeAlpha(0, 2, false);
            }
        }

    }
    /// <summary>
    /// Worked timing: a press at t = 0 queues Bird1 at 0.3 s. If the button is still down then,
    /// Bird2 runs at 0.8 s, and if it is still down, Bird3 fades the prompt at 1.3 s. A release
    /// before either check ends that chain, though the step still logs its name.
    /// </summary>
    void Bird1()
    {
        if (characterActions.ActionBtn.IsPressed)
        {
            Invoke("Bird2", .5f);
        }
        Debug.Log("birds1");
    }
    /// <summary>
    /// Second hold check, with a further 0.5 second delay before the fade-out.
    /// </summary>
    void Bird2()
    {
        if (characterActions.ActionBtn.IsPressed)
        {
            Invoke("Bird3", .5f);
        }
        Debug.Log("birds2");
    }

     /// <summary>
     /// Fades every bird element to zero over 1 second. The first two lookups are checked and the
     /// other three must exist. Chains queued before doneRun is set still reach this method and
     /// repeat the fade.
     /// </summary>
     void Bird3()
    {
        //fades out the text
        if (GameObject.Find("tutBird"))
        {
            GameObject.Find("tutBird").GetComponent<Image>().CrossFadeAlpha(0, 1, false);
        }
        if (GameObject.Find("tutBirdText (1)"))
        {
            GameObject.Find("tutBirdText (1)").GetComponent<Text>().CrossFadeAlpha(0, 1, false);
        }
        GameObject.Find("tutBirdText").GetComponent<Text>().CrossFadeAlpha(0, 1, false);
        GameObject.Find("tutBirdImage").GetComponent<Image>().CrossFadeAlpha(0, 1, false);
        GameObject.Find("tutBirdImage2").GetComponent<Image>().CrossFadeAlpha(0, 1, false);

        doneRun = true;
    }
}
