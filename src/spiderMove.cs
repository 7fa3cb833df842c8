/*
 * Drives a spider creature that roams random points around its spawn spot, sometimes chases one of
 * two player characters, and can kill them with an attack. Awake starts two repeating timers:
 * NewHeadingRoutine picks the next mode every directionChangeInterval seconds, and
 * checkForObstacle casts a ray ahead twice a second. LateUpdate then steers toward targetPosition
 * according to the flags those timers set. Trigger contacts with projectiles, the dog, or a
 * striking player count hits on a shared health bar, and the sixth such hit kills the spider.
 * Flags such as followDAd, move, running, attack and dead are shared by all these callbacks, and
 * delayed Invoke calls reset them later.
 */
using UnityEngine;

public class spiderMove : MonoBehaviour

{
    /// <summary>
    /// While true, LateUpdate takes the chase branch toward prey, which can be either character.
    /// </summary>
    public bool followDAd = false;
    public bool followDeer = false;
    public bool huntDeer = false;
    /// <summary>
    /// eating is set by a 1-in-10 roll or when a chase starts; waseating makes the next
    /// NewHeadingRoutine tick only restart the timer instead of changing mode.
    /// </summary>
    public bool eating = false;
    public bool waseating = false;
    public bool idle = false;
    public bool dead = false;
    /// <summary>
    /// Set when the spider kills a character, and it blocks further kills until ressurection clears
    /// it 3 seconds later.
    /// </summary>
    public bool dadBoyDead = false;
    public bool attack = false;
    /// <summary>
    /// Hit counter, kept between 0 and 5. The health fill is (5 - arrowHits) / 5, computed before
    /// the increment, and a hit that arrives when the counter is already 5 is fatal.
    /// </summary>
    private int arrowHits = 0;
    /// <summary>
    /// While true, the chase branch stops overwriting targetPosition with the prey position, so the
    /// avoidance point survives. cancelObstacle clears it.
    /// </summary>
    public bool hasObstacle = false;
    public Transform target;
    public float speed = 5.0f;
    /// <summary>
    /// Multiplier on roaming speed. NewHeadingRoutine2 raises it to 2, and the roaming restart in
    /// NewHeadingRoutine sets it back to 1.
    /// </summary>
    private float runSpeed = 1.0f;
    public float directionChangeInterval = 5.0f;
    /// <summary>
    /// startingx and startingy hold the spawn X and Z. They are recorded in Awake and form the
    /// centre of the roaming square; startingy is a world Z value.
    /// </summary>
    public float startingx;
    public float startingy;
    /// <summary>
    /// Half the side of the roaming square. Each heading axis is drawn from start ± maxDistance, so
    /// spawn x 100 with the default 30 gives an X between 70 and 130.
    /// </summary>
    public float maxDistance = 30.0f;
    public string AnimatorName = "walk";
    public float AnimatorSpeed = 1.0f;
    public float movementSpeed = 0.5f;
    private float runMovementSpeed = 10.0f;
    public bool roaming = true;
    public float turnSpeed = 0.1f;
    /// <summary>
    /// The chase stops and attacks within DetectionRange + 0.5 and resumes only beyond
    /// DetectionRange + 1.5. With the default 1.0 it stops at 1.5 units and restarts past 2.5, and
    /// that gap keeps it from toggling every frame.
    /// </summary>
    public float DetectionRange = 1.0f;
    /// <summary>
    /// False while the spider stands to attack. Both movement branches in LateUpdate need it true,
    /// except the chase branch's resume check.
    /// </summary>
    public bool move = true;
    CharacterController controller;

