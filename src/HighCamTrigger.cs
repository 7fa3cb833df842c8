/*
 * When a character, the boat or an active pet horse enters this trigger, switches the MainCam
 * smoothfollow into or out of its high-camera mode. It does this by cancelling one repeating fade
 * on smoothfollow and starting the other every 0.01 seconds. A "Button" object with hudBtns must
 * exist before Start runs, because the trigger check reads its petHorsing flag.
 */
using UnityEngine;


public class HighCamTrigger : MonoBehaviour

{

    public bool switchcamera;
    public bool triggercamera;
    public bool anglemore;
    public bool forceCamFromTopDown;
    public bool highcamOn;
    public float highCamheight=2;

    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;
    GameObject boundy4;
    GameObject boundy5;
    void Start()
    {

        boundy = GameObject.Find("DadWalk3");
        boundy2 = GameObject.Find("BoyWalk3");
        boundy3 = gameObject;
        boundy5=GameObject.Find("Button");

        // When no boat exists, the boy object is used in its place.
        if (GameObject.Find("boat") != null)
        {
            boundy4 = GameObject.Find("boat");
        }
        else
        {
            boundy4 = boundy2;
        }

    }
    void OnTriggerEnter(Collider col)
    {
        // && binds tighter than ||, so the pet horse counts only while hudBtns reports petHorsing;
        // the other three names always match.
        if (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3" || col.gameObject.name == "boat" || col.gameObject.name == "petHorse" && boundy5.GetComponent<hudBtns>().petHorsing)
        {
            if (highcamOn)
            {
                // The opposite fade is cancelled before the new one is scheduled, so only one
                // direction keeps repeating.
                GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightDown");
                GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightUP", 0.0f, 0.01f);
                GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam = true;
                // initialCamheight is set only when entering high mode; leaving it keeps the
                // previous value.
                GameObject.Find("MainCam").GetComponent<smoothfollow>().initialCamheight = highCamheight;
            }
            else
            {
                GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightUP");
                GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightDown", 0.0f, 0.01f);
                GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam = false;
            }

        }
    }
}
