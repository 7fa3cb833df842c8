/*
 * Drives a roaming animal that moves with a CharacterController. It wanders to random points near
 * where it started, and every few seconds it checks whether BoyWalk3 or DadWalk3 is within 15
 * units and, if so, chases that character and attacks it in place when it gets close. Awake starts
 * two timers: NewHeadingRoutine, which sets the mode flags and targetPosition, and
 * checkForObstacle, which sets an avoidance target. LateUpdate reads those flags every frame to
 * turn and move the animal. The trigger callbacks handle arrow hits and touching a character, and
 * a kill hands the victim to the deathCanvas component's resurrect after 3 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class silverbackMove : MonoBehaviour
{

    /// <summary>
    /// Base forward speed passed to SimpleMove. Walking uses it as is, running while wandering uses
    /// 1.5 times it, and chasing uses 3 times it, so the default of 5 gives 15 units per second in
    /// a chase.
    /// </summary>
    public float speed = 5.0f;
    private float runSpeed = 1.0f;
    /// <summary>
    /// Seconds between NewHeadingRoutine calls. InvokeRepeating copies the value when it schedules,
    /// so a change only applies once the timer is rescheduled.
    /// </summary>
    public float directionChangeInterval = 5f;
    /// <summary>
    /// Half the width of the square around the start point that wander targets are drawn from. With
    /// a start x of 10 and the default of 30, a heading x falls in [-20, 40].
    /// </summary>
    public float maxDistance = 30f;
    public string AnimatorName = "walk";
    /// <summary>
    /// Needs DadWalk3, BoyWalk3 and dog_01 in the scene with the listed components, or
    /// GameObject.Find returns null and the calls throw. Ignoring those collisions stops this
    /// animal's box collider from physically pushing against the three characters.
    /// </summary>
    private void Start()
    {
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");
        runMovementSpeed = movementSpeed * 4;
        // A zero offset, so the chase target in LateUpdate is exactly the target's position.
        addOneVector = new Vector3(0.0f, 0.0f, 0.0f);
        SetupObj = GameObject.Find("SetupObj");
        anim = GetComponent<Animation>();
        // Every animation state plays at movementSpeed (default 0.5) except the attack clip, which
        // is forced to 2.5.
        foreach (AnimationState a in anim)
        {
            a.speed = movementSpeed;

            if(a.name == "Attack Combo In Place")
            {
                a.speed = 2.5f;
            }
        }


        GetComponent<Animation>().Play();
    }
    public Animation anim;
    public bool followDAd;
    public bool followDeer;
    public bool huntDeer;
    public bool eating;
    public bool waseating;
    public bool idle;
    /// <summary>
    /// Set by the fatal arrow hit. Nothing in this class clears it. While it is set the animal
    /// still wanders, but NewHeadingRoutine no longer starts chases and arrows are ignored.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Guards against a second kill. ressurection clears it 3 seconds after a kill, or 20 seconds
    /// after the HUD attack contact path.
    /// </summary>
    public bool dadBoyDead;
    /// <summary>
    /// True while standing in the attack animation. The contact kill in OnTriggerEnter requires it.
    /// </summary>
    public bool attack;
    /// <summary>
    /// Counts arrow hits from 0 to 5. The sixth arrow kills the animal and resets the count.
    /// </summary>
    private int arrowHits;
    /// <summary>
    /// While true, LateUpdate keeps the avoidance point in targetPosition instead of replacing it
    /// with the chased character's position.
    /// </summary>
    public bool hasObstacle;
    /// <summary>
    /// Awake records the start point and starts both repeating timers with no delay. The decision
    /// timer therefore runs from the very start of play, while the obstacle ray runs every 0.5
    /// seconds.
    /// </summary>
    void Awake()
    {
        startingx = transform.position.x;
        // startingy holds the world z coordinate. Headings treat headingy as z as well.
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
        InvokeRepeating("checkForObstacle", 0f, 0.5f);
    }

    /// <summary>
    /// Transform chased while followDAd is set. NewHeadingRoutine and the arrow handler assign it.
    /// </summary>
    public Transform target;
    public float movementSpeed = 0.5f;
    float runMovementSpeed = 10;
    public float startingx;
    public float startingy;
    private CharacterController controller;
    public float headingx;
    public float headingy;
    /// <summary>
    /// Point the animal steers toward in both modes. NewHeadingRoutine, NewHeadingRoutine2,
    /// followDadFunc, the trigger handlers, the obstacle ray and the chase branch of LateUpdate all
    /// write it.
    /// </summary>
    public Vector3 targetPosition;
    Vector3 addOneVector;
    /// <summary>
    /// Only read when the animal is standing: NewHeadingRoutine resumes walking from a stop only if
    /// this is set.
    /// </summary>
    public bool roaming = true;
    /// <summary>
    /// Slerp factor per second. At 60 fps a value of 1 turns about 1/60 of the remaining angle each
    /// frame, and the chase doubles it.
    /// </summary>
    public float turnSpeed = 0.1f;
    private GameObject dadObject;
    private GameObject boyObject;
    public bool running = false;
    public GameObject jaw;
    public GameObject bitespot;
    private GameObject prey;
    public float DetectionRange = 1f;
    /// <summary>
    /// False while the animal stands to attack. LateUpdate's chase branch and NewHeadingRoutine
    /// both use it to tell standing from moving.
    /// </summary>
    public bool move = true;
    /// <summary>
    /// Whether a collider under that character's root is currently inside this trigger.
    /// OnTriggerEnter sets it and OnTriggerExit clears it.
    /// </summary>
    private bool dadIn = false;
    private bool boyIn = false;
    private RaycastHit objectHit;
    private GameObject SetupObj;
    /// <summary>
    /// Runs one of two per-frame modes. Chase mode steers at the target and switches between
    /// running and attacking by distance. Wander mode walks toward targetPosition with gravity
    /// added through the Rigidbody.
    /// </summary>
    private void LateUpdate()
    {
        if (followDAd)
        {
            if (!hasObstacle)
            {
                targetPosition = target.position;
                targetPosition = targetPosition + addOneVector;
            }
            float distance = Vector3.Distance(target.position, transform.position);
            float distance2 = Vector3.Angle(target.position, transform.position);
            // The running flag makes the Run crossfade start once per run instead of every frame.
            if (!running && move)
            {
                running = true;
                transform.GetComponent<Animation>().CrossFade("Run", 1f);
            }
            // The animal stops to attack once it is within DetectionRange + 0.5 and only runs
            // again beyond DetectionRange + 1.5. With the default of 1 that means it stops at 1.5
            // and resumes at 2.5. The one-unit gap keeps it from flickering between run and attack
            // at the edge. The distance is measured to the chased character, the boy or the dad.
            if (distance > DetectionRange + 0.5f && move && running)
            {
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Moves along the current facing, not straight at the target. The Slerp below
                // gradually brings the facing round. SimpleMove applies gravity itself and ignores
                // vertical velocity.
                controller.SimpleMove(forward * speed * 3f);
                if (distance2 > 0f)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;
                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    // Only the yaw is kept, so the animal turns but never pitches toward a target
                    // above or below it.
                    Quaternion newRotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0  ));
                    transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * turnSpeed * 2);
                }

                // Leaving attack range clears attack, so touching a character no longer kills.
                if (attack)
                {
                    attack = false;
                }
            }
            else if (distance > DetectionRange + 1.5f && !move)
            {
                move = true;
                transform.GetComponent<Animation>().CrossFade("Run", 1f);
            }
            else if (move)
            {
                move = false;
                running = false;
                transform.GetComponent<Animation>().CrossFade("Attack Combo In Place", 1f);
                attack = true;
                // Clears the rigidbody's momentum so the animal does not slide while it attacks in
                // place.
                stablePhysics();
                // Kills a character that was already inside the trigger when the attack began,
                // because OnTriggerEnter does not fire again for a body already inside. The main
                // Canvas must be enabled, and the kill disables it, so no further kill happens
                // until something re-enables it.
                if (dadIn && followDAd && !dadBoyDead && attack && GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                {
                    dadBoyDead = true;
                    GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                    // The 3 second delay matches the overlay's resurrect delay, so the guard lifts
                    // when the victim comes back.
                    Invoke("ressurection", 3);
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                    SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                    GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("DadWalk3");
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                    GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                    bool precheckSlo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                    if (precheckSlo)
                    {
                        GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                    }

                }

                // This also requires !dadBoyDead. If both characters are inside, the DadWalk3
                // block runs first and sets the guard, so only one dies per attack.
                if (boyIn && followDAd && !dadBoyDead && attack && GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                {
                    dadBoyDead = true;
                    GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                    Invoke("ressurection", 3);
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                    SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                    GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("BoyWalk3");
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                    GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                    bool precheckSlo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                    if (precheckSlo)
                    {
                        GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                    }

                }
            }
            
        }
        else
        {
            if (!followDAd)
            {
                // Wander mode. A standing animal (move false) stays still until NewHeadingRoutine
                // resumes it.
                if (move)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;

                    transform.GetComponent<Animation>().CrossFade("Walk", 1f);

                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    Quaternion newRotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));
                    transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, Time.deltaTime * turnSpeed);
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    if (!running)
                    {
                        controller.SimpleMove(forward * speed * 1f);
                    }
                    else
                    {
                        controller.SimpleMove(forward * speed * 1.5f * 1f);
                    }
                    // Pushes the rigidbody down with mass times gravity on every frame of walking.
                    transform.GetComponent<Rigidbody>().AddForce(Physics.gravity * transform.GetComponent<Rigidbody>().mass);
                    // Resets a tipped-over pose. A pitch of 60 degrees matches both tests, so
                    // pitch and roll are zeroed and yaw turns 90 degrees. A pitch of 350 (tilted
                    // -10) fails the second test and is left alone.
                    if (transform.eulerAngles.x > 45)
                    {
                        if (transform.eulerAngles.x < 320)
                        {
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 90, 0);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The decision timer, with three branches. If chasing, it either extends or ends the chase. If
    /// standing, it resumes walking. If walking, it may start a chase, may briefly wander, or picks
    /// a new wander point. With the default 5 second interval, a chase started on one tick is
    /// extended on the next tick to a tick 1 second later, where it ends, so it lasts about 6
    /// seconds.
    /// </summary>
    public void NewHeadingRoutine()
    {
        if (followDAd)
        {
            // waseating marks the first tick after a chase began. Restarting the timer with a 1
            // second delay makes the next tick, which ends the chase, come soon.
            if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1f, directionChangeInterval);
                waseating = false;
            }
            else
            {
                followDAd = false;
                eating = false;
                float min = startingx - maxDistance;
                float max = startingx + maxDistance;
                // The float overload of Random.Range includes both ends of the range.
                headingx = UnityEngine.Random.Range(min, max);
                min = startingy - maxDistance;
                max = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(min, max);
                // Using the animal's own height keeps the look direction level.
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                transform.GetComponent<Animation>().CrossFade("Walk", 1f);
            }
        }
        else if(!move){
            if (roaming)
            {
                idle = false;
                move = true;
                transform.GetComponent<Animation>().CrossFade("Walk", 1f);
                float min = startingx - maxDistance;
                float max = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(min, max);
                min = startingy - maxDistance;
                max = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(min, max);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
            }
        }
        else { 
            // The integer overload excludes 10, so this gives 0 to 9 and a 1 in 10 chance. When
            // eating is set, the chase check is skipped on this tick.
            if(UnityEngine.Random.Range(0,10) < 1)
            {
                eating = true;
            } 
            if (!eating && !dead)
            {
                // BoyWalk3 is tested first, so it is chosen when both characters are within 15
                // units.
                float distance = Vector3.Distance(boyObject.transform.position, transform.position);
                float distance2 = Vector3.Distance(dadObject.transform.position, transform.position);
                if (distance < 15f)
                {
                    followDAd = true;
                    target = boyObject.transform;
                    targetPosition = boyObject.transform.position;
                    transform.GetComponent<Animation>().CrossFade("Run", 1f);
                    // Points dog_01 at this animal, switches off its other follow modes and hides
                    // three dog HUD images.
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    // Setting waseating makes the next tick take the path that shortens the timer
                    // rather than the one that ends the chase.
                    eating = true;
                    waseating = true;
                }
                else if(distance2 < 15f)
                {
                    followDAd = true;
                    target = dadObject.transform;
                    targetPosition = dadObject.transform.position;
                    transform.GetComponent<Animation>().CrossFade("Run", 1f);
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = this.transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating = true;
                    waseating = true;
                }
                else
                {
                    eating = false;
                    waseating = false;
                    followDAd = false;
                    float min = startingx - maxDistance;
                    float max = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(min, max);
                    min = startingy - maxDistance;
                    max = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(min, max);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 2f;
                    transform.GetComponent<Animation>().CrossFade("Walk", 1f);
                }
            }
            else if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1f, directionChangeInterval);
                waseating = false;
                transform.GetComponent<Animation>().CrossFade("Walk", 1f);
            }
            else
            {
                eating = false;
                float min = startingx - maxDistance;
                float max = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(min, max);
                min = startingy - maxDistance;
                max = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(min, max);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                transform.GetComponent<Animation>().CrossFade("Walk", 1f);
            }
        }
    }
    /// <summary>
    /// Sets a flee heading 20 units away from BoyWalk3 on each axis. For example, with the boy at x
    /// 5 and this animal at x 10, headingx becomes 30. The decision timer is paused and restarted
    /// after 6 seconds. When followDAd is set, the current target is kept but the timer is still
    /// restarted.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (!dead)
        {
            CancelInvoke("NewHeadingRoutine");
            transform.GetComponent<Animation>().CrossFade("Walk", 1f);
            if (!followDAd)
            {
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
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
            InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
        }        
    }

    /// <summary>
    /// Returns the animal to calm wandering around its start point. The arrow handler schedules it
    /// 15 seconds after the latest hit, and the HUD attack contact path cancels it.
    /// </summary>
    void followDadFunc()
    {
        move = true;
        followDeer = false;
        followDAd = false;
        roaming = true;
        running = false;
        transform.GetComponent<Animation>().CrossFade("Walk", 0.15f);
        float min = startingx - maxDistance;
        float max = startingx + maxDistance;
        headingx = UnityEngine.Random.Range(min, max);
        min = startingy - maxDistance;
        max = startingy + maxDistance;
        headingy = UnityEngine.Random.Range(min, max);
        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }
    /// <summary>
    /// Handles three kinds of contact: obstruction avoidance, arrow hits, and touching DadWalk3 or
    /// BoyWalk3.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        if(col.transform.tag == "obstruction")
        {
            // Cancelling first means each new obstruction gets a full avoidance window. Contact
            // keeps hasObstacle for 1 second, and the raycast below keeps it for 3 seconds. While
            // it is set, LateUpdate stops overwriting targetPosition with the chased character's
            // position.
            CancelInvoke("cancelObstacle");
            int rando = UnityEngine.Random.Range(1, 2);
            hasObstacle = true;
            if (rando == 1)
            {
                // Mirrors the obstruction's position through the animal. With the animal at
                // (0,0,0) and the obstruction at (2,0,1), the target becomes (-2,0,-1).
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
                
            }
            Invoke("cancelObstacle", 1f);
        }
        // Only colliders tagged projectile and named exactly arrows count as hits.
        if (col.transform.tag == "projectile" && !dead && col.transform.name == "arrows")
        {
            // Each hit restarts the 2 second hide timer, so the health popup stays visible through
            // a burst of hits.
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2f);
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;

            
                // SetParent keeps the arrow's world position, so halving its local position moves
                // it halfway toward the Root/Hips bone and it stays stuck to the animal.
                col.transform.SetParent(transform.Find("Root/Hips"));
                col.transform.localPosition = (col.transform.localPosition / 2);

           
            // Moves the shared health canvas onto this animal and parents it there.
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
            GameObject.Find("healthCanvas").transform.position = gameObject.transform.position;
            GameObject.Find("healthCanvas").transform.SetParent(gameObject.transform);
            GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
            // Uses the count from before this hit. The first hit shows 5/5 = 1.0, the second 0.8,
            // and so on down to 0 on the sixth, fatal hit.
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = ((5 - arrowHits) / 5f);

            if (!dead)
            {
                // Each hit restarts the 15 second timer, so calm wandering only returns 15 seconds
                // after the last hit.
                CancelInvoke("followDadFunc");
                Invoke("followDadFunc", 15f);
                if (arrowHits < 5)
                {
                    arrowHits += 1;
                    followDeer = false;
                    roaming = false;
                    // The animal faces DadWalk3 and plays the attack clip. After 1.05 seconds
                    // refollow sets followDAd and LateUpdate chases DadWalk3.
                    target = dadObject.transform;
                    targetPosition = dadObject.transform.position;
                    transform.GetComponent<Animation>().CrossFade("Attack Combo In Place", 1f);
                    followDAd = false;
                    Invoke("refollow", 1.05f);
                }
                else
                {
                    // Sixth hit. The animal becomes dead and runs off. Its start point moves 100
                    // units along x and z, so this heading and every later wander target center on
                    // the new area.
                    arrowHits = 0;
                    followDAd = false;
                    followDeer = false;
                    huntDeer = false;
                    roaming = true;
                    running = true;
                    attack = false;
                    move = true;
                    dead = true;
                    startingx = startingx + 100f;
                    startingy = startingy + 100f;
                    float min = startingx - maxDistance;
                    float max = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(min, max);
                    min = startingy - maxDistance;
                    max = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(min, max);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);

                    stablePhysics();
                }
            }
        }
        else if ((col.transform.root).name == "DadWalk3" || (col.transform.root).name == "BoyWalk3")
        {
            if ((col.transform.root).name == "DadWalk3")
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            // The hudBtns attack flag decides the outcome: when it is clear, this animal may kill
            // the character it touches; when it is set, the animal breaks off and flees.
            bool preCheckAttack = GameObject.Find("Button").GetComponent<hudBtns>().attack;
            if (!preCheckAttack)
            {
                // A contact kill needs an active chase with the attack animation playing, and no
                // kill guard or death.
                if (followDAd && !dadBoyDead && !dead && attack)
                {
                    // With the main Canvas disabled, for example during another death screen, the
                    // animal just calms down without killing.
                    if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                    {
                        if ((col.transform.root).name == "DadWalk3")
                        {
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                        }
                        else if ((col.transform.root).name == "BoyWalk3")
                        {
                            GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                        }
                        dadBoyDead = true;
                        followDAd = false;
                        attack = false;
                        roaming = true;
                        transform.GetComponent<Animation>().CrossFade("Walk", 1f);
                        Invoke("ressurection", 3);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                        // The overlay gets the root object that was touched, so resurrect acts on
                        // the victim.
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = (col.transform.root).gameObject;
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        bool precheckSlo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (precheckSlo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }
                    }
                    else
                    {
                        followDAd = false;
                        attack = false;
                        roaming = true;
                        transform.GetComponent<Animation>().CrossFade("Walk", 1f);
                    }
                }
            }
            else
            {
                arrowHits = 0;
                followDAd = false;
                followDeer = false;
                huntDeer = false;
                roaming = true;
                running = true;
                attack = false;
                move = true;
                float min = startingx - maxDistance;
                float max = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(min, max);
                min = startingy - maxDistance;
                max = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(min, max);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                CancelInvoke("followDadFunc");
                Invoke("ressurection", 20);
                transform.GetComponent<Animation>().CrossFade("Run");
            }
        }
    }
    /// <summary>
    /// Clears the inside flag so the attack-start check in LateUpdate only sees characters still
    /// touching the trigger.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if ((col.transform.root).name == "DadWalk3" || (col.transform.root).name == "BoyWalk3")
        {
            if ((col.transform.root).name == "DadWalk3")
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
    /// Fades the health bar out over 0.2 seconds and stops childNoRotate. The canvas stays parented
    /// to this animal until the next hit moves it.
    /// </summary>
    private void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, false);
    }
    /// <summary>
    /// Lifts the kill guard so later attacks can kill again.
    /// </summary>
    private void ressurection()
    {
        dadBoyDead = false;
    }
    private void cancelObstacle()
    {
        hasObstacle = false;
    }
    /// <summary>
    /// Resumes the chase after the 1.05 second attack pause that an arrow hit starts.
    /// </summary>
    private void refollow()
    {
        followDAd = true;
    }
    /// <summary>
    /// Runs every 0.5 seconds. It casts 10 units forward from the pivot and looks only at the first
    /// collider hit. While it keeps facing an obstruction, each call restarts the 3 second window,
    /// so avoidance lasts as long as the obstruction stays ahead. DrawRay only shows in the Scene
    /// view.
    /// </summary>
    private void checkForObstacle()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, forward *10.0f);
        if (Physics.Raycast(transform.position, forward, out objectHit, 10.0f))
        {
            if(objectHit.collider.tag == "obstruction")
            {
                CancelInvoke("cancelObstacle");
                int rando = UnityEngine.Random.Range(1, 2);
                hasObstacle = true;
                if (rando == 1)
                {
                    // Mirrors through the hit object's transform position, not through the hit
                    // point, as in OnTriggerEnter.
                    targetPosition = transform.position + (transform.position - objectHit.transform.position);
                }
                else
                {
                    targetPosition = transform.position + (transform.position - objectHit.transform.position);

                }
                Invoke("cancelObstacle", 3f);
            }
        }
    }
    /// <summary>
    /// Zeroes linear and angular velocity so the rigidbody carries no momentum. Toggling kinematic
    /// on and off and calling Sleep then WakeUp leaves the body non-kinematic and awake.
    /// </summary>
    void stablePhysics()
    {
        GetComponent<Rigidbody>().isKinematic = true;
        GetComponent<Rigidbody>().isKinematic = false;
        GetComponent<Rigidbody>().velocity = Vector3.zero;
        GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
        GetComponent<Rigidbody>().Sleep();
        GetComponent<Rigidbody>().WakeUp();
    }
}
