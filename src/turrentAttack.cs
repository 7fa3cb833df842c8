/*
 * Controls a turret that rises, turns toward and fires at a Player-tagged object while it is
 * inside its trigger. It lowers again when that object leaves. OnTriggerEnter and OnTriggerExit
 * start and stop a repeating startShooting invoke. iTween moves the turret up or down by one unit.
 * The movingY flag allows only one height tween at a time. The tween callbacks allUp and allDown
 * re-check dadin on completion and reverse the move if the player came or went during the tween.
 * Two modes are supported: physics grenades, or arrows with turretArrow components, optionally
 * fired as a three-way spread.
 */
using UnityEngine;

public class turrentAttack : MonoBehaviour
{
    /// <summary>
    /// Tracks whether the player is inside the trigger; Update turns the turret only while it is
    /// true.
    /// </summary>
    private bool dadin = false;
    /// <summary>
    /// Blocks a new height tween from starting while one is running; the completion callbacks clear
    /// it.
    /// </summary>
    private bool movingY = false;
    private GameObject boyObject;
    private GameObject dadObject;
    public GameObject arrowGO;
    public GameObject lineRenderGO;

    float startingy;
    float startingRoty;

    /// <summary>
    /// Used as the upward force factor for grenades.
    /// </summary>
    public float velo = 33;
    public float shootRate = 1f;
    public bool grenade;
    public bool multi;

    private GameObject sfxGO;

    void Start()
    {
        // boyObject holds the object named "DadWalk3"; every aim and distance check in this class
        // uses it.
        boyObject = GameObject.Find("DadWalk3");
        sfxGO = GameObject.Find("sfxObj");
        startingy = transform.position.y;
        startingRoty = transform.eulerAngles.y;
        // A LineRenderer on the first child is hidden at rest and shown only while the turret is
        // raised.
        if (gameObject.transform.GetChild(0).GetComponent<LineRenderer>())
        {
            lineRenderGO = gameObject.transform.GetChild(0).gameObject;
            lineRenderGO.GetComponent<LineRenderer>().enabled = false;
        }
       
    }

    void Update()
    {
        if (dadin)
        {
            float angle = Vector3.Angle(boyObject.transform.position, transform.position);

            if (angle > 0)
            {


                Vector3 direction = ((boyObject.transform.position) - transform.position).normalized;
                Quaternion lookRotation = Quaternion.LookRotation(direction);
                // Only the yaw of the look rotation is kept, so the turret turns horizontally and
                // never tilts. The Slerp factor deltaTime*15 eases it toward that heading.
                Quaternion finalRotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));
                transform.rotation = Quaternion.Slerp(transform.rotation, finalRotation, Time.deltaTime * 15);
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.CompareTag("Player")&&!dadin)
        {
            dadin = true;
            if (grenade)
            {
                // Grenades fire every 3 s regardless of shootRate; the first shot comes 1 s after
                // entry.
                InvokeRepeating("startShooting", 1f, 3f);
            }
            else
            {
                InvokeRepeating("startShooting", 1f, shootRate);
            }

            if (!movingY)
            {
                movingY = true;
                // Raises the turret 1 unit over 1 s; allUp runs on completion.
                iTween.MoveTo(gameObject, iTween.Hash("y", startingy + 1, "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allUp"));
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.CompareTag("Player"))
        {
            dadin = false;
           CancelInvoke("startShooting");
            // If a rise tween is still running, the lowering is left to allUp, which sees dadin
            // false and reverses.
            if (!movingY)
            {
                movingY = true;
                iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allDown"));
                iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", startingRoty, "z", 0, "islocal", false, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1));
            }
        }
    }