    /// <summary>
    /// Random roaming destination. headingy is a world Z coordinate.
    /// </summary>
    public float headingx;
    public float headingy;
    Vector3 targetPosition;
    public bool running = false;
    public GameObject jaw;
    public GameObject bitespot;
    /// <summary>
    /// Character currently chased. Start sets it to dadObject, and NewHeadingRoutine and refollow
    /// switch it.
    /// </summary>
    GameObject prey;
    /// <summary>
    /// Tracks whether the matching character is inside this trigger. OnTriggerEnter and
    /// OnTriggerExit maintain these, and the attack in LateUpdate reads them.
    /// </summary>
    private bool dadIn = false;
    private bool boyIn = false;
    /// <summary>
    /// The roaming branch loads targetPosition from the headings once per NewHeadingRoutine tick.
    /// Until the next tick clears this flag, avoidance targets set in the meantime are kept.
    /// </summary>
    private bool resetTarget = false;
    private RaycastHit objectHit;
    Vector3 addOneVector;
    GameObject dadObject;
    GameObject boyObject;
    private GameObject SetupObj;

    public Animator anim;

    void Start()
    {
        // These scene objects are looked up by name. If one is missing, GameObject.Find returns
        // null and the GetComponent call throws, so the scene must contain DadWalk3, BoyWalk3 and
        // dog_01.
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
        Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());

        SetupObj = GameObject.Find("SetupObj");
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");
        prey = dadObject;
        // With the default movementSpeed of 0.5 this gives 2.0.
        runMovementSpeed = movementSpeed * 4.0f;
        addOneVector = new Vector3(0, 0, 0);

