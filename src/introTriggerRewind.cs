/*
 * Runs a two-step rewind tutorial. The first time DadObj enters this trigger, a rewind prompt
 * fades in. Holding Rewind fades it out a second later and fades in a follow-up prompt for the
 * action button, and pressing that button fades the follow-up out. The flags hasTriggered, doneRun
 * and doneRun2 gate each step in that order. helpWait polls every 10 seconds and clears all three
 * flags once the last step is done, so the sequence can play again. introTriggerRewind1 can cancel
 * that poll and set doneRun from another object.
 */
using UnityEngine;
using InControl;
using UnityEngine.UI;

public class introTriggerRewind : MonoBehaviour {

    /// <summary>
    /// First prompt group, shown on trigger entry. Start zeroes the alpha of all five objects but
    /// deactivates only four of them, leaving tutRunText active.
    /// </summary>
    public GameObject tutRun;
    public GameObject tutRunText;
    public GameObject tutRunImage;
    public GameObject tutRunText1;
    public GameObject tutRunImage2;

    /// <summary>
    /// Follow-up prompt group, shown by runTouchedWait. Start handles it the same way as the first
    /// group, so tutEndRunText also stays active.
    /// </summary>
    public GameObject tutEndRun;
    public GameObject tutEndRunText;
    public GameObject tutEndRunImage;
    public GameObject tutEndRunText1;
    public GameObject tutEndRunImage2;

    public GameObject  btnObj;
    /// <summary>
    /// Only a collider on this exact object starts the tutorial, because OnTriggerEnter compares by
    /// reference.
    /// </summary>
    public GameObject DadObj;
    /// <summary>
    /// Set on the first matching entry so that later entries do nothing. It also gates the Rewind
    /// check in Update, and only helpWait clears it.
    /// </summary>
    bool hasTriggered;
    /// <summary>
    /// True when the "gamepad" pref is 0 or missing. The methods below read the pref again instead
    /// of using this field.
    /// </summary>
    public bool gamePad;
    /// <summary>
    /// Set by runTouchedWait. It stops the Rewind check in Update and opens the action-button
    /// check.
    /// </summary>
    public bool doneRun;
    /// <summary>
    /// Set by runTouchedWait2. helpWait waits for this flag before resetting.
    /// </summary>
    public bool doneRun2;

    /// <summary>
    /// Start replaces this with a new instance, so any value assigned beforehand is overwritten.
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

        //startgame buttons
        tutRun.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        // The alpha is zeroed here so that the later CrossFadeAlpha calls fade from transparent up
        // to 1 instead of starting fully opaque.
        tutRunImage2.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunImage.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunText.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutRunText1.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        //set end buttons
        tutEndRun.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutEndRunImage2.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutEndRunImage.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutEndRunText.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        tutEndRunText1.GetComponent<CanvasRenderer>().SetAlpha(0.0f);

        // Inactive objects are invisible to GameObject.Find until OnTriggerEnter activates them
        // again.
        tutRun.SetActive(false);
        tutRunImage2.SetActive(false);
        tutRunImage.SetActive(false);
        tutRunText1.SetActive(false);

        tutEndRun.SetActive(false);
        tutEndRunImage2.SetActive(false);
        tutEndRunImage.SetActive(false);
        tutEndRunText1.SetActive(false);


