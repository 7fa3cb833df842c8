/*
 * The top-of-ladder start trigger offers the ladder to the "DadWalk3" object when it enters
 * without climbing, so a climb can begin from the top. It hides the carry and push UI, shows and
 * fades in the ladder button and popup, and registers this object with `hudBtns` and `ladderBox`
 * with the controller. Unlike the bottom trigger, entering while climbing does nothing. Leaving
 * fades the popup and, unless a climb has begun, withdraws the offer.
 */
using UnityEngine;

public class LadderTopTriggerStart : MonoBehaviour
{
    GameObject dadVar;
    public GameObject ladderBox;
    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;


    // Use this for initialization
    void Start()
    {
        boundy = GameObject.Find("closeToDadCarry");
        boundy3 = this.gameObject;
        dadVar = GameObject.Find("DadWalk3");

    }


    void OnTriggerEnter(Collider col)
    {
        // The climbing flag is read before the name check, so the controller is fetched on every
        // enter.
        bool scriptLad = dadVar.GetComponent<ThidPersonExampleController>().ladder;
        if (col.gameObject.name == dadVar.gameObject.name)
        {
            if (!scriptLad)
            {

                GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                GameObject.Find("poupNoPiggy").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, false);
                // The boat popup may be absent, so it is faded only when found.
                if (GameObject.Find("poupBoat") != null)
                {
                    GameObject.Find("poupBoat").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, false);
                }

                GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                GameObject.Find("poupLadder").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 1, false);

                GameObject.Find("Button").GetComponent<hudBtns>().ladderThisObj = boundy3;

                dadVar.GetComponent<ThidPersonExampleController>().ladderbox = ladderBox;


                // The popup fades after 5 seconds unless the player leaves first and
                // `OnTriggerExit` cancels it.
                Invoke("noPopupTimer", 5);
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == dadVar.gameObject.name)
        {

            GameObject.Find("poupLadder").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, false);
            CancelInvoke("noPopupTimer");
            bool scriptLad = dadVar.GetComponent<ThidPersonExampleController>().ladder;
            // While climbing, the ladder references stay set so leaving this trigger does not
            // break the climb.
            if (!scriptLad)
            {
                GameObject.Find("Button").GetComponent<hudBtns>().ladderThisObj = null;
                GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

                dadVar.GetComponent<ThidPersonExampleController>().ladderbox = null;

            }

        }
    }

    void noPopupTimer()
    {
        GameObject.Find("poupLadder").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, false);
    }
}
