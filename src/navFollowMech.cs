/*
 * Drives an enemy robot on a NavMesh. The robot wanders around a home point, switches into a
 * chase-and-shoot mode when the object in dadObject comes near, and takes hits until it is knocked
 * over and shut down. A repeating NewHeadingRoutine picks random wander points and turns followDad
 * on or off by distance. Update steers the agent every frame toward either that point or target,
 * and picks the walk or idle animation from the agent's velocity. Entering chase mode starts
 * repeating shoot calls and a second heading routine; shoot spawns cannon copies aimed at
 * dadObject. OnTriggerEnter counts hits, shows a shared health bar that hidepopup later fades out,
 * and on the final hit applies physics forces and removes the agent and this component.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class navFollowMech : MonoBehaviour
{
    /// <summary>
    /// True while in chase mode. It is set by the distance check in NewHeadingRoutine and by hits
    /// or Player contact, and startShooting reads it so that a second shoot timer is not started.
    /// </summary>
    public bool followDad;
    /// <summary>
    /// Falls back to dadObject's transform in Start when left empty. It is used as the destination
    /// only by non-fighters in chase mode.
    /// </summary>
    public Transform target;   // Assign your target in the inspector

    public float speed = 5.0f;

    /// <summary>
    /// Seconds between NewHeadingRoutine runs. It is read only when the timer is started in Start
    /// and when it is restarted after a hit, so a change takes effect at one of those points.
    /// </summary>
    public float directionChangeInterval = 5f;
    public float maxHeadingChange = 30f;
    /// <summary>
    /// X component of the agent's velocity, written by Update every frame; currentSpeed2 holds the
    /// Z component.
    /// </summary>
    public float currentSpeed;
    public float currentSpeed2;

    public string animationName = "walkForward";
    public string animationName2 = "idle";
    /// <summary>
    /// Speed that NewHeadingRoutine and NewHeadingRoutine2 apply to every animation state on each
    /// run.
    /// </summary>
    public float movementSpeed = 1.0f;

    
    public Animation anim;
    private float runSpeed;

    /// <summary>
    /// When true, startingx and startingy keep their inspector values instead of taking the spawn
    /// position, so the wander area can be centred somewhere else.
    /// </summary>
    public bool manualStartPos;
    /// <summary>
    /// startingx and startingy are the world X and Z of the wander centre; startingy holds a Z
    /// coordinate.
    /// </summary>
    public float startingx;
    public float startingy;

    public float headingx;
    public float headingy;
    /// <summary>
    /// Point the agent heads for outside chase mode, and for fighters during chase as well; its Y
    /// is copied from the robot's height when the point is picked.
    /// </summary>
    public Vector3 targetPosition;
    /// <summary>
    /// Half-width of the square wander area: with startingx 100 and maxDistance 30, headings fall
    /// between X 70 and 130.
    /// </summary>
    public float maxDistance = 30f;
    /// <summary>
    /// Set on the final hit, just before the component destroys itself; the projectile branch of
    /// OnTriggerEnter checks it before doing anything.
    /// </summary>
    public bool dead;
    

    public GameObject explosionGO;
    public GameObject dadObject;


    /// <summary>
    /// Hits taken so far. The health bar shows (hitsBeforeDie - arrowHits) / 5, using the count
    /// from before the current hit is added.
    /// </summary>
    public int arrowHits;
    /// <summary>
    /// With the default of 5, hits one to five raise arrowHits to 5. The sixth hit finds arrowHits
    /// no longer below 5 and takes the death branch.
    /// </summary>
    public int hitsBeforeDie = 5;


    private NavMeshAgent agent;

    public GameObject leftCannon;
    public GameObject rightCannon;
    /// <summary>
    /// Flipped by every shot, so consecutive shots alternate between leftCannon and rightCannon.
    /// </summary>
    public bool leftshooting;

    /// <summary>
    /// Fighters shoot every 0.65 s instead of every 1 s and use a wider firing check in shoot.
    /// While chasing they keep heading to random points instead of following target.
    /// </summary>
    public bool fighter;
    
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animation>();
        agent = GetComponent<NavMeshAgent>();
        // This schedules the first heading pick instead of running it here, so the home position
        // set below is already in place when it reads startingx and startingy.
        InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);

        
        if (manualStartPos != true)
        {
            startingx = transform.position.x;
            startingy = transform.position.z;
        }


        // Starts the walk clip at triple speed; every run of NewHeadingRoutine overwrites this
        // with movementSpeed.
        foreach (AnimationState state in anim)
        {
            if (state.name == "walkForward")
            {
                state.speed = 3f;
            }
        }

        // Uses Unity's null test on the Transform; an empty target is replaced, which requires
        // dadObject to be assigned.
        if (!target)
        {
            target = dadObject.transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Chooses the destination every frame. Non-fighters in chase mode track target live, while
        // fighters and wandering robots head for the last targetPosition, which was picked by a
        // heading routine or set by a hit.
        if(followDad == true)
        {
            if(fighter == true)
            {
                agent.destination = targetPosition;
                currentSpeed = agent.velocity.x;
                currentSpeed2 = agent.velocity.z;
                // Velocity in either direction along X or Z counts as moving.
                if (Mathf.Abs(currentSpeed2) > 0.1 || Mathf.Abs(currentSpeed) > 0.1)
                {
                    transform.GetComponent<Animation>().CrossFade("walkForward");
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("idle");
                }
            }else
            {
                agent.destination = target.position;
                currentSpeed = agent.velocity.x;
                currentSpeed2 = agent.velocity.z;
                if (Mathf.Abs(currentSpeed2) > 0.1 || Mathf.Abs(currentSpeed) > 0.1)
                {
                    transform.GetComponent<Animation>().CrossFade("walkForward");
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("idle");
                }
            }
            
        }else
        {
            agent.destination = targetPosition;
            currentSpeed = agent.velocity.x;
            currentSpeed2 = agent.velocity.z;
            if (Mathf.Abs(currentSpeed2) > 0.1 || Mathf.Abs(currentSpeed) > 0.1)
            {
                transform.GetComponent<Animation>().CrossFade("walkForward");
            }
            else
            {
                transform.GetComponent<Animation>().CrossFade("idle");
            }
        }
        
    }

    /// <summary>
    /// Runs every directionChangeInterval seconds. It picks a fresh wander point and switches chase
    /// mode on or off depending on whether dadObject is within 15 units.
    /// </summary>
    public void NewHeadingRoutine()
    {
        transform.GetComponent<Animation>().CrossFade(animationName, 1.0f);

        var X1 = startingx - maxDistance;
        var X2 = startingx + maxDistance;
        // Random.Range with float bounds includes both ends, so a heading can land exactly on the
        // edge of the square.
        headingx = Random.Range(X1, X2);

        var Y1 = startingy - maxDistance;
        var Y2 = startingy + maxDistance;
        headingy = Random.Range(Y1, Y2);


        // Keeps the robot's current height, so only X and Z are random.
        targetPosition = new Vector3(headingx, transform.position.y, headingy);

        anim = GetComponent<Animation>();
        
        // Resets every clip, walkForward included, to movementSpeed. The 6 or 3 set below is
        // applied only on the run that changes mode, so after any later run of this method or
        // NewHeadingRoutine2 the walk clip is back at movementSpeed.
        foreach (AnimationState state in anim)
        {
            state.speed = movementSpeed;
        }

        float distanceFromPlayerControlled = Vector3.Distance(transform.position, dadObject.transform.position);

        // Entering and leaving chase mode happen only when followDad changes, so repeated runs
        // inside or outside 15 units do not stack timers. For example, at 10 units while wandering
        // the robot starts chasing, and at 20 units while chasing it stops.
        if (distanceFromPlayerControlled < 15)
        {


            if(followDad == false)
            {
                followDad = true;

                if (fighter == true)
                {
                    // The shot timer is started directly because startShooting would do nothing
                    // now that followDad has just been set to true.
                    InvokeRepeating("shoot", 0f, 0.65f);
                }else
                {
                    InvokeRepeating("shoot", 0f, 1f);
                }

                // NewHeadingRoutine2 then re-picks the wander point every second for as long as
                // the chase lasts.
                InvokeRepeating("NewHeadingRoutine2", 0f, 1f);
                
                GetComponent<NavMeshAgent>().speed = 6f;

                foreach (AnimationState state in anim)
                {
                    if (state.name == "walkForward")
                    {
                        state.speed = 6f;
                    }
                }
            }
            
        }else
        {
            if (followDad == true)
            {
                followDad = false;
                // CancelInvoke with a method name removes every pending call of that method,
                // including the one-off calls that NewHeadingRoutine2 queues for itself.
                CancelInvoke("shoot");
                CancelInvoke("NewHeadingRoutine2");
                
                GetComponent<NavMeshAgent>().speed = 3f;

                foreach (AnimationState state in anim)
                {
                    if (state.name == "walkForward")
                    {
                        state.speed = 3f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Chase-mode companion of NewHeadingRoutine, run every second. It picks a new random point
    /// around the home position and resets clip speeds in the same way, but never changes mode.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        transform.GetComponent<Animation>().CrossFade(animationName, 1.0f);

        var X1 = startingx - maxDistance;
        var X2 = startingx + maxDistance;
        headingx = Random.Range(X1, X2);

        var Y1 = startingy - maxDistance;
        var Y2 = startingy + maxDistance;
        headingy = Random.Range(Y1, Y2);


        targetPosition = new Vector3(headingx, transform.position.y, headingy);

        anim = GetComponent<Animation>();

        foreach (AnimationState state in anim)
        {
            state.speed = movementSpeed;
        }

        float distanceFromPlayerControlled = Vector3.Distance(transform.position, dadObject.transform.position);

        // When dadObject is outside the band of 3 to 12 units, an extra one-off run is queued 1 s
        // later on top of the repeating one. Each extra run can queue another while the distance
        // stays outside the band, so new points come more often than once a second.
        if (distanceFromPlayerControlled < 3)
        {

            if (followDad == true)
            {
                Invoke("NewHeadingRoutine2", 1f);
            }

        }
        else if (distanceFromPlayerControlled > 12)
        {

            if (followDad == true)
            {
                Invoke("NewHeadingRoutine2", 1f);
            }
        }
    }



    /// <summary>
    /// Handles three kinds of contact in priority order: tagged projectiles while alive,
    /// turretArrow objects whose SelfSeeker is set, and anything whose root is tagged Player.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("projectile") && dead == false)
        {
            // The int overload of Random.Range excludes its upper bound, so ranOption is 1, 2 or 3
            // and dodgeLeft plays one time in three.
            int ranOption = UnityEngine.Random.Range(1, 4);

            if (ranOption > 2)
            {
                transform.GetComponent<Animation>().Play("dodgeLeft");
            }
            else
            {
                transform.GetComponent<Animation>().Play("dodgeRight");
            }

            // Restarting the timer keeps the health bar visible until 2 s after the latest hit.
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2f);

            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;

            // Halves the hitting object's local position, which moves it toward its parent's
            // origin, or toward the world origin if it has no parent.
            col.transform.localPosition = (col.transform.localPosition) / 2;

            // healthCanvas is one shared object found by name. It is moved onto and parented to
            // whichever robot was hit last, and it stays parented there after hidepopup.
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;

            GameObject.Find("healthCanvas").transform.position = transform.position;

            GameObject.Find("healthCanvas").transform.SetParent(transform);


            GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1.0f, .2f, false);
            // Uses arrowHits from before this hit and a fixed divisor of 5: with 2 earlier hits
            // the bar reads 0.6.
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (hitsBeforeDie - arrowHits) / 5f; ;

            if(dead == false)
            {

                Vector3 directionBetweenPlayerAndFighters = dadObject.transform.position - transform.position;
                // Vector3.Angle returns 0 to 180 degrees, so the under-360 test below always
                // passes and only the distance decides.
                float alignment = Vector3.Angle(transform.TransformDirection(Vector3.forward), directionBetweenPlayerAndFighters);

                float distanceBetweenPlayerAndFighters = Vector3.Distance(dadObject.transform.position, transform.position);

                Vector3 vectorBetweenPlayerAndFighter = (dadObject.transform.position - transform.position);

                float distance = vectorBetweenPlayerAndFighter.magnitude;

                bool condition = false;



                // In effect this is true whenever dadObject is within 35 units; followDadFunc is
                // then rescheduled for 15 s after this hit.
                if ((Mathf.Abs(alignment) < 360 && distance < 35) || distanceBetweenPlayerAndFighters < 3)
                {
                    CancelInvoke("followDadFunc");
                    Invoke("followDadFunc", 15f);
                    condition = true;
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("runForward", 1.0f);

                    // transform.forward is a unit direction, so this is a world point 10 units
                    // from the world origin, opposite the facing, and not a point behind the
                    // robot.
                    targetPosition = transform.forward * -10;
                }


                if (arrowHits < hitsBeforeDie)
                {
                    arrowHits = arrowHits + 1;
                    transform.GetComponent<Animation>().CrossFade("idle", 1.0f);
                    // Must run while followDad still holds its old value, because startShooting
                    // only starts the timer outside chase mode; setting followDad first would skip
                    // it.
                    startShooting();
                    followDad = true;
                    CancelInvoke("NewHeadingRoutine");
                    // The wander/mode routine is paused for 15 s, which keeps the robot in chase
                    // mode. Its repeating schedule then resumes at the usual interval.
                    InvokeRepeating("NewHeadingRoutine", 15f, directionChangeInterval);
                }else
                {
                    // Final hit: the robot is sent toward a random point, then its agent and this
                    // component are destroyed, which ends Update and hit handling for this robot.
                    arrowHits = 0;
                    followDad = false;
                    dead = true;
                    var X1 = startingx - maxDistance;
                    var X2 = startingx + maxDistance;
                    headingx = Random.Range(X1, X2);

                    var Y1 = startingy - maxDistance;
                    var Y2 = startingy + maxDistance;
                    headingy = Random.Range(Y1, Y2);

                    // explosionGO is switched on here and is never switched off by this component.
                    explosionGO.SetActive(true);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);


                    transform.GetComponent<Animation>().CrossFade("deactivating", 1.0f);

                    CancelInvoke("NewHeadingRoutine");
                    // Lets the Rigidbody tumble under the forces and torque that follow; the push
                    // direction is derived from the hitting object's forward vector.
                    GetComponent<Rigidbody>().freezeRotation = false;
                    Vector3 dir = col.transform.TransformDirection(col.transform.forward.normalized);
                    dir = Vector3.Cross(dir, col.transform.forward.normalized);
                    
                    GetComponent<Rigidbody>().AddForce(dir * -200f);
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                    GetComponent<Rigidbody>().AddTorque(50f, 50f, 50f);

                    if (GetComponent<AudioSource>())
                    {
                        Destroy(GetComponent<AudioSource>());
                    }

                    Destroy(GetComponent<NavMeshAgent>());
                    Destroy(GetComponent<navFollowMech>());
                }
            }
        }else if (col.transform.CompareTag("turretArrow"))
        {
            // Only turretArrow objects with SelfSeeker set are handled. Unlike the projectile
            // branch, this branch has no dead check on entry, so the dodge and the health bar run
            // before the inner check.
            if (col.GetComponent<turretArrow>().SelfSeeker == true)
            {
                int ranOption = UnityEngine.Random.Range(1, 4);

                if (ranOption > 2)
                {
                    transform.GetComponent<Animation>().Play("dodgeLeft");
                }
                else
                {
                    transform.GetComponent<Animation>().Play("dodgeRight");
                }

                CancelInvoke("hidepopup");
                Invoke("hidepopup", 2f);

                GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;

                col.transform.localPosition = (col.transform.localPosition) / 2;

                GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;

                GameObject.Find("healthCanvas").transform.position = transform.position;

                GameObject.Find("healthCanvas").transform.SetParent(transform);


                GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1.0f, .2f, false);
                GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (hitsBeforeDie - arrowHits) / 5f; ;

                if (dead == false)
                {

                    Vector3 directionBetweenPlayerAndFighters = dadObject.transform.position - transform.position;
                    float alignment = Vector3.Angle(transform.TransformDirection(Vector3.forward), directionBetweenPlayerAndFighters);

                    float distanceBetweenPlayerAndFighters = Vector3.Distance(dadObject.transform.position, transform.position);

                    Vector3 vectorBetweenPlayerAndFighter = (dadObject.transform.position - transform.position);

                    float distance = vectorBetweenPlayerAndFighter.magnitude;

                    bool condition = false;



                    // Same test as in the projectile branch except that the close range is 1 unit.
                    // The 35-unit test already covers that range, so the result is again "distance
                    // under 35".
                    if ((Mathf.Abs(alignment) < 360 && distance < 35) || distanceBetweenPlayerAndFighters < 1)
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15f);
                        condition = true;
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("runForward", 1.0f);

                        targetPosition = transform.forward * -10;
                    }


                    if (arrowHits < hitsBeforeDie)
                    {
                        arrowHits = arrowHits + 1;
                        // Unlike the projectile branch, a surviving hit here also points
                        // targetPosition at dadObject's current position, which fighters and
                        // wandering robots then head for in Update.
                        targetPosition = dadObject.transform.position;
                        transform.GetComponent<Animation>().CrossFade("idle", 1.0f);
                        startShooting();
                        followDad = true;
                        CancelInvoke("NewHeadingRoutine");
                        InvokeRepeating("NewHeadingRoutine", 15f, directionChangeInterval);
                    }
                    else
                    {
                        arrowHits = 0;
                        followDad = false;
                        dead = true;
                        var X1 = startingx - maxDistance;
                        var X2 = startingx + maxDistance;
                        headingx = Random.Range(X1, X2);

                        var Y1 = startingy - maxDistance;
                        var Y2 = startingy + maxDistance;
                        headingy = Random.Range(Y1, Y2);

                        explosionGO.SetActive(true);

                        targetPosition = new Vector3(headingx, transform.position.y, headingy);


                        transform.GetComponent<Animation>().CrossFade("deactivating", 1.0f);

                        CancelInvoke("NewHeadingRoutine");
                        GetComponent<Rigidbody>().freezeRotation = false;
                        Vector3 dir = col.transform.TransformDirection(col.transform.forward.normalized);
                        dir = Vector3.Cross(dir, col.transform.forward.normalized);

                        GetComponent<Rigidbody>().AddForce(dir * -200f);
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                        GetComponent<Rigidbody>().AddTorque(50f, 50f, 50f);

                        if (GetComponent<AudioSource>())
                        {
                            Destroy(GetComponent<AudioSource>());
                        }

                        Destroy(GetComponent<NavMeshAgent>());
                        Destroy(GetComponent<navFollowMech>());
                    }
                }
            }
        }else if (col.transform.root.CompareTag("Player"))
        {
            // Contact with the player's hierarchy starts shooting and chase but neither starts
            // NewHeadingRoutine2 nor changes the agent speed. The next NewHeadingRoutine run finds
            // followDad already true, so it only ends the chase if dadObject is 15 or more units
            // away.
            startShooting();
            followDad = true;
        }

    }


    /// <summary>
    /// Called by the repeating shot timer; fires one shot from the alternating cannons when
    /// dadObject is in range.
    /// </summary>
    void shoot()
    {
        Vector3 directionBetweenPlayerAndFighters = dadObject.transform.position - transform.position;
        float alignment = Vector3.Angle(transform.TransformDirection(Vector3.forward), directionBetweenPlayerAndFighters);

        Vector3 vectorBetweenPlayerAndFighter = (dadObject.transform.position - transform.position);

        float distance = vectorBetweenPlayerAndFighter.magnitude;


        float distanceBetweenPlayerAndFighters = Vector3.Distance(dadObject.transform.position, transform.position);

        if (fighter == true)
        {
            // Fighters fire at any angle within 75 units, since alignment never reaches 360.
            if ((Mathf.Abs(alignment) < 360 && distance < 75))
            {

                if (leftshooting == true)
                {
                    leftshooting = false;
                    // Each shot copies the cannon object itself as the projectile. The copy is
                    // detached, shrunk to 0.3 scale and aimed at dadObject, and its collider,
                    // turretArrow logic and trail are switched on.
                    GameObject arrowGOClone = Instantiate(leftCannon, leftCannon.transform.position, leftCannon.transform.rotation) as GameObject;
                    arrowGOClone.transform.SetParent(null);
                    arrowGOClone.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    arrowGOClone.transform.LookAt(dadObject.transform);
                    arrowGOClone.GetComponent<BoxCollider>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().triggerON = true;
                    arrowGOClone.GetComponent<turretArrow>().dad = dadObject;
                    // turretShoot records this robot as the shooter; startdestroy is called on
                    // every clone only after this setup.
                    arrowGOClone.GetComponent<turretArrow>().turretShoot = gameObject;
                    arrowGOClone.GetComponent<TrailRenderer>().enabled = true;
                    arrowGOClone.name = "turretArrows";
                    arrowGOClone.GetComponent<turretArrow>().startdestroy();
                    if (arrowGOClone.GetComponent<AudioSource>())
                    {
                        arrowGOClone.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    leftshooting = true;
                    GameObject arrowGOClone = Instantiate(rightCannon, rightCannon.transform.position, rightCannon.transform.rotation) as GameObject;
                    arrowGOClone.transform.SetParent(null);
                    arrowGOClone.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    arrowGOClone.transform.LookAt(dadObject.transform);
                    arrowGOClone.GetComponent<BoxCollider>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().triggerON = true;
                    arrowGOClone.GetComponent<TrailRenderer>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().dad = dadObject;
                    arrowGOClone.GetComponent<turretArrow>().turretShoot = gameObject;
                    arrowGOClone.name = "turretArrows";
                    arrowGOClone.GetComponent<turretArrow>().startdestroy();
                    if (arrowGOClone.GetComponent<AudioSource>())
                    {
                        arrowGOClone.GetComponent<AudioSource>().Play();
                    }

                }
            }
        }
        else
        {
            // Non-fighters fire only when dadObject lies within 90 degrees of their forward
            // direction and closer than 25 units.
            if ((Mathf.Abs(alignment) < 90 && distance < 25))
            {

                if (leftshooting == true)
                {
                    leftshooting = false;
                    GameObject arrowGOClone = Instantiate(leftCannon, leftCannon.transform.position, leftCannon.transform.rotation) as GameObject;
                    arrowGOClone.transform.SetParent(null);
                    arrowGOClone.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    arrowGOClone.transform.LookAt(dadObject.transform);
                    arrowGOClone.GetComponent<BoxCollider>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().triggerON = true;
                    arrowGOClone.GetComponent<turretArrow>().dad = dadObject;
                    arrowGOClone.GetComponent<turretArrow>().turretShoot = gameObject;
                    arrowGOClone.GetComponent<TrailRenderer>().enabled = true;
                    arrowGOClone.name = "turretArrows";
                    arrowGOClone.GetComponent<turretArrow>().startdestroy();
                    if (arrowGOClone.GetComponent<AudioSource>())
                    {
                        arrowGOClone.GetComponent<AudioSource>().Play();
                    }
                }
                else
                {
                    leftshooting = true;
                    GameObject arrowGOClone = Instantiate(rightCannon, rightCannon.transform.position, rightCannon.transform.rotation) as GameObject;
                    arrowGOClone.transform.SetParent(null);
                    arrowGOClone.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                    arrowGOClone.transform.LookAt(dadObject.transform);
                    arrowGOClone.GetComponent<BoxCollider>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().triggerON = true;
                    arrowGOClone.GetComponent<TrailRenderer>().enabled = true;
                    arrowGOClone.GetComponent<turretArrow>().dad = dadObject;
                    arrowGOClone.GetComponent<turretArrow>().turretShoot = gameObject;
                    arrowGOClone.name = "turretArrows";
                    arrowGOClone.GetComponent<turretArrow>().startdestroy();
                    if (arrowGOClone.GetComponent<AudioSource>())
                    {
                        arrowGOClone.GetComponent<AudioSource>().Play();
                    }

                }
            }
        }

    }


    /// <summary>
    /// Starts the shoot timer when the robot is not already in chase mode.
    /// </summary>
    private void startShooting()
    {
        if (followDad == false)
        {
            if (fighter == true)
            {
                InvokeRepeating("shoot", 0f, 0.65f);
            }else
            {
                InvokeRepeating("shoot", 0f, 1f);
            }
        }
    }

    /// <summary>
    /// Runs 2 s after the latest hit. It fades the shared health image out over 0.2 s and turns off
    /// childNoRotate, but leaves the canvas parented to this robot.
    /// </summary>
    private void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;

        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(0f, .2f, false);


    }
}
