/*
 * Teleports the dad or the boy to respawnAreaObject when either enters this trigger, guarded
 * against bouncing straight back in two ways. Calling pauseTransport clears canTransport, which
 * blocks every transport on this object for 2 s; this class calls it on the destination's
 * transport after each move. The character's ignorecollison transporting flag is set after a move
 * and cleared by falsefyAfter 1 s later. A carried boy travels with the dad: he is deactivated and
 * reactivated by setBoy.
 */
using System.Collections;
using UnityEngine;

public class transport : MonoBehaviour
{
    private GameObject boundy;
    private GameObject boundy2;
    private GameObject transportedobj;
    public GameObject respawnAreaObject;
    public AudioSource sfx;

    /// <summary>
    /// While false, OnTriggerEnter ignores everyone; pauseTransport clears it and startTransport
    /// restores it.
    /// </summary>
    private bool canTransport = true;
    // Use this for initialization
    void Start()
    {
        // Both characters are found by name once, and OnTriggerEnter matches colliders by
        // comparing names against these objects.
        boundy = GameObject.Find("DadWalk3");
        boundy2 = GameObject.Find("BoyWalk3");
    }
    void OnTriggerEnter(Collider col)
    {
        if (canTransport)
        {

            // if the dad enters the trigger.
            if (col.gameObject.name == boundy.name)
            {
                transportedobj = col.gameObject;
                // This starts before the transporting check, so even a rejected entry schedules a
                // reset 1 s later.
                StartCoroutine(falsefyAfter(col.gameObject));
                // if transportedobj has already been transported then dont let it be transported again
                // within 1 sec.
                if (col.GetComponent<ignorecollison>().transporting == false)
                {
                    // set player position to the respawn area
                    if (col.gameObject.name == boundy.name)
                    {
                        // carryingBoy comes from the hudBtns component on the "Button" object.
                        bool tmp = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
                        if (tmp)
                        {
                            // The boy is deactivated now and reactivated 0.1 s later, after the
                            // dad has been moved.
                            Invoke("setBoy", 0.1f);
                            boundy2.SetActive(false);
                        }
                    }
                    col.gameObject.transform.position = respawnAreaObject.transform.position;

                    // reverseBehavior is optional; when present, its recorded state is cleared and
                    // any running playback is stopped after the jump.
                    if (col.gameObject.GetComponent<reverseBehavior>())
                    {

                        col.gameObject.GetComponent<reverseBehavior>().clearAll();
                        if (col.gameObject.GetComponent<reverseBehavior>().playing)
                        {
                            col.gameObject.GetComponent<reverseBehavior>().stopPlayback();

                        }
                    }
                    // The destination's transport is paused for 2 s, so arriving in its trigger
                    // does not send the character straight back.
                    if (respawnAreaObject.GetComponent<transport>())
                    {
                        respawnAreaObject.GetComponent<transport>().pauseTransport();
                    }
                    // let the script know not to transport him back and forth

                    col.GetComponent<ignorecollison>().transporting = true;

                    // play sfx if sfx is attached.
                    if (sfx)
                    {
                        // Volume comes from the saved "sfxSlider" preference, defaulting to 1.0.
                        // sfx is only tested for presence; the clip played is this object's own
                        // AudioSource.
                        float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                        GetComponent<AudioSource>().volume = tmpvol;
                        GetComponent<AudioSource>().PlayDelayed(0f);
                    }
                }
            }
            // The boy is moved on his own only when he is not being carried by the dad.
            if (col.gameObject.name == boundy2.name)
            {
                bool tmp = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;

                if (!tmp)
                {
                    transportedobj = col.gameObject;
                    StartCoroutine(falsefyAfter(col.gameObject));

                    // if transportedobj has already been transported then dont let it be transported again
                    // within 1 sec.
                    if (col.GetComponent<ignorecollison>().transporting == false)
                    {

                        // set player position to the respawn area


                        col.gameObject.transform.position = respawnAreaObject.transform.position;

                        if (col.gameObject.GetComponent<reverseBehavior>())
                        {

                            col.gameObject.GetComponent<reverseBehavior>().clearAll();
                            if (col.gameObject.GetComponent<reverseBehavior>().playing)
                            {
                                col.gameObject.GetComponent<reverseBehavior>().stopPlayback();

                            }
                        }
                        if (respawnAreaObject.GetComponent<transport>())
                        {
                            respawnAreaObject.GetComponent<transport>().pauseTransport();
                        }
                        // let the script know not to transport him back and forth

                        col.GetComponent<ignorecollison>().transporting = true;

                        // play sfx if sfx is attached.
                        if (sfx)
                        {
                            float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                            GetComponent<AudioSource>().volume = tmpvol;
                            GetComponent<AudioSource>().PlayDelayed(0f);
                        }
                    }

                }
            }
        }
    }

    /// <summary>
    /// After 1 s the character may be transported again.
    /// </summary>
    private IEnumerator falsefyAfter(GameObject obj)
    {
        yield return new WaitForSeconds(1f);
        obj.GetComponent<ignorecollison>().transporting = false;
    }
    public void pauseTransport()
    {
        canTransport = false;
        // Each call schedules its own startTransport, so calls at t=0 and t=1 re-enable transport
        // at t=2.
        Invoke("startTransport", 2f);
    }
    void startTransport()
    {
        canTransport = true;
    }

    /// <summary>
    /// Invoked 0.1 s after the dad teleports while carrying the boy.
    /// </summary>
    void setBoy()
    {
        boundy2.SetActive(true);
    }
	

    
}
