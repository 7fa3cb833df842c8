/*
 * Shows the action-button tutorial prompt the first time "DadWalk3" enters this trigger and fades
 * it out after the player presses the action button. Start hides and deactivates the prompt
 * elements. OnTriggerEnter activates them, takes the input actions from btnObj's hudBtns, fades in
 * a keyboard or gamepad version of the prompt and hides the other tutorial prompts. Update then
 * watches ActionBtn and schedules runTouchedWait one second after a press, which fades the prompt
 * out and sets doneRun.
 */
using UnityEngine;
using System.Collections;  //For Coroutines
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class introTriggerAction : MonoBehaviour
{
    public GameObject tutAction;
    public GameObject tutActionText;
    public GameObject tutActionImage;
    public GameObject tutActionText1;
    public GameObject tutActionImage2;
    public GameObject btnObj;

    bool hasTriggered = false; //triggers tutorial only once.

    /// <summary>
    /// True when the saved "gamepad" value is 0 or missing, false otherwise. OnTriggerEnter reads
    /// the preference again rather than this field.
    /// </summary>
    public bool gamePad;

    public bool doneRun;

    /// <summary>
    /// Null until the first trigger entry fills it from btnObj.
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

        // Alpha is zeroed here so the later CrossFadeAlpha calls start from fully transparent.
        // tutActionText is hidden by alpha but stays active.
        tutAction.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutActionImage2.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutActionImage.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutActionText.GetComponent<CanvasRenderer>().SetAlpha(0);
        tutActionText1.GetComponent<CanvasRenderer>().SetAlpha(0);

        tutAction.SetActive(false);
        tutActionImage2.SetActive(false);
        tutActionImage.SetActive(false);
        tutActionText1.SetActive(false);
    }

    private void Update()
    {
        // hasTriggered is tested first, so characterActions, still null before the first entry, is
        // not read. Each frame the button is held before doneRun becomes true queues another call
        // one second later; those extra calls repeat the same fade-out.
        if (hasTriggered && characterActions.ActionBtn.IsPressed && !doneRun)
        {
            Invoke("runTouchedWait", 1);

        }
    }

    //if player enters collider
    void OnTriggerEnter(Collider col)
    {
        if (col.name == "DadWalk3")
        {

            if (!hasTriggered)
            {
                // btnObj must carry a hudBtns component. Its characterActions becomes the input
                // source that Update polls.
                characterActions = btnObj.GetComponent<hudBtns>().characterActions;
                hasTriggered = true;
                // The objects are activated before the GameObject.Find calls below because Find
                // does not return inactive objects.
                tutAction.SetActive(true);
                tutActionText.SetActive(true);
                tutActionImage.SetActive(true);
                tutActionImage2.SetActive(true);

                tutActionText.GetComponent<Text>().text = LocalizationText.GetText("tutAction");
                // Same rule as Start: a value of 0 or no key selects this version, which fades in
                // over 2 seconds and keeps the extra text line hidden.
                if (PlayerPrefs.GetInt("gamepad", 0) == 0)
                {
                    GameObject.Find("tutAction").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    tutActionText1.GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0);
                }
                else
                {
                    tutActionText1.SetActive(true);
                    GameObject.Find("tutActionText").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionText (1)").GetComponent<Text>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionImage").GetComponent<Image>().CrossFadeAlpha(1, 2, false);
                    GameObject.Find("tutActionImage2").GetComponent<Image>().CrossFadeAlpha(1, 2, false);

                    GameObject.Find("tutAction").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0);

                    // The localized label is set first and then replaced by the saved binding when
                    // "action-Bindings" exists.
                    tutActionText1.GetComponent<Text>().text = LocalizationText.GetText("actiontxtKey");

                    if (PlayerPrefs.HasKey("action-Bindings"))
                    {
                        GameObject.Find("tutActionText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("action-Bindings");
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

                // Only the two rewind prompts are checked for presence. The rewind images and all
                // other prompts looked up here must exist and be active.
                if (GameObject.Find("tutRewind"))
                {
                    GameObject.Find("tutRewind").GetComponent<CanvasRenderer>().SetAlpha(0);
                }
                if (GameObject.Find("tutRewindText"))
                {
                    GameObject.Find("tutRewindText").GetComponent<CanvasRenderer>().SetAlpha(0);
                }
                GameObject.Find("tutRewindImage").GetComponent<CanvasRenderer>().SetAlpha(0);
                GameObject.Find("tutRewindImage2").GetComponent<CanvasRenderer>().SetAlpha(0);
            }
        }

    }
    void runTouchedWait()
    {
        //fades out the text 
        if (GameObject.Find("tutAction"))
        {
            // Each element fades to zero over 1 second. The first two lookups are checked and the
            // other three are not.
            GameObject.Find("tutAction").GetComponent<Image>().CrossFadeAlpha(0, 1, false);
        }
        if (GameObject.Find("tutActionText (1)"))
        {
            GameObject.Find("tutActionText (1)").GetComponent<Text>().CrossFadeAlpha(0, 1, false);
        }
        GameObject.Find("tutActionText").GetComponent<Text>().CrossFadeAlpha(0, 1, false);
        GameObject.Find("tutActionImage").GetComponent<Image>().CrossFadeAlpha(0, 1, false);
        GameObject.Find("tutActionImage2").GetComponent<Image>().CrossFadeAlpha(0, 1, false);

        // Stops Update from scheduling further fade-outs, but calls already queued still run.
        doneRun = true;
    }
}
