/*
 * The first time DadObj enters this trigger, it cancels the pending helpWait poll on triggerObj's
 * introTriggerRewind and sets its doneRun. This ends that component's Rewind check and keeps its
 * flags from being reset.
 */
using UnityEngine;
using InControl;
using UnityEngine.UI;

public class introTriggerRewind1 : MonoBehaviour {

    public GameObject triggerObj;
    public GameObject DadObj;
    bool hasTriggered;
    public MyCharacterActions characterActions;

    // Use this for initialization
    void Start () {


    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject == DadObj.gameObject && hasTriggered == false)
        {
            hasTriggered = true;
            triggerObj.GetComponent<introTriggerRewind>().CancelInvoke("helpWait");
            triggerObj.GetComponent<introTriggerRewind>().doneRun = true;

        }

    }
}
