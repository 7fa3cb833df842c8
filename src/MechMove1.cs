/*
 * Drives one hostile mech. It roams around its spawn point on a NavMeshAgent and notices the boy
 * or the piggySpot object when either is close and in front of it. It then chases, strafes, hovers
 * and fires, and reacts to hits until it is knocked out. State lives in shared flags such as
 * followDAd, move, running, strafe, hovering and dead: LateUpdate acts on them every frame, and
 * timed callbacks change them (NewHeadingRoutine and findDad start or end a chase, shoot fires
 * during one, launchFunc, landFunc and landFunc2 run a hover in that order). OnTriggerEnter counts
 * hits, updates a health bar, rallies nearby MechMove mechs and, past hitsTodie, sets dead and
 * disables this behaviour.
 */
using System;
using UnityEngine;

/// <summary>
/// Many callbacks are scheduled by method-name strings through Invoke, InvokeRepeating and
/// CancelInvoke, both on this mech and on other mechs' MechMove. Renaming shoot, NewHeadingRoutine,
/// findDad, refollow, followDadFunc, altStrafe, launchFunc, landFunc, landFunc2, hidepopup,
/// cancelObstacle or canshoot silently breaks every call that names it, with no compile error.
/// </summary>
public class MechMove1 : MonoBehaviour
{
    /// <summary>
    /// Used only as the strafe speed factor in LateUpdate. SimpleMove receives speed * 3, so the
    /// default 5 strafes at 15 units per second.
    /// </summary>
    public float speed = 5;
    private float runSpeed = 1f;
    public Animation anim;
    /// <summary>
    /// Seconds between repeating NewHeadingRoutine calls. Awake replaces it with a random value
    /// within one second of the inspector value, so 5 becomes somewhere from 4 to 6. Every later
    /// reschedule reuses that drawn value.
    /// </summary>
    public float directionChangeInterval = 5;
    /// <summary>
    /// Half the side of the square around the spawn point from which roaming targets are drawn.
    /// With 30 and a spawn x of 100, new x values fall between 70 and 130, and the same holds for
    /// z.
    /// </summary>
    public float maxDistance = 30;
    public string AnimatorName = "walk";
    /// <summary>
    /// Default playback speed given to every animation state in Start before the named states
    /// override it. Start also derives runMovementSpeed as four times this value, so 0.5 gives 2.
    /// </summary>
    public float movementSpeed = 0.5f;
    public float runAnimSpeed = 2f;
    private float runMovementSpeed = 10f;
    public bool roaming = true;
    /// <summary>
    /// Counts findDad's widened search passes after a hit. OnTriggerEnter resets it to 0, and the
    /// second pass in findDad stops once it reaches 10. That is also the starting value, so no
    /// widened pass runs before the first hit.
    /// </summary>
    int searching = 10;
    /// <summary>
    /// Main chase flag. When true, LateUpdate runs the chase, strafe, hover and firing logic; when
    /// false, it roams. Most code that clears it checks isBoss first, so a boss usually stays in
    /// chase mode once it starts.
    /// </summary>
    public bool followDAd;
    public bool followDeer;
    public bool shooting;
    public bool eating;
    public bool waseating;
    /// <summary>
    /// Scales the Slerp step used to face the target while strafing. For non-boss mechs the heading
    /// routines rewrite it to 1, 2 or 3; bosses keep the inspector value.
    /// </summary>
    public float turnSpeed = 0.1f;
    /// <summary>
    /// Base distance for LateUpdate's chase bands, measured to the boy. With the default 1, the
    /// mech paths in beyond 11 units, strafes beyond 3.5, and stops to hover at or inside that.
    /// </summary>
    public float DetectionRange = 1f;
    /// <summary>
    /// Cleared by LateUpdate's close-range stop and set again when the boy moves off, or by
    /// NewHeadingRoutine, followDadFunc or a knockout. While it is false, the pathing and strafing
    /// bands are skipped.
    /// </summary>
    public bool move = true;
    public bool idle;
    /// <summary>
    /// Declared as a float so the health fill (hitsTodie - arrowHits) / hitsTodie divides in
    /// floating point. With 5 and 2 hits counted, the bar shows 0.6.
    /// </summary>
    public float hitsTodie = 5;
    public bool dead;
    public bool dadBoyDead;
    public bool attack;
    /// <summary>
    /// Hits counted so far. It is compared with hitsTodie in both hit paths of OnTriggerEnter and
    /// reset to 0 on the knockout hit.
    /// </summary>
    int arrowHits;
    /// <summary>
    /// While true, LateUpdate keeps the current targetPosition instead of snapping it back to
    /// piggySpot, so a detour from checkForObstacle stands. cancelObstacle clears it three seconds
    /// after the latest detection.
    /// </summary>
    public bool hasObstacle;
    public Transform target;
    /// <summary>
    /// startingx holds the spawn x and startingy holds the spawn z, both recorded in Awake as the
    /// centre of the roaming square. Roaming targets are built as (headingx, current y, headingy).
    /// </summary>
    public float startingx;
    public float startingy;
    CharacterController controller;
    public float headingx;
    public float headingy;
    /// <summary>
    /// Where the agent is sent. It is written by the heading routines, findDad, hit handling and
    /// checkForObstacle, and during a chase it is overwritten with piggySpot's position on every
    /// frame unless hasObstacle is set.
    /// </summary>
    Vector3 targetPosition;
    Vector3 addOneVector;
    GameObject piggyObject;
    GameObject dadObject;
    GameObject boyObject;
    /// <summary>
    /// In roam mode this selects agent speed 8 (true) or 3 (false). In chase mode LateUpdate uses
    /// it so the run animation is started once rather than every frame.
    /// </summary>
    public bool running;
    /// <summary>
    /// Set while LateUpdate circles sideways at mid range. While it is set, the first chase band is
    /// blocked, so the mech keeps strafing until the boy is more than DetectionRange + 20 away.
    /// </summary>
    public bool strafe;
    public GameObject leftCannon;
    public GameObject rightCannon;
    /// <summary>
    /// Picks which cannon prefab shoot copies next; each cannon shot flips it.
    /// </summary>
    public bool leftshooting;
    public GameObject explosionGO;
    public bool intense;
    public bool isBoss;
    /// <summary>
    /// When set, shoot lobs grenadeObj at the boy instead of firing cannon projectiles.
    /// </summary>
    public bool grenade;
    public GameObject grenadeObj;
    GameObject prey;
    float startinglaunch;
    bool dadIn;
    bool boyIn;
    /// <summary>
    /// True from the close-range stop or launchFunc until landFunc2. While it is true, LateUpdate
    /// skips the whole chase block, including the start of firing.
    /// </summary>
    bool hovering;
    /// <summary>
    /// Ensures the altStrafe timer is scheduled once per strafing spell. It is cleared when
    /// strafing stops.
    /// </summary>
    bool leftRightAlt;
    bool strafeRight;
    public GameObject BossCube;
    public GameObject healthCanvas;
    public GameObject healthImage;
    /// <summary>
    /// While true, shoot returns without firing. waitToshoot sets it for five seconds.
    /// </summary>
    public bool cantAttack;
    Quaternion rotationOnTriggerStay;
    RaycastHit objectHit;
    GameObject SetupObj;
    /// <summary>
    /// The agent is switched off for strafing and the close-range stop, and back on for pathing.
    /// LateUpdate sets its destination only in branches where it is enabled.
    /// </summary>
    UnityEngine.AI.NavMeshAgent agent;