        // The "Bindings" pref is loaded only when gamepad is 1 and "Bindings-cont" only when it is
        // 0. If the matching key is absent, defaults are bound instead.
        characterActions = new MyCharacterActions();
        if (PlayerPrefs.HasKey("Bindings") && PlayerPrefs.GetInt("gamepad", 0) == 1)
        {

            string tempStr = PlayerPrefs.GetString("Bindings");

            characterActions.Load(tempStr);

            Debug.Log("bnd");
        }
        else if (PlayerPrefs.HasKey("Bindings-cont") && PlayerPrefs.GetInt("gamepad", 0) == 0)
        {

            string tempStr = PlayerPrefs.GetString("Bindings-cont");
            
            characterActions.Load(tempStr);

            Debug.Log("bnd-cont");
        }
        else
        {
            // Fallback when no saved string matches the current pref value: Rewind goes on the
            // left trigger or the 1 key, and ActionBtn on Action1 or E.
            characterActions.Rewind.AddDefaultBinding(InputControlType.LeftTrigger);
            characterActions.Rewind.AddDefaultBinding(Key.Key1);

            characterActions.ActionBtn.AddDefaultBinding(InputControlType.Action1);
            characterActions.ActionBtn.AddDefaultBinding(Key.E);

        }
    }

    // Update is called once per frame
    void Update () {

        // IsPressed is true on every frame the button is held.
        if (hasTriggered == true && characterActions.Rewind.IsPressed && doneRun == false && !IsInvoking("runTouchedWait"))
        {
            // The IsInvoking check keeps a held button from queuing a new call on every frame of
            // the one-second wait. Once runTouchedWait runs, doneRun blocks further calls. While
            // hasTriggered is false, the && stops before characterActions is read.
            Invoke("runTouchedWait", 1f);
        }
        // WasPressed is true only on the frame the press begins. Requiring doneRun true and
        // doneRun2 false limits this check to the window between the two prompts.
        if (characterActions.ActionBtn.WasPressed && doneRun == true && doneRun2 == false)
        {
            Invoke("runTouchedWait2", 1f);
            Debug.Log("rewinddone");
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // DadObj.gameObject is DadObj itself. hasTriggered makes only the first entry count until
        // helpWait resets it.
        if (col.gameObject == DadObj.gameObject && hasTriggered == false)
        {
            
         
            hasTriggered = true;

            // The objects are activated before the Find lookups below because Find returns only
            // active objects.
            tutRun.SetActive(true);
            tutRunText.SetActive(true);
            tutRunImage.SetActive(true);
            tutRunImage2.SetActive(true);
            tutRunText.GetComponent<Text>().text = LocalizationText.GetText("tutRewind");
            // Pref 0 or missing: the panel image and the text fade in together, and the second
            // text line stays transparent.
            if (PlayerPrefs.GetInt("gamepad", 0) == 0)
            {
                GameObject.Find("tutRewind").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                tutRunText1.GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            }
            else
            {
                // Any other value: the second line shows a localized label, and the panel image is
                // kept hidden by zeroing its alpha instead of fading it in.
                tutRunText1.SetActive(true);
                GameObject.Find("tutRewindText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindText (1)").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewindImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
                GameObject.Find("tutRewind").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
                tutRunText1.GetComponent<Text>().text = LocalizationText.GetText("rewindtxtKey");
                // When the pref exists, the stored binding text replaces the text of the object
                // named "tutRewindText (1)".
                if (PlayerPrefs.HasKey("rewind-Bindings"))
                {
                    GameObject.Find("tutRewindText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("rewind-Bindings");
                }
            }

            // The other tutorial groups are zeroed so only this prompt shows. Each name must exist
            // and be active, or Find returns null and the call throws.
            GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutArrowImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDog").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutDogImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            GameObject.Find("tutSwitchImage2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);

            // tutEndRun is tested through Unity's object-to-bool conversion before use, while the
            // other four end-prompt objects are used without a check.
            if (tutEndRun)
            {
                tutEndRun.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            }

            tutEndRunText1.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            tutEndRunText.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            tutEndRunImage.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            tutEndRunImage2.GetComponent<CanvasRenderer>().SetAlpha(0.0f);

        }
    }
    
    /// <summary>
    /// Runs one second after Rewind is first held. The two guarded lookups skip objects that Find
    /// can't see. The three unguarded ones throw if their object is missing or inactive.
    /// </summary>
    void runTouchedWait()
    {
        if (GameObject.Find("tutRewind"))
        {
            GameObject.Find("tutRewind").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutRewindText (1)"))
        {
            GameObject.Find("tutRewindText (1)").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        GameObject.Find("tutRewindText").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        GameObject.Find("tutRewindImage").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        GameObject.Find("tutRewindImage2").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        // Starts the reset poll. For example, if Rewind is held at t=0, this method runs at t=1,
        // and helpWait checks at t=11, t=21 and so on until doneRun2 is true.
        Invoke("helpWait", 10f);


        // Follows the same show logic as OnTriggerEnter, here for the follow-up prompt. The
        // objects are activated before Find looks up their names.
        tutEndRun.SetActive(true);
        tutEndRunText.SetActive(true);
        tutEndRunImage.SetActive(true);
        tutEndRunImage2.SetActive(true);
        tutEndRunText.GetComponent<Text>().text = LocalizationText.GetText("tutEndRewind");
        if (PlayerPrefs.GetInt("gamepad", 0) == 0)
        {
            GameObject.Find("tutEndRewind").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
            tutEndRunText1.GetComponent<Text>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        }
        else
        {
            tutEndRunText1.SetActive(true);
            GameObject.Find("tutEndRewindText").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindText (1)").GetComponent<Text>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindImage").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewindImage2").GetComponent<Image>().CrossFadeAlpha(1.0f, 2.0f, false);
            GameObject.Find("tutEndRewind").GetComponent<Image>().GetComponent<CanvasRenderer>().SetAlpha(0.0f);
            tutEndRunText1.GetComponent<Text>().text = LocalizationText.GetText("actiontxtKey");
            // When the pref exists, the stored action-binding text is written into the object
            // named "tutEndRewindText (1)".
            if (PlayerPrefs.HasKey("action-Bindings"))
            {
                GameObject.Find("tutEndRewindText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("action-Bindings");
            }
        }

        // Set last, so that from the next frame Update stops checking Rewind and starts listening
        // for ActionBtn.
        doneRun = true;

    }

    /// <summary>
    /// Runs one second after the action button is pressed. Every lookup is guarded, so missing or
    /// inactive objects are skipped.
    /// </summary>
    void runTouchedWait2()
    {
        if (GameObject.Find("tutEndRewind"))
        {
            GameObject.Find("tutEndRewind").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutEndRewindText (1)"))
        {
            GameObject.Find("tutEndRewindText (1)").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutEndRewindText"))
        {
            GameObject.Find("tutEndRewindText").GetComponent<Text>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutEndRewindImage"))
        {
            GameObject.Find("tutEndRewindImage").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        if (GameObject.Find("tutEndRewindImage2"))
        {
            GameObject.Find("tutEndRewindImage2").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
        }
        // Lets the pending helpWait poll reset the tutorial on its next check.
        doneRun2 = true;
    }
    /// <summary>
    /// Reschedules itself every 10 seconds until doneRun2 is set, then clears all three flags so
    /// the next DadObj entry replays both prompts. If introTriggerRewind1 cancels it by name, the
    /// flags stay set.
    /// </summary>
    void helpWait()
    {
        if (doneRun2 == true)
        {
            doneRun = false;
            doneRun2 = false;
            hasTriggered = false;
        }
        else
        {
            Invoke("helpWait", 10f);
        }

     }
}
