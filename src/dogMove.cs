/*
 * Drives a dog character with a CharacterController. Each LateUpdate picks one mode from a set of
 * flags, moves the dog forward, and slerps its facing toward targetPosition. The modes, in
 * priority order, are: follow boyObject, chase target in the deer, drone or object modes, or
 * wander. Timers started in Awake feed that loop. NewHeadingRoutine retunes turn and run speed and
 * picks wander points. checkForObstacle and OnTriggerEnter replace targetPosition with an escape
 * point while hasObstacle holds. checkDadDistance teleports the dog below the camera when it falls
 * far behind while unseen. Reaching a deer, drone or object target stops the dog and schedules
 * followDadFunc, which resets every mode to following boyObject after 15 seconds unless a resume
 * branch cancels it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class dogMove : MonoBehaviour {

    /// <summary>
    /// When false, the dog is stopped at a reached target. LateUpdate branches use it to tell
    /// arriving (true) from resuming (false), and NewHeadingRoutine plays the lie-down sequence
    /// while it is false.
    /// </summary>
    public bool move = true;
    /// <summary>
    /// Assigned here only by followDadFunc, which resets it to this value.
    /// </summary>
    public string task = "dogFollowDad";
    /// <summary>
    /// Base speed in units per second passed to SimpleMove, then scaled per branch and by runSpeed.
    /// For example, 5 times the 2.5 multiplier times runSpeed 2 gives 25 units per second.
    /// </summary>
    public float speed = 5f;
    /// <summary>
    /// Seconds between NewHeadingRoutine calls. It is read when InvokeRepeating is scheduled in
    /// Awake and in NewHeadingRoutine2, so a later change only applies at the next rescheduling.
    /// </summary>
    public float directionChangeInterval = 5f;
    /// <summary>
    /// Half-width of the square around boyObject from which wander points are drawn; 30 gives a 60
    /// by 60 area.
    /// </summary>
    public float maxDistance = 30f;
    public string animationName = "walk";
    /// <summary>
    /// Scales the clip speeds in Start and Awake: walk plays at four times this value and run at
    /// exactly it, so 0.5 gives walk 2 and run 0.5.
    /// </summary>
    public float movementSpeed = 0.5f;
    /// <summary>
    /// Multiplier on every SimpleMove; NewHeadingRoutine sets it to 1 while wandering and to 2
    /// while following.
    /// </summary>
    private float runSpeed = 1f;
    private float runMovementSpeed = 10f;
    /// <summary>
    /// Highest-priority mode flag in LateUpdate: while it is set, the deer, drone and object flags
    /// are not consulted.
    /// </summary>
    public bool followDAd = true; 
    public Animation anim;
    public bool followDeer;
    public bool followDrone;
    public bool followObj;
    /// <summary>
    /// Factor for the facing Slerp. It starts at 0.1, but NewHeadingRoutine sets it to 1 or 3 on
    /// its first call at time zero.
    /// </summary>
    private float turnSpeed = 0.1f;
    /// <summary>
    /// Arrival radius; every mode's distance bands are offsets from it (plus 1, 2, 4 or 10).
    /// </summary>
    public float DetectionRange = 1f;
    /// <summary>
    /// Read by LateUpdate and NewHeadingRoutine2; not assigned in this class.
    /// </summary>
    private bool dead;
    /// <summary>
    /// While true, LateUpdate stops refreshing targetPosition from the followed object. The dog
    /// then steers toward the escape point until cancelObstacle clears the flag.
    /// </summary>
    public bool hasObstacle;
    /// <summary>
    /// While true, freezes LateUpdate movement, NewHeadingRoutine and checkDadDistance.
    /// </summary>
    public bool stay;
    /// <summary>
    /// Set in the slow band near boyObject and cleared when a new run starts, so a later chase uses
    /// the 2x speed instead of 3.5x.
    /// </summary>
    private bool caughtuptoDad; 
    /// <summary>
    /// The object chased in the deer, drone and object modes; dad mode overwrites it with boyObject
    /// every frame.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Spawn x, captured in Awake; startingy holds the spawn z.
    /// </summary>
    public float startingx;
    public float startingy;
    private CharacterController controller;
    public float headingx;
    public float headingy;
    /// <summary>
    /// Point the dog turns toward. LateUpdate, both heading routines and the obstacle handlers all
    /// write it, so the last writer before a frame's turn wins.
    /// </summary>
    private Vector3 targetPosition;
    /// <summary>
    /// Zero vector, so the dad target is exactly boyObject's position.
    /// </summary>
    private Vector3 addOneVector;
    /// <summary>
    /// Holds the object found as "DadWalk3"; every dad-distance check and the wander area use it.
    /// </summary>
    private GameObject boyObject;
    /// <summary>
    /// Marks that a run has begun: the first chase frame sets it, and later frames take the running
    /// branches.
    /// </summary>
    public bool running;
    /// <summary>
    /// Set to true to suppress the periodic teleport in checkDadDistance.
    /// </summary>
    public bool dontCheckDadDistance;
    private RaycastHit objectHit;
    /// <summary>
    /// Its Renderer.isVisible is the only visibility test checkDadDistance makes before
    /// teleporting.
    /// </summary>
    GameObject spine1_loResSpine5;
    GameObject _MainCam;
    /// <summary>
    /// Last obstruction entered as a trigger; checkForObstacle compares its raycast hits against
    /// it.
    /// </summary>
    GameObject collidingObj;
    /// <summary>
    /// Separate copy for resetcollider, so a later trigger that changes collidingObj does not
    /// change which collider pair is restored.
    /// </summary>
    GameObject resetCollidingObj; 
    public GameObject warpEffect;

    // Use this for initialization
    void Start()
    {

        // Stops the dog's box collider from pushing against these two characters. Both objects
        // must exist when Start runs, since GetComponent is called on the Find result directly.
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());

        boyObject = GameObject.Find("DadWalk3");
        runMovementSpeed = movementSpeed * 4f;
        addOneVector = new Vector3(0f, 0f, 0f);
        anim = GetComponent<Animation>();
        // Applies the same clip speeds as Awake, now that anim comes from GetComponent.
        foreach (AnimationState state in anim)
        {
            if (state.name == "walk")
            {
                state.speed = movementSpeed * 4f;
            }
            if (state.name == "run")
            {
                state.speed = movementSpeed;
            }
        }

        // Gives untagged instances the "dog" tag; any existing tag is kept.
        if (this.gameObject.CompareTag("Untagged"))
        {
            this.gameObject.tag = "dog"; 
        }
    }

    /// <summary>
    /// Runs before Start, so anim here is whatever the field held before Start assigns it from
    /// GetComponent.
    /// </summary>
    void Awake()
    {
        startingx = transform.position.x;
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        foreach (AnimationState state in anim)
        {
            if (state.name == "walk")
            {
                state.speed = movementSpeed * 4f;
            }
            if (state.name == "run")
            {
                state.speed = movementSpeed;
            }
        }

        // When either object is absent the field stays null; checkDadDistance dereferences both.
        if(GameObject.Find("spine1_loResSpine5"))
        {
            spine1_loResSpine5 = GameObject.Find("spine1_loResSpine5"); 
        }
        
        if(GameObject.Find("MainCam"))
        {
            _MainCam = GameObject.Find("MainCam"); 
        }
        // Three timers: heading starts now and repeats every directionChangeInterval, the obstacle
        // probe runs every 0.4 s, and the dad-distance check first runs at 15 s, then every 15 s.
        InvokeRepeating ("NewHeadingRoutine", 0f, directionChangeInterval);
        InvokeRepeating("checkForObstacle", 0f, 0.4f);
        InvokeRepeating("checkDadDistance", 15f, 15f); 
    }

    void LateUpdate()
    {
        // Exactly one mode runs per frame, chosen in flag order: dad, deer, drone, object, then
        // the fallback. Inside a mode, the branches are distance bands tested in order.
        if (!dead && !stay)
        {
            // Trace with DetectionRange 1. Beyond 5 while not running, a run starts. Beyond 2
            // while running, the run continues. Beyond 1 while moving, the dog trots at base
            // speed. Beyond 3 while stopped, it resumes. At 1 or less while moving, it arrives. If
            // stopped at 3 or less, nothing happens.
            if (followDAd)
            {
                target = boyObject.transform;
                if (!hasObstacle)
                {
                    targetPosition = boyObject.transform.position;
                    targetPosition += addOneVector;
                }
                // angle runs from 0 to 180 between the dog's facing and the direction to
                // boyObject.
                Vector3 relativePos = boyObject.transform.position - transform.position;
                float dist = Vector3.Distance(boyObject.transform.position, transform.position);
                float angle = Vector3.Angle(relativePos, transform.forward);
                // Runs only on the frame a run starts, because it sets running; later frames fall
                // to the next branch.
                if (dist > (DetectionRange + 4f) && move && !running)
                {
                    running = true;
                    caughtuptoDad = false; 
                    transform.GetComponent<Animation>().CrossFade("run");
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    // When turned more than 80 degrees away the dog runs slower: with speed 5 and
                    // runSpeed 2 that is 15 instead of 25 units per second.
                    if (angle > 80f)
                    {
                        controller.SimpleMove(forward * speed * 1.5f * runSpeed);
                    }
                    else
                    {
                        controller.SimpleMove(forward * speed * 2.5f * runSpeed);
                    }
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        // Each frame rotates deltaTime*turnSpeed of the remaining way: at 60 fps
                        // with turnSpeed 3 that is 5%, with 0.1 about 0.17%.
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 1f) && move && running)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    // Compares the two transforms' Euler angle triples as plain vectors, not their
                    // facing directions.
                    float targetAngle = Vector3.Angle(transform.eulerAngles, target.eulerAngles);
                    if (targetAngle > 90f)
                    {
                        controller.SimpleMove(forward * speed * 1f * runSpeed);
                    }
                    else if (caughtuptoDad)
                    {
                        controller.SimpleMove(forward * speed * 2f * runSpeed);
                    }
                    else
                    {
                        controller.SimpleMove(forward * speed * 3.5f * runSpeed);
                    }
                    
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > DetectionRange && move)
                {
                    // Reaching this band marks the dog as caught up, which lowers the next chase
                    // from 3.5x to 2x.
                    caughtuptoDad = true; 
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * runSpeed);
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 2f) && !move)
                {
                    move = true;
                    transform.GetComponent<Animation>().CrossFade("walk", 0.15f);
                    if(running)
                    {
                        running = false; 
                    }

                }
                else if (move)
                {
                    transform.GetComponent<Animation>().CrossFade("walk");
                    followDAd = false;
                    running = false;
                    GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
                    GetComponent<Rigidbody>().Sleep();
                    Invoke("dogAvoidRot", 0.3f);
                }
            }
            else if (followDeer)
            {
                if (!hasObstacle)
                {
                    targetPosition = target.transform.position;
                }
                float dist = Vector3.Distance(target.transform.position, transform.position);
                // angle here is between the two world positions as vectors from the origin; it
                // only gates the turn when above zero.
                float angle = Vector3.Angle(target.transform.position, transform.position);
                if (dist > (DetectionRange + 4f) && move && !running)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 2.5f * runSpeed);
                    foreach (AnimationState state in anim)
                    {
                    }
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 1f) && move && running)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 2f * runSpeed);
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > DetectionRange && move)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * runSpeed);
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 2f) && !move)
                {
                    move = true;
                    followDeer = false;
                    followDAd = true;

                    transform.GetComponent<Animation>().CrossFade("walk", 0.15f);
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    if (running)
                    {
                        running = false;
                    }

                }
                else if (move)
                {
                    move = false;
                    transform.GetComponent<Animation>().CrossFade("idle2", 0.15f);
                    followDAd = false;
                    running = false;

                    Invoke("followDadFunc", 15f);

                    GetComponent<Rigidbody>().Sleep();
                    Invoke("dogAvoidRot", 0.3f);
                }
            }
            else if(followDrone)
            {
                if (!hasObstacle)
                {
                    targetPosition = target.transform.position;
                }
                float dist = Vector3.Distance(target.transform.position, transform.position);
                float angle = Vector3.Angle(target.transform.position, transform.position);
                // The first drone frame only switches to run and hides the three icons; movement
                // begins the next frame.
                if (!running)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                }
                else if (dist > DetectionRange && move)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 3.2f * runSpeed);
                    transform.GetComponent<Animation>().CrossFade("run", 0.15f);
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 1f) && !move)
                {
                    move = true;
                    followDeer = false;
                    followDrone = true;
                    transform.GetComponent<Animation>().CrossFade("run", 0.15f);
                    CancelInvoke("followDadFunc");
                    if (running)
                    {
                        running = false;
                    }

                }
                else if (dist > 0.1f && target.name == "spider")
                {
                    move = true;
                    followDeer = false;
                    followDrone = true;
                    transform.GetComponent<Animation>().CrossFade("run", 0.15f);
                    CancelInvoke("followDadFunc");
                    if (running)
                    {
                        running = false;
                    }

                }
                else if (move)
                {
                    move = false;
                    transform.GetComponent<Animation>().CrossFade("idle2", 0.15f);
                    followDrone = false;
                    running = false;

                    Invoke("followDadFunc", 15f);

                    GetComponent<Rigidbody>().Sleep();
                    Invoke("dogAvoidRot", 0.3f);
                }
            }
            else if(followObj) //follow distraction item
            {
                // Mirrors the drone mode at speed*2 without the spider case; arrival also hides
                // the three icons.
                if (!hasObstacle)
                {
                    targetPosition = target.transform.position;
                }
                float dist = Vector3.Distance(target.transform.position, transform.position);
                float angle = Vector3.Angle(target.transform.position, transform.position);
                if (!running)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                }
                else if (dist > DetectionRange && move)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 2f * runSpeed);
                    transform.GetComponent<Animation>().CrossFade("run", 0.15f);
                    if (angle > 0f)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else if (dist > (DetectionRange + 1f) && !move)
                {
                    move = true;
                    followDeer = false;
                    followObj = true;
                    transform.GetComponent<Animation>().CrossFade("run", 0.15f);
                    CancelInvoke("followDadFunc");
                    if (running)
                    {
                        running = false;
                    }

                }
                else if (move)
                {
                    move = false;
                    transform.GetComponent<Animation>().CrossFade("idle2", 0.15f);
                    followObj = false;
                    running = false;
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;

                    Invoke("followDadFunc", 15f);

                    GetComponent<Rigidbody>().Sleep();
                    Invoke("dogAvoidRot", 0.3f);
                }
            }
            else //idle at kill spot 
            {
                // followDAd is false inside this branch, so the next test reduces to distance
                // beyond DetectionRange+10 while not running; setting followDAd there returns to
                // dad mode the next frame.
                float dist = Vector3.Distance(boyObject.transform.position, transform.position);
                float angle = Vector3.Angle(boyObject.transform.position, transform.position);
                if (!move)
                {
                    transform.GetComponent<Animation>().CrossFade("idle2", 0.15f);
                }
                else if (dist > (DetectionRange + 10f) && !followDAd && !running)
                {
                    followDAd = true;
                    transform.GetComponent<Animation>().CrossFade("run");
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 2.5f * runSpeed);
                    if (angle > 0f && move)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
                else
                {
                    // Otherwise the dog wanders forward at base speed toward targetPosition, which
                    // NewHeadingRoutine picks around boyObject.
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * runSpeed);
                    if (angle > 0f && move)
                    {
                        Vector3 targetDir = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(targetDir, Vector3.up);
                        Quaternion oldRotation = Quaternion.Euler(new Vector3(0f, lookRotation.eulerAngles.y, 0f));
                        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

                    }
                }
            }
        }

    }

    /// <summary>
    /// Coroutine form of the heading schedule: it calls NewHeadingRoutine at once, then again after
    /// each directionChangeInterval, re-reading the interval each loop, until the coroutine is
    /// stopped.
    /// </summary>
    IEnumerator NewHeading()
    {
        while (true)
        {
            NewHeadingRoutine();
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }

    public void NewHeadingRoutine()
    {
        if (!stay)
        {
            // The trail renderer stays on only while chasing a deer or an object.
            if (!followDeer && !followObj)
            {
                GetComponent<TrailRenderer>().enabled = false;
            }
            else
            {
            }
            // While stopped, the dog lies down and then idles, with idle queued after other clips
            // finish. Skipping when idle is already playing avoids restarting the sequence on
            // every call.
            if (!move)
            {
                if (followDeer)
                {
                }
                else
                {
                    if (!transform.GetComponent<Animation>().IsPlaying("idle"))
                    {
                        transform.GetComponent<Animation>().CrossFade("lie down");
                        transform.GetComponent<Animation>().PlayQueued("idle", QueueMode.CompleteOthers);
                    }
                }
            }
            else if (!followDAd && !followDeer && !followDrone && !followObj)
            {
                
                transform.GetComponent<Animation>().Play("walk");
                // Wander point example: with boyObject at x 100 and z 40 and maxDistance 30, x is
                // drawn from 70 to 130 and z from 10 to 70. The dog's own height keeps the look
                // rotation level.
                float startingxmin = boyObject.transform.position.x - maxDistance;
                float startingxmax = boyObject.transform.position.x + maxDistance;
                headingx = Random.Range(startingxmin, startingxmax);
                float startingymin = boyObject.transform.position.z - maxDistance;
                float startingymax = boyObject.transform.position.z + maxDistance;
                headingy = Random.Range(startingymin, startingymax);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f; 
                runSpeed = 1f;
            }
            else if(followDeer)
            {
                transform.GetComponent<Animation>().Play("walk");
            }
            else
            {
                // Any other follow mode turns faster (3) and doubles every chase speed through
                // runSpeed 2.
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
            }
        }
    }
    
    /// <summary>
    /// Sends a dog that is not in dad mode to a point away from boyObject. It pauses the heading
    /// timer for 6 s so NewHeadingRoutine cannot replace that point sooner.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (dead)
        {

        }
        else
        {
            CancelInvoke("NewHeadingRoutine");
            transform.GetComponent<Animation>().Play("walk");
            if (!followDAd)
            {
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                // Each axis goes 20 units to the side away from boyObject: with boyObject at x 10
                // and the dog at x 15, headingx becomes 35.
                if (boyObject.transform.position.x < transform.position.x)
                {
                    headingx = transform.position.x + 20f;
                }
                else
                {
                    headingx = transform.position.x - 20f;
                }
                if (boyObject.transform.position.z < transform.position.z)
                {
                    headingy = transform.position.z + 20f;
                }
                else
                {
                    headingy = transform.position.z - 20f;
                }
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                anim = GetComponent<Animation>();
            }
            InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
        }
    }
    void checkDadClose()
    {
        // At exactly 20 units or more, the dog is reset to dad mode.
        if (Vector3.Distance(this.transform.position, boyObject.transform.position) < 20f)
        {
            return;
        }
        else //far away from dad. reset
        {
            followDadFunc();
        }
    }
    /// <summary>
    /// Invoked 15 s after arriving at a deer, drone or object, and cancelled by the resume
    /// branches. It needs the three icon objects to exist, since their Find results are
    /// dereferenced directly.
    /// </summary>
    void followDadFunc()
    {
        task = "dogFollowDad";
        move = true;
        running = false;
        followDeer = false;
        followDrone = false;
        followObj = false;
        followDAd = true;
        transform.GetComponent<Animation>().CrossFade("walk", 0.15f);
        GetComponent<TrailRenderer>().enabled = false; 
        GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
        GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
        GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
    }
    
    private void OnTriggerEnter(Collider col)
    {
        if(col.transform.CompareTag("obstruction"))
        {
            collidingObj = col.gameObject;
            CancelInvoke("cancelObstacle");
            int rndInt = Random.Range(1, 2);
            hasObstacle = true;
            if (rndInt == 1)
            {
                // Mirrors the obstacle's pivot through the dog: with the dog at (0,0,0) and the
                // obstacle at (2,0,5), the target becomes (-2,0,-5).
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            // Cancelling first, then re-invoking, makes each new hit restart the full window
            // rather than letting an older timer clear the flag early.
            Invoke("cancelObstacle", 1f);
        }
    }
    private void cancelObstacle()
    {
        hasObstacle = false;
    }

    void dogAvoidRot()
    {
        GetComponent<Rigidbody>().Sleep();
    }

    void checkForObstacle()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, forward * 10f);
        // Ten-unit ray from the pivot along the facing; only the first collider hit counts, so an
        // obstruction behind another object goes undetected.
        if (Physics.Raycast(transform.position, forward, out objectHit, 10f) && objectHit.collider.CompareTag("obstruction"))
        {
            CancelInvoke("cancelObstacle");
            int rndInt = Random.Range(1, 2);
            hasObstacle = true;
            if (rndInt == 1)
            {
                targetPosition = transform.position + (transform.position - objectHit.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - objectHit.transform.position);
            }
            // Raycast hits hold the escape point for 3 s, compared with 1 s for triggers.
            Invoke("cancelObstacle", 3f);

            if (objectHit.collider.gameObject == collidingObj) { //bug happens when dogs run into same object from opp sides at once
                // If boyObject is more than 15 units away, collisions between the dog and that
                // obstruction are turned off for 2 s so the dog can pass through it.
                float dist = Vector3.Distance(boyObject.transform.position, transform.position);
                if (dist > 15f)
                { //too far away from dad 
                    resetCollidingObj = collidingObj; 
                    Physics.IgnoreCollision(objectHit.collider.gameObject.GetComponent<Collider>(), GetComponent<Collider>(), true);
                    Invoke("resetcollider", 2f);
                }
            }
        }
    }

    void resetcollider()
    {
        // Re-enables collisions for the pair stored by checkForObstacle.
        Physics.IgnoreCollision(resetCollidingObj.gameObject.GetComponent<Collider>(), GetComponent<Collider>(), false);
    }

    void checkDadDistance() //check if too far away from dad
    {
        if (!dontCheckDadDistance && !stay) {
            // Because && binds tighter than ||, this runs in dad mode, drone mode or when no mode
            // is set; deer or object mode alone skips it.
            if (followDAd || followDrone || !followDAd && !followDeer && !followDrone && !followObj)
            {
                if (Vector3.Distance(transform.position, boyObject.transform.position) > 40f)
                { //check if not visible on camera 
                    if (Vector3.Distance(transform.position, boyObject.transform.position) < 20f)
                    { //possibly on top of boy
                        bool isObjVisible = spine1_loResSpine5.GetComponent<Renderer>().isVisible;
                        if (!isObjVisible)
                        {
                            transform.position = transform.position + Vector3.up * 5f;
                            transform.position = (transform.position + boyObject.transform.position) / 2;
                            followDAd = true;
                        }
                    }
                    else
                    {
                        // The teleport needs three things: the spine object's renderer is not
                        // visible to any camera, a 40-unit ray down MainCam's local axis hits
                        // something other than the dog, and that something is named "Terrain". The
                        // dog then lands 1 unit above the hit point.
                        bool isObjVisible = spine1_loResSpine5.GetComponent<Renderer>().isVisible;
                        RaycastHit hit;
                        if (!isObjVisible && Physics.Raycast(_MainCam.transform.position, -_MainCam.transform.up, out hit, 40f) && hit.transform != transform)
                        {
                            if (hit.transform.gameObject.name == "Terrain")
                            {
                                transform.position = hit.point + Vector3.up;
                                followDAd = true;
                            }
                        }
                    }
                }
                else if (Vector3.Distance(transform.position, boyObject.transform.position) > 20f)
                {
                    bool isObjVisible = spine1_loResSpine5.GetComponent<Renderer>().isVisible;
                    RaycastHit hit;
                    if (!isObjVisible && Physics.Raycast(_MainCam.transform.position, -_MainCam.transform.up, out hit, 40f) && hit.transform != transform)
                    {
                        if (hit.transform.gameObject.name == "Terrain")
                        {
                            transform.position = hit.point + Vector3.up;
                            followDAd = true;
                        }
                    }
                }
            }
        }
    }
}