        anim = GetComponent<Animator>();
        // AnimatorSpeed is the base playback rate. Chase and hit states run at twice this value.
        GetComponent<Animator>().speed = AnimatorSpeed;
    }

    void Awake()
    {
        // The spawn point is captured here, before Start, so every later random heading is
        // measured from it.
        startingx = transform.position.x;
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        // directionChangeInterval is read here when the timer is scheduled. A later change only
        // takes effect where the timer is rescheduled.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
        InvokeRepeating("checkForObstacle", 0, 0.5f);
    }

    /// <summary>
    /// Chase runs when followDAd is set and the spider is alive. Roaming runs when it isn't
    /// following, is alive and move is true. Otherwise the spider does not move this frame.
    /// </summary>
    void LateUpdate()

    {
        if (followDAd)
        {
            if (!dead)
            {
                if (!hasObstacle)
                {
                    // The target is refreshed only when no obstacle is being avoided, so the
                    // side-step point from checkForObstacle or OnTriggerEnter is kept for its hold
                    // time.
                    targetPosition = prey.transform.position;
                    targetPosition = targetPosition + addOneVector;
                }
                // The stop and resume checks below are measured against the chased character's position.
                float distance = Vector3.Distance(prey.transform.position, transform.position);
                // This is the angle between the two world positions taken as vectors from the
                // origin. Steering below runs only when it is above zero.
                float heading = Vector3.Angle(prey.transform.position, transform.position);
                // On the first chase frame the spider switches to the run animation at double rate
                // and raises the audio pitch.
                if (!running && move)
                {
                    running = true;
                    transform.GetComponent<Animator>().speed = 2.0f*AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("walk_cycle1");
                    GetComponent<AudioSource>().pitch = (1.5f);
                }
                if (distance > DetectionRange + 0.5f && move && running)
                {
                    transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    Vector3 forward = transform.TransformDirection(Vector3.forward);
                    // SimpleMove takes a speed in units per second and applies gravity itself, so
                    // no deltaTime factor is used here. With speed 5 the chase covers 15 units per
                    // second.
                    controller.SimpleMove(forward * speed * 3);
                    if (heading > 0)
                    {
                        Vector3 relativePos = (targetPosition - transform.position).normalized;
                        Quaternion rotation = Quaternion.LookRotation(relativePos);

                        // Only the yaw is kept, so the spider turns toward the target without
                        // pitching. With turnSpeed 1 at 60 fps, each frame closes about 3.3% of
                        // the remaining angle.
                        Quaternion xQuaternion = Quaternion.Euler(new Vector3(0, rotation.eulerAngles.y, 0));

                        transform.rotation = Quaternion.Slerp(transform.rotation, xQuaternion, Time.deltaTime * turnSpeed * 2.0f);
                    }
                    // Once the spider is moving again, a leftover attack flag is cleared so that
                    // touching a character no longer counts as a bite in OnTriggerEnter.
                    if (attack)
                    {
                        attack = false;
                        transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    }

                }
                else if (distance > DetectionRange + 1.5f && !move)
                {
                    transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    move = true;
                    transform.GetComponent<Animator>().Play("walk_cycle1");
                }
                else if (move)
                {
                    move = false;
                    running = false;
                    GetComponent<AudioSource>().pitch = (1f);
                    transform.GetComponent<Animator>().CrossFade("light_attack", 0.5f);
                    attack = true;
                    if (dadIn && followDAd && !dadBoyDead && attack && (GameObject.Find("Canvas").GetComponent<Canvas>().enabled))
                    {
                        dadBoyDead = true;
                        // If the character is mid attack, dive or roll, the death clip is queued
                        // behind the current clip rather than cutting it off.
                        if (dadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || dadObject.GetComponent<Animation>().IsPlaying("dive") || dadObject.GetComponent<Animation>().IsPlaying("roll"))
                        {
                            dadObject.GetComponent<Animation>().PlayQueued("death");
                        }
                        else
                        {
                            dadObject.GetComponent<Animation>().Play("death");
                        }
                        // ressurection re-arms kills after 3 seconds, the same delay as the
                        // overlay fade and the deathCanvas resurrect call.
                        Invoke("ressurection", 3.0f);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 3f, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("DadWalk3");
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (isInSloMo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }

                    }
                    // This mirrors the branch above for the second character, except its death
                    // clip always plays at once.
                    if (boyIn && followDAd && !dadBoyDead && attack && (GameObject.Find("Canvas").GetComponent<Canvas>().enabled))
                    {
                        dadBoyDead = true;
                        GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                        Invoke("ressurection", 3.0f);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 3f, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("BoyWalk3");
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                        bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (isInSloMo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }

                    }
                }
            }
        }
        else  if (!followDAd && !dead && move)
        {
            if (!resetTarget)
            {
                // The spider's own height is used, so LookRotation below stays close to level.
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                resetTarget = true;
            }
            Vector3 relativePos = (targetPosition - transform.position).normalized;
            Quaternion rotation = Quaternion.LookRotation(relativePos);
            // This keeps the yaw toward the target and the negated roll, and drops any pitch.
            Quaternion xQuaternion = Quaternion.Euler(new Vector3(0, rotation.eulerAngles.y, rotation.eulerAngles.z * -1));

            transform.rotation = Quaternion.Slerp(transform.rotation, xQuaternion, Time.deltaTime * turnSpeed);
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            // Speed is speed × runSpeed, or 1.5 times that when running. With speed 5 and runSpeed
            // 2 after NewHeadingRoutine2, a running spider moves at 15 units per second.
            if (!running) 
            {
                controller.SimpleMove(forward * speed * runSpeed);
            }
            else
            {
                controller.SimpleMove(forward * speed * 1.5f * runSpeed);
            }
            // This adds a downward force equal to the body's weight every frame, on top of the
            // gravity SimpleMove applies.
            transform.GetComponent<Rigidbody>().AddForce(Physics.gravity * transform.GetComponent<Rigidbody>().mass);
            // Unity reports X in the 0–360 range, so this catches a forward tip beyond 45° or a
            // backward tip beyond 40°. The spider is then levelled and turned 90° to the right.
            if (transform.eulerAngles.x > 45 && transform.eulerAngles.x < 320)
            {
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 90f, 0);
            }
        }
    }

    /// <summary>
    /// The mode picker, called by the repeating timer. It handles three cases: chasing, standing
    /// still, and moving, where a chase may start.
    /// </summary>
    public void NewHeadingRoutine()
    {
        // Clearing this makes the roaming branch reload targetPosition from the new headings on
        // its next frame.
        resetTarget = false;
        if (followDAd)
        {
            // The first tick after a chase starts only reschedules the timer 1 second out. The
            // tick after that ends the chase, so with the default interval a chase lasts about 5 +
            // 1 = 6 seconds.
            if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1, directionChangeInterval);
                waseating = false;
            }
            else
            {
                followDAd = false;
                eating = false;
                float floor = startingx - maxDistance;
                float ceil = startingx + maxDistance;
                headingx = Random.Range(floor, ceil);
                float floory = startingy - maxDistance;
                float ceily = startingy + maxDistance;
                headingy = Random.Range(floory, ceily);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1.0f;
                running = false;
                GetComponent<AudioSource>().pitch = (1f);
            }
        }
        else if (!move)
        {
            // The spider stands still after an attack. It walks again only when roaming is set;
            // hits clear roaming and followDadFunc sets it again.
            if (roaming)
            {
                idle = false;
                move = true;
                transform.GetComponent<Animator>().Play("walk_cycle1");
                float floor = startingx - maxDistance;
                float ceil = startingx + maxDistance;
                headingx = Random.Range(floor, ceil);
                float floory = startingy - maxDistance;
                float ceily = startingy + maxDistance;
                headingy = Random.Range(floory, ceily);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1.0f;
                runSpeed = 1.0f;
            }
        }
        else
        {
            // Random.Range with ints excludes the upper bound, so 0 to 9 is drawn and this fires 1
            // time in 10. That tick then skips the chase check.
            if (Random.Range(0, 10) < 1)
            {
                eating = true;
            }
            if (!eating)
            {
                float DistanceToBoy = Vector3.Distance(boyObject.transform.position, transform.position);
                float DistanceToDad = Vector3.Distance(dadObject.transform.position, transform.position);
                // BoyWalk3 is checked first, so it is chosen whenever it is within 15 units, even
                // if DadWalk3 is closer.
                if (DistanceToBoy < 15)
                {
                    followDAd = true;
                    prey = boyObject;
                    targetPosition = boyObject.transform.position;
                    GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("walk_cycle1");
                    // The dog is pointed at this spider and its other follow modes are cleared.
                    // Its three HUD images are hidden.
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    // Both flags are set so the next tick takes the waseating path in the chase
                    // branch above, which sets the minimum chase length.
                    eating = true;
                    waseating = true;
                    
                }
                else if (DistanceToDad < 15)
                {
                    followDAd = true;
                    prey = dadObject;
                    targetPosition = dadObject.transform.position;
                    GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("walk_cycle1");
                    GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                    GameObject.Find("dogFireImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogDeerImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dogTentImg").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                    eating = true;
                    waseating = true;
                    
                }
                else
                {
                    // With no character within 15 units, every chase flag is cleared and a new
                    // heading is drawn, with a faster turn rate of 2.
                    eating = false;
                    waseating = false;
                    followDAd = false;
                    running = false;
                    GetComponent<AudioSource>().pitch = (1f);
                    float floor = startingx - maxDistance;
                    float ceil = startingx + maxDistance;
                    headingx = Random.Range(floor, ceil);
                    float floory = startingy - maxDistance;
                    float ceily = startingy + maxDistance;
                    headingy = Random.Range(floory, ceily);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 2.0f;
                    GetComponent<Animator>().speed = 1.0f * AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("walk_cycle1");
                }
            }
            else if (waseating)
            {
                CancelInvoke("NewHeadingRoutine");
                InvokeRepeating("NewHeadingRoutine", 1, directionChangeInterval);
                waseating = false;
            }
            else
            {
                eating = false;
                float floor = startingx - maxDistance;
                float ceil = startingx + maxDistance;
                headingx = Random.Range(floor, ceil);
                float floory = startingy - maxDistance;
                float ceily = startingy + maxDistance;
                headingy = Random.Range(floory, ceily);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1.0f;
            }
        }
    }

    /// <summary>
    /// Makes the spider run away from BoyWalk3 unless it is chasing. The heading is 20 units past
    /// the spider on each axis, on the side away from the character. For example, spider x 10 with
    /// the character at x 5 gives headingx 30. The timer is cancelled and restarted after 6
    /// seconds, so this heading, the faster turn and runSpeed 2 last that long. The early return
    /// leaves a dead spider untouched.
    /// </summary>
    public void NewHeadingRoutine2()

    {
        if (dead)
        {
            return;
        }
        CancelInvoke("NewHeadingRoutine");
        transform.GetComponent<Animator>().Play("walk_cycle1");
        if (!followDAd)
        {
            targetPosition = boyObject.transform.position;
            turnSpeed = 3.0f;
            runSpeed = 2.0f;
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
            anim = GetComponent<Animator>();
        }
        InvokeRepeating("NewHeadingRoutine", 6, directionChangeInterval);
    }

    /// <summary>
    /// Runs 15 seconds after the most recent hit, because each hit cancels and reschedules it. It
    /// ends any chase and returns to normal roaming toward a new random heading.
    /// </summary>
    void followDadFunc()
    {
        move = true;
        followDeer = false;
        followDAd = false;
        roaming = true;
        running = false;
        GetComponent<AudioSource>().pitch = (1f);
        transform.GetComponent<Animator>().CrossFade("walk_cycle1", 0.15f);
        float floor = startingx - maxDistance;
        float ceil = startingx + maxDistance;
        headingx = Random.Range(floor, ceil);
        float floory = startingy - maxDistance;
        float ceily = startingy + maxDistance;
        headingy = Random.Range(floory, ceily);
        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }

    /// <summary>
    /// Contacts are handled by tag. An obstruction is handled first and independently. Projectile,
    /// dog and player contacts then form one chain, and only the first two require the spider to be
    /// alive.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        // The new target mirrors the obstacle's centre through the spider. A spider at (0,0,0)
        // touching an obstacle at (2,0,0) heads for (-2,0,0). The pending cancel is replaced, so
        // the latest contact gets the full 1-second hold.
        if (col.transform.CompareTag("obstruction"))
            {
            CancelInvoke("cancelObstacle");
            int desideRight = Random.Range(1, 3);
            hasObstacle = true;
            if (desideRight == 1)
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
            }
            else
            {
                targetPosition = transform.position + (transform.position - col.transform.position);
            }

            Invoke("cancelObstacle", 1.0f);
        }

        if (col.transform.CompareTag("projectile") && !dead)
        {
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2.0f);
            // The bar is first reset to full and then set to the real fraction below, after the
            // canvas has moved onto this spider.
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
            // The projectile is attached to the hips bone and its local offset is halved, so it
            // stays stuck in the body.
            col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
            col.transform.localPosition = col.transform.localPosition / 2;
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
            GameObject.Find("healthCanvas").transform.position = transform.position;
            // The health canvas is moved onto this spider and parented to it. hidepopup fades it 2
            // seconds after the last hit, because each hit replaces the pending call.
            GameObject.Find("healthCanvas").transform.SetParent(transform);
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.2f, false);
            // The fraction uses the count before this hit. With two earlier hits it shows 0.6.
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (5f - arrowHits) / 5f;
            if (!dead)
            {
                CancelInvoke("followDadFunc");
                Invoke("followDadFunc", 15f);
                // A non-fatal hit stops roaming and plays the heavy attack. refollow then resumes
                // the chase on DadWalk3 after 1.05 seconds.
                if (arrowHits<5)
                {
                    arrowHits = arrowHits + 1;

                    followDeer = false;
                    roaming = false;
                    targetPosition = dadObject.transform.position;
                    transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("heavy_attack 0");
                    followDAd = false;
                    Invoke("refollow", 1.05f);
                }
                else
                {
                    // On the fatal hit, dead stops all movement in LateUpdate and the heading
                    // timer is cancelled. Removing the AudioSource and this component ends the
                    // spider's behaviour, while the Animator keeps playing death1.
                    arrowHits = 0;
                    followDAd = false;
                    followDeer = false;
                    huntDeer = false;
                    roaming = true;
                    running = true;
                    attack = false;
                    move = true;
                    dead = true;
                    GetComponent<AudioSource>().pitch = (1.5f);
                    float floor = startingx - maxDistance;
                    float ceil = startingx + maxDistance;
                    headingx = Random.Range(floor, ceil);
                    float floory = startingy - maxDistance;
                    float ceily = startingy + maxDistance;
                    headingy = Random.Range(floory, ceily);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    transform.GetComponent<Animator>().CrossFade("death1", 0.5f);
                    CancelInvoke("NewHeadingRoutine");
                    Destroy(GetComponent<AudioSource>());
                    Destroy(GetComponent<spiderMove>());
                }
            }
        }

        else if (col.transform.CompareTag("dog") && !dead)
        {
            CancelInvoke("hidepopup");
            Invoke("hidepopup", 2.0f);
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
            col.GetComponent<dogMove>().followDrone = false;
            col.GetComponent<dogMove>().followDAd = true;
            GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
            GameObject.Find("healthCanvas").transform.position = transform.position;
            GameObject.Find("healthCanvas").transform.SetParent(transform);
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.2f, false);
            GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (5f - arrowHits) / 5f;
            if (!dead)
            {
                CancelInvoke("followDadFunc");
                Invoke("followDadFunc", 15f);
                if (arrowHits < 5)
                {
                    arrowHits = arrowHits + 1;

                    followDeer = false;
                    roaming = false;
                    targetPosition = dadObject.transform.position;
                    transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                    transform.GetComponent<Animator>().Play("heavy_attack 0");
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
                    GetComponent<AudioSource>().pitch = (1.5f);
                    float floor = startingx - maxDistance;
                    float ceil = startingx + maxDistance;
                    headingx = Random.Range(floor, ceil);
                    float floory = startingy - maxDistance;
                    float ceily = startingy + maxDistance;
                    headingy = Random.Range(floory, ceily);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    transform.GetComponent<Animator>().CrossFade("death1", 0.5f);
                    CancelInvoke("NewHeadingRoutine");
                    Destroy(GetComponent<AudioSource>());
                    Destroy(GetComponent<spiderMove>());
                }
            }
        }
        else if (col.transform.root.CompareTag("Player"))
        {
            // Any player root other than DadWalk3 is treated as BoyWalk3.
            if (col.transform.root.name == "DadWalk3")
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            // The HUD button's attack flag decides the outcome. If the player is not striking, the
            // spider may kill the player; if the player is striking, the player wounds the spider.
            bool playerAttacking = GameObject.Find("Button").GetComponent<hudBtns>().attack;
            if (!playerAttacking)
            {
                // A kill needs an active chase, no kill pending, and the attack pose that
                // LateUpdate sets when it stops next to the prey.
                if (followDAd && !dadBoyDead && !dead && attack)
                {
                    if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
                    {
                        if (col.transform.root.name == "DadWalk3")
                        {
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            if (dadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || dadObject.GetComponent<Animation>().IsPlaying("dive") || dadObject.GetComponent<Animation>().IsPlaying("roll"))
                            {
                                dadObject.GetComponent<Animation>().PlayQueued("death");
                            }
                            else
                            {
                                dadObject.GetComponent<Animation>().Play("death");
                            }
                        }
                        else if (col.transform.root.name == "BoyWalk3")
                        {
                            GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
                            GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
                        }
                        // After a kill the spider drops the chase and roams. Kills stay blocked
                        // until ressurection runs 3 seconds later.
                        dadBoyDead = true;
                        followDAd = false;
                        attack = false;
                        roaming = true;
                        transform.GetComponent<Animator>().CrossFade("walk_cycle1", 0.15f);
                        Invoke("ressurection", 3.0f);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 3f, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (isInSloMo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }

                    }
                    else
                    {
                        // If the main Canvas is already disabled, the spider only breaks off the
                        // chase and walks away.
                        followDAd = false;
                        attack = false;
                        roaming = true;
                        transform.GetComponent<Animator>().CrossFade("walk_cycle1", 0.15f);
                    }
                }
            }
            else
            {
                // Handled like a projectile hit, except the spider stays dead for 0.5 seconds.
                // During that time the !dead check below ignores further player contacts, so one
                // strike touching several colliders counts once. Movement in LateUpdate also
                // pauses.
                CancelInvoke("hidepopup");
                Invoke("hidepopup", 2.0f);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                GameObject.Find("healthCanvas").transform.position = transform.position;
                GameObject.Find("healthCanvas").transform.SetParent(transform);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.2f, false);
                GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().fillAmount = (5f - arrowHits) / 5f;
                if (!dead)
                {
                    CancelInvoke("followDadFunc");
                    Invoke("followDadFunc", 15f);
                    if (arrowHits < 5)
                    {
                        arrowHits = arrowHits + 1;

                        followDeer = false;
                        roaming = false;
                        targetPosition = dadObject.transform.position;
                        transform.GetComponent<Animator>().speed = 2.0f * AnimatorSpeed;
                        transform.GetComponent<Animator>().Play("heavy_attack 0");
                        followDAd = false;
                        Invoke("refollow", 1.05f);
                        dead = true;
                        Invoke("unDead", 0.5f);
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
                        GetComponent<AudioSource>().pitch = (1.5f);
                        float floor = startingx - maxDistance;
                        float ceil = startingx + maxDistance;
                        headingx = Random.Range(floor, ceil);
                        float floory = startingy - maxDistance;
                        float ceily = startingy + maxDistance;
                        headingy = Random.Range(floory, ceily);
                        targetPosition = new Vector3(headingx, transform.position.y, headingy);
                        transform.GetComponent<Animator>().CrossFade("death1", 0.5f);
                        CancelInvoke("NewHeadingRoutine");
                        Destroy(GetComponent<AudioSource>());
                        Destroy(GetComponent<spiderMove>());
                    }
                }
            }
        }
    }
    /// <summary>
    /// This clears the matching presence flag. As on entry, any player root other than DadWalk3
    /// clears boyIn.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.transform.root.CompareTag("Player"))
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
    /// The canvas stays parented to this spider. Only its rotation component is switched off, and
    /// the bar fades over 0.2 seconds.
    /// </summary>
    void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 0.2f, false);
    }

    /// <summary>
    /// Re-arms kills for both the LateUpdate attack and the trigger contact path.
    /// </summary>
    void ressurection()
    {
        dadBoyDead = false;
    }

    /// <summary>
    /// Lets the chase branch track the prey position again. The roaming branch never reads this
    /// flag.
    /// </summary>
    void cancelObstacle()
    {
        hasObstacle = false;
    }

    /// <summary>
    /// The chase always resumes on DadWalk3, even if the last prey was BoyWalk3.
    /// </summary>
    void refollow()
    {
        prey = dadObject;
        followDAd = true;
    }
    /// <summary>
    /// Runs every 0.5 seconds. It casts a ray 10 units ahead, and the ray drawn here only shows in
    /// the editor Scene view.
    /// </summary>
    void checkForObstacle()
    {
        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(transform.position, forward * 10);
        if (Physics.Raycast(transform.position, forward, out objectHit, 10))
        {
            if (objectHit.collider.tag == "obstruction")
            {
                CancelInvoke("cancelObstacle");
                // With ints the upper bound is excluded, so this is 1 or 2, each with even odds.
                int desideRight = Random.Range(1, 3);
                hasObstacle = true;
                if (desideRight == 1)
                {
                    // This target is a point 10 units to the creature's side, offset from its
                    // position.
                    targetPosition = transform.position + transform.right * 10;
                }
                else
                {
                    targetPosition = transform.position + transform.right * -10;
                }

                // The side-step is held for 3 seconds, longer than the 1-second hold after a
                // trigger contact. Replacing the pending cancel means repeated hits keep extending
                // it.
                Invoke("cancelObstacle", 3.0f);
            }
        }
    }


    /// <summary>
    /// Ends the 0.5-second pause that follows a player strike. The spider can then move and take
    /// hits again.
    /// </summary>
    void unDead()
    {
        dead = false;
    }
}
