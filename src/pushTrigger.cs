/*
 * Shows and wires up the push prompt when the character found as "DadWalk3" enters this trigger,
 * and clears it when that character leaves. On entry it reads the ladder and pushing flags from
 * the character's ThidPersonExampleController and acts only when both are false. It then hands
 * this trigger and ParentObject to the hudBtns on "Button". Exit undoes the UI changes, clears
 * those references and the pushing flag, and detaches ParentObject from its parent.
 */
using UnityEngine;
using UnityEngine.UI;

public class pushTrigger : MonoBehaviour
{
    GameObject dadVar;
    /// <summary>
    /// Object handed to hudBtns as the thing to push; it defaults to the root of this trigger's
    /// hierarchy when left unset.
    /// </summary>
    public GameObject ParentObject;
    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;


    // Use this for initialization
    void Start()
    {
        boundy = GameObject.Find("closeToDadCarry");
        // The trigger object itself, passed on both as the ladder object and as the controller's
        // ladderbox.
        boundy3 = this.gameObject;
        dadVar = GameObject.Find("DadWalk3");

        if (ParentObject == null)
        {
            ParentObject = gameObject.transform.root.gameObject;
        }

    }





    void OnTriggerEnter(Collider col)
    {

        // Both flags are read before the name check, so every collider that enters requires dadVar
        // to carry this controller.
        bool ladder = dadVar.GetComponent<ThidPersonExampleController>().ladder;

        bool pushing = dadVar.GetComponent<ThidPersonExampleController>().pushing;


        // Matches by name, so any object with the same name as the character also counts.
        if (col.gameObject.name == dadVar.gameObject.name)
        {
            if (ladder == false)
            {
                if (pushing == false)
                {
                    // UI elements are shown and hidden by scaling them between 0 and 1.
                    GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                    GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

                    GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                    GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

                    GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                    GameObject.Find("Button").GetComponent<hudBtns>().ladderThisObj = boundy3;
                    GameObject.Find("Button").GetComponent<hudBtns>().pushThisObj = ParentObject;

                    dadVar.GetComponent<ThidPersonExampleController>().ladderbox = boundy3;

                    GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(1.0f, 1.0f, false);


                }
            }





        }



    }



    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == dadVar.gameObject.name)
        {




            GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

            GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

            GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0f, .1f, false);

            GameObject.Find("Button").GetComponent<hudBtns>().ladderThisObj = null;
            GameObject.Find("Button").GetComponent<hudBtns>().pushThisObj = null;

            dadVar.GetComponent<ThidPersonExampleController>().pushing = false;
            dadVar.GetComponent<ThidPersonExampleController>().ladderbox = null;

            // When ParentObject is the default root and nothing has given it a parent since, this
            // call has no effect.
            ParentObject.transform.SetParent(null);
        }


    }
}
