using System.Collections;
using UnityEngine;

/// <summary>
/// Delayed pad: pulls the player to its centre over 1.9 s, moves them at 2 s, then swaps disableObj
/// and enableObj.
/// </summary>
public class transport1 : MonoBehaviour
{
    private GameObject boundy;
    private GameObject boundy2;
    private GameObject transportedobj;
    public GameObject respawnAreaObject;
    public AudioSource sfx;
    public AudioSource sfx2;


    public GameObject disableObj; // deactivated after a transport
    public GameObject enableObj;  // activated after a transport

    private bool canTransport = true;
    /// <summary>
    /// Records who is being pulled in so sendObj knows whom to move; set again just before each
    /// delayed move.
    /// </summary>
    private bool isdad = true;
    // Use this for initialization
    void Start()
    {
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

                // The 3 s reset comes after the 2 s move, so the flag set in sendObj stays until
                // after arrival.
                StartCoroutine(falsefyAfter(col.gameObject));
                // if transportedobj has already been transported then dont let it be transported again
                // within 3 sec.
                if (col.GetComponent<ignorecollison>().transporting == false)
                {
                    // stop the player's own movement while he is pulled in.
                    col.GetComponent<CharacterMotor>().enabled = false;
                    // The tween ends just before sendObj at 2 s, so the player arrives at the
                    // centre before being moved.
                    iTween.MoveTo(col.gameObject, gameObject.transform.position, 1.9f);

                    Invoke("sendDad", 2f);

                    isdad = true;
                    if (sfx2)
                    {
                        float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                        sfx2.GetComponent<AudioSource>().volume = tmpvol;
                        sfx2.GetComponent<AudioSource>().PlayDelayed(0f);
                    }
                }
            }
            if (col.gameObject.name == boundy2.name)
            {
                bool tmp = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;

                if (!tmp)
                {

                    // Unlike the dad, the boy has no transporting check here, so repeated entries
                    // can queue more moves.
                    col.GetComponent<CharacterMotor>().enabled = false;
                    iTween.MoveTo(col.gameObject, gameObject.transform.position, 1.9f);
                    isdad = false;

                    Invoke("sendBoy", 2f);
                    if (sfx2)
                    {
                        float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                        sfx2.GetComponent<AudioSource>().volume = tmpvol;
                        sfx2.GetComponent<AudioSource>().PlayDelayed(0f);
                    }
                }
            }
        }
    }

    private IEnumerator falsefyAfter(GameObject obj)
    {
        yield return new WaitForSeconds(3f);
        obj.GetComponent<ignorecollison>().transporting = false;
    }
    public void pauseTransport()
    {
        canTransport = false;
        Invoke("startTransport", 2f);
    }
    void startTransport()
    {
        canTransport = true;
    }

    void sendObj()
    {
        // The dad is moved without checking transporting; that check was done on entry.
        if (isdad)
        {


            boundy.transform.position = respawnAreaObject.transform.position;
            // Control is given back only after the move, so the tween and the player do not fight.
            boundy.GetComponent<CharacterMotor>().enabled = true;

            // Pauses only a destination with a transport script; a transport1 destination is not
            // paused.
            if (respawnAreaObject.GetComponent<transport>())
            {
                respawnAreaObject.GetComponent<transport>().pauseTransport();
            }
            // let the script know not to transport him back and forth

            boundy.GetComponent<ignorecollison>().transporting = true;

            // play sfx if sfx is attached.
            if (sfx)
            {
                float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                GetComponent<AudioSource>().volume = tmpvol;
                GetComponent<AudioSource>().PlayDelayed(0f);
            }



            bool tmp = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
            if (tmp)
            {
                // A carried boy is hidden and reshown 0.1 s later so he cannot trigger the
                // destination pad.
                Invoke("setBoy", 0.1f);
                boundy2.SetActive(false);
            }
         

            if (disableObj)
            {

                disableObj.SetActive(false);
            }

            if (enableObj)
            {

                enableObj.SetActive(true);
            }
        }
        else
        {
            // The boy has no guard on entry, so the transporting check is done here instead.
            transportedobj = boundy2.gameObject;
            boundy2.GetComponent<CharacterMotor>().enabled = true;
            // A 3 s reset, the same as the dad's.
            StartCoroutine(falsefyAfter(boundy2));

            // if transportedobj has already been transported then dont let it be transported again
            // within 3 sec.
            if (boundy2.GetComponent<ignorecollison>().transporting == false)
            {

                // set player position to the respawn area


                boundy2.gameObject.transform.position = respawnAreaObject.transform.position;


                if (respawnAreaObject.GetComponent<transport>())
                {
                    respawnAreaObject.GetComponent<transport>().pauseTransport();
                }
                // let the script know not to transport him back and forth

                boundy2.GetComponent<ignorecollison>().transporting = true;

                // play sfx if sfx is attached.
                if (sfx)
                {
                    float tmpvol = PlayerPrefs.GetFloat("sfxSlider", 1.0f);
                    GetComponent<AudioSource>().volume = tmpvol;
                    GetComponent<AudioSource>().PlayDelayed(0f);
                }


                if (disableObj)
                {

                    disableObj.SetActive(false);
                }

                if (enableObj)
                {

                    enableObj.SetActive(true);
                }
            }

        }
    }
    void setBoy()
    {
        boundy2.SetActive(true);
    }
    private void sendDad()
    {
        isdad = true;
        sendObj();
    }
    private void sendBoy()
    {
        isdad = false;
        sendObj();
    }





}
