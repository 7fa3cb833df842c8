using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Fades a menu text or image in or out after waitTime seconds, then unlocks its button. If text
/// and image are both true, text wins.
/// </summary>
public class fadeinTitle : MonoBehaviour
{

    public bool fadeIn;
    public bool image;
    public bool text;
    public float fadetime = 4f;
    [Range(1, 10)]
    public float waitTime = 1; //increase time in unity editor to see affect
    /// <summary>
    /// A fully transparent button can still be clicked, so clicks are blocked until the fade ends.
    /// </summary>
    public bool lockBtnUntilFaded; //.locked bool issue with menubuttons - ifn transforms is transparent, btn is still active
    public bool isButton; //check if btn for .locked and not textemesh
    public bool textmeshBool; //if one is using text mesh, and in the past used this script, legacy issue - constructors need names to clarify.

    void Start()
    {
        //fade in
        if (text == true)
        {
            if (fadeIn == true)
            {
                // Fade-in items start invisible. The short CrossFadeAlpha also sets the graphic's
                // fade target to 0, so the later fade to 1 starts from there.
                GetComponent<CanvasRenderer>().SetAlpha(0.0f);
                if (textmeshBool == true)
                {
                    GetComponent<TextMeshProUGUI>().CrossFadeAlpha(0f, 0.1f, false);
                }
                else
                {
                    GetComponent<Text>().CrossFadeAlpha(0f, 0.1f, false);
                }
            }

        }

        else if (image == true)
        {
            if (fadeIn == true)
            {
                GetComponent<CanvasRenderer>().SetAlpha(0.0f);

            }
        }
        // waitTime is limited to 1 to 10 seconds in the inspector. Example: waitTime 1 and
        // fadetime 4 start the fade at 1s and finish it at 5s.
        Invoke("fader", waitTime);
    }


    void fader()
    {
        if (text == true)
        {
            //fade out
            if (fadeIn == false)
            {
                if (textmeshBool == true)
                {
                    GetComponent<TextMeshProUGUI>().CrossFadeAlpha(0f, fadetime, false);
                }
                else
                {
                    GetComponent<Text>().CrossFadeAlpha(0f, fadetime, false);
                }
            }

            //fade in
            else
            {
                if (textmeshBool == true)
                {
                    GetComponent<TextMeshProUGUI>().CrossFadeAlpha(1f, fadetime, false);
                }
                else
                {
                    GetComponent<Text>().CrossFadeAlpha(1f, fadetime, false);
                }
            }
        }

        else if (image == true)
        {
            //fade out
            if (fadeIn == false)
            {
                GetComponent<Image>().CrossFadeAlpha(0f, fadetime, false);
            }

            //fade in
            else
            {
                GetComponent<Image>().CrossFadeAlpha(1f, fadetime, false);
            }
        }

        //lock button until the title is faded out
        if (lockBtnUntilFaded == true)
        {
            // The parent unlocks 2 seconds before the fade ends. Example: fadetime 4 unlocks it 2s
            // after the fade starts. A fadetime of 2 or less unlocks it right away.
            Invoke("unlockBtn", fadetime-2);
        }

        //turn on the button item once faded
        Invoke("unlockBtn2", fadetime);
       
    }

    void unlockBtn()
    {
        // Only a parent that has mainMenuBtns is unlocked. A missing parent throws here.
        if (transform.parent.GetComponent<mainMenuBtns>())
        {
            transform.parent.GetComponent<mainMenuBtns>().locked = false;
        }
    }

    void unlockBtn2()
    {
        if (isButton == true)
        {
            // This needs a Button on the same object. The button is expected to start disabled so
            // it can't be pressed before the fade ends.
            GetComponent<Button>().enabled = true; //turn on button after fade is done
        }
    }
}
