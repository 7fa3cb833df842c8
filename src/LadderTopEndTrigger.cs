/*
 * When the "DadWalk3" object enters this top trigger while climbing, the climb ends and the object
 * is placed at this trigger's position and rotation. The trigger also clears the controller's
 * ladder state, stops the climb animation and hides the ladder button; it does nothing if no climb
 * is under way.
 */
using UnityEngine;

public class LadderTopEndTrigger : MonoBehaviour
{
    GameObject dadVar;
    public GameObject ladderBox;
    

    // Use this for initialization
    void Start()
    {
        
        dadVar = GameObject.Find("DadWalk3");

    }


    void OnTriggerEnter(Collider col)
    {
       
        if (col.gameObject.name == dadVar.gameObject.name)
        {
            bool scriptLad = dadVar.GetComponent<ThidPersonExampleController>().ladder;
            if (scriptLad)
            {
                dadVar.GetComponent<ThidPersonExampleController>().ladder = false;
                // Snapping to this transform sets the player's position and facing at the top
                // exit.
                dadVar.transform.position = transform.position;
                dadVar.transform.rotation = transform.rotation;
                dadVar.GetComponent<ThidPersonExampleController>().ladderbox = null;
                dadVar.GetComponent<ThidPersonExampleController>().resetJoystck();
                dadVar.GetComponent<Animation>().Stop("Armatureclimb");
                GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);

            }
        }
    }

   
}
