/*
 * Runs the tripod attack on the Boy. When the Dad or Boy enters this trigger outside a safe zone
 * and no kid is caught yet, every object tagged tripod is set to attack, the Boy's glow starts,
 * and grabKid polls every second after 3 seconds. A poll that finds the Boy inside the trigger and
 * not in a safe zone catches him, releases every tripod and hands him to the egg; a poll that
 * finds him safe calls off the attack and ignores new entries for 5 seconds. cancelAttack ends the
 * attack after 10 seconds, retrying while the Boy stays inside.
 */
using System.Collections;
using UnityEngine;

public class tripodAttack : MonoBehaviour
{
    private GameObject boundy;

    private GameObject boundy2;

    private GameObject boundy3;

    public bool attackKid;

    public bool boyin;

    /// <summary>
    /// True for 5 seconds after a safe-zone cancel; OnTriggerEnter ignores everything in the
    /// meantime.
    /// </summary>
    private bool downTime;

    public GameObject[] tripods;

    /// <summary>
    /// Stored as kidCaught when this tripod catches the Boy; a kidCaught of 0 is what lets an
    /// attack start.
    /// </summary>
    public int tripodNumber;

    private void Start()
    {
        boundy = GameObject.Find("DadWalk3");
        boundy2 = GameObject.Find("BoyWalk3");
        boundy3 = gameObject;
        tripods = GameObject.FindGameObjectsWithTag("tripod");
    }

