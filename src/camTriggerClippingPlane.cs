/*
 * When a character, the boat or an active pet horse enters this trigger, sets MainCam's far and
 * near clip planes to this trigger's configured values. The new planes stay in place until another
 * trigger writes them.
 */
using UnityEngine;


public class camTriggerClippingPlane : MonoBehaviour

{

    public bool switchcamera;
    public float farplane;
    public float nearPlane;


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
        boundy5 = GameObject.Find("Button");

    }
    void OnTriggerEnter(Collider col)
    {
        // && binds tighter than ||, so the pet horse counts only while hudBtns reports petHorsing;
        // Start must have found "Button" for that check.
        if  (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3" || col.gameObject.name == "boat" || col.gameObject.name == "petHorse" && boundy5.GetComponent<hudBtns>().petHorsing)
        {
            GameObject.Find("MainCam").GetComponent<Camera>().farClipPlane = farplane;
            GameObject.Find("MainCam").GetComponent<Camera>().nearClipPlane = nearPlane;
        }
    }
}
