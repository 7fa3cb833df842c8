/*
 * Slides a turret object along the world x axis inside a fixed band so it follows a fan crate, the
 * dad or the boy, in that order of priority. It also times the destruction and respawn of a fan
 * crate left in the trigger. OnTriggerEnter sets the dadin, boyin and fanCrateBool flags. Update
 * uses them to pick whose x position the turret eases toward. isIN polls every 5 s to clear player
 * flags in case an exit event is missed. explodeCrate fires 10 s after a crate enters. It replaces
 * the crate with a fresh copy at its respawn point and clears this turret's crate references and
 * those of the linked otherturret.
 */
using UnityEngine;

public class turrentonRails : MonoBehaviour
{
    private bool dadin = false;
    private bool boyin = false;
    private bool movingY = false;
    private GameObject boyObject;
    private GameObject dadObject;
    public GameObject arrowGO;
    /// <summary>
    /// The object that actually moves; this component's own transform stays fixed and defines the
    /// band.
    /// </summary>
    public GameObject turret;
    public GameObject otherturret;

    public bool fanCrateBool;
    public GameObject fanCrate;

    public float startingx;
    public float startingxNeg;

    void Start()
    {
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");
        // The band is the trigger's full width on each side of this object. At x 50 with extents
        // 5, startingx is 40 and startingxNeg is 60.
        startingx = transform.position.x - GetComponent<BoxCollider>().bounds.extents.x * 2;
        startingxNeg = transform.position.x + GetComponent<BoxCollider>().bounds.extents.x * 2;

    }

    void Update()
    {
        if (fanCrateBool)
        {
            if (startingx < fanCrate.transform.position.x)
            {
                if (startingxNeg > fanCrate.transform.position.x)
                {
                    // Eases the turret's x toward the crate at rate deltaTime*2. y and z stay put.
                    // A target outside the band freezes the turret.
                    turret.transform.position = new Vector3(Mathf.Lerp(turret.transform.position.x, fanCrate.transform.position.x, Time.deltaTime * 2f), turret.transform.position.y, turret.transform.position.z);
                }
            }
        }
        else if (dadin)
        {
            if (startingx < dadObject.transform.position.x)
            {
                if (startingxNeg > dadObject.transform.position.x)
                {
                    turret.transform.position = new Vector3(Mathf.Lerp(turret.transform.position.x, dadObject.transform.position.x, Time.deltaTime * 2f), turret.transform.position.y, turret.transform.position.z);
                }
            }

        }
        else if (boyin)
        {
            if (startingx < boyObject.transform.position.x)
            {
                if (startingxNeg > boyObject.transform.position.x)
                {
                    turret.transform.position = new Vector3(Mathf.Lerp(turret.transform.position.x, boyObject.transform.position.x, Time.deltaTime * 2f), turret.transform.position.y, turret.transform.position.z);
                }
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.transform.root.name == "fanCrate")
        {
            fanCrateBool = true;
            fanCrate = col.transform.root.gameObject;
            CancelInvoke("explodeCrate");
            // Restarts the 10 s explosion timer, so only the latest entry counts.
            Invoke("explodeCrate", 10);
            Debug.Log("POsP");
            fanCrate.transform.Find("burst").gameObject.GetComponent<EllipsoidParticleEmitter>().emit = true;

        }
        if (col.transform.root.name == "DadWalk3"&&!dadin)
        {
            dadin = true;
            Debug.Log("POP");

            // The first flag check comes 5 s after entry.
            InvokeRepeating("isIN", 5f, 5f);

            if (fanCrate)
            {
                // A crate already inside the trigger takes priority again once a player enters.
                if (fanCrate.GetComponent<Collider>().bounds.Intersects(GetComponent<Collider>().bounds))
                {
                    fanCrateBool = true;
                }
                else
                {
                }
            }
        }

        if (col.transform.root.name == "BoyWalk3"&&!boyin)
        {
            boyin = true;
            InvokeRepeating("isIN", 5f, 5f);
            if (fanCrate)
            {
                if (fanCrate.GetComponent<Collider>().bounds.Intersects(GetComponent<Collider>().bounds))
                {
                    fanCrateBool = true;
                }
                else
                {
                }
            }
            Debug.Log("POasaP");
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.name == "DadWalk3")
        {
            dadin = false;

        }
        if (col.transform.root.name == "BoyWalk3")
        {
            boyin = false;

        }
        if (col.transform.root.name == "fanCrate")
        {
            fanCrateBool = false;
            CancelInvoke("explodeCrate");
            // Resets the crate's audio pitch to 1 when it leaves.
            fanCrate.GetComponent<AudioSource>().pitch = 1f;

        }
    }

    void startShooting()
    {
        // Fires a copy of the arrowGO template from its world position. Unlike the arrows in
        // turrentAttack, it gets no tag or turretShoot reference.
        GameObject tmpLaser = Instantiate(arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
        tmpLaser.transform.SetParent(null);
        tmpLaser.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        tmpLaser.GetComponent<BoxCollider>().enabled = true;
        tmpLaser.GetComponent<turretArrow>().enabled = true;
        tmpLaser.GetComponent<turretArrow>().triggerON = true;
        tmpLaser.GetComponent<TrailRenderer>().enabled = true;
        tmpLaser.name = "turretArrows";
        tmpLaser.GetComponent<turretArrow>().startdestroy();
    }
    void isIN()
    {

        // Bounds overlap is used as a fallback to OnTriggerExit for clearing the player flags.
        if (boyObject.GetComponent<Collider>().bounds.Intersects(GetComponent<Collider>().bounds))
        {

        }
        else
        {

            boyin = false;
        }
        if (dadObject.GetComponent<Collider>().bounds.Intersects(GetComponent<Collider>().bounds))
        {

        }
        else
        {

            dadin = false;
        }

        if (!boyin && !dadin)
        {
            // Polling stops once neither player overlaps.
            CancelInvoke("isIN");

        }

    }

    void explodeCrate()
    {
        if (fanCrateBool)
        {
            if (fanCrate)
            {
                fanCrateBool = false;
                // The copy spawns at the transform of the crate's
                // respawnScript1.respawnAreaObject.
                GameObject newCrate = Instantiate(fanCrate.transform.gameObject, fanCrate.transform.GetComponent<respawnScript1>().respawnAreaObject.transform.position, fanCrate.transform.GetComponent<respawnScript1>().respawnAreaObject.transform.rotation);
                // Instantiate appends "(Clone)" to names, so the name is reset to keep the name
                // checks in OnTriggerEnter matching.
                newCrate.name = "fanCrate";
                newCrate.transform.Find("burst").gameObject.GetComponent<EllipsoidParticleEmitter>().emit = false;
                fanCrate.transform.Find("explosionCrate").gameObject.SetActive(true);
                // The explosion child is detached before the crate is destroyed so it survives the
                // Destroy.
                fanCrate.transform.Find("explosionCrate").transform.SetParent(null);
                fanCrateBool = false;
                // Both turrets can hold the same crate, so the other one's references are cleared
                // too.
                otherturret.GetComponent<turrentonRails>().fanCrateBool = false;
                otherturret.GetComponent<turrentonRails>().fanCrate = null;
                Destroy(fanCrate);
                fanCrate = null;
            }
        }

    }

}