    /// <summary>
    /// Caches the agent, stops this mech colliding with the dad, boy and dog objects, caches scene
    /// objects by name, and sets clip speeds. Each GameObject.Find here is followed directly by a
    /// member access, so a missing name throws a NullReferenceException.
    /// </summary>
    void Start()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();

        rotationOnTriggerStay = Quaternion.Euler(0, 2, 0);

        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());
        piggyObject = GameObject.Find("piggySpot");
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");
        runMovementSpeed = movementSpeed * 4;

        addOneVector = new Vector3(0, 0, 0);
        SetupObj = GameObject.Find("SetupObj");
        startinglaunch = this.transform.position.y + 3f;

        // A boss gets its own copy of the scene's healthCanvas, parented to it and renamed along
        // with its image. Later name lookups of healthCanvas and healthImage therefore still find
        // the shared original used by ordinary mechs, while this healthImage field points at the
        // copy's image.
        if (isBoss)
        {
            GameObject healthgo = Instantiate(GameObject.Find("healthCanvas"), this.transform.position, this.transform.rotation);
            healthgo.transform.SetParent(this.transform);
            healthgo.GetComponent<childNoRotate>().enabled = true;
            healthgo.transform.position = this.transform.position;
            healthgo.name = "healthBoss";
            healthCanvas = healthgo;
            healthImage = healthgo.transform.Find("healthImage").gameObject;
            healthImage.name = "healthImageBoss";
        }

        anim = GetComponent<Animation>();
        // Every state starts at movementSpeed, then the idle, run, dodge and strafe clips get
        // their own rates. Names must match exactly: the left strafe clip is StrafeLeft with a
        // capital S, and any unmatched clip keeps movementSpeed.
        foreach (AnimationState state in anim)
        {
            state.speed = movementSpeed;
            if (state.name == "idle")//idle
            {
                state.speed = 2.5f;
            }
            if (state.name == "runForward")//hard run Forward
            {
                state.speed = runAnimSpeed;
            }
            if (state.name == "dodgeLeft")//dodge left
            {
                state.speed = 1.5f;
            }
            if (state.name == "dodgeRight")//dodge right
            {
                state.speed = 1.5f;
            }
            if (state.name == "strafeRight")
            {
                state.speed = 1.5f;
            }
            if (state.name == "StrafeLeft")
            {
                state.speed = 1.5f;
            }
        }
        GetComponent<Animation>().Play();
    }

    /// <summary>
    /// Records the spawn point and caches the controller. It starts the repeating NewHeadingRoutine
    /// with no initial delay. Intense mechs also poll findDad every second for the component's
    /// life, because findDad only cancels itself when intense is false.
    /// </summary>
    void Awake()
    {
        startingx = transform.position.x;
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        directionChangeInterval = UnityEngine.Random.Range(directionChangeInterval - 1, directionChangeInterval + 1);
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
        if (intense)
        {
            InvokeRepeating("findDad", 0, 1);
        }
    }

    /// <summary>
    /// Runs the chase state machine while followDAd is set and the roaming step otherwise. In a
    /// chase, the distance to the boy picks one band per frame, tested in order: beyond
    /// DetectionRange + 10 path to the target unless strafing; beyond +20 while strafing stop
    /// strafing; beyond +2.5 strafe; beyond +3.5 with move off resume; otherwise stop and start a
    /// hover.
    /// </summary>
    void LateUpdate()
    {
        if (followDAd)
        {
            if (!hovering)
            {
                if (!shooting)
                {
                    // Firing starts once per chase; the shooting flag stops later frames from
                    // stacking more InvokeRepeating calls. A boss runs three schedules offset to
                    // 0.3 s, 0.6 s and 1 s, giving a three-shot burst every 3 s. Other mechs fire
                    // once a second, starting after 1 s.
                    shooting = true;
                    if (isBoss)
                    {
                        InvokeRepeating("shoot", 0.3f, 3f);
                        InvokeRepeating("shoot", 0.6f, 3f);
                        InvokeRepeating("shoot", 1, 3f);
                    }
                    else
                    {
                        InvokeRepeating("shoot", 1f, 1f);
                    }
                }
                if (!dead)
                {


                    // Unless checkForObstacle has set a detour, the chase target is pulled back to
                    // piggySpot every frame. The distance that picks the band below is measured to
                    // the boy, not to that target.
                    if (!hasObstacle)
                    {
                        targetPosition = piggyObject.transform.position;
                        targetPosition = targetPosition + addOneVector;
                    }

                    float distToTargetDA = Vector3.Distance(boyObject.transform.position, transform.position);
                    float viewAngle = Vector3.Angle(boyObject.transform.position, transform.position);

                    // Speed is forced to 8 at the start of every chase frame. Any lower speed
                    // written by NewHeadingRoutine while a boss stays in chase mode lasts at most
                    // until the next frame.
                    agent.speed = 8;

                    if (!running && move)
                    {
                        running = true;
                        agent.speed = 8;
                        transform.GetComponent<Animation>().CrossFade("runForward", 0.3f);

                    }
                    // Example with DetectionRange 1: the boy is 15 units away and the mech is not
                    // strafing, so the agent paths to the target. Once strafe is set, the mech
                    // keeps strafing anywhere between 3.5 and 21 units. It returns to pathing only
                    // after the boy passes 21 and the second band clears strafe.
                    if (distToTargetDA > DetectionRange + 10 && move && running && !strafe)
                    {
                        agent.destination = targetPosition;
                        agent.enabled = true;
                        if (attack)
                        {
                            attack = false;
                        }
                    }
                    else if (distToTargetDA > DetectionRange + 20 && strafe)
                    {
                        // Ends strafing. The pending altStrafe timer is cancelled and leftRightAlt
                        // cleared, so the next spell schedules a fresh timer. The agent is not
                        // re-enabled here; the first band does that on the next frame.
                        CancelInvoke("altStrafe");
                        leftRightAlt = false;
                        strafe = false;
                        transform.GetComponent<Animation>().CrossFade("runForward", 0.3f);
                    }
                    else if (distToTargetDA > DetectionRange + 2.5f && move && running)
                    {
                        // The agent is switched off while the CharacterController moves the mech
                        // sideways. SimpleMove takes a speed in units per second and applies
                        // gravity itself.
                        agent.enabled = false;
                        if (!leftRightAlt)
                        {
                            Invoke("altStrafe", 4);
                            leftRightAlt = true;
                        }
                        // The direction starts as the mech's local right and is swapped to local
                        // left when strafeRight is false. altStrafe flips that flag every 3 to 7
                        // seconds.
                        Vector3 lefto = transform.TransformDirection(Vector3.right);

                        if (strafeRight)
                        {
                            transform.GetComponent<Animation>().CrossFade("strafeRight", 0.3f);
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("StrafeLeft", 0.3f);
                            lefto = transform.TransformDirection(Vector3.left);
                        }
                        controller.SimpleMove(lefto * speed * 3);
                        strafe = true;
                        // Only the yaw of the look rotation toward targetPosition is kept, so the
                        // mech turns flat while strafing. Slerp moves a fraction Time.deltaTime *
                        // turnSpeed * 2 of the way each frame; with turnSpeed 1 at 60 frames per
                        // second that is about 3 percent per frame.
                        if (viewAngle > 0)
                        {
                            Vector3 targetRotation = (targetPosition - transform.position).normalized;
                            Quaternion q = Quaternion.LookRotation(targetRotation);
                            Quaternion rotearn = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, rotearn, Time.deltaTime * turnSpeed*2);
                        }
                        if (attack)
                        {
                            attack = false;
                        }
                    }
                    else if (distToTargetDA > DetectionRange + 3.5f && !move)
                    {
                        move = true;
                        transform.GetComponent<Animation>().CrossFade("runForward", 0.3f);
                        agent.enabled = true;
                    }
                    else if (move)
                    {
                        // Close enough to attack. The mech stops navigating, flags attack and
                        // freezes the Rigidbody with stablePhysics. If it is not already airborne,
                        // a hover starts 0.1 s later. hovering is set here as well as in
                        // launchFunc, so the frames before the launch already skip the chase
                        // block.
                        move = false;
                        running = false;
                        agent.speed = 3;
                        agent.enabled = false;
                        attack = true;//call atack here
                        stablePhysics();
                        if (!hovering)
                        {
                            transform.GetComponent<Animation>().CrossFade("inAir", 1f);
                            hovering = true;
                            Invoke("launchFunc", 0.1f);
                        }
                    }
                }
            }
        }
        else if (!followDAd)
        {
            // Leaving chase mode cancels every repeating shoot schedule at once, including all
            // three of a boss, because CancelInvoke by name stops every pending call of that
            // method.
            if (shooting)
            {
                shooting = false;
                CancelInvoke("shoot");
            }
            // While roaming, a new random point inside the spawn square is drawn whenever the end
            // of the agent's current path is within 2 units. The agent is re-enabled every frame,
            // which also restores it after strafing or a stop turned it off.
            if (!dead && move)
            {
                float distToTarget = Vector3.Distance(agent.pathEndPosition, transform.position);
                if (distToTarget < 2)
                {
                    //recalculate new heading
                    float minx = startingx - maxDistance;
                    float maxx = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(minx, maxx);
                    float miny = startingy - maxDistance;
                    float maxy = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(miny, maxy);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                 }

                agent.enabled = true;
                if (running)
                {
                    agent.speed = 8;
                    agent.destination = targetPosition;
                }
                else
                {
                    agent.speed = 3;
                    agent.destination = targetPosition;
                }
            }
        }
    }

    /// <summary>
    /// Periodic decision step, normally repeating every directionChangeInterval seconds. In chase
    /// mode it first only reschedules itself, and on a later call ends a non-boss chase. After a
    /// stop with no chase, it resumes walking. Otherwise it rolls a one-in-ten pause, then looks
    /// for the boy or piggySpot and either starts a chase or picks a new roaming point.
    /// </summary>
    public void NewHeadingRoutine()
    {
        if (followDAd)
        {
            // When a chase starts, waseating is set together with a single call 15 s later. That
            // call only restores the repeating schedule, starting 1 s on. The following call ends
            // the chase for a non-boss mech, about 16 s after it began.
            if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1, directionChangeInterval);
                waseating = false;
            }
            else
            {
            // Bosses keep followDAd here, so for them this branch only resets the roaming point,
            // walk clip and speed. LateUpdate's chase replaces the target, speed and clip again on
            // the next frame.
            if (!isBoss)
            {
                    followDAd = false;
            }
            eating = false;
            // Roaming point example: spawn (100, 50) in x and z with maxDistance 30 gives a random
            // x from 70 to 130 and z from 20 to 80, at the mech's current height.
            float minx = startingx - maxDistance;

            float maxx = startingx + maxDistance;

            headingx = UnityEngine.Random.Range(minx, maxx);

            float miny = startingy - maxDistance;
            float maxy = startingy + maxDistance;

            headingy = UnityEngine.Random.Range(miny, maxy);

            targetPosition = new Vector3(headingx, transform.position.y, headingy);
            if (!isBoss)
            {
                turnSpeed = 1f;
            }
            transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
            running = false;
            agent.enabled = true;
            agent.speed = 3;
            }
        }
        else if (!move)
        {
            // When movement was stopped and no chase is running, the next call turns movement back
            // on and walks to a fresh roaming point.
            idle = false;
            move = true;
            transform.GetComponent<Animation>().CrossFade("walkForward", 1f);

            float minx = startingx - maxDistance;
            float maxx = startingx + maxDistance;

            headingx = UnityEngine.Random.Range(minx, maxx);

            float miny = startingy - maxDistance;
            float maxy = startingy + maxDistance;

            headingy = UnityEngine.Random.Range(miny, maxy);

            targetPosition = new Vector3(headingx, transform.position.y, headingy);
            if (!isBoss)
            {
                turnSpeed = 1f;
            }
            runSpeed = 1f;
            running = false;
            agent.enabled = true;
            agent.speed = 3;
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so chanceeat is 0 to 9 and eating is
            // set only on 0, one call in ten. On that call detection is skipped. Unless waseating
            // is set, the final else clears eating again and just picks a new roaming point.
            int chanceeat = UnityEngine.Random.Range(0, 10);
            if (chanceeat < 1)
            {
                eating=true;
            }
            if (!eating)
            {
                // The boy is checked first, within 15 units; piggySpot is checked only when the
                // boy is 15 or more away. A target counts as seen when it is less than 90 degrees
                // off the mech's forward and under 10 units away, or when piggySpot is under 1
                // unit away at any angle.
                float distToTargetBoy = Vector3.Distance(boyObject.transform.position, transform.position);
                float distToTargetDad = Vector3.Distance(piggyObject.transform.position, transform.position);
                if (distToTargetBoy < 15)
                {
                    Vector3 dadVector = boyObject.transform.position - transform.position;
                    float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                    float viewDist = dadVector.magnitude;
                    if ((Mathf.Abs(viewAngle) < 90 && viewDist < 10) || distToTargetDad < 1)
                    {
                        Debug.Log("target is in front of me");
                        // Starting a chase also points dog_01's dogMove at this mech, clears the
                        // dog's other follow modes, hides three HUD images and plays the dog's run
                        // clip. The repeating heading schedule is replaced by one call 15 s later,
                        // which the waseating branch above turns back into a repeating one.
                        followDAd = true;
                        targetPosition = boyObject.transform.position;
                        running = true;
                        agent.speed = 8;
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating=true;
                        waseating=true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }
                }
                else if (distToTargetDad < 15)
                {
                    Vector3 dadVector = piggyObject.transform.position - transform.position;
                    float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                    float viewDist = dadVector.magnitude;
                    if ((Mathf.Abs(viewAngle) < 90 && viewDist < 10) || distToTargetDad < 1)
                    {
                        followDAd = true;
                        targetPosition = piggyObject.transform.position;
                        running = true;
                        agent.speed = 8;
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating=true;
                        waseating=true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }
                }
                else
                {
                    // Neither target is near enough, so the mech walks to a new roaming point.
                    // Non-boss mechs also get turnSpeed 2.
                    eating=false;
                    waseating=false;
                    if (!isBoss)
                    {
                        followDAd = false;
                    }
                    float minx = startingx - maxDistance;

                    float maxx = startingx + maxDistance;

                    headingx = UnityEngine.Random.Range(minx, maxx);

                    float miny = startingy - maxDistance;
                    float maxy = startingy + maxDistance;

                    headingy = UnityEngine.Random.Range(miny, maxy);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    if (!isBoss)
                    {
                        turnSpeed = 2f;
                    }
                    running = false;
                    agent.speed = 3;
                    transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
                }
            }
            else
            {
                // With waseating still set, a pause roll restores the repeating schedule one
                // second out and switches back to walking at speed 3, without choosing a new
                // point.
                if (waseating)
                {
                    CancelInvoke("NewHeadingRoutine");
                    InvokeRepeating("NewHeadingRoutine", 1, directionChangeInterval);
                    waseating = false;
                    running = false;
                    agent.speed = 3;
                    transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
                }
                else
                {
                eating=false;
                float minx = startingx - maxDistance;

                float maxx = startingx + maxDistance;

                headingx = UnityEngine.Random.Range(minx, maxx);

                float miny = startingy - maxDistance;
                float maxy = startingy + maxDistance;

                headingy = UnityEngine.Random.Range(miny, maxy);

                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                if (!isBoss)
                {
                    turnSpeed = 1f;
                }
                running = false;
                agent.speed = 3;
                transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
                }
            }
        }
    }
    /// <summary>
    /// Sends a non-chasing mech 20 units away from the boy on each axis. For example, boy x 10 and
    /// mech x 30 give headingx 50. The repeating schedule is cancelled first, so the restart 6 s
    /// later is the only one this call leaves running.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (!dead)
        {
            CancelInvoke("NewHeadingRoutine");
            transform.GetComponent<Animation>().CrossFade("walkForward", 1f);

            if (!followDAd)
            {
                targetPosition = boyObject.transform.position;
                if (!isBoss)
                {
                    turnSpeed = 3f;
                }
                runSpeed = 2f;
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
            }

            InvokeRepeating("NewHeadingRoutine", 6, directionChangeInterval);
        }
    }

    /// <summary>
    /// Fallback scheduled 15 s after certain hits. It returns the mech to walking around its spawn
    /// square with move and roaming on. Bosses keep followDAd, so their chase continues in
    /// LateUpdate.
    /// </summary>
    void followDadFunc()
    {
        move=true;
        followDeer = false;
        if (!isBoss)
        {
            followDAd = false;
        }
        roaming = true;
        running = false;
        agent.speed = 3;
        transform.GetComponent<Animation>().CrossFade("walkForward", 0.15f);

        float minx = startingx - maxDistance;
        float maxx = startingx + maxDistance;

        headingx = UnityEngine.Random.Range(minx, maxx);

        float miny = startingy - maxDistance;
        float maxy = startingy + maxDistance;

        headingy = UnityEngine.Random.Range(miny, maxy);

        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }
    /// <summary>
    /// Handles three kinds of contact: projectile-tagged hits, turretArrow hits that count only
    /// when the arrow's SelfSeeker is set, and the dad or boy entering the trigger. Both hit paths
    /// dodge, show a health bar and react to piggySpot's distance. Each then either counts the hit
    /// or, once arrowHits has reached hitsTodie, knocks the mech out.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.CompareTag("projectile") && !dead)//projectiles
        {
            // Integer Random.Range(1, 4) gives 1, 2 or 3. dodgeLeft plays on a 3, one hit in
            // three, and dodgeRight otherwise.
            int side = UnityEngine.Random.Range(1, 4);
            //move animation left or right on hit
            if (side > 2)
            {
                transform.GetComponent<Animation>().Play("dodgeLeft");
            }
            else
            {
                transform.GetComponent<Animation>().Play("dodgeRight");
            }

            // Restarting the hide timer keeps the bar visible for 2 s after the latest hit rather
            // than the first.
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2);
            // This name lookup finds the shared bar, because the boss copy was renamed in Start.
            // On a boss hit it fills that shared bar as well as the boss's own.
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
            // Other objects tagged mech within 25 units that carry a MechMove component are sent
            // running toward piggySpot. Their heading routine is restarted every 5 s, their
            // followDadFunc is pushed back to 15 s, and refollow turns their chase on after 1.05
            // s.
            GameObject[] allmechs = GameObject.FindGameObjectsWithTag("mech");

            for (int i = 0; i < allmechs.Length; i++)
            {
                if (allmechs[i].GetComponent<MechMove>())
                {
                    if (allmechs[i] != this.gameObject)
                    {
                        float distToTarget = Vector3.Distance(allmechs[i].transform.position, transform.position);
                        if (distToTarget < 25)
                        {
                            allmechs[i].GetComponent<MechMove>().followDAd = false;
                            allmechs[i].GetComponent<MechMove>().running = true;
                            allmechs[i].GetComponent<MechMove>().roaming = false;
                            allmechs[i].GetComponent<MechMove>().targetPosition = piggyObject.transform.position;
                            allmechs[i].GetComponent<MechMove>().InvokeRepeating("NewHeadingRoutine", 0.5f, 5);
                            allmechs[i].GetComponent<MechMove>().CancelInvoke("followDadFunc");
                            allmechs[i].GetComponent<MechMove>().Invoke("followDadFunc", 15);
                            allmechs[i].GetComponent<MechMove>().Invoke("refollow", 1.05f);
                        }

                    }
                }

            }
            // Halves the projectile's local position, moving it halfway toward its parent's
            // origin, or toward the world origin if it has no parent.
            col.transform.localPosition = col.transform.localPosition / 2;
            if (isBoss)
            {
                healthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                // The fill is computed before arrowHits is incremented below, so it reflects hits
                // counted before this one. With hitsTodie 5, the third hit shows (5 - 2) / 5 =
                // 0.6.
                healthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
                Debug.Log((hitsTodie - arrowHits) / hitsTodie);
                Debug.Log(hitsTodie);
                Debug.Log(arrowHits);
            }
            else
            {
                // The single shared healthCanvas is moved onto and parented to whichever ordinary
                // mech was hit last, and its image fades in over 0.2 s. hidepopup fades it out
                // later.
                GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                GameObject.Find("healthCanvas").transform.position = this.transform.position;
                GameObject.Find("healthCanvas").transform.SetParent(this.transform);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1f, 0.2f, false);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
            }
            if (!dead)
            {
                // Vector3.Angle returns 0 to 180 degrees, so this angle test fails only when
                // piggySpot is exactly behind. In effect, piggySpot within 45 units schedules
                // followDadFunc for 15 s later and turns chase on now. Farther off, the mech runs
                // and polls findDad every 2 s with searching reset to 0.
                float distToTargetDad = Vector3.Distance(piggyObject.transform.position, transform.position);
                Vector3 dadVector = piggyObject.transform.position - transform.position;
                float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                float viewDist = dadVector.magnitude;
                bool comingback = false;
                if ((Mathf.Abs(viewAngle) < 180 && viewDist < 45) || distToTargetDad < 1)
                {
                    CancelInvoke("followDadFunc");
                    Invoke("followDadFunc", 15);
                    comingback = true;//wait till come back to fallow again
                    followDAd = true;
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                    running = true;
                    agent.speed = 8;
                    searching = 0;
                    targetPosition = transform.forward * -10f;
                    InvokeRepeating("findDad", 2, 2);
                }

                // A mech takes hitsTodie + 1 hits. With hitsTodie 5, hits one to five raise
                // arrowHits to 5, and the sixth reaches the knockout branch. Only the first
                // counted hit, when arrowHits becomes 1, starts a hover.
                if (arrowHits < hitsTodie)
                {
                    arrowHits = arrowHits + 1;
                    followDeer = false;
                    roaming = false;
                    targetPosition = piggyObject.transform.position;
                    if (!isBoss)
                    {
                        // For non-boss mechs this clears the chase set a few lines above. When
                        // comingback is set, refollow restores it 1.05 s later, so chasing pauses
                        // briefly after each counted hit.
                        followDAd = false;
                    }
                    if (arrowHits < 2)
                    {
                        Invoke("launchFunc", 0.1f);
                    }

                    if (comingback)
                    {
                        Invoke("refollow", 1.05f);
                    }
                    // Each counted hit moves the next heading decision to 15 s out, after which
                    // the usual interval resumes.
                    CancelInvoke("NewHeadingRoutine");
                    InvokeRepeating("NewHeadingRoutine", 15, directionChangeInterval);
                }
                else
                {

                    // Knockout: the flags switch to a dead, moving state, explosionGO is shown and
                    // a boss reports itself to BossCube. Then animation stops, stablePhysics runs,
                    // rotation is unfrozen and force and torque are added. Later hits on this path
                    // do nothing, because it checks dead first.
                    arrowHits = 0;
                    if (!isBoss)
                    {
                        followDAd = false;
                    }
                    followDeer = false;
                    agent.speed = 8;
                    roaming = true;
                    running = true;
                    attack = false;
                    move = true;
                    dead = true;
                    float minx = startingx - maxDistance;
                    float maxx = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(minx, maxx);
                    float miny = startingy - maxDistance;
                    float maxy = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(miny, maxy);
                    explosionGO.SetActive(true);
                    if (isBoss)
                    {
                        BossCube.GetComponent<BossDestroy>().bossDefeated(this.gameObject);
                    }
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);

                    GetComponent<Animation>().Stop();
                    CancelInvoke("NewHeadingRoutine");
                    stablePhysics();
                    GetComponent<Rigidbody>().freezeRotation = false;
                    Vector3 crossVec = col.transform.TransformDirection(col.transform.forward.normalized);
                    crossVec = Vector3.Cross(crossVec, col.transform.forward.normalized);
                    GetComponent<Rigidbody>().AddForce(crossVec * -200f);
                    GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                    GetComponent<Rigidbody>().AddTorque(50, 50, 50);
                    // This removes the MechMove component, not MechMove1. The firing, chase and
                    // search callbacks queued on this behaviour are cancelled and LateUpdate is
                    // turned off here.
                    CancelInvoke("shoot");
                    CancelInvoke("refollow");
                    CancelInvoke("followDadFunc");
                    CancelInvoke("findDad");
                    enabled = false;
                    Destroy(GetComponent<MechMove>());
                    if (GetComponent<AudioSource>())
                    {
                        Destroy(GetComponent<AudioSource>());
                    }
                }
            }
        }
        else if (col.transform.CompareTag("turretArrow"))//projectiles turret
        {
            // Turret arrows count only when their SelfSeeker is set. Compared with the projectile
            // path: the return path needs piggySpot within 90 degrees ahead and under 35 units,
            // chase is not turned on at once, a counted hit plays idle, no hover starts, and
            // nearby mechs are not rallied.
            if (col.GetComponent<turretArrow>().SelfSeeker)
            {
                int side = UnityEngine.Random.Range(1, 4);
                //move animation left or right on hit
                if (side > 2)
                {
                    transform.GetComponent<Animation>().Play("dodgeLeft");
                }
                else
                {
                    transform.GetComponent<Animation>().Play("dodgeRight");
                }
                CancelInvoke("hidepopup");
                Invoke("hidepopup", 2);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;

                    col.transform.localPosition = col.transform.localPosition / 2;
                if (isBoss)
                {
                    healthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                    healthImage.GetComponent<UnityEngine.UI.Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
                    Debug.Log((hitsTodie - arrowHits) / hitsTodie);
                    Debug.Log(hitsTodie);
                    Debug.Log(arrowHits);
                }
                else
                {
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = this.transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(this.transform);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1f, 0.2f, false);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (hitsTodie - arrowHits) / hitsTodie;
                }
                if (!dead)
                {
                    float distToTargetDad = Vector3.Distance(piggyObject.transform.position, transform.position);
                    Vector3 dadVector = piggyObject.transform.position - transform.position;
                    float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                    float viewDist = dadVector.magnitude;
                    bool comingback = false;
                    if ((Mathf.Abs(viewAngle) < 90 && viewDist < 35) || distToTargetDad < 1)
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15);
                        comingback = true;//wait till come back to fallow again
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        running = true;
                        agent.speed = 8;
                        searching = 0;
                        targetPosition = transform.forward * -10f;
                        InvokeRepeating("findDad", 2, 2);
                    }

                    // Counted hits are shared with the projectile path through arrowHits, so the
                    // two kinds together reach the knockout after hitsTodie + 1 counted hits. This
                    // knockout also crossfades to deactivating and removes the Animation
                    // component.
                    if (arrowHits < hitsTodie)
                    {
                        arrowHits = arrowHits + 1;
                        followDeer = false;
                        roaming = false;
                        targetPosition = piggyObject.transform.position;
                        transform.GetComponent<Animation>().CrossFade("idle", 1f);
                        if (!isBoss)
                        {
                            followDAd = false;
                        }
                        if (comingback)
                        {
                            Invoke("refollow", 1.05f);
                        }
                        CancelInvoke("NewHeadingRoutine");
                        InvokeRepeating("NewHeadingRoutine", 15, directionChangeInterval);
                    }
                    else
                    {

                        arrowHits = 0;
                        if (!isBoss)
                        {
                            followDAd = false;
                        }
                        followDeer = false;
                        agent.speed = 8;
                        roaming = true;
                        running = true;
                        attack = false;
                        move = true;
                        dead = true;
                        float minx = startingx - maxDistance;
                        float maxx = startingx + maxDistance;
                        headingx = UnityEngine.Random.Range(minx, maxx);
                        float miny = startingy - maxDistance;
                        float maxy = startingy + maxDistance;
                        headingy = UnityEngine.Random.Range(miny, maxy);
                        explosionGO.SetActive(true);
                        if (isBoss)
                        {
                            BossCube.GetComponent<BossDestroy>().bossDefeated(this.gameObject);
                        }
                        targetPosition = new Vector3(headingx, transform.position.y, headingy);

                        transform.GetComponent<Animation>().CrossFade("deactivating", 1f);
                        CancelInvoke("NewHeadingRoutine");
                        stablePhysics();
                        GetComponent<Rigidbody>().freezeRotation = false;
                        Vector3 crossVec = col.transform.TransformDirection(col.transform.forward.normalized);
                        crossVec = Vector3.Cross(crossVec, col.transform.forward.normalized);
                        GetComponent<Rigidbody>().AddForce(crossVec * -200f);
                        GetComponent<Rigidbody>().AddForce(Vector3.up * 150f);
                        GetComponent<Rigidbody>().AddTorque(50, 50, 50);
                        CancelInvoke("shoot");
                        CancelInvoke("refollow");
                        CancelInvoke("followDadFunc");
                        CancelInvoke("findDad");
                        enabled = false;
                        Destroy(GetComponent<Animation>());
                        Destroy(GetComponent<MechMove>());

                        if (GetComponent<AudioSource>())
                        {
                            Destroy(GetComponent<AudioSource>());
                        }
                    }
                }
            }

        }
        else if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject)
        {
            // Dad and boy entering this trigger are tracked in dadIn and boyIn, and OnTriggerExit
            // clears them. Comparing root objects lets any child collider of either character
            // count.
            if (col.transform.root.gameObject == dadObject)
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            bool attx = GameObject.Find("Button").GetComponent<hudBtns>().attack;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject)
        {
            if (col.transform.root.gameObject == dadObject)
            {
                dadIn = false;
            }
            else
            {
                boyIn = false;
            }
        }
    }
    /// <summary>
    /// Hides the shared bar only. It stops the canvas following its mech and fades the image out
    /// over 0.2 s; the canvas stays parented to the last mech hit.
    /// </summary>
    void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 0.2f, false);
    }

    /// <summary>
    /// Fires one round per call unless cantAttack is set. Grenade mechs throw at the boy with no
    /// range or angle check. Cannon mechs fire only while piggySpot is under 25 units away and
    /// within 90 degrees of forward. For a boss the limit is 360, which any Vector3.Angle result
    /// passes.
    /// </summary>
    void shoot()
    {
        if (!cantAttack)
        {
            Vector3 dadVector = piggyObject.transform.position - transform.position;
            float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
            float viewDist = dadVector.magnitude;
            float distToTargetBoy = Vector3.Distance(boyObject.transform.position, transform.position);

            if (grenade)
            {
                // The grenade is aimed at the boy with LookAt and pushed with 50 units of force
                // per unit of distance; a boy 10 units away gives a single AddForce of 500 in the
                // default force mode. grenadeTrigger's startdestroy is invoked 5 s later.
                GameObject grenadego = Instantiate(grenadeObj, transform.position, grenadeObj.transform.rotation);
                grenadego.transform.SetParent(null);
                grenadego.transform.localScale = new Vector3(1f, 1f, 1f);
                float heightthrown = 0;
                float distToTarget = Vector3.Distance(boyObject.transform.position, grenadego.transform.position);
                grenadego.transform.LookAt(boyObject.transform);
                grenadego.GetComponent<Rigidbody>().AddForce(grenadego.transform.forward * ((distToTarget * 50)));
                grenadego.name = "grenade";
                grenadego.GetComponent<grenadeTrigger>().Invoke("startdestroy", 5);
            }
            else
            {
                float anglego = 90;
                if (isBoss)
                {
                    anglego = 360;
                }
                if ((Mathf.Abs(viewAngle) < anglego && viewDist < 25))
                {
                    // Shots alternate between the cannons, starting from the right one while
                    // leftshooting is false. Each copy is detached from the mech, scaled to 0.3,
                    // aimed at piggySpot, enabled, and given its target and shooter. Boss copies
                    // are marked as seekers.
                    if (leftshooting)
                    {
                        leftshooting = false;
                        GameObject shooter = Instantiate(leftCannon, leftCannon.transform.position, leftCannon.transform.rotation);
                        shooter.transform.SetParent(null);
                        shooter.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                        shooter.transform.LookAt(piggyObject.transform);
                        shooter.GetComponent<BoxCollider>().enabled = true;
                        shooter.GetComponent<turretArrow>().enabled = true;
                        shooter.GetComponent<turretArrow>().triggerON = true;
                        shooter.GetComponent<turretArrow>().dad = piggyObject;
                        shooter.GetComponent<turretArrow>().turretShoot = this.gameObject;
                        if (isBoss)
                        {
                            shooter.GetComponent<turretArrow>().seeker = true;
                        }
                        shooter.GetComponent<TrailRenderer>().enabled = true;
                        shooter.name = "turretArrows";
                        shooter.GetComponent<turretArrow>().startdestroy();
                        if (shooter.GetComponent<AudioSource>())
                        {
                            shooter.GetComponent<AudioSource>().Play();
                        }
                    }
                    else
                    {
                        leftshooting = true;
                        GameObject shooter = Instantiate(rightCannon, rightCannon.transform.position, rightCannon.transform.rotation);
                        shooter.transform.SetParent(null);
                        shooter.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                        shooter.transform.LookAt(piggyObject.transform);
                        shooter.GetComponent<BoxCollider>().enabled = true;
                        shooter.GetComponent<turretArrow>().enabled = true;
                        shooter.GetComponent<turretArrow>().triggerON = true;
                        shooter.GetComponent<TrailRenderer>().enabled = true;
                        shooter.GetComponent<turretArrow>().dad = piggyObject;
                        shooter.GetComponent<turretArrow>().turretShoot = this.gameObject;
                        if (isBoss)
                        {
                            shooter.GetComponent<turretArrow>().seeker = true;
                        }
                        shooter.name = "turretArrows";
                        shooter.GetComponent<turretArrow>().startdestroy();
                        if (shooter.GetComponent<AudioSource>())
                        {
                            shooter.GetComponent<AudioSource>().Play();
                        }
                    }
                }
            }
        }
    }
    void ressurection()
    {
        dadBoyDead = false;
    }
    /// <summary>
    /// Ends the detour window that checkForObstacle opens, so LateUpdate's chase snaps the target
    /// back to piggySpot again.
    /// </summary>
    void cancelObstacle()
    {
        hasObstacle = false;
    }
    /// <summary>
    /// Turns chase back on with the run clip and speed 8. It is scheduled 1.05 s after hits that
    /// set comingback, and also by other mechs' rally in OnTriggerEnter.
    /// </summary>
    void refollow()
    {
        followDAd = true;

        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
        running = true;
        agent.speed = 8;
    }
    /// <summary>
    /// Casts 10 units along the mech's forward. An obstruction-tagged hit sets hasObstacle and
    /// restarts the 3 s cancelObstacle timer, so the detour target survives LateUpdate for that
    /// long.
    /// </summary>
    void checkForObstacle()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, fwd * 10);
        if (Physics.Raycast(transform.position, fwd, out objectHit, 10))
        {
            if (objectHit.collider.CompareTag("obstruction"))
            {
                CancelInvoke("cancelObstacle");
                int lefterOrRight = UnityEngine.Random.Range(1, 2);
                hasObstacle = true;
                if (!followDAd)
                {
                    if (lefterOrRight == 1)
                    {
                        // While roaming, the detour target is a world point away from the
                        // obstruction, as far from the mech as the obstruction is.
                        targetPosition = transform.position + (transform.position - objectHit.transform.position);
                    }
                    else
                    {
                        targetPosition = transform.position + (transform.position - objectHit.transform.position);
                    }
                }
                else if (lefterOrRight == 1)
                {
                    // While chasing, the detour shifts the existing target 10 units along the
                    // mech's local right instead of reflecting it.
                    targetPosition = targetPosition + (transform.right * 10);
                }
                else
                {
                    targetPosition = targetPosition - (transform.right * 10);
                }
                Invoke("cancelObstacle", 3);
            }
        }
    }
    /// <summary>
    /// Makes the Rigidbody kinematic and zeroes its linear and angular velocity, so no leftover
    /// motion carries into the hover or knockout that follows. The Sleep and WakeUp pair leaves the
    /// body awake.
    /// </summary>
    void stablePhysics()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().Sleep();
        GetComponent<Rigidbody>().WakeUp();
    }
    /// <summary>
    /// First step of the hover. With gravity off and the body kinematic, iTween lifts the mech 25
    /// units up and 5 forward in local space over 2 s after a 0.1 s delay, levelling pitch and roll
    /// meanwhile. landFunc runs at 2 s and landFunc2 3 s after that, so a hover lasts about 5 s and
    /// LateUpdate's chase pauses throughout.
    /// </summary>
    void launchFunc()
    {
        hovering = true;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        iTween.MoveAdd(this.gameObject, iTween.Hash("x", 0, "y", 25, "z", 5, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 2f, "oncomplete", "AstarScan"));
        iTween.RotateTo(this.gameObject, iTween.Hash("x", 0, "y", transform.eulerAngles.y, "z", 0, "islocal", false, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 2f, "oncomplete", "AstarScan"));

        Invoke("landFunc", 2);
    }
    /// <summary>
    /// Second step: gravity on and the body dynamic again, with X and Z rotation frozen so it falls
    /// upright. Rotation is reset to identity, which also sets its yaw to 0.
    /// </summary>
    void landFunc()
    {
        Invoke("landFunc2", 3);
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<Rigidbody>().isKinematic = false;
        transform.rotation = Quaternion.Euler(Vector3.zero);
    }
    /// <summary>
    /// Third step: clears hovering, so LateUpdate resumes the chase on the next frame, and returns
    /// the body to kinematic without gravity.
    /// </summary>
    void landFunc2()
    {
        hovering = false;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().isKinematic = true;
    }
    /// <summary>
    /// Flips the strafe direction and reschedules itself after 3 to 7 whole seconds, because
    /// integer Random.Range excludes 8. It keeps running until LateUpdate cancels it when strafing
    /// ends.
    /// </summary>
    void altStrafe()
    {
        if (strafeRight)
        {
            strafeRight = false;
        }
        else
        {
            strafeRight = true;
        }
        Invoke("altStrafe", UnityEngine.Random.Range(3, 8));
    }
    /// <summary>
    /// Search poll. It runs every second for intense mechs and every 2 s after a hit that found
    /// piggySpot out of range. The first block looks for the boy within 25 units, or piggySpot
    /// within 35, with a 20-unit sight range. While searching is under 10, a second pass with 35-
    /// and 25-unit limits runs too, unless the first block already started a chase.
    /// </summary>
    void findDad()
    {
        if(!followDAd)
        {
            float distToTargetBoy = Vector3.Distance(boyObject.transform.position, transform.position);
            float distToTargetDad = Vector3.Distance(piggyObject.transform.position, transform.position);
            if (distToTargetBoy < 25)
            {
                Vector3 dadVector = boyObject.transform.position - transform.position;
                float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                float viewDist = dadVector.magnitude;
                if ((Mathf.Abs(viewAngle) < 90 && viewDist < 20) || distToTargetDad < 1)
                {
                    Debug.Log("target is in front of me");
                    followDAd = true;
                    targetPosition = boyObject.transform.position;
                    transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                    running = true;
                    agent.speed = 8;
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating=true;
                    waseating=true;
                    CancelInvoke("NewHeadingRoutine");
                    Invoke("NewHeadingRoutine", 15);
                }
            }
            else if (distToTargetDad < 35)
            {
                Vector3 dadVector = piggyObject.transform.position - transform.position;
                float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                float viewDist = dadVector.magnitude;
                if ((Mathf.Abs(viewAngle) < 90 && viewDist < 20) || distToTargetDad < 1)
                {
                    followDAd = true;
                    targetPosition = piggyObject.transform.position;
                    transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                    running = true;
                    agent.speed = 8;
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating=true;
                    waseating=true;
                    CancelInvoke("NewHeadingRoutine");
                    Invoke("NewHeadingRoutine", 15);
                }
            }
            else
            {
                // Nothing is in range, so the mech walks to a new roaming point. Non-boss mechs
                // also get turnSpeed 2.
                eating=false;
                waseating=false;
                if (!isBoss)
                {
                    followDAd = false;
                }
                float minx = startingx - maxDistance;

                float maxx = startingx + maxDistance;

                headingx = UnityEngine.Random.Range(minx, maxx);

                float miny = startingy - maxDistance;
                float maxy = startingy + maxDistance;

                headingy = UnityEngine.Random.Range(miny, maxy);

                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                if (!isBoss)
                {
                    turnSpeed = 2f;
                }
                transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
            }
        }

        // After ten counted passes a non-intense mech cancels the poll. For example, a poll
        // started by a hit runs at 2, 4 and so on up to 20 s, reaching searching 10, and cancels
        // on the call at about 22 s.
        if (searching < 10)
        {
            searching = searching + 1;
            if (!followDAd)
            {
                float distToTargetBoy = Vector3.Distance(boyObject.transform.position, transform.position);
                float distToTargetDad = Vector3.Distance(piggyObject.transform.position, transform.position);
                if (distToTargetBoy < 35)
                {
                    Vector3 dadVector = boyObject.transform.position - transform.position;
                    float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                    float viewDist = dadVector.magnitude;
                    if ((Mathf.Abs(viewAngle) < 90 && viewDist < 25) || distToTargetDad < 1)
                    {
                        Debug.Log("target is in front of me");
                        followDAd = true;
                        targetPosition = boyObject.transform.position;
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating=true;
                        waseating=true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }
                }
                else if (distToTargetDad < 35)
                {
                    Vector3 dadVector = piggyObject.transform.position - transform.position;
                    float viewAngle = Vector3.Angle(transform.TransformDirection(Vector3.forward), dadVector);
                    float viewDist = dadVector.magnitude;
                    if ((Mathf.Abs(viewAngle) < 90 && viewDist < 25) || distToTargetDad < 1)
                    {
                        followDAd = true;
                        targetPosition = piggyObject.transform.position;
                        transform.GetComponent<Animation>().CrossFade("runForward", 1f);
                        running = true;
                        agent.speed = 8;
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        eating=true;
                        waseating=true;
                        CancelInvoke("NewHeadingRoutine");
                        Invoke("NewHeadingRoutine", 15);
                    }
                }
                else
                {
                    eating=false;
                    waseating=false;
                    if (!isBoss)
                    {
                        followDAd = false;
                    }
                    float minx = startingx - maxDistance;

                    float maxx = startingx + maxDistance;

                    headingx = UnityEngine.Random.Range(minx, maxx);

                    float miny = startingy - maxDistance;
                    float maxy = startingy + maxDistance;

                    headingy = UnityEngine.Random.Range(miny, maxy);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    if (!isBoss)
                    {
                        turnSpeed = 2f;
                    }
                    transform.GetComponent<Animation>().CrossFade("walkForward", 1f);
                }
            }

        }
        else if (!intense)
        {
            // Intense mechs never cancel here, so their one-second poll from Awake lasts for the
            // component's whole life.
            CancelInvoke("findDad");
        }
    }
    /// <summary>
    /// Public pause on firing: shoot does nothing for the next 5 s. A second call within that
    /// window adds another canshoot, but the earlier one still clears cantAttack on its own
    /// schedule.
    /// </summary>
    public void waitToshoot()
    {
        cantAttack = true;
        Invoke("canshoot", 5);
    }
    void canshoot()
    {
        cantAttack = false;
    }
}