    private void OnTriggerEnter(Collider col)
    {
        if (downTime)
        {
            return;
        }
        var flag = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().safeZone;
        var flag2 = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().safeZone;
        // flag is the Boy's safe zone and flag2 the Dad's; each character counts only while
        // outside its own safe zone.
        if ((col.gameObject == boundy && !flag2) || (col.gameObject == boundy2 && !flag))
        {
            if (GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().kidCaught == 0)
            {
                foreach (var tripod in tripods)
                {
                    tripod.GetComponent<tripodMove>().attackKid = true;
                    tripod.GetComponent<tripodMove>().NewHeadingRoutine();
                }
                attackKid = true;
                // Three timers start here: cancelAttack at 10 seconds, and grabKid at 3 seconds
                // and then every second.
                Invoke("cancelAttack", 10f);
                GameObject.Find("particleGlowMasterBoy").GetComponent<ParticleSystem>().enableEmission = true;
                InvokeRepeating("grabKid", 3f, 1f);
            }
        }

        // boyin is tracked on every Boy entry, whether or not an attack began.
        if (col.gameObject != boundy2)
        {
            return;
        }
        boyin = true;
    }

    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject != boundy2)
        {
            return;
        }
        boyin = false;
    }

    private void NewHeading2()
    {
        StartCoroutine(NewHeading());
    }

    /// <summary>
    /// Polls grabKid every 0.3 seconds for as long as attackKid holds.
    /// </summary>
    private IEnumerator NewHeading()
    {
        while (attackKid)
        {
            grabKid();
            yield return new WaitForSeconds(0.3f);
        }

        yield break;
    }

    /// <summary>
    /// Only the Boy's safe zone decides between catching him and calling the attack off.
    /// </summary>
    private void grabKid()
    {
        var safeZone = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().safeZone;
        if (!safeZone)
        {
            if (boyin)
            {
                attackKid = false;
                boyin = false;
                CancelInvoke("grabKid");
                GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().kidCaught = tripodNumber;
                if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback && !GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                {
                    GameObject.Find("Button").GetComponent<hudBtns>().eggedUp();
                }

                var array = tripods;
                var num = 0;
                // Releases each tripod in turn; when num reaches the array length the Boy is
                // restored once, then the loop breaks.
                while (true)
                {
                    if (num >= array.Length)
                    {
                        GameObject.Find("BoyWalk3").transform.SetParent(null);
                        GameObject.Find("BoyWalk3").GetComponent<CharacterController>().enabled = true;
                        GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().enabled = true;
                        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled = true;
                        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer = true;
                        // With his controllers re-enabled, the Boy is placed at the eggy object's
                        // position, and eggboy is then turned to match him and parented to him.
                        GameObject.Find("BoyWalk3").transform.position = GameObject.Find("eggy").transform.position;
                        GameObject.Find("eggboy").transform.rotation = GameObject.Find("BoyWalk3").transform.rotation;
                        GameObject.Find("eggboy").transform.eulerAngles = GameObject.Find("BoyWalk3").transform.eulerAngles;
                        GameObject.Find("eggboy").transform.SetParent(GameObject.Find("BoyWalk3").transform);
                        GameObject.Find("eggboy").transform.parent = GameObject.Find("BoyWalk3").transform;
                        GameObject.Find("particleGlowMasterBoy").GetComponent<ParticleSystem>().enableEmission = false;
                        GameObject.Find("eggboy").transform.localPosition.Set(0f, 3f, 0f);
                        GameObject.Find("Button").GetComponent<hudBtns>().boyEgg = true;
                        var dadmove = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove;
                        if (dadmove)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().boyBtn();
                        }

                        // One second later reparentToegg reattaches eggboy and sets its local
                        // position to (0, 4, 0).
                        Invoke("reparentToegg", 1f);
                        break;
                    }

                    var gameObject = array[num];
                    gameObject.GetComponent<tripodMove>().attackKid = false;
                    gameObject.GetComponent<tripodMove>().NewHeadingRoutine2();
                    num++;
                }
            }
        }
        else
        {
            // Safe zone reached: the attack is dropped and re-entry is ignored for 5 seconds.
            downTime = true;
            attackKid = false;
            Invoke("downtimeStop", 5f);
            cancelAttack();
        }
    }

    private void downtimeStop()
    {
        downTime = false;
    }

    private void reparentToegg()
    {
        GameObject.Find("eggboy").transform.SetParent(GameObject.Find("BoyWalk3").transform);
        GameObject.Find("eggboy").transform.localPosition.Set(0f, 3f, 0f);
        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled = true;
        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer = true;

        GameObject.Find("eggboy").GetComponent<eggAnimate>().enabled = true;
        GameObject.Find("eggboy").GetComponent<eggAnimate>().selectedPlayer = true;
        GameObject.Find("eggboy").transform.SetParent(GameObject.Find("BoyWalk3").transform);
        GameObject.Find("eggboy").transform.localPosition.Set(0f, 4f, 0f);
        var v = new Vector3(0f, 4f, 0f);
        GameObject.Find("eggboy").transform.localPosition = v;
    }

    /// <summary>
    /// Ends the attack unless the Boy is still in reach. boyin is recomputed from bounds overlap,
    /// and if he is inside and not safe the check repeats in 10 seconds. Otherwise every tripod
    /// drops both attack flags and retreats, and the grabKid and cancelAttack timers stop.
    /// </summary>
    private void cancelAttack()
    {
        var safeZone = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().safeZone;
        if (!GetComponent<Collider>().bounds.Intersects(boundy2.GetComponent<Collider>().bounds))
        {
            boyin = false;
        }

        if (boyin && !safeZone)
        {
            Invoke("cancelAttack", 10f);
            return;
        }

        var array = tripods;
        var num = 0;
        while (true)
        {
            if (num >= array.Length)
            {
                CancelInvoke("grabKid");
                CancelInvoke("cancelAttack");
                attackKid = false;

                // After a catch, grabKid has already turned the glow off, so here it is only
                // cleared when no kid is caught.
                if (GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().kidCaught == 0)
                {
                    GameObject.Find("particleGlowMasterBoy").GetComponent<ParticleSystem>().enableEmission = false;
                }
                break;
            }

            var gameObject = array[num];
            gameObject.GetComponent<tripodMove>().attackKid = false;
            gameObject.GetComponent<tripodMove>().attackDad = false;
            gameObject.GetComponent<tripodMove>().NewHeadingRoutine2();
            num++;
        }
    }
}
