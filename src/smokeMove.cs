/*
 * Drives a roaming creature that wanders inside a square around its spawn point, chases the dad or
 * boy character when either comes within 15 units, steers away from obstructions, and is marked
 * dead after repeated hits from arrows or the dog. Awake starts two timers: NewHeadingRoutine
 * picks a new heading or starts a chase every directionChangeInterval seconds, and
 * checkForObstacle raycasts ahead twice a second. LateUpdate then steers toward the shared
 * targetPosition each frame. It uses the chase branch while followDAd is set and the roaming
 * branch otherwise. Trigger callbacks and Invoke-scheduled helpers flip the same flags (followDAd,
 * move, attack, hasObstacle, dadBoyDead, dead), so behaviour depends on which timer or trigger
 * last wrote them. A kill hides the HUD canvas, shows the death overlay and blocks further kills
 * until ressurection runs three seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs a CharacterController, a BoxCollider and a Rigidbody on the same object, plus scene
/// objects named DadWalk3, BoyWalk3, dog_01 and SetupObj, all looked up by name.
/// </summary>
public class smokeMove : MonoBehaviour
{

    /// <summary>
    /// Base forward speed passed to CharacterController.SimpleMove. Chase mode triples it, and
    /// roaming multiplies it by runSpeed, and by a further 1.5 while running.
    /// </summary>
    public float speed = 5.0f;
    /// <summary>
    /// Roaming speed multiplier: NewHeadingRoutine resets it to 1 when resuming, and
    /// NewHeadingRoutine2 raises it to 2 for a flight.
    /// </summary>
    private float runSpeed = 1.0f;

    /// <summary>
    /// While set, LateUpdate steers toward target and may attack. NewHeadingRoutine ends it on the
    /// second tick after it was turned on.
    /// </summary>
    public bool followDAd = false; //true if follwing Dad

    /// <summary>
    /// Period of the NewHeadingRoutine timer in seconds. It is read each time the timer is started
    /// or restarted, so a change only applies at the next restart.
    /// </summary>
    public float directionChangeInterval = 5f;
    /// <summary>
    /// Half the side of the square around the spawn point that random headings are drawn from. With
    /// 30 and a spawn x of 100, headingx falls between 70 and 130.
    /// </summary>
    public float maxDistance = 30.0f;//max roaming distance from origin

    public float movementSpeed = 0.5f;
    /// <summary>
    /// Recomputed in Start as four times movementSpeed.
    /// </summary>
    float runMovementSpeed = 10f;

    public bool followDeer = false;
    public bool huntDeer = false;

    public bool roaming = true;

    /// <summary>
    /// Slerp rate factor for turning. The routines set it to 1, 2 or 3 depending on why a heading
    /// was chosen, and chase mode doubles it.
    /// </summary>
    public float turnSpeed = 0.1f;
    public bool eating = false;
    /// <summary>
    /// Marks a chase that has just started, so that the next timer tick restarts the timer instead
    /// of ending the chase.
    /// </summary>
    public bool waseating = false;
    public bool idle = false;
    public bool dead = false;

    /// <summary>
    /// Attack reach in chase mode: movement stops within DetectionRange + 0.5 of the target and
    /// resumes beyond DetectionRange + 1.5.
    /// </summary>
    public float DetectionRange = 1.0F;

    /// <summary>
    /// Cleared while stopped next to a chased character. Roaming movement in LateUpdate also
    /// requires it to be set.
    /// </summary>
    public bool move = true;
    /// <summary>
    /// Set when a character is killed, and blocks further kills until ressurection clears it three
    /// seconds later.
    /// </summary>
    public bool dadBoyDead = false;

    /// <summary>
    /// Armed when the chase reaches attack range and cleared while closing in. OnTriggerEnter only
    /// kills while it is set.
    /// </summary>
    public bool attack = false;

    /// <summary>
    /// Hits taken so far. The health bar shows (5 - arrowHits) / 5, and the hit after the fifth
    /// sets dead.
    /// </summary>
    int arrowHits = 0;

    /// <summary>
    /// While set, chase mode keeps the avoidance point in targetPosition instead of overwriting it
    /// with the target's position.
    /// </summary>
    public bool hasObstacle = false;//if running into obstacle

    public Transform target;
    /// <summary>
    /// Spawn point captured in Awake. startingy holds the world z coordinate, not y.
    /// </summary>
    public float startingx;
    public float startingy;

    private CharacterController controller;

    /// <summary>
    /// Last random or flight heading; headingy is a z coordinate.
    /// </summary>
    public float headingx;
    public float headingy;

    /// <summary>
    /// Point that both LateUpdate branches turn toward. It is written by the heading routines, the
    /// obstacle checks and the hit handlers.
    /// </summary>
    private Vector3 targetPosition;
    /// <summary>
    /// In chase mode it is true while closing in; in roaming mode it makes movement 1.5 times
    /// faster.
    /// </summary>
    public bool running = false;


    public GameObject jaw, bitespot;
    GameObject prey;

    /// <summary>
    /// Whether the dad or boy is currently inside this object's trigger. OnTriggerEnter and
    /// OnTriggerExit keep these flags, and the chase attack in LateUpdate reads them.
    /// </summary>
    bool dadIn = false;
    bool boyIn = false;

    /// <summary>
    /// Result of the latest forward raycast in checkForObstacle.
    /// </summary>
    RaycastHit objectHit;

    GameObject SetupObj;

    /// <summary>
    /// Finds the player characters, the dog and SetupObj by name, and uses Physics.IgnoreCollision
    /// so this object's colliders do not physically collide with them.
    /// </summary>
    void Start()
    {
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());
        SetupObj = GameObject.Find("SetupObj");
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");

        // With the default movementSpeed of 0.5 this gives 2.
        runMovementSpeed = movementSpeed * 4;

        // Offset added to the chase target's position each frame; at zero the chase aims at the
        // target itself.
        addOneVector = new Vector3(0, 0, 0);
    }

    void Awake()
    {
        // Random headings are always drawn around this recorded x/z point.
        startingx = transform.position.x;
        startingy = transform.position.z;

        controller = GetComponent<CharacterController>();

        // Both timers run for the object's lifetime. NewHeadingRoutine is cancelled and restarted
        // by several methods, while checkForObstacle is never cancelled.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
        InvokeRepeating("checkForObstacle", 0, 0.5f);
    }

    private GameObject dadObject, boyObject;

    Vector3 addOneVector;

    /// <summary>
    /// Per-frame steering: chase toward target and attack when close, or roam toward
    /// targetPosition. Nothing moves once dead is set.
    /// </summary>
    void LateUpdate()
    {
        if (followDAd)
        {
            if (!dead)
            {
                // While an obstruction is being avoided, the avoidance point is kept instead of
                // the target's position.
                if (!hasObstacle)
                {
                    targetPosition = target.position;
                    targetPosition += addOneVector;

                }

                // Distance and angle are taken to the chased character, the boy or the dad.
                float distanceT = Vector3.Distance(target.position, transform.position);
                // Vector3.Angle treats both positions as directions from the world origin, so the
                // turn below runs whenever those directions differ at all.
                float angleT = Vector3.Angle(target.position, transform.position);
                // Re-arms running whenever movement is allowed, so a new chase starts closing in
                // on its first frame.
                if (!running && move)
                {
                    running = true;
                }

                // Closes in while farther than DetectionRange + 0.5; with DetectionRange 1, that
                // means more than 1.5 units away.
                if (distanceT > (DetectionRange + 0.5f) && move && running)
                {
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(forward * speed * 3);
                    if (angleT > 0.0f)
                    {
                        Vector3 direction = (targetPosition - transform.position).normalized;
                        Quaternion lookRotation = Quaternion.LookRotation(direction);
                        // Only the yaw is kept, so the body stays upright while turning.
                        Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));
                        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed * 2);
                    }
                    if (attack)
                    {
                        attack = false;
                    }
                }
                else
                {
                    // Hysteresis: after stopping, movement resumes only beyond DetectionRange +
                    // 1.5 (2.5 units with DetectionRange 1), so the creature does not stutter at
                    // the edge of range.
                    if (distanceT > (DetectionRange + 1.5f) && !move)
                    {
                        move = true;
                    }
                    else if (move)
                    {
                        // Just arrived in range: stop and arm the attack. A kill also needs the
                        // character to be inside the trigger and the HUD canvas to be enabled.
                        move = false;
                        running = false;
                        attack = true;
                        // dadBoyDead is set first, so the boy check that follows cannot also fire
                        // in the same frame.
                        if (dadIn && followDAd && !dadBoyDead && attack && GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                        {
                            dadBoyDead = true;
                            GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                            // Clears dadBoyDead after the three-second death overlay, so later
                            // attacks can kill again.
                            Invoke("ressurection", 3f);
                            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                            SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                            GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                            GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("DadWalk3");
                            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            // GameObject.Find only returns active objects, so pauseCanvas is
                            // briefly activated to read pauseMenu.inSloMo and then hidden again.
                            SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
                            bool inSloMoF = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
                            SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
                            if (inSloMoF)
                            {
                                GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                            }
                        }
                        // Same death sequence as above, applied to the boy.
                        if (boyIn && followDAd && !dadBoyDead && attack && GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                        {
                            dadBoyDead = true;
                            GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                            Invoke("ressurection", 3f);
                            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                            SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true); 
                            GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                            GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("BoyWalk3");
                            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                            GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
                            bool inSloMoF = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
                            SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
                            if (inSloMoF)
                            {
                                GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                            }
                        }
                    }
                }
            }
        }
        else if (!followDAd && !dead && move)
        {
            // Roaming branch: turns toward targetPosition at turnSpeed, keeping yaw and the
            // negated roll from LookRotation, then pushes forward.
            Vector3 direction = (targetPosition - transform.position).normalized;
            Quaternion lookRotation = Quaternion.LookRotation(direction);
            Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z*-1));
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);

            Vector3 forwardF = transform.TransformDirection(Vector3.forward);
            if (!running)
            {
                controller.SimpleMove(forwardF * speed * runSpeed);
            }
            else
            {
                // Running roams at 1.5 times the normal pace, for example 5 * 1.5 * 2 = 15 during
                // a flight with runSpeed 2.
                controller.SimpleMove(forwardF * speed * 1.5f * runSpeed);
            }

            // Adds an extra downward force equal to the body's weight to the Rigidbody every
            // frame.
            GetComponent<Rigidbody>().AddForce(Physics.gravity * GetComponent<Rigidbody>().mass);

            // eulerAngles.x lies in 0..360, so this condition means pitched more than 45 degrees
            // one way or more than 40 degrees the other. Values of 60 or 300 trigger the reset,
            // while 10 or 350 do not. The reset levels the body and turns it 90 degrees.
            if (transform.eulerAngles.x > 45)
            {
                if (transform.eulerAngles.x < 320)
                {
                    transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 90, 0);
                }
            }

        }


    }

    /// <summary>
    /// Timer tick that decides the next mode. In chase mode, the first tick after the chase began
    /// restarts the timer with a one-second delay, and the following tick ends the chase, so with a
    /// 5-second interval a chase lasts about 6 seconds. Outside chase mode, the tick resumes a
    /// stopped roamer, checks whether the boy or dad is within 15 units, or picks a new random
    /// heading.
    /// </summary>
    public void NewHeadingRoutine()
    {
        if (followDAd)
        {
            if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1f, directionChangeInterval);
                waseating = false;
            }
            else
            {
                // Chase over: the creature returns to roaming toward a random point inside the
                // square around its spawn point.
                followDAd = false;
                eating = false;


                float lowX = startingx - maxDistance;
                float highX = startingx + maxDistance;

                headingx = Random.Range(lowX, highX);

                float lowY = startingy - maxDistance;
                float highY = startingy + maxDistance;

                headingy = Random.Range(lowY, highY);

                targetPosition = new Vector3(headingx, transform.position.y, headingy);

                turnSpeed = 1.0f;
            }
        }
        else
        {
            // Stopped after a chase. Movement restarts only if roaming is allowed; a hit clears
            // roaming until followDadFunc sets it again.
            if (!move)
            {
                if (roaming)
                {
                    idle = false;
                    move = true;

                    float lowX = startingx - maxDistance;
                    float highX = startingx + maxDistance;

                    headingx = Random.Range(lowX, highX);

                    float lowY = startingy - maxDistance;
                    float highY = startingy + maxDistance;

                    headingy = Random.Range(lowY, highY);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1.0f;
                    runSpeed = 1.0f;
                }
            }
            else
            {
                // Random.Range with ints excludes the upper bound, so someNum is 0 to 9 and this
                // fires one time in ten. When it does, the proximity check is skipped, and the
                // branch below clears eating at once and picks a heading with turnSpeed 1.
                int someNum = UnityEngine.Random.Range(0, 10);
                if (someNum < 1 && move)
                {
                    eating = true;
                }

                if (!eating)
                {
                    float distance = Vector3.Distance(boyObject.transform.position, transform.position);
                    float distanceD = Vector3.Distance(dadObject.transform.position, transform.position);
                    // The boy is checked first, so when both characters are within 15 units the
                    // boy is chased.
                    if (distance < 15.0f)
                    {
                        followDAd = true;
                        target = boyObject.transform;
                        targetPosition = boyObject.transform.position;
                        // Points dog_01 at this object, clears the dog's other follow modes and
                        // hides the dog's HUD icons.
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                        GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                        GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
                        GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        // waseating makes the next chase-mode tick restart the timer rather than
                        // end the chase.
                        eating = true;
                        waseating = true;
                    }
                    else if(distanceD < 15.0f)
                    {
                        followDAd = true;
                        target = dadObject.transform;
                        targetPosition = dadObject.transform.position;
                        GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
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
                        // Nobody nearby: the creature wanders to a new random point with a faster
                        // turn rate of 2.
                        eating = false;
                        waseating = false;
                        followDAd = false;
                        float lowX = startingx - maxDistance;
                        float highX = startingx + maxDistance;

                        headingx = Random.Range(lowX, highX);

                        float lowY = startingy - maxDistance;
                        float highY = startingy + maxDistance;

                        headingy = Random.Range(lowY, highY);

                        targetPosition = new Vector3(headingx, transform.position.y, headingy);

                        turnSpeed = 2.0f;
                    }
                }
                else
                {
                    // Same timer restart as in chase mode, used when waseating is still set after
                    // the chase flag was cleared elsewhere.
                    if (waseating)
                    {
                        CancelInvoke("NewHeadingRoutine");
                        InvokeRepeating("NewHeadingRoutine", 1f, directionChangeInterval);
                        waseating = false;
                    }
                    else
                    {
                        eating = false;
                        float lowX = startingx - maxDistance;
                        float highX = startingx + maxDistance;

                        headingx = Random.Range(lowX, highX);

                        float lowY = startingy - maxDistance;
                        float highY = startingy + maxDistance;

                        headingy = Random.Range(lowY, highY);

                        targetPosition = new Vector3(headingx, transform.position.y, headingy);

                        turnSpeed = 1.0f;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Flight from the boy. Does nothing once dead. Otherwise it pauses the heading timer and,
    /// unless already chasing, aims 20 units away from the boy on each axis with faster turning and
    /// running. The timer resumes after 6 seconds.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (dead)
        {
            return;
        }
        CancelInvoke("NewHeadingRoutine");

        if (!followDAd)
        {
            targetPosition = boyObject.transform.position;
            turnSpeed = 3.0f;
            runSpeed = 2.0f;
            // Example: with the boy at x 10 and this object at x 15, headingx becomes 35, away
            // from the boy. The z axis is handled the same way.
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

            // Replaces the boy's position assigned above with the flight point.
            targetPosition = new Vector3(headingx, transform.position.y, headingy);
        }
        InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
    }

    /// <summary>
    /// Scheduled 15 seconds after the latest hit. Returns the creature to plain roaming with a new
    /// random heading and clears chase and running.
    /// </summary>
    private void followDadFunc()
    {
        move = true;
        followDeer = false;
        followDAd = false;
        roaming = true;
        running = false;
        float lowX = startingx - maxDistance;
        float highX = startingx + maxDistance;

        headingx = Random.Range(lowX, highX);

        float lowY = startingy - maxDistance;
        float highY = startingy + maxDistance;

        headingy = Random.Range(lowY, highY);

        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }

    /// <summary>
    /// Handles four kinds of contact: obstructions (steer away), arrows and the dog (count a hit),
    /// and the dad or boy (track presence and possibly kill).
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if(col.transform.tag == "obstruction")
        {
            // Cancels the pending clear, so hasObstacle lasts a full second from the latest
            // contact.
            CancelInvoke("cancelObstacle");
            int option = Random.Range(1, 2);
            hasObstacle = true;

            if(option == 1)
            {
                // Aims at the point mirrored through this object away from the obstruction's
                // centre: self at (0,0,0) and obstruction at (2,0,0) gives (-2,0,0).
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            Invoke("cancelObstacle", 1.0f);
        }
        // Arrow hit: shows the health bar parented to this object, then counts the hit.
        if (col.transform.tag == "projectile" && !dead && col.transform.name == "arrows")
        {
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2f);
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;
            // The arrow sticks to the Root/Hips bone, and halving its local offset pulls it closer
            // to that bone.
            col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
            col.transform.localPosition = col.transform.localPosition / 2;
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
            GameObject.Find("healthCanvas").transform.position = transform.position;
            GameObject.Find("healthCanvas").transform.SetParent(transform);
            GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
            // The bar is set before arrowHits is incremented, so the first hit shows a full bar,
            // the fifth shows 1/5, and the sixth shows an empty bar and kills.
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (5f - arrowHits) / 5f;
            if (!dead)
            {
                CancelInvoke("followDadFunc");
                // Each hit pushes the return to roaming 15 seconds further out.
                Invoke("followDadFunc", 15f);
                if (arrowHits < 5)
                {
                    arrowHits += 1;
                    followDeer = false;
                    roaming = false;
                    // Retaliation against the dad: chase mode is off for 1.05 seconds, after which
                    // refollow turns it back on with the dad as target.
                    target = dadObject.transform;
                    targetPosition = dadObject.transform.position;
                    followDAd = false;
                    Invoke("refollow", 1.05f);
                }
                else
                {
                    // Sixth hit: dead is set, which stops both LateUpdate branches, and the
                    // heading timer is cancelled. arrowHits is reset.
                    arrowHits = 0;
                    followDAd = false;
                    followDeer = false;
                    huntDeer = false;
                    roaming = true;
                    running = true;
                    attack = false;
                    move = true;
                    dead = true;
                    float lowX = startingx - maxDistance;
                    float highX = startingx + maxDistance;

                    headingx = Random.Range(lowX, highX);

                    float lowY = startingy - maxDistance;
                    float highY = startingy + maxDistance;

                    headingy = Random.Range(lowY, highY);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    CancelInvoke("NewHeadingRoutine");
                    // Removes the spiderMove component attached to the same object.
                    Destroy(GetComponent<spiderMove>());
                }
            }
        }
        else if (!dead && col.transform.name == "dog_01")
        {
            // Contact with the dog counts as a hit exactly like an arrow, and also sends the dog
            // back to following the dad.
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2f);
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;
            col.GetComponent<dogMove>().followDrone = false;
            col.GetComponent<dogMove>().followDAd = true;
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
            GameObject.Find("healthCanvas").transform.position = transform.position;
            GameObject.Find("healthCanvas").transform.SetParent(transform);
            GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
            GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (5f - arrowHits) / 5f;
            if (!dead)
            {
                CancelInvoke("followDadFunc");
                Invoke("followDadFunc", 15f);
                if (arrowHits < 5)
                {
                    arrowHits += 1;
                    followDeer = false;
                    roaming = false;
                    target = dadObject.transform;
                    targetPosition = dadObject.transform.position;
                    followDAd = false;
                    Invoke("refollow", 1.05f);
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
                    dead = true;
                    float lowX = startingx - maxDistance;
                    float highX = startingx + maxDistance;

                    headingx = Random.Range(lowX, highX);

                    float lowY = startingy - maxDistance;
                    float highY = startingy + maxDistance;

                    headingy = Random.Range(lowY, highY);

                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    CancelInvoke("NewHeadingRoutine");
                    Destroy(GetComponent<spiderMove>());
                }
            }
        }
        else if(col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3")
        {
            // Records which character is inside the trigger, for the attack check in LateUpdate.
            if(col.transform.root.name == "DadWalk3")
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            // Kills on contact only while chasing with the attack armed, and only if neither this
            // creature nor a character is already dead.
            if (followDAd && !dadBoyDead && !dead && attack)
            {
                if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                {
                    if (col.transform.root.name == "DadWalk3")
                    {
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                    }
                    else if(col.transform.root.name == "BoyWalk3")
                    {
                        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                    }
                    dadBoyDead = true;
                    followDAd = false;
                    attack = false;
                    roaming = true;
                    Invoke("ressurection", 3f);
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                    SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                    GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                    GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                    // The death overlay is given the character that was touched, for its resurrect
                    // call three seconds later.
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
                    bool inSloMoF = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
                    if (inSloMoF)
                    {
                        GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                    }
                }
                else
                {
                    // With the HUD canvas hidden, no kill happens and the chase is simply
                    // abandoned.
                    followDAd = false;
                    attack = false;
                    roaming = true;
                }
            }
        }
    }

    /// <summary>
    /// Clears dadIn or boyIn when that character leaves, so LateUpdate no longer counts it as in
    /// reach.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3")
        {
            if (col.transform.root.name == "DadWalk3")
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
    /// Runs 2 seconds after the latest hit, since each hit reschedules it, and fades the health bar
    /// out. The canvas stays parented to this object.
    /// </summary>
    void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, false);
    }

    /// <summary>
    /// Scheduled 3 seconds after a kill.
    /// </summary>
    void ressurection()
    {
        dadBoyDead = false;
    }
    /// <summary>
    /// Scheduled 1 second after trigger contact, or 3 seconds after a raycast sighting of an
    /// obstruction.
    /// </summary>
    void cancelObstacle()
    {
        hasObstacle = false;
    }

    /// <summary>
    /// Scheduled 1.05 seconds after a non-fatal hit, to resume the chase toward the dad.
    /// </summary>
    void refollow()
    {
        followDAd = true;
    }

    /// <summary>
    /// Runs every 0.5 seconds. Each sighting cancels and reschedules cancelObstacle, so hasObstacle
    /// stays set while an obstruction keeps appearing within 10 units ahead, and clears 3 seconds
    /// after the last sighting.
    /// </summary>
    void checkForObstacle()
    {
        Vector3 forwardF = transform.TransformDirection(Vector3.forward);
        // Draws the probe in the Scene view only.
        Debug.DrawRay(transform.position, forwardF * 10.0f);
        if (Physics.Raycast(transform.position, forwardF, out objectHit, 10.0f))
        {
            if(objectHit.collider.tag == "obstruction")
            {
                CancelInvoke("cancelObstacle");
                int option = Random.Range(1, 2);
                hasObstacle = true;

                if (option == 1)
                {
                    // Same mirrored avoidance point as in OnTriggerEnter, measured from the hit
                    // object's origin rather than from the hit point.
                    targetPosition = transform.position + (transform.position - objectHit.transform.position);
                }
                else
                {
                    targetPosition = transform.position + (transform.position - objectHit.transform.position);
                }
                Invoke("cancelObstacle", 3.0f);
            }
        }
    }
}