    void allUp()
    {
        movingY = false;
        if (lineRenderGO)
        {
            lineRenderGO.GetComponent<LineRenderer>().enabled = true;
        }

        // The player left while the turret was rising, so it lowers again at once.
        if (!dadin)
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allDown"));
            iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", startingRoty, "z", 0, "islocal", false, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1));
        }
    }

    void allDown()
    {
        if (lineRenderGO)
        {
            lineRenderGO.GetComponent<LineRenderer>().enabled = false;
        }
        movingY = false;
        // The player re-entered while the turret was lowering, so it rises again.
        if (dadin)
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", startingy + 1, "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allUp"));
        }

    }
    void startShooting()
    {
        float distance = Vector3.Distance(boyObject.transform.position, transform.position);
        // The average of three identical size.x terms is just the box collider's local x size; a
        // size of 12 gives a 12 unit range.
        float startingDistance = (GetComponent<BoxCollider>().size.x + GetComponent<BoxCollider>().size.x + GetComponent<BoxCollider>().size.x) / 3;
        // A player beyond that range is treated as gone, as in OnTriggerExit. The shot below still
        // fires on this call.
        if (distance > startingDistance)
        {
            dadin = false;
            CancelInvoke("startShooting");
            if (!movingY)
            {
                movingY = true;
                iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allDown"));
                iTween.RotateTo(gameObject, iTween.Hash("x", 0, "y", startingRoty, "z", 0, "islocal", false, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1));
            }
        }

        if (grenade)
        {
            // The grenade spawns 5 units above the turret.
            GameObject tmpLaser = Instantiate(arrowGO, transform.position + new Vector3 (0, 5,0), arrowGO.transform.rotation);
            tmpLaser.transform.SetParent(null);
            tmpLaser.transform.localScale = new Vector3(1, 1, 1);

            float vAngleRadians = 0;
            float yDist = Vector3.Distance(boyObject.transform.position, tmpLaser.transform.position);
            vAngleRadians = 0.5f* Mathf.Asin((yDist * 9.8f) / velo / velo);


            tmpLaser.transform.LookAt(boyObject.transform);
            // Force is two forward vectors plus up scaled by distance times velo. At 10 units and
            // velo 33, the upward part is 330.
            tmpLaser.GetComponent<Rigidbody>().AddForce(tmpLaser.transform.forward + tmpLaser.transform.forward+(tmpLaser.transform.up * (yDist * velo)));

            tmpLaser.name = "grenade";
            // The grenade's own grenadeTrigger.startdestroy runs 5 s after launch.
            tmpLaser.GetComponent<grenadeTrigger>().Invoke("startdestroy", 5f);
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            // Arrows spawn at the world position and rotation of the arrowGO template. Their
            // colliders, trails and turretArrow are switched on here, so they are presumably off
            // on the template.
            GameObject tmpLaser = Instantiate(arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
            tmpLaser.transform.SetParent(null);
            tmpLaser.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);

            tmpLaser.GetComponent<BoxCollider>().enabled = true;
            tmpLaser.GetComponent<turretArrow>().enabled = true;
            tmpLaser.GetComponent<turretArrow>().triggerON = true;
            // Gives each arrow a reference back to the turret that fired it.
            tmpLaser.GetComponent<turretArrow>().turretShoot = gameObject;
            tmpLaser.GetComponent<TrailRenderer>().enabled = true;
            tmpLaser.name = "turretArrows";
            tmpLaser.tag = "seeker";
            tmpLaser.GetComponent<turretArrow>().startdestroy();

            // Plays the shared soundManager arrow clip through the sfx object if one is set;
            // otherwise each arrow's own AudioSource plays.
            if (sfxGO.GetComponent<soundManager>().turretArrow)
            {
                sfxGO.GetComponent<AudioSource>().PlayOneShot(sfxGO.GetComponent<soundManager>().turretArrow);
            }
            else if (tmpLaser.GetComponent<AudioSource>())
            {
                tmpLaser.GetComponent<AudioSource>().Play();
            }

            if (multi)
            {
                // Integer Random.Range excludes the maximum, so each side arrow is yawed 10 to 34
                // degrees.
                int spread = Random.Range(10, 35);
                GameObject tmpLaser1 = Instantiate(arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
                tmpLaser1.transform.SetParent(null);
                tmpLaser1.transform.rotation = Quaternion.Euler(new Vector3(0, tmpLaser1.transform.rotation.eulerAngles.y + spread, -90));
                tmpLaser1.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                tmpLaser1.GetComponent<BoxCollider>().enabled = true;
                tmpLaser1.GetComponent<turretArrow>().enabled = true;
                tmpLaser1.GetComponent<turretArrow>().triggerON = true;
                tmpLaser1.GetComponent<turretArrow>().turretShoot = gameObject;
                tmpLaser1.GetComponent<TrailRenderer>().enabled = true;
                tmpLaser1.name = "turretArrows";
                tmpLaser1.tag = "seeker";
                tmpLaser1.GetComponent<turretArrow>().startdestroy();
                int spread1 = Random.Range(10, 35);
                GameObject tmpLaser2 = Instantiate(arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
                tmpLaser2.transform.SetParent(null);
                // The second extra arrow is yawed the other way by its own random amount. Both
                // extra arrows get a -90 roll.
                tmpLaser2.transform.rotation = Quaternion.Euler(new Vector3(0, tmpLaser2.transform.rotation.eulerAngles.y - spread1, -90));
                tmpLaser2.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                tmpLaser2.GetComponent<BoxCollider>().enabled = true;
                tmpLaser2.GetComponent<turretArrow>().enabled = true;
                tmpLaser2.GetComponent<turretArrow>().triggerON = true;
                tmpLaser2.GetComponent<turretArrow>().turretShoot = gameObject;
                tmpLaser2.GetComponent<TrailRenderer>().enabled = true;
                tmpLaser2.name = "turretArrows";
                tmpLaser2.tag = "seeker";
                tmpLaser2.GetComponent<turretArrow>().startdestroy();
            }
        }
    }
}
