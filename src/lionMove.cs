/*
 * Drives a wandering animal, either a lion or another kind chosen by isLion, that moves with a
 * CharacterController. LateUpdate runs one behaviour each frame: chasing the object named
 * DadWalk3, following a target, stalking a target, or roaming toward targetPosition.
 * NewHeadingRoutine runs on a repeating timer started in Awake and is the decision step. It picks
 * random walk points in a square around the spawn point, or switches into hunting prey or chasing
 * DadWalk3. Trigger callbacks react to obstructions, arrows, the two player objects and prey, and
 * they schedule timed Invoke calls that reset the shared flags later. The flags can be true at the
 * same time, so the order of the if/else checks decides which behaviour wins.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class lionMove : MonoBehaviour
{
    /// <summary>
    /// Awake runs before Start, so the loops in Awake use whatever was assigned in the Inspector;
    /// Start then replaces this with the Animation component on this object.
    /// </summary>
    public Animation anim;
    /// <summary>
    /// Chase mode toward boyObject; LateUpdate and NewHeadingRoutine test it before followDeer and
    /// huntDeer.
    /// </summary>
    public bool followDAd;
    public bool followDeer;
    /// <summary>
    /// Stalk mode toward target: the animal creeps while far away, runs when close, then strikes.
    /// </summary>
    public bool huntDeer;
    public bool eating;
    /// <summary>
    /// Set when prey is clamped in the jaw; it blocks grabbing another prey, and while eating is
    /// false it makes NewHeadingRoutine schedule starteating.
    /// </summary>
    public bool caughtprey;
    public bool idle;
    /// <summary>
    /// Set on the sixth arrow hit and cleared by ressurection 20 s later; every chase branch is
    /// skipped while it is true.
    /// </summary>
    public bool dead;
    /// <summary>
    /// Guards a player kill so it is handled once; ressurection clears it 3 s after the kill.
    /// </summary>
    public bool dadBoyDead;
    /// <summary>
    /// Set when the strike animation starts in range; a kill on contact needs both this and
    /// followDAd.
    /// </summary>
    public bool attack;
    /// <summary>
    /// Hits taken so far; it goes from 0 to 5, and a hit arriving while it is 5 kills the animal
    /// and resets it to 0.
    /// </summary>
    int arrowHits = 0;
    /// <summary>
    /// dadIn and boyIn are true while that player's collider is inside this trigger, kept up by
    /// OnTriggerEnter and OnTriggerExit.
    /// </summary>
    bool dadIn = false;
    bool boyIn = false;
    /// <summary>
    /// While true, the chase branches leave targetPosition at the flee point set by OnTriggerEnter.
    /// </summary>
    bool hasObstacle;
    public Transform target;
    /// <summary>
    /// startingx and startingy hold the spawn x and z (startingy stores z), recorded in Awake as
    /// the centre of every random walk point.
    /// </summary>
    public float startingx;
    public float startingy;
    CharacterController controller;

    public float speed = 5f;
    /// <summary>
    /// Speed multiplier applied on top of speed: 1 while roaming, 2 set while following boyObject.
    /// </summary>
    private float runSpeed = 1f;
    /// <summary>
    /// Period in seconds of the NewHeadingRoutine timer, also used as the delay before starteating.
    /// </summary>
    public float directionChangeInterval = 5f;
    /// <summary>
    /// Half-width of the roaming square; with startingx 100 and maxDistance 30, headingx is drawn
    /// from 70 to 130.
    /// </summary>
    public float maxDistance = 30f;
    public string animationName = "walk";
    public float movementSpeed = 0.5f;
    /// <summary>
    /// Start sets this to four times movementSpeed, so the default 0.5 gives 2.
    /// </summary>
    private float runMovementSpeed = 10f;
    public bool roaming = true;
    public float turnSpeed = 0.1f;
    public float headingx = new float();
    public float headingy = new float();
    /// <summary>
    /// Base distance for every chase threshold; with the default 1, followDAd strikes within 2
    /// units and huntDeer switches from creeping to running at 6.
    /// </summary>
    public float DetectionRange = 1f;
    /// <summary>
    /// World point the animal turns toward each frame.
    /// </summary>
    Vector3 targetPosition;
    Vector3 targetHolder;
    /// <summary>
    /// False while the animal stands to strike, idle or eat; roaming only moves while it is true.
    /// </summary>
    public bool move = true;
    /// <summary>
    /// Zero offset that Start sets and LateUpdate adds to the chase target.
    /// </summary>
    Vector3 addOneVector;
    /// <summary>
    /// Found by the name DadWalk3 in Start; it is the chase and flee reference for followDAd and
    /// NewHeadingRoutine2.
    /// </summary>
    GameObject boyObject;
    /// <summary>
    /// Chooses the 3x speed in roaming and marks that the run animation has started in the chase
    /// branches.
    /// </summary>
    public bool running;
    /// <summary>
    /// Selects the per-clip animation speeds and the reaction to arrows: the lion howls and attacks
    /// after 2 s, the other kind strikes back at once.
    /// </summary>
    public bool isLion;
    /// <summary>
    /// A grabbed prey is moved to bitespot and parented to jaw so it follows the head.
    /// </summary>
    public GameObject jaw;
    public GameObject bitespot;
    /// <summary>
    /// Last grabbed object; prepeating, starteating and stopeating all act on it, and stopeating
    /// destroys it.
    /// </summary>
    GameObject prey;

    void Start()
    {
        // Turns off physical contact between this animal and the two player objects and the dog.
        // The objects named here must exist in the scene, because GameObject.Find returns null
        // otherwise and the GetComponent call then throws.
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());
        boyObject = GameObject.Find("DadWalk3");
        runMovementSpeed = movementSpeed * 4;
        addOneVector = new Vector3(0f, 0f, 0f);
        anim = GetComponent<Animation>();
        // For a non-lion with movementSpeed 0.5, Walk plays at 0.5, Run at 0.2, and Creeping at
        // 1.5 times its current speed. For a lion, every clip plays at movementSpeed.
        if (isLion == false)
        {
            foreach (AnimationState state in anim)
            {
                if (state.name == "Walk")
                {
                    state.speed = movementSpeed;
                }
                if (state.name == "Run")
                {
                    state.speed = movementSpeed / 2.5f;
                }
                if (state.name == "Creeping")
                {
                    state.speed = state.speed * 1.5f;
                }
            }
        }
        else
        {
            foreach (AnimationState state in anim)
            {
                state.speed = movementSpeed;
            }
        }
    }
    /// <summary>
    /// Start runs after Awake and sets the Walk and Run speeds again, so for a non-lion the values
    /// that remain are the ones set in Start.
    /// </summary>
    void Awake()
    {
        startingx = transform.position.x;
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        if (isLion == false)
        {
            foreach (AnimationState state in anim)
            {
                if (state.name == "Walk")
                {
                    state.speed = movementSpeed * 4;
                }
                if (state.name == "Run")
                {
                    state.speed = movementSpeed;
                }
            }
        }
        else
        {
            foreach (AnimationState state in anim)
            {
                state.speed = movementSpeed;
            }
        }
        // The first call happens at once and later ones every directionChangeInterval seconds;
        // several paths cancel this timer and restart it with their own delay.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }
    /// <summary>
    /// Each movement step turns the yaw part of the look rotation toward targetPosition with Slerp,
    /// then calls SimpleMove along the new forward. SimpleMove takes a speed per second and applies
    /// gravity itself.
    /// </summary>
    void LateUpdate()
    {
        if (followDAd)
        {
            if (!dead)
            {
                // The chase target follows the player's current position unless an obstruction
                // flee point is active.
                if (!hasObstacle)
                {
                    targetPosition = boyObject.transform.position;
                    targetPosition = targetPosition + addOneVector;
                }
                float distance = Vector3.Distance(boyObject.transform.position, transform.position);
                // The angle is measured between the two position vectors from the world origin;
                // the turn below runs whenever it is above zero.
                float angle = Vector3.Angle(boyObject.transform.position, transform.position);
                // On entering the chase the run animation starts once before the distance checks.
                if (running == false && move)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("Run");
                }
                // With DetectionRange 1, the animal runs while farther than 2 units and strikes at
                // 2 or less. Once stopped, it only resumes beyond 3.5, so a player between 2 and
                // 3.5 units keeps it standing.
                if (distance > DetectionRange+1 && move && running)
                {
                    transform.GetComponent<Animation>().CrossFade("Run");
                    Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                    // With speed 5 this moves at 15 units per second; runSpeed is not applied in
                    // this branch.
                    controller.SimpleMove(moveDirectionStandard * speed * 3);
                    if (angle > 0)
                    {
                        Vector3 qDir = (targetPosition - transform.position).normalized;
                        var q = Quaternion.LookRotation(qDir);
                        var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                        // t is deltaTime times turnSpeed, so at 60 fps with turnSpeed 4 about
                        // 0.067 of the remaining turn is covered each frame. Only the yaw is kept
                        // so the body stays upright.
                        transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
                    }
                    // A strike left pending when the player moved out of range is cleared so the
                    // contact kill in OnTriggerEnter cannot fire.
                    if (attack)
                    {
                        attack = false;
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                    }
                }
                else if (distance > DetectionRange + 2.5f && !move)
                {
                    transform.GetComponent<Animation>().CrossFade("Run");
                    running = true;
                    move = true;
                }
                else if (move)
                {
                    // In range: the animal stops and strikes, and the kill checks below use the
                    // dadIn and boyIn flags kept by the trigger callbacks.
                    move = false;
                    running = false; transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                    attack = true;
                    // Kill sequence: it hides Canvas, shows deathCanvas, fades the overlay in over
                    // 3 s, hands the victim to deathCanvas and asks it to call resurrect in 3 s.
                    // It also sets the victim's deactivated flag and sends this animal back to
                    // roaming to eat.
                    if (dadIn && followDAd && !dadBoyDead && attack)
                    {
                        dadBoyDead = true;
                        GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                        Invoke("ressurection", 3);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("DadWalk3");
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect",3);
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        followDAd = false;
                        roaming = true;
                        attack = false;
                        move = false;
                        GetComponent<Animation>().CrossFade("Eating");
                        // Restarting the timer with a 2 s delay keeps the animal on the Eating
                        // clip before the next heading is chosen.
                        CancelInvoke("NewHeadingRoutine");
                        InvokeRepeating("NewHeadingRoutine", 2f, directionChangeInterval);
                    }
                    // At most one of these two blocks runs per frame, because the first sets
                    // dadBoyDead, which the second checks.
                    if (boyIn && followDAd && !dadBoyDead && attack)
                    {
                        dadBoyDead = true;
                        GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                        Invoke("ressurection", 3);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("BoyWalk3");
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3);
                        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        followDAd = false;
                        roaming = true;
                        attack = false;
                        move = false;
                        GetComponent<Animation>().CrossFade("Eating");
                        CancelInvoke("NewHeadingRoutine");
                        InvokeRepeating("NewHeadingRoutine", 2f, directionChangeInterval);
                    }
                }
            }
        }
        else if (followDeer)
        {
            if (!dead)
            {
                // The followed object was destroyed, so the animal drops back to roaming with a
                // fresh random walk point.
                if (target == null)
                {
                    followDeer = false;
                    roaming = true;
                    move = true;
                    running = false; transform.GetComponent<Animation>().Play("Walk");
                    var a = startingx - maxDistance;
                    var b = startingx + maxDistance;
                    headingx = Random.Range(a, b);
                    var c = startingy - maxDistance;
                    var d = startingy + maxDistance;
                    headingy = Random.Range(c, d);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                }
                else
                {
                    if (!hasObstacle)
                    {
                        targetPosition = target.transform.position;
                    }
                    float distance = Vector3.Distance(target.transform.position, transform.position);
                    float angle = Vector3.Angle(target.transform.position, transform.position);
                    // With DetectionRange 1, it runs beyond 11 units. From 2 to 11 the second
                    // branch only starts the run if it is not already running; otherwise the third
                    // branch keeps it moving at the same speed. At 1 unit or less it eats.
                    if (distance > DetectionRange + 10 && move)
                    {
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                        Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                        controller.SimpleMove(moveDirectionStandard * speed * 3 * runSpeed);
                        if (angle > 0)
                        {
                            Vector3 qDir = (targetPosition - transform.position).normalized;
                            var q = Quaternion.LookRotation(qDir);
                            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
                        }
                    }
                    else if (distance > DetectionRange+1 && distance < DetectionRange + 10 && move && !running)
                    {
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                        Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                        controller.SimpleMove(moveDirectionStandard * speed * 3 * runSpeed);
                        if (angle > 0)
                        {
                            Vector3 qDir = (targetPosition - transform.position).normalized;
                            var q = Quaternion.LookRotation(qDir);
                            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
                        }
                    }
                    else if (distance > DetectionRange && move)
                    {
                        Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                        controller.SimpleMove(moveDirectionStandard * speed * 3 * runSpeed);
                        if (angle > 0)
                        {
                            Vector3 qDir = (targetPosition - transform.position).normalized;
                            var q = Quaternion.LookRotation(qDir);
                            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
                        }
                    }
                    else if (move)
                    {
                        // The eating clip blends in over 0.15 s and Walk is queued after it.
                        // Clearing followDeer hands the next frame to the roaming branch, while
                        // move stays true.
                        transform.GetComponent<Animation>().CrossFade("Eating 01", 0.15f);
                        transform.GetComponent<Animation>().PlayQueued("Walk");
                        followDeer = false;
                        roaming = true;
                        running = false;
                    }
                }
            }
        }
        else if (huntDeer)
        {
            if (!dead)
            {
                // The hunted object is gone, so the animal returns to roaming the same way as
                // followDeer does.
                if (target == null)
                {
                    huntDeer = false;
                    roaming = true;
                    move = true;
                    running = false; transform.GetComponent<Animation>().Play("Walk");
                    var a = startingx - maxDistance;
                    var b = startingx + maxDistance;
                    headingx = Random.Range(a, b);
                    var c = startingy - maxDistance;
                    var d = startingy + maxDistance;
                    headingy = Random.Range(c, d);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                }
                else
                {
                    if (!hasObstacle)
                    {
                        targetPosition = target.transform.position;
                    }
                    float distance = Vector3.Distance(target.transform.position, transform.position);
                    float angle = Vector3.Angle(target.transform.position, transform.position);
                    // With DetectionRange 1 and speed 5, it creeps at about 3.33 units per second
                    // beyond 6 units and runs at 15 times runSpeed between 2 and 6. At exactly 6
                    // units, neither of the first two tests passes and it falls through to the
                    // strike.
                    if (distance > DetectionRange + 5 && move)
                    {
                        running = false;
                        transform.GetComponent<Animation>().CrossFade("Creeping");
                        Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                        controller.SimpleMove(moveDirectionStandard * speed / 1.5f);
                        if (angle > 0)
                        {
                            Vector3 qDir = (targetPosition - transform.position).normalized;
                            var q = Quaternion.LookRotation(qDir);
                            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
                        }
                    }
                    else if (distance > DetectionRange + 1 && distance < DetectionRange + 5 && move)
                    {
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                        Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
                        controller.SimpleMove(moveDirectionStandard * speed * 3 * runSpeed);
                        if (angle > 0)
                        {
                            Vector3 qDir = (targetPosition - transform.position).normalized;
                            var q = Quaternion.LookRotation(qDir);
                            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, 0));
                            // The turn rate is tripled during the final run so the animal can
                            // track the prey's dodges.
                            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed * 3 );
                        }
                    }
                    else if (distance > DetectionRange + 1 && !move)
                    {
                        transform.GetComponent<Animation>().CrossFade("Run");
                        move = true;
                        running = true;
                        attack = false;
                    }
                    else if (move)
                    {
                        // The strike only plays the animation; the actual grab happens in
                        // OnTriggerEnter when the prey's collider touches this trigger. huntDeer
                        // stays set until starteating clears it.
                        move = false;
                        followDAd = false;
                        roaming = true;
                        running = false;
                        move = false;
                        transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                        attack = true;
                    }
                }
            }
        }
        else if (roaming && move)
        {
            Vector3 qDir = (targetPosition - transform.position).normalized;
            var q = Quaternion.LookRotation(qDir);
            var z = Quaternion.Euler(new Vector3(0, q.eulerAngles.y, q.eulerAngles.z*-1));
            transform.rotation = Quaternion.Slerp(transform.rotation, z, Time.deltaTime * turnSpeed);
            Vector3 moveDirectionStandard = transform.TransformDirection(Vector3.forward);
            // Walking moves at speed times runSpeed (5 by default); running moves three times
            // faster.
            if (!running)
            {
                controller.SimpleMove(moveDirectionStandard * speed * runSpeed);
            }
            else
            {
                controller.SimpleMove(moveDirectionStandard * speed * 3 * runSpeed);
            }
            // Pushes the Rigidbody down with a force equal to its weight every frame, which
            // requires a Rigidbody on this object.
            transform.GetComponent<Rigidbody>().AddForce(Physics.gravity * transform.GetComponent<Rigidbody>().mass);
            // eulerAngles.x lies in 0 to 360, so this catches a pitch beyond 45 degrees down or 40
            // degrees up (320). The body is then set level and turned 90 degrees right; for
            // example, x of 60 resets pitch to 0 and adds 90 to the yaw.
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
    /// Coroutine form of the repeating timer: it calls NewHeadingRoutine and waits
    /// directionChangeInterval, looping until the coroutine is stopped.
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
        // Making the Rigidbody kinematic stops physics from moving the animal while it carries
        // prey; starteating is scheduled one second after a full interval.
        if (caughtprey && !eating)
        { Invoke("starteating", directionChangeInterval + 1); GetComponent<Rigidbody>().isKinematic = true; }
        else if (followDeer)
        {
            // While following or hunting, each tick re-enables movement and raises turnSpeed to 4
            // in case a strike or idle stopped it.
            turnSpeed = 4;
            idle = false;
            move = true;
        }
        else if (huntDeer)
        {
            turnSpeed = 4;
            idle = false;
            move = true;
        }
        else if (followDAd)
        {
            // The chase target is refreshed to the player's current position, and runSpeed 2
            // doubles the roaming speed multiplier.
            targetPosition = boyObject.transform.position;
            turnSpeed = 4;
            runSpeed = 2;
            idle = false;
            move = true;
        }
        else if (move == false)
        {
            if (roaming)
            {
                idle = false;
                move = true;
                running = false; transform.GetComponent<Animation>().Play("Walk");
                var i = startingx - maxDistance;
                var j = startingx + maxDistance;
                headingx = Random.Range(i, j);
                var k = startingy - maxDistance;
                var l = startingy + maxDistance;
                headingy = Random.Range(k, l);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
            }
        }
        else if (roaming && !huntDeer && !dead)
        {

            // The integer overload of Random.Range excludes the upper bound, so g is 0 to 9. A 9
            // (10 percent) looks for prey, 0 to 3 (40 percent) tries to chase the player, and 4 to
            // 8 (50 percent) picks a new walk point.
            var g = Random.Range(0, 10);
            if (g > 8)
            {
                GameObject[] preys = GameObject.FindGameObjectsWithTag("prey");
                // The first object tagged prey that lies within 30 units becomes the target, and
                // later ones are skipped by the huntDeer check. Prey checked earlier that lie
                // farther away leave an idle pause that the later match overrides.
                foreach (GameObject p in preys)
                {
                    if (huntDeer == false )
                    {
                        float distance = Vector3.Distance(p.transform.position, transform.position);
                       if (distance <30)
                        {
                            huntDeer = true;
                            target = p.transform;
                            turnSpeed = 4;
                            idle = false;
                            move = true;
                        }
                        else
                        {
                            // With no prey in reach, the animal stands idle with move false, so
                            // the next tick takes the stopped branch and starts walking again.
                            idle = true;
                            move = false;
                            transform.GetComponent<Animation>().Play("Idle");
                            var a = startingx - maxDistance;
                            var b = startingx + maxDistance;
                            headingx = Random.Range(a, b);
                            var c = startingy - maxDistance;
                            var d = startingy + maxDistance;
                            headingy = Random.Range(c, d);
                            targetPosition = new Vector3(headingx, transform.position.y, headingy);
                            turnSpeed = 0.5f;
                            runSpeed = 1f;
                        }
                    }
                }
            }
            else if (g < 4) {
                float distance = Vector3.Distance(boyObject.transform.position, transform.position);
                // Within 15 units of boyObject the animal starts chasing it, and the dog_01
                // dogMove component is given this animal as its target with followDrone set and
                // its other follow flags cleared. Three dog command images are hidden.
                if (distance < 15) {
                    followDAd = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                }
            }
            else
            {
                idle = false;
                move = true;
                running = false; transform.GetComponent<Animation>().Play("Walk");
                var a = startingx - maxDistance;
                var b = startingx + maxDistance;
                headingx = Random.Range(a, b);
                var c = startingy - maxDistance;
                var d = startingy + maxDistance;
                headingy = Random.Range(c, d);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
            }
        }
        else if (followDeer == true)
        {
            turnSpeed = 4;
            idle = false;
            move = true;
        }
        else if (huntDeer == true)
        {
            turnSpeed = 4;
            idle = false;
            move = true;
        }
        else if (followDAd == true)
        {
            targetPosition = boyObject.transform.position;
            turnSpeed = 4;
            runSpeed = 2;
            idle = false;
            move = true;
        }
        else
        {
            idle = false;
            move = true;
            running = false; transform.GetComponent<Animation>().Play("Walk");
            var i = startingx - maxDistance;
            var j = startingx + maxDistance;
            headingx = Random.Range(i, j);
            var k = startingy - maxDistance;
            var l = startingy + maxDistance;
            headingy = Random.Range(k, l);
            targetPosition = new Vector3(headingx, transform.position.y, headingy);
            turnSpeed = 1f;
            runSpeed = 1f;
        }
    }
    /// <summary>
    /// Flee step: it stops the heading timer, picks a point 20 units away from boyObject on each
    /// axis, and restarts the timer after 6 s. A dead animal is left unchanged.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (dead)
        { }
        else if (caughtprey)
        {Invoke("starteating", directionChangeInterval + 1); GetComponent<Rigidbody>().isKinematic = true; }
        else
        {
            CancelInvoke("NewHeadingRoutine");
            running = false; transform.GetComponent<Animation>().Play("Walk");
            if (!followDAd)
            {
                targetPosition = boyObject.transform.position;
                turnSpeed = 3;
                runSpeed = 2;
                // For example, with the player at x 10 and the animal at 15, headingx becomes 35,
                // which moves the animal away from the player.
                if (boyObject.transform.position.x < transform.position.x)
                {
                    headingx = transform.position.x + 20;
                }
                else
                {
                    headingx = transform.position.x - 20;
                }
                if (boyObject.transform.position.z < transform.position.z)
                {
                    headingy = transform.position.z + 20;
                }
                else
                {
                    headingy = transform.position.z - 20;
                }
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                anim = GetComponent<Animation>();
            }
            InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
        }
    }
    /// <summary>
    /// Scheduled 15 s after each arrow hit and rescheduled by every new hit, so the retaliation
    /// chase ends 15 s after the last hit and the animal walks to a random point.
    /// </summary>
    void followDadFunc()
    {
        move = true;
        followDeer = false;
        followDAd = false;
        roaming = true;
        running = false;
        transform.GetComponent<Animation>().CrossFade("Walk", 0.15f);
        var a = startingx - maxDistance;
        var b = startingx + maxDistance;
        headingx = Random.Range(a, b);
        var c = startingy - maxDistance;
        var d = startingy + maxDistance;
        headingy = Random.Range(c, d);
        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.transform.tag == "obstruction")
        {
            // Cancelling first makes repeated contacts extend the 1 s flee window instead of
            // ending it early.
            CancelInvoke("cancelObstacle");
            var s = Random.Range(1, 2);
            hasObstacle = true;
            if (s == 1)
            {
                // hasObstacle stops the chase branches from overwriting it until
                // cancelObstacle runs 1 second later.
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            Invoke("cancelObstacle", 1);
        }
        // Only objects tagged projectile and named arrows whose bowMove triggerON is set count as
        // hits; a dead animal ignores them.
        if (col.transform.tag == "projectile" && !dead && col.transform.name == "arrows")
        {
            if (col.GetComponent<bowMove>().triggerON)
            {
                if (!isLion)
                {
                    CancelInvoke("hidepopup");
                    Invoke("hidepopup", 2);
                    // The arrow is parented to the Root/Hips bone and its local offset is halved,
                    // which pulls it closer to the bone so it sticks to the body.
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                    col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
                    col.transform.localPosition = (col.transform.localPosition)/2;
                    // The shared health canvas is moved onto this animal and parented to it;
                    // hidepopup fades it 2 s after the latest hit.
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(transform);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.2f, false);
                    // The fill uses the count from before this hit: the first hit shows 1, the
                    // fifth shows 0.2, and the sixth shows 0 as the animal dies.
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (5 - arrowHits) / 5f;
                    if (!dead)
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15);
                        if (arrowHits < 5)
                        {
                            // Hits one to five make the non-lion strike and then chase the player,
                            // with Run queued after the paw attack.
                            arrowHits = arrowHits + 1;
                            followDAd = true;
                            followDeer = false;
                            roaming = false;
                            transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                            transform.GetComponent<Animation>().PlayQueued("Run");
                        }
                        else
                        {
                            // The sixth hit marks the animal dead, resets the counter and sends it
                            // running to a random point; ressurection clears dead after 20 s.
                            arrowHits = 0;
                            followDAd = false;
                            followDeer = false;
                            huntDeer = false;
                            roaming = true;
                            running = true;
                            attack = false;
                            move = true;
                            dead = true;
                            var c = startingx - maxDistance;
                            var d = startingx + maxDistance;
                            headingx = Random.Range(c, d);
                            var e = startingy - maxDistance;
                            var f = startingy + maxDistance;
                            headingy = Random.Range(e, f);
                            targetPosition = new Vector3(headingx, transform.position.y, headingy);
                            Invoke("ressurection", 20);
                            transform.GetComponent<Animation>().CrossFade("Run");

                        }
                    }
                }
                else {
                    CancelInvoke("hidepopup");
                    Invoke("hidepopup", 2);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                    col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
                    col.transform.localPosition = (col.transform.localPosition) / 2;
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(transform);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.2f, false);
                    GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (5 - arrowHits) / 5f;
                    if (!dead){
                        if (arrowHits < 5)
                        {
                            CancelInvoke("followDadFunc");
                            Invoke("lionAttack", 2);
                            Invoke("followDadFunc", 15);
                            arrowHits = arrowHits + 1;
                            followDAd = false;
                            followDeer = false;
                            roaming = false;
                            transform.GetComponent<Animation>().CrossFade("Lion_Howl");
                            move = false;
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
                            var c = startingx - maxDistance;
                            var d = startingx + maxDistance;
                            headingx = Random.Range(c, d);
                            var e = startingy - maxDistance;
                            var f = startingy + maxDistance;
                            headingy = Random.Range(e, f);
                            targetPosition = new Vector3(headingx, transform.position.y, headingy);
                            // The pending end-of-chase call is cancelled so it cannot change the
                            // dead lion's state before ressurection.
                            CancelInvoke("followDadFunc");
                            Invoke("ressurection", 20);
                            transform.GetComponent<Animation>().CrossFade("Run");

                        }
                    }
                }
            }
        }
        else if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3")
        {
            if (col.transform.root.name == "DadWalk3")
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            if (followDAd && !dadBoyDead && attack)
            {
                dadBoyDead = true;
                Invoke("ressurection", 3);
                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3, false);
                // The overlay's deathCanvas receives the root object of whichever player touched
                // the trigger.
                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3);
                followDAd = false;
                roaming = true;
                attack = false;
                GetComponent<Animation>().CrossFade("Eating");
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 2f, directionChangeInterval);
                if (col.transform.root.name == "DadWalk3")
                {
                    GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                    GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
                }
                else if (col.transform.root.name == "BoyWalk3")
                {
                    GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                    GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                }
            }
        }
        else if (col.transform.root.name == "fawn" && !caughtprey && !dead)
        {
            // The object already held in prey with a fawnMove component is not grabbed again; if
            // the animal is not eating, it simply returns to roaming.
            if (col.gameObject.GetComponent<fawnMove>() != null && col.gameObject == prey)
            {
                if (!eating)
                {
                    followDAd = false;
                    followDeer = false;
                    roaming = true;
                    caughtprey = false;
                    eating = false;
                    attack = false;
                    idle = false;
                    running = false; transform.GetComponent<Animation>().Play("Walk");
                    var a = startingx - maxDistance;
                    var b = startingx + maxDistance;
                    headingx = Random.Range(a, b);
                    var c = startingy - maxDistance;
                    var d = startingy + maxDistance;
                    headingy = Random.Range(c, d);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                    move = true;
                }
            }
            else
            {
                // Grab: the prey's collider is disabled so it raises no more triggers, and it is
                // snapped to bitespot and parented to jaw. The animal then walks to a random point
                // carrying it. The heading timer stops, and prepeating runs in 6 s.
                prey = col.gameObject;
                col.gameObject.GetComponent<Collider>().enabled = false;
                col.gameObject.transform.position = bitespot.transform.position;
                col.gameObject.transform.SetParent(jaw.transform);
                followDAd = false;
                followDeer = false;
                roaming = true;
                caughtprey = true;
                idle = false;
                running = false; transform.GetComponent<Animation>().Play("Walk");
                var a = startingx - maxDistance;
                var b = startingx + maxDistance;
                headingx = Random.Range(a, b);
                var c = startingy - maxDistance;
                var d = startingy + maxDistance;
                headingy = Random.Range(c, d);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
                move = true;
                CancelInvoke("NewHeadingRoutine");
                Invoke("prepeating", 6.0f);
            }
        }
        else if (col.transform.root.name == "zebra" && !caughtprey && !dead)
        {
            if (col.gameObject.GetComponent<fawnMove>() != null && col.gameObject == prey)
            {
                if (!eating)
                {
                    followDAd = false;
                    followDeer = false;
                    roaming = true;
                    caughtprey = false;
                    eating = false;
                    attack = false;
                    idle = false;
                    running = false; transform.GetComponent<Animation>().Play("Walk");
                    var a = startingx - maxDistance;
                    var b = startingx + maxDistance;
                    headingx = Random.Range(a, b);
                    var c = startingy - maxDistance;
                    var d = startingy + maxDistance;
                    headingy = Random.Range(c, d);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                    move = true;
                }
            }
            else
            {
                prey = col.gameObject;
                col.gameObject.GetComponent<Collider>().enabled = false;
                col.gameObject.transform.position = bitespot.transform.position;
                col.gameObject.transform.SetParent(jaw.transform);
                if (col.transform.root.name == "zebra")
                {
                    // A zebra gets a fixed offset in jaw space in place of the bitespot position.
                    Vector3 potPos = new Vector3(0.203f, -0.43f, 0.778f);
                    col.transform.localPosition = potPos;
                }
                followDAd = false;
                followDeer = false;
                roaming = true;
                caughtprey = true;
                idle = false;
                running = false; transform.GetComponent<Animation>().Play("Walk");
                var a = startingx - maxDistance;
                var b = startingx + maxDistance;
                headingx = Random.Range(a, b);
                var c = startingy - maxDistance;
                var d = startingy + maxDistance;
                headingy = Random.Range(c, d);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
                move = true;
                CancelInvoke("NewHeadingRoutine");
                Invoke("prepeating", 6.0f);
            }
        }
    }
    /// <summary>
    /// Clearing these flags means a contact kill can only happen while that player is inside the
    /// trigger.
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
    void prepeating()
     {
        // starteating reads this new Rigidbody to set its mass, so it is scheduled to run after
        // the component has been added.
        prey.AddComponent<Rigidbody>();
        Invoke("starteating", 0.01f);
     }
    /// <summary>
    /// Releases the prey from the jaw so it falls under physics with mass 5. The animal stands
    /// eating for 6 s before stopeating runs.
    /// </summary>
    void starteating()
    {
        attack = false;
        huntDeer = false;
        eating = true;
        running = false;
        move = false;
        roaming = true;
        prey.transform.SetParent(null);
        transform.GetComponent<Animation>().Play("Eating");
        prey.GetComponent<Rigidbody>().mass = 5;
        Invoke("stopeating", 6.0f);

    }
    /// <summary>
    /// Destroys the prey, clears the dog's followDeer and its deer image, and restarts the heading
    /// timer with no delay. That timer was cancelled when the prey was grabbed.
    /// </summary>
    void stopeating()
    {
        GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
        GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
        Destroy(prey);
        eating = false;
        caughtprey = false;
        move = true;
        followDeer = false;
        roaming = true;
        running = false; transform.GetComponent<Animation>().Play("Walk");
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }
    /// <summary>
    /// Runs 2 s after the latest arrow hit and fades the health bar out over 0.2 s.
    /// </summary>
    void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 0.2f, false);
    }

    /// <summary>
    /// Called 3 s after a player kill and 20 s after this animal dies; it clears both death flags
    /// and returns to roaming.
    /// </summary>
    void ressurection()
    {
        dead = false;
        followDAd = false;
        roaming = true;
        attack = false;
        dadBoyDead = false;
    }
    /// <summary>
    /// Called 1 s after the latest obstruction contact, letting the chase branches track their
    /// target again.
    /// </summary>
    void cancelObstacle()
    {
        hasObstacle = false;
    }
    /// <summary>
    /// Called 2 s after a lion is hit, while it has fewer than five hits: it starts the run toward
    /// boyObject.
    /// </summary>
    void lionAttack()
    {
        followDAd = true;
        move = true;
        transform.GetComponent<Animation>().CrossFade("Run");
    }
}
