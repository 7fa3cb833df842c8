/*
 * Drives one predator animal through a set of boolean state flags: roaming near its spawn point,
 * hunting and carrying tagged prey, chasing and striking the characters found as DadWalk3 and
 * BoyWalk3, fleeing after hits, and holding a slot in a group attack. Timers started in Awake run
 * NewHeadingRoutine to choose the next state and heading, checkForObstacle to raycast ahead, and
 * checkForFalling to recover lost bodies. Each frame LateUpdate reads the flags, steers the
 * CharacterController toward targetPosition and picks a clip. Trigger callbacks and
 * Invoke-scheduled methods flip the flags, so whoever sets a state must clear the ones it
 * conflicts with.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;



/// <summary>
/// Behaviour for a single predator. LateUpdate tests the flags in a fixed order: walkbackwards
/// first. Outside a group attack it then tests followDAd, followDeer, huntDeer and roaming, and
/// inside one it uses the formation code. A flag earlier in that order wins even when a later one
/// is also set.
/// </summary>
public class predatorMove : MonoBehaviour
{

    /// <summary>
    /// Ground speed in units per second passed to SimpleMove. Walking uses speed * runSpeed,
    /// chasing speed * 3 (times runSpeed outside the dad chase), creeping speed / 1.5 and backing
    /// away -speed. With the default 5 a chase covers 15 units per second.
    /// </summary>
    public float speed = 5.0f;
    /// <summary>
    /// Multiplier on walking and most chase speeds. NewHeadingRoutine raises it to 2 while
    /// following the dad and every heading reset puts it back to 1. A prey animal this predator
    /// kills receives runSpeed / 4 as its new speed.
    /// </summary>
    private float runSpeed = 1.0f;
    /// <summary>
    /// Seconds between NewHeadingRoutine calls, also used to delay eating. Awake replaces the
    /// inspector value with a random one up to one second either side, so 5 becomes anything from 4
    /// to 6, and every later timer restart reuses that result.
    /// </summary>
    public float directionChangeInterval = 5.0f;
    /// <summary>
    /// Half-width of the square around the spawn point in which random headings are drawn. With
    /// startingx 100 and maxDistance 30, headingx falls between 70 and 130, and the same range is
    /// applied around the z coordinate held in startingy.
    /// </summary>
    public float maxDistance = 30.0f;

    public string animationName = "walk";
    public Animation anim; //REFERENCE TO YOUR CHARACTER'S ANIMATION COMPONENT, NOT ANIMATOR

    /// <summary>
    /// Base playback speed for the legacy Animation states, applied per clip in Start and also the
    /// source of runMovementSpeed.
    /// </summary>
    public float movementSpeed = 0.5f; //the speed at which you want the animation to play
    /// <summary>
    /// Set in Start to four times movementSpeed.
    /// </summary>
    private float runMovementSpeed = 10f;
    public bool roaming = true;
    /// <summary>
    /// Global multiplier on every Slerp turning rate and on some cross-fade lengths. Raising it
    /// speeds up turns in all states at once.
    /// </summary>
    public float trueturnSpeed = 1f;
    /// <summary>
    /// Current turning rate, changed by state: 1 while roaming, 3 while chasing or hunting, 0.5
    /// after an idle roll, and raised during obstacle detours. LateUpdate multiplies it by
    /// Time.deltaTime and trueturnSpeed to get the Slerp fraction. At 60 fps with both at 1, each
    /// frame closes about a sixtieth of the remaining angle. Run and Walk cross-fades last 0.6 /
    /// turnSpeed seconds: 0.6 s when roaming, 0.2 s when chasing.
    /// </summary>
    public float turnSpeed = 0.1f;
    /// <summary>
    /// Baseline turning rate that obstacle handling multiplies and later restores. Start sets it to
    /// 1, replacing the 0.1 initializer, so OnTriggerEnter boosts turnSpeed only when it is exactly
    /// 1 at that moment.
    /// </summary>
    private float iniTurnSpeed = 0.1f;
    /// <summary>
    /// Reach used by every distance test. The predator strikes once within DetectionRange + 1 of
    /// the dad or a hunted animal. The wider running, creeping and formation bands are all offsets
    /// added to this value.
    /// </summary>
    public float DetectionRange = 1.0f;

    /// <summary>
    /// When false the predator does not move in LateUpdate. Strikes, meals and idle rolls clear it;
    /// NewHeadingRoutine or a distance band sets it again.
    /// </summary>
    public bool move = true;

    public bool followDAd;
    public bool followDeer;
    public bool huntDeer;
    public bool eating;
    public bool caughtprey;
    public bool idle;
    public bool dead;
    public bool dadBoyDead;
    public bool attack;
    /// <summary>
    /// Hits absorbed since the last flight. Each hit while it is below 5 provokes a counter-attack
    /// and adds one. The hit after the fifth resets it to 0 and sends the animal fleeing. The
    /// health bar shows (5 - arrowHits) / 5 before the increment, so the third hit shows 0.6.
    /// </summary>
    int arrowHits;
    /// <summary>
    /// Seconds an obstruction detour lasts during a group attack before cancelObstacle runs.
    /// </summary>
    public float obstaclewhilegroup = 2f;

    /// <summary>
    /// True while a collider of the dad or of the boy is inside this predator's trigger.
    /// OnTriggerEnter and OnTriggerExit keep them current, and the strike in LateUpdate kills only
    /// the character whose flag is set.
    /// </summary>
    bool dadIn;
    bool boyIn;

    /// <summary>
    /// While true, the chase and formation branches of LateUpdate leave targetPosition alone, so
    /// the detour point chosen by obstacle handling is followed instead of the target.
    /// cancelObstacle or cancelWalkback end it.
    /// </summary>
    bool hasObstacle;
    GameObject obstacleObj;

    /// <summary>
    /// Animal being followed or hunted. Once it compares equal to null, for example after being
    /// destroyed, the followDeer and huntDeer branches drop back to roaming with a fresh heading.
    /// </summary>
    public Transform target;

    /// <summary>
    /// Spawn coordinates captured in Awake. startingx holds x, startingy holds the ground-plane z
    /// and startingz holds the height. That is why headings use startingy for z and checkForFalling
    /// rebuilds the spawn as (startingx, startingz, startingy).
    /// </summary>
    public float startingx;
    public float startingy;
    public float startingz;
    CharacterController controller;
    /// <summary>
    /// Most recent random heading, stored as x and z in the same way as the starting fields.
    /// </summary>
    public float headingx;
    public float headingy;
    /// <summary>
    /// Point the predator steers toward every frame. Roaming, chasing, fleeing and obstacle detours
    /// all work by overwriting it.
    /// </summary>
    public Vector3 targetPosition;
    private Vector3 targetHolder;
    /// <summary>
    /// Offset added to the dad's position when he is the target. Start sets it to zero, so the
    /// target is his position itself.
    /// </summary>
    Vector3 addOneVector;
    /// <summary>
    /// Characters looked up by name in Start. The chase, obstacle and heading code reads their
    /// transforms directly, so both must exist in the scene.
    /// </summary>
    GameObject dadObject;
    GameObject boyObject;
    /// <summary>
    /// True while run clips and the faster chase speed are in use. Several branches test it so the
    /// Run cross-fade is not restarted every frame. A fleeing predator keeps it true so the roaming
    /// branch runs.
    /// </summary>
    public bool running;

    /// <summary>
    /// Species switches. isLion changes the clip speeds in Start, routes hits to lionAttack with a
    /// howl, and enables the bounds checks in checkObstacle and cancelObstacle. isTiger and isCroc
    /// only change the Run speed. isBeast makes every roaming roll below 9 look for the dad within
    /// 15 units, and makes the predator fight back when the player attacks it at close range.
    /// </summary>
    public bool isLion;
    public bool isTiger;
    public bool isCroc;
    public bool isBeast;

    /// <summary>
    /// Bone the carried animal is parented to, and the marker it is snapped to just before
    /// parenting.
    /// </summary>
    public GameObject jaw;
    public GameObject bitespot;

    /// <summary>
    /// Last animal caught. It is carried, dropped at the start of the meal, then destroyed by
    /// stopeating unless the player is carrying it. Touching the same living fawn again while not
    /// eating only resets the predator to roaming.
    /// </summary>
    GameObject prey;

    /// <summary>
    /// groupAttack switches LateUpdate to formation mode around the dad and stops NewHeadingRoutine
    /// from making decisions. groupAttackThisObj marks the one member that closes in and strikes.
    /// grouppacknumber picks the slot for the others.
    /// </summary>
    public bool groupAttack;
    public bool groupAttackThisObj;
    /// <summary>
    /// Slot of a non-striking member: 0 is one unit to the dad's right, 1 and 3 one unit ahead of
    /// him, 2 behind-left, 4 to the left. Any other value leaves targetPosition unchanged.
    /// </summary>
    public int grouppacknumber;

    /// <summary>
    /// roarSFX plays with Lion_Howl when not already playing. runningSFX is started when a chase of
    /// the dad begins and stopped when chases end. Both are checked before use, so either may be
    /// left empty.
    /// </summary>
    public AudioSource roarSFX;
    public AudioSource runningSFX;

    /// <summary>
    /// When set, LateUpdate pushes the Rigidbody with a force of 30 times Physics.gravity every
    /// frame.
    /// </summary>
    public bool madGravity;
    /// <summary>
    /// Set when a lion is pressed against an obstruction it faces. For the next 2 seconds
    /// LateUpdate backs the predator away ahead of every other state.
    /// </summary>
    bool walkbackwards;

    /// <summary>
    /// Scene object holding qualitySetup, which supplies the death canvas and the deathFlare
    /// spawned when a carcass is consumed.
    /// </summary>
    GameObject SetupObj;
    private RaycastHit objectHit;

    /// <summary>
    /// Last deathFlare instance spawned by stopeating.
    /// </summary>
    GameObject smokey;

	/// <summary>
	/// Runs after Awake. It ignores collisions between this predator and the dog's BoxCollider and
	/// caches the scene objects. It also sets per-clip playback speeds, which replace those Awake
	/// wrote for Walk and Run.
	/// </summary>
	void Start()
	{
        Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<BoxCollider>());

        // Fixes the obstacle baseline at 1 whatever the inspector holds; turnSpeed is compared
        // against it.
        iniTurnSpeed = 1f;
        SetupObj = GameObject.Find("SetupObj");
        dadObject = GameObject.Find("DadWalk3");
        boyObject = GameObject.Find("BoyWalk3");
        runMovementSpeed = movementSpeed * 4;
        addOneVector = new Vector3(0, 0, 0);
		anim = GetComponent<Animation>();
        // With movementSpeed 0.5 a non-lion ends with Walk 0.5, Run 0.2, Creeping 1.5 times its
        // own speed and WalkBack -0.5, which plays that clip in reverse. The isTiger and isCroc
        // checks come later in each pass, so they win and set Run to about 0.227 and 1.0.
        if (!isLion)
        {
            foreach (AnimationState state in anim)
            {
                //Find the state animation called "Walk" (the name of my animation doesn't matter for this part)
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

                if (state.name == "WalkBack")
                {
                    state.speed = movementSpeed * -1;
                }
                if (isTiger)
                {
                    if (state.name == "Run")
                    {
                        state.speed = movementSpeed / 2.2f;
                    }
                }
                if (isCroc)
                {
                    if (state.name == "Run")
                    {
                        state.speed = movementSpeed * 2.0f;
                    }
                }
                //I'll now assign the speed that I want the animation to play at, which I've saved in a variable previously.
            }
        }
        else
        {
            // Lions play every clip at movementSpeed, except WalkBack, which is negated so it
            // plays backwards.
            foreach (AnimationState state in anim)
            {
                state.speed = movementSpeed;
                if (state.name == "WalkBack")
                {
                    state.speed = movementSpeed * -1;
                }
            }
        }

        // Only an untagged object is given the predator tag; a tag chosen in the editor is kept.
        if(gameObject.tag == "Untagged")
        {
            gameObject.tag = "predator";
        }
    }

	/// <summary>
	/// Records the spawn point, caches the CharacterController and starts the three repeating
	/// timers. The clip speeds set here use the anim reference as assigned before Start, and Start
	/// overwrites them for Walk and Run.
	/// </summary>
	void Awake()
	{
        startingx = transform.position.x;
		startingy = transform.position.z;
		startingz = transform.position.y;
		controller = GetComponent<CharacterController>();
        if (!isLion)
        {
            foreach (AnimationState state in anim)
            {
                //Find the state animation called "Walk" (the name of my animation doesn't matter for this part)
                if (state.name == "Walk")
                {
                    state.speed = movementSpeed * 4;
                }
                if (state.name == "Run")
                {
                    state.speed = movementSpeed;
                }
                //I'll now assign the speed that I want the animation to play at, which I've saved in a variable previously.
            }
        }
        else
        {
            foreach (AnimationState state in anim)
            {
                state.speed = movementSpeed;
            }
        }
        // Randomised once per instance, e.g. 5 becomes a value in [4, 6]. The heading timer below
        // and every later restart use the result.
        directionChangeInterval = UnityEngine.Random.Range(directionChangeInterval-1f, directionChangeInterval+1f);
        // The int overload of Random.Range excludes its upper bound, so ran is 7, 8 or 9. It
        // serves as both the first delay and the period of the falling check.
        float ran = UnityEngine.Random.Range(7, 10);
        // NewHeadingRoutine runs immediately and then every interval; checkForObstacle runs every
        // 0.4 s from the start.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
        InvokeRepeating("checkForObstacle", 0f, 0.4f);

        InvokeRepeating("checkForFalling", ran, ran);
    }

    /// <summary>
    /// Restarts the heading timer from outside. InvokeRepeating does not replace a repeat that is
    /// already running, so calling this while one is active makes NewHeadingRoutine run twice per
    /// interval.
    /// </summary>
    public void startReapeating()
    {
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }

    /// <summary>
    /// Per-frame movement and animation. It moves with SimpleMove along the current facing and
    /// turns toward targetPosition with Slerp, mostly around the vertical axis only. Many branches
    /// also change the flags, so the next frame may take a different branch.
    /// </summary>
    void LateUpdate()
	{
        if (madGravity)
        {
            GetComponent<Rigidbody>().AddForce(30.0f * Physics.gravity);
        }

        if(walkbackwards)
        {
            // Vector3.Angle here treats both world positions as vectors from the origin. The turn
            // below is skipped only when the two points lie on the same ray from the world origin.
            float angle = Vector3.Angle(dadObject.transform.position, transform.position);
            running = false;
            transform.GetComponent<Animation>().CrossFade("WalkBack", 0.2f);
            Vector3 fwd = transform.TransformDirection(Vector3.forward);
            
            // SimpleMove takes units per second and applies gravity itself. A negative forward
            // speed backs the predator away while it keeps turning toward targetPosition at half
            // the usual rate.
            controller.SimpleMove(fwd * speed * -1);
            if (angle > 0)
            {
                var targetRotation2 = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                Quaternion newYrotation2 = Quaternion.Euler(new Vector3(0, targetRotation2.eulerAngles.y, 0));
                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation2, Time.deltaTime * turnSpeed * trueturnSpeed/2);
            }
        }
        else if (!groupAttack)
        {
            // Dad chase. The other goals are cleared so this branch keeps running until the chase
            // ends.
            if (followDAd)
            {
                followDeer = false;
                huntDeer = false;
                roaming = false;
               
                
                if (!dead)
                {
					// A detour point set by obstacle handling is kept while hasObstacle is true.
					if (!hasObstacle)
					{
						targetPosition = dadObject.transform.position;
						targetPosition = targetPosition + addOneVector;
					}
                    float distance = Vector3.Distance(dadObject.transform.position, transform.position);
                    float angle = Vector3.Angle(dadObject.transform.position, transform.position);

                    // Starts the Run clip once when the chase resumes; the running flag keeps it
                    // from being restarted every frame.
                    if (!running &&  move)
                    {
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                    }
                    
                    // The bands overlap so the predator does not stop and start in place. With
                    // DetectionRange 1 it strikes at 2 units. Once stopped, it waits until the dad
                    // is beyond 3.5 units before running again.
                    if (distance > DetectionRange + 1f && move && running)
                    {

                        Vector3 current = transform.rotation * Vector3.forward;
                        Vector3 target = (targetPosition - transform.position).normalized;

                        float angleInbet2 = Vector3.Angle(current, target);
                        // With x to the right and z forward, a positive y in Cross(forward,
                        // toTarget) means the target lies to the right of the heading. Beyond 45
                        // degrees a turning clip plays. Otherwise Run cross-fades over 0.6 /
                        // turnSpeed * trueturnSpeed seconds: 0.2 s with turnSpeed 3 and
                        // trueturnSpeed 1.
                        var cross = Vector3.Cross(current, target);
                        if (angleInbet2 > 45)
                        {
                            if (cross.y > 0)
                            {
                                transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                            }
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed*trueturnSpeed);
                        }
                        Vector3 fwd = transform.TransformDirection(Vector3.forward);
                        // Dad chases move at three times speed and do not use runSpeed.
                        controller.SimpleMove(fwd * speed * 3);
                        if (angle > 0)
                        {
                            var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                            Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                            transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed * trueturnSpeed);
                        }
                        // A strike still flagged when the dad moved out of reach is cancelled and
                        // the run resumes.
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
                        // Within reach: stop, clear the Rigidbody's motion and swing. The kill
                        // below also needs the trigger overlap flag of the character being hit.
                        move = false;
                        running = false;
                        
                        stablePhysics();

                        transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                        attack = true;
                        stablePhysics();

                        if (dadIn && followDAd && !dadBoyDead && attack)
                    {
                            // The enabled HUD Canvas guards against a second kill, because this
                            // sequence disables it. Any predator reaching this step before the
                            // respawn skips the death handling, but still ends its own chase
                            // below.
                            if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled == true)
                            {
                                // dadBoyDead blocks repeats until ressurection clears it 3 s
                                // later. The sequence then hides the HUD, shows the death canvas
                                // and fades in the overlay, and plays the death sound. It also
                                // hands the dead character to deathCanvas, schedules its resurrect
                                // call in 3 s, switches off the character controller and leaves
                                // slow motion if it is on.
                                dadBoyDead = true;

                                // When the dad is mid-attack, diving or rolling, death is queued
                                // after that clip rather than cutting it off.
                                if (dadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || dadObject.GetComponent<Animation>().IsPlaying("dive") || dadObject.GetComponent<Animation>().IsPlaying("roll"))
                                {
                                    dadObject.GetComponent<Animation>().PlayQueued("death");
                                }
                                else
                                {
                                    dadObject.GetComponent<Animation>().Play("death");
                                }

                                Invoke("ressurection", 3.0f);
                                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                                SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                                GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
                                GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
                                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = dadObject;

                                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);

                                dadObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                                bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                                if (isInSloMo)
                                {
                                    GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                                }
                            }

                            // After a strike that reaches the character, the predator drops the
                            // chase and plays Eating. It restarts the heading timer with a 2 s
                            // delay; cancelling first keeps a second repeating timer from piling
                            // up.
                            followDAd = false;
                            roaming = true;
                            attack = false;
                            move = false;
                            GetComponent<Animation>().CrossFade("Eating");
                            CancelInvoke("NewHeadingRoutine");
                            InvokeRepeating("NewHeadingRoutine", 2, directionChangeInterval);

                            stablePhysics();

                            if (runningSFX)
                            {
                                runningSFX.Stop();
                            }
                    }
                    // Same handling when the boy is inside the trigger; his death clip always
                    // plays at once.
                    if (boyIn && followDAd && !dadBoyDead && attack)
                    {
                            if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled == true)
                            {
                                dadBoyDead = true;
                                boyObject.GetComponent<Animation>().Play("death");
                                Invoke("ressurection", 3.0f);
                                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                                SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                                GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
                                GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
                                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = boyObject;

                                GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);

                                boyObject.GetComponent<ThidPersonExampleController>().deactivated = true;

                                bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                                if (isInSloMo)
                                {
                                    GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                                }
                            }

                            followDAd = false;
                            roaming = true;
                            attack = false;
                            move = false;
                            GetComponent<Animation>().CrossFade("Eating");
                            CancelInvoke("NewHeadingRoutine");
                            InvokeRepeating("NewHeadingRoutine", 2, directionChangeInterval);

                            stablePhysics();
                           
                            if (runningSFX)
                            {
                                runningSFX.Stop();
                            }
                    }
                }
                }
                else
                {
                   
                    // A predator marked dead, which includes one fleeing after hits, drops the dad
                    // chase.
                    followDAd = false;
                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }
            }
            else if (followDeer)
            {
                // Following an animal. The running sound is stopped every frame in this branch,
                // and movement follows distance bands around DetectionRange.
                followDAd = false;
                huntDeer = false;
                roaming = false;
                if (runningSFX)
                {
                    runningSFX.Stop();
                }
                if (!dead)
                {
                    // Lost target: revert to roaming toward a new random point around the spawn.
                    if (target == null)
                    {
                        followDeer = false;
                        roaming = true;
                        move = true;
                        running = false;
                        GetComponent<Animation>().Play("Walk");
                        float reD = startingx - maxDistance;
                        float r2D = startingx + maxDistance;
                        headingx = UnityEngine.Random.Range(reD, r2D);
                        float r3D = startingy - maxDistance;
                        float r4D = startingy + maxDistance;
                        headingy = UnityEngine.Random.Range(r3D, r4D);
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

                        // With DetectionRange 1: beyond 11 units it runs. Between 2 and 11 units
                        // the next band applies only while running is false, and it sets running,
                        // so the following frame falls through to the third band. Beyond 1 unit it
                        // keeps closing. Within 1 unit it stops following and walks.
                        if (distance > DetectionRange + 10f  && move)
                        {
                            running = true;
                            Vector3 fwd = transform.TransformDirection(Vector3.forward);
                            controller.SimpleMove(fwd * speed * 3 * runSpeed);


                            //ANIMATIONS
                            Vector3 current = transform.rotation * Vector3.forward;
                            Vector3 target2 = (targetPosition - transform.position).normalized;

                            float angleInbet2 = Vector3.Angle(current, target2);
                            var cross = Vector3.Cross(current, target2);
                            if (angleInbet2 > 45)
                            {
                                if (cross.y > 0)
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                                }
                                else
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                                }
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed*trueturnSpeed);
                            }

                            if (angle > 0)
                            {
                                var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                                Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed*trueturnSpeed);
                            }
                        }
                        else if (distance > DetectionRange + 1f && distance < DetectionRange + 10f && move && !running)
                        {
                            running = true;
                            Vector3 fwd = transform.TransformDirection(Vector3.forward);
                            controller.SimpleMove(fwd * speed * 3 * runSpeed);


                            //ANIMATIONS
                            Vector3 current = transform.rotation * Vector3.forward;
                            Vector3 target2 = (targetPosition - transform.position).normalized;

                            float angleInbet2 = Vector3.Angle(current, target2);
                            var cross = Vector3.Cross(current, target2);
                            if (angleInbet2 > 45)
                            {
                                if (cross.y > 0)
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                                }
                                else
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                                }
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed );
                            }

                            if (angle > 0)
                            {
                                var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                                Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed * trueturnSpeed);
                            }
                        }
                        else if (distance > DetectionRange && move)
                        {
                            Vector3 fwd = transform.TransformDirection(Vector3.forward);
                            controller.SimpleMove(fwd * speed * 3 * runSpeed);

                            //ANIMATIONS
                            Vector3 current = transform.rotation * Vector3.forward;
                            Vector3 target2 = (targetPosition - transform.position).normalized;

                            float angleInbet2 = Vector3.Angle(current, target2);
                            var cross = Vector3.Cross(current, target2);
                            if (angleInbet2 > 45)
                            {
                                if (cross.y > 0)
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                                }
                                else
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                                }
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed );
                            }

                            if (angle > 0)
                            {
                                var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                                Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed * trueturnSpeed);
                            }
                        }
                        else if (move)
                        {
                            transform.GetComponent<Animation>().CrossFade("Walk", 0.2f);
                            followDeer = false;
                            roaming = true;
                            running = false;
                            if (runningSFX)
                            {
                                runningSFX.Stop();
                            }
                        }
                    }
                }
                else
                {
                    followDeer = false;
                }
            }
            else if (huntDeer)
            {
                // Hunting: a slow creep while far, a sprint when close, then a paw strike. Picking
                // up the animal happens in OnTriggerEnter, not here.
                followDeer = false;
                followDeer = false;
                roaming = false;
                if (!dead)
                {
                    if (target == null)
                    {
                        huntDeer = false;
                        roaming = true;
                        move = true;
                        running = false;
                        GetComponent<Animation>().Play("Walk");
                        float reD = startingx - maxDistance;
                        float r2D = startingx + maxDistance;
                        headingx = UnityEngine.Random.Range(reD, r2D);
                        float r3D = startingy - maxDistance;
                        float r4D = startingy + maxDistance;
                        headingy = UnityEngine.Random.Range(r3D, r4D);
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

                        // With DetectionRange 1: beyond 6 units it creeps at speed / 1.5 with
                        // running false. Between 2 and 6 units it sprints at speed * 3 * runSpeed
                        // and turns three times faster. Within 2 units it strikes and stops. After
                        // a strike it resumes the run once the animal is beyond 2 units again.
                        if (distance > DetectionRange + 5f && move)
                        {
                            running = false;
                            Vector3 fwd = transform.TransformDirection(Vector3.forward);
                            controller.SimpleMove(fwd * speed / 1.5f);

                            //ANIMATIONS
                            Vector3 current = transform.rotation * Vector3.forward;
                            Vector3 target2 = (targetPosition - transform.position).normalized;

                            float angleInbet2 = Vector3.Angle(current, target2);
                            var cross = Vector3.Cross(current, target2);
                            // The creep band plays CreepingTurnRight when the target is on the
                            // right. The sprint band below plays RunTurnLeft when the cross
                            // product's y is below zero, meaning the target is on the left.
                            if (angleInbet2 > 45)
                            {
                                if (cross.y > 0)
                                {
                                    transform.GetComponent<Animation>().CrossFade("CreepingTurnRight");
                                }
                                else
                                {
                                    transform.GetComponent<Animation>().CrossFade("CreepingTurnLeft");
                                }
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("Creeping", 0.6f / turnSpeed);
                            }

                            if (angle > 0)
                            {
                                var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                                Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed*trueturnSpeed);
                            }
                        }
                        else if (distance > DetectionRange + 1f && distance < DetectionRange + 5f && move)
                        {
                            running = true;
                            Vector3 fwd = transform.TransformDirection(Vector3.forward);
                            controller.SimpleMove(fwd * speed * 3 * runSpeed);
                            //ANIMATIONS
                            Vector3 current = transform.rotation * Vector3.forward;
                            Vector3 target2 = (targetPosition - transform.position).normalized;

                            float angleInbet2 = Vector3.Angle(current, target2);
                            var cross = Vector3.Cross(current, target2);
                            if (angleInbet2 > 45)
                            {
                                if (cross.y < 0)
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                                }
                                else
                                {
                                    transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                                }
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed );
                            }
                            
                            if (angle > 0)
                            {
                                var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                                Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                                transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed * 3f * trueturnSpeed);
                            }
                        }
                        else if (distance > DetectionRange + 1f && !move)
                        {
                            transform.GetComponent<Animation>().CrossFade("Run");
                            move = true;
                            running = true;
                            attack = false;
                        }
                        else if (move)
                        {
                            // The strike sets roaming but leaves huntDeer true, so this branch
                            // keeps priority. The predator stands still until the animal moves
                            // beyond reach or starteating clears huntDeer.
                            move = false;
                            followDAd = false;
                            roaming = true;
                            running = false;
                            if (runningSFX)
                            {
                                runningSFX.Stop();
                            }
                            move = false;
                            transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                            attack = true;
                            stablePhysics();
                                             
                        }
                    }
                }
                else
                {
                    huntDeer = false;
                }
            }
            else if (roaming)
            {
                // Roaming: steer to targetPosition and pick a new point on arrival. This branch
                // does not test dead, so a fleeing predator, marked dead with running set, sprints
                // away through it.
                followDeer = false;
                huntDeer = false;
                followDAd = false;
                if (runningSFX)
                {
                    runningSFX.Stop();
                }
                if (move)
                {
                    Vector3 relativePos = (targetPosition - transform.position).normalized;

                    Quaternion rotation = Quaternion.LookRotation(relativePos);

                    // Keeps the yaw and the negated roll of the look rotation and drops its pitch.
                    Quaternion newangle = Quaternion.Euler(new Vector3(0, rotation.eulerAngles.y, rotation.eulerAngles.z * -1));

                    transform.rotation = Quaternion.Slerp(transform.rotation, newangle, Time.deltaTime * turnSpeed*trueturnSpeed);
                    float distance = Vector3.Distance(targetPosition, transform.position);
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    // Arrival radius of 2 units. The new point is drawn within maxDistance of the
                    // spawn on x and z and kept at the current height.
                    if (distance < 2.0f && move)
                    {
                        float reD = startingx - maxDistance;
                        float r2D = startingx + maxDistance;
                        headingx = UnityEngine.Random.Range(reD, r2D);
                        float r3D = startingy - maxDistance;
                        float r4D = startingy + maxDistance;
                        headingy = UnityEngine.Random.Range(r3D, r4D);
                        targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    }
                    if (!running)
                    {
                        //ANIMATIONS
                        Vector3 current2 = transform.rotation * Vector3.forward;
                        Vector3 target2 = (targetPosition - transform.position).normalized;

                        float angleInbet2 = Vector3.Angle(current2, target2);
                        var cross = Vector3.Cross(current2, target2);
                        if (angleInbet2 > 45)
                        {
                            if (cross.y > 0)
                            {
                                transform.GetComponent<Animation>().CrossFade("WalkTurnRight", 0.5f);
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("WalkTurnLeft", 0.5f);
                            }
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("Walk", 0.6f / turnSpeed);
                        }

                        // Walking speed is speed * runSpeed, 5 by default, against 15 when
                        // running.
                        controller.SimpleMove(fwd * speed * runSpeed);
                    }
                    else
                    {
                        //ANIMATIONS
                        Vector3 current2 = transform.rotation * Vector3.forward;
                        Vector3 target2 = (targetPosition - transform.position).normalized;

                        float angleInbet2 = Vector3.Angle(current2, target2);
                        var cross = Vector3.Cross(current2, target2);
                        if (angleInbet2 > 45)
                        {
                            if (cross.y > 0)
                            {
                                transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                            }
                            else
                            {
                                transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                            }
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed );
                        }
                        controller.SimpleMove(fwd * speed * 3 * runSpeed);
                    }

                        // Adds a force of gravity times mass, one extra g of acceleration, on top
                        // of the gravity SimpleMove applies.
                        GetComponent<Rigidbody>().AddForce(Physics.gravity * GetComponent<Rigidbody>().mass);

                    // eulerAngles.x is reported in [0, 360), so a pitch between 45 and 320 degrees
                    // counts as tipped over. The body is reset upright and its yaw turned 90
                    // degrees.
                    if (transform.eulerAngles.x > 45f)
                    {
                        if (transform.eulerAngles.x < 320)
                        {
                            transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 90, 0);
                        }
                    }
                }
            }
        }
        else
        {
            // Group attack. The solo goals and the running sound are cleared every frame, then the
            // predator holds a slot near the dad; only the member with groupAttackThisObj closes
            // in to strike.
            followDeer = false;
            huntDeer = false;
            roaming = false;
            followDAd = false;
            if (runningSFX)
            {
                runningSFX.Stop();
            }

            if (!dead)
            {
				if (!hasObstacle)
				{
                    if(groupAttackThisObj)
                    {
                        // The striker aims at the dad himself; the others aim at a slot one unit
                        // from him.
                        targetPosition = dadObject.transform.position;
                        targetPosition = targetPosition + addOneVector;
                    }
                    else
                    {
                        if(grouppacknumber == 1)
                        {
                            targetPosition = dadObject.transform.position + dadObject.transform.forward;
                        }
                        if (grouppacknumber == 2)
                        {
                            targetPosition = (dadObject.transform.position - dadObject.transform.forward - dadObject.transform.right);
                        }
                        if (grouppacknumber == 3)
                        {
                            targetPosition = (dadObject.transform.position + dadObject.transform.forward);
                        }
                        if (grouppacknumber == 4)
                        {
                            targetPosition = (dadObject.transform.position - dadObject.transform.right);
                        }
                        if (grouppacknumber == 0)
                        {
                            targetPosition = (dadObject.transform.position + dadObject.transform.right);
                        }
                    }
				}
                // Distances are measured to the dad, not to the slot, so the bands below space
                // members by how far they are from him.
                float distance = Vector3.Distance(dadObject.transform.position, transform.position);
                float angle = Vector3.Angle(dadObject.transform.position, transform.position);

                // With DetectionRange 1: beyond 6 units a member runs in at three times speed and
                // turns four times faster. A stopped member restarts only beyond 9.5 units. The
                // striker keeps running until within 2 units and then swings. Other members closer
                // than 5 units back away. Around 5 to 6 units they back off or stand in a stance,
                // depending on running and move.
                if (!running && move && distance > DetectionRange + 5f)
                {
                    running = true;
                    transform.GetComponent<Animation>().CrossFade("Run");
                }

                if (distance > DetectionRange + 5f && move && running)
                {

                    Vector3 current = transform.rotation * Vector3.forward;
                    Vector3 target = (targetPosition - transform.position).normalized;

                    float angleInbet2 = Vector3.Angle(current, target);
                    var cross = Vector3.Cross(current, target);
                    if (angleInbet2 > 45)
                    {
                        if (cross.y > 0)
                        {
                            transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                        }
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed );
                    }
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(fwd * speed * 3);
                    if (angle > 0)
                    {
                        var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                        Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                        transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed * 4f * trueturnSpeed);
                    }
                    if (attack)
                    {
                        attack = false;
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                    }
                }
                else if (distance > DetectionRange + 8.5f && !move)
                {
                    transform.GetComponent<Animation>().CrossFade("Run");
                    running = true;
                    move = true;
                }
                else if(groupAttackThisObj && distance > DetectionRange + 1f)
                {
                    running = true;
                    move = true;

                    Vector3 current = transform.rotation * Vector3.forward;
                    Vector3 target = (targetPosition - transform.position).normalized;

                    float angleInbet2 = Vector3.Angle(current, target);
                    var cross = Vector3.Cross(current, target);
                    if (angleInbet2 > 45)
                    {
                        if (cross.y > 0)
                        {
                            transform.GetComponent<Animation>().CrossFade("RunTurnLeft");
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("RunTurnRight");
                        }
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("Run", 0.6f / turnSpeed);
                    }
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(fwd * speed * 3);
                    if (angle > 0)
                    {
                        var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                        Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                        transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed/2 * trueturnSpeed);
                    }
                    if (attack)
                    {
                        attack = false;
                        running = true;
                        transform.GetComponent<Animation>().CrossFade("Run");
                    }
                }
                else if (groupAttackThisObj)
                {
                    // Striker within reach. The kill itself happens in OnTriggerEnter, on contact
                    // with the dad or boy while attack is set.
                    move = false;
                    running = false;
                    transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                    attack = true;
                    stablePhysics();
                }
                else if (distance < DetectionRange + 4f)
                { 
                    move = true;
                    running = false;
                    transform.GetComponent<Animation>().CrossFade("WalkBack", 0.2f);
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(fwd * speed * -1);
                    if (angle > 0)
                    {
                        var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                        Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                        transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed/2*trueturnSpeed);
                    }
                }
                else if(distance > DetectionRange + 3.5f && distance < DetectionRange + 4.5f && !running && move)
                {
                    // Only reached once the distance is at least DetectionRange + 4, so this
                    // window is effectively DetectionRange + 4 to + 4.5.
                    running = false;
                    transform.GetComponent<Animation>().CrossFade("WalkBack", 0.2f);
                    Vector3 fwd = transform.TransformDirection(Vector3.forward);
                    controller.SimpleMove(fwd * speed * -1);
                    if (angle > 0)
                    {
                        var targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
                        Quaternion newYrotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));
                        transform.rotation = Quaternion.Slerp(transform.rotation, newYrotation, Time.deltaTime * turnSpeed/2*trueturnSpeed);
                    }
                }
                else if ( distance > DetectionRange + 4.5f && !running)
                {
                        // Only flags running; the run itself starts on a later frame if the
                        // distance passes DetectionRange + 5.
                        running = true;
                }
                else
                {
                    move = false;
                    running = false;

                    stablePhysics();

                    // Lions use their plain Idle clip, the others Fight Idle.
                    if (isLion)
                    {
                        transform.GetComponent<Animation>().CrossFade("Idle", 0.2f);
                    }
                    else
                    {
                        transform.GetComponent<Animation>().CrossFade("Fight Idle", 0.2f);
                    }
                }
            }
            else 
            {
                // A dead group member stands idle until ressurection or reGroup clears dead.
                move = false;
                transform.GetComponent<Animation>().CrossFade("Idle", 0.2f);
            }
        }
    }

    /// <summary>
    /// Coroutine form of the heading timer: calls NewHeadingRoutine, waits directionChangeInterval,
    /// and repeats until the coroutine is stopped.
    /// </summary>
    IEnumerator NewHeading()
    {
        while (true)
        {
            NewHeadingRoutine();
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }
    
    /// <summary>
    /// Periodic decision step driven by the repeating Invoke. While this predator is alive and not
    /// in a group attack, it keeps an active chase going, schedules eating when prey is held, and
    /// otherwise rolls a new behaviour or heading. Only the first matching branch runs, so the
    /// order of the tests sets the priorities.
    /// </summary>
    public void NewHeadingRoutine()
    {
        if (!dead && !groupAttack)
        {
            // Holding prey: eating is scheduled directionChangeInterval + 1 seconds out and the
            // Rigidbody made kinematic.
            if (caughtprey && !eating)
            {
                Invoke("starteating", directionChangeInterval + 1);
                GetComponent<Rigidbody>().isKinematic = true;
            }
            else if (followDeer)
            {
                turnSpeed = 3f;
                idle = false;
                move = true;
            }
            else if (huntDeer)
            {
                turnSpeed = 3f;
                idle = false;
                move = true;
            }
            else if (followDAd)
            {
                // The target is refreshed to the dad's position and runSpeed raised to 2. The
                // other movement branches multiply by runSpeed until a heading reset restores 1.
                targetPosition = dadObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                idle = false;
                move = true;
            }
            else if (!move)
            {
            // A stopped roamer is set walking toward a new random point.
            if (roaming)
                {
                    idle = false;
                    move = true;
                    if (!dead)
                    {
                        running = false;
                    }
                    GetComponent<Animation>().Play("Walk");
                    float reD = startingx - maxDistance;
                    float r2D = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(reD, r2D);
                    float r3D = startingy - maxDistance;
                    float r4D = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(r3D, r4D);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;

                    Vector3 current = transform.rotation * Vector3.forward;
                    Vector3 target = (targetPosition - transform.position).normalized;

                    float angleInbet2 = Vector3.Angle(current, target);
                    var cross = Vector3.Cross(current, target);

            }
            }
            else if (roaming && !huntDeer && !dead)
            {
                // A moving roamer rolls 0 to 9, since the int overload excludes 10. A 9 looks for
                // prey, some lower rolls may start a chase of the dad, and the rest draw a new
                // walking heading.
                int num = UnityEngine.Random.Range(0, 10);
                if(num > 8)
                {
                    // Every object tagged prey is checked until a hunt starts. Each one farther
                    // than 30 units switches the predator to Idle with a new heading and turnSpeed
                    // 0.5. A later one within 30 units still starts the hunt and stops further
                    // checks. With no prey objects in the scene nothing changes.
                    GameObject[] prey = GameObject.FindGameObjectsWithTag("prey");
                    foreach (GameObject item in prey)
                    {
                        if (!huntDeer)
                        {
                            float distance = Vector3.Distance(item.transform.position, transform.position);
                            if (distance < 30f)
                            {
                                huntDeer = true;
                                target = item.transform;
                                turnSpeed = 3f;
                                idle = false;
                                move = true;
                            }
                            else
                            {
                                idle = true;
                                move = false;
                                stablePhysics();
                                GetComponent<Animation>().Play("Idle");
                                float reD = startingx - maxDistance;
                                float r2D = startingx + maxDistance;
                                headingx = UnityEngine.Random.Range(reD, r2D);
                                float r3D = startingy - maxDistance;
                                float r4D = startingy + maxDistance;
                                headingy = UnityEngine.Random.Range(r3D, r4D);
                                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                                turnSpeed = 0.5f;
                                runSpeed = 1f;
                            }
                        }
                    }
                }
                else if (num < 4 && isLion || isBeast)
                {
                    // && binds before ||, so a lion reaches here on rolls 0 to 3 and a predator
                    // with isBeast on any roll from 0 to 8. A chase starts only when the dad is
                    // within 15 units.
                    float distance = Vector3.Distance(dadObject.transform.position, transform.position);
                    if (distance < 15f)
                    {
                        followDAd = true;
                        if (runningSFX)
                        {
                            runningSFX.PlayDelayed(0f);
                        }
                        if (GetComponent<AudioSource>())
                        {
                            GetComponent<AudioSource>().PlayDelayed(0f);
                        }

                        // If the dog is following the dad, it is sent after this predator instead,
                        // and the dogFireImg, dogDeerImg and dogTentImg images are hidden.
                        if (GameObject.Find("dog_01").GetComponent<dogMove>().task == "dogFollowDad")
                        {
                            GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                            GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
                            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;

                            GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run");
                        }
                    }
                }
                else 
                {
                    // Ordinary roll: keep walking toward a fresh random point.
                    idle = false;
                    move = true;
                    running = false;
                    GetComponent<Animation>().Play("Walk");
                    float reD = startingx - maxDistance;
                    float r2D = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(reD, r2D);
                    float r3D = startingy - maxDistance;
                    float r4D = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(r3D, r4D);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;

                    Vector3 current = transform.rotation * Vector3.forward;
                    Vector3 target = (targetPosition - transform.position).normalized;

                    float angleInbet2 = Vector3.Angle(current, target);
                    var cross = Vector3.Cross(current, target);
                }
            }
            else if (followDeer)
            {
                turnSpeed = 3f;
                idle = false;
                move = true;
            }
            else if (huntDeer)
            {
                turnSpeed = 3f;
                idle = false;
                move = true;
            }
            else if (followDAd)
            {
                targetPosition = dadObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                idle = false;
                move = true;
            }
            else
            {
                idle = false;
                move = true;
                running = false;
                GetComponent<Animation>().Play("Walk");
                float reD = startingx - maxDistance;
                float r2D = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(reD, r2D);
                float r3D = startingy - maxDistance;
                float r4D = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(r3D, r4D);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;

                Vector3 current = transform.rotation * Vector3.forward;
                Vector3 target = (targetPosition - transform.position).normalized;

                float angleInbet2 = Vector3.Angle(current, target);
                var cross = Vector3.Cross(current, target);
            }
        }
    }


    /// <summary>
    /// Alternative decision step that moves the predator away from the dad. The new point lies 20
    /// units from the current position on each ground axis, on the side opposite him. With the dad
    /// at lower x and z, both coordinates grow by 20.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (dead)
        {
        }
        //EAT
        else if (caughtprey)
        {
            Invoke("starteating", directionChangeInterval + 1);
            GetComponent<Rigidbody>().isKinematic = true;
        }
        else
        {
            // The regular timer is cancelled and restarted after 6 s, so the retreat point holds
            // at least that long unless another handler overwrites it.
            CancelInvoke("NewHeadingRoutine");
            running = false;
            GetComponent<Animation>().Play("Walk");
            
            if (!followDAd)
            {
                targetPosition = dadObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                if (dadObject.transform.position.x < transform.position.x)
                {
                    headingx = transform.position.x + 20f;
                }
                else
                {
                    headingx = transform.position.x - 20f;
                }
                if (dadObject.transform.position.z < transform.position.z)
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
            InvokeRepeating("NewHeadingRoutine", 6, directionChangeInterval);
        }
    }
    /// <summary>
    /// Scheduled 15 s after each hit to end the provoked chase. It clears the chase flags, stops
    /// the running sound and sends the predator walking to a random point near its spawn. Each new
    /// hit cancels and reschedules it, so it fires 15 s after the last hit.
    /// </summary>
    void followDadFunc()
    {
        move = true;
        followDeer = false;
        followDAd = false;
        if (runningSFX)
        {
            runningSFX.Stop();
        }
        roaming = true;
        running = false;
        transform.GetComponent<Animation>().CrossFade("Walk", 0.15f);
        float reD = startingx - maxDistance;
        float r2D = startingx + maxDistance;
        headingx = UnityEngine.Random.Range(reD, r2D);
        float r3D = startingy - maxDistance;
        float r4D = startingy + maxDistance;
        headingy = UnityEngine.Random.Range(r3D, r4D);
        targetPosition = new Vector3(headingx, transform.position.y, headingy);
    }
    
    /// <summary>
    /// Contact handler. The obstruction test stands alone. The rest form one else-if chain, so a
    /// single collider takes at most one path: an arrow hit, contact with the dad or boy, catching
    /// prey, or flight from an object whose root is tagged pethorse.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
		if(col.transform.CompareTag("obstruction"))
		{
            CancelInvoke("cancelObstacle");
            // Random.Range(1, 3) with ints returns 1 or 2, a coin flip for the detour side.
            int rannum = UnityEngine.Random.Range(1, 3);
            obstacleObj = col.gameObject;
			// The boost applies only from the baseline: turnSpeed goes from 1 to 4, while a chase
			// rate of 3 is left as it is.
			if (turnSpeed == iniTurnSpeed)
			{
				turnSpeed = iniTurnSpeed * 4;
			}
            // Default detour: 30 units back and 90 to one side of the current facing.
            if (rannum == 1)
            {
                targetPosition = transform.position - (transform.forward * 30) + (transform.right * 90);
            }
            else
            {
                targetPosition = transform.position - (transform.forward * 30) - (transform.right * 90);
            }
            if (isLion)
            {
                Invoke("checkObstacle", 0.3f);
            }
            // In a group attack the side is chosen with Vector3.Angle between each candidate point
            // and the dad's position, both taken as vectors from the world origin. The smaller
            // angle wins, and cancelObstacle runs after obstaclewhilegroup seconds.
            if (groupAttack)
            {
                Invoke("cancelObstacle", obstaclewhilegroup);
                float angleRight = Vector3.Angle((transform.position + transform.forward * 20 + transform.right * 400), dadObject.transform.position);
                float angleleft = Vector3.Angle((transform.position + transform.forward * 20 + transform.right * -400), dadObject.transform.position);
                
                if (angleRight < angleleft)
                {
                    targetPosition = (transform.position + transform.forward * 20 + transform.right * 400);
                }
                else
                {
                    targetPosition = (transform.position + transform.forward * 20 + transform.right * -400);
                }
            }
            else if (followDAd)
            {
                // While following the dad the side test uses short probe points, but the chosen
                // target lies 20 ahead and 40 to that side; the detour lasts 1 s.
                float angleRight = Vector3.Angle((transform.position + transform.forward * 2 + transform.right * 4), dadObject.transform.position);
                float angleleft = Vector3.Angle((transform.position + transform.forward * 2 + transform.right * -4), dadObject.transform.position);

                if (angleRight < angleleft)
                {
                    targetPosition = (transform.position + transform.forward * 20 + transform.right * 40);
                }
                else
                {
                    targetPosition = (transform.position + transform.forward * 20 + transform.right * -40);
                }
                Invoke("cancelObstacle", 1f);
            }
            else
            {
                // Any other state keeps the detour for 1 s by setting hasObstacle, which stops the
                // chase branches from replacing it.
                Invoke("cancelObstacle", 1f);
                hasObstacle = true;
            }
		}

        //SHOT BY BOW
        if (col.transform.CompareTag("projectile") && !dead)
		{
			// triggerON on the projectile gates the hit, and its sparks object is shown at once.
			if (col.GetComponent<bowMove>().triggerON)
			{
                col.GetComponent<bowMove>().sparks.SetActive(true);

                // If the arrow lands while the animal is eating, the pending stopeating is
                // cancelled, so the carcass stays; the meal ends here and the heading timer restarts.
                if (eating)
                {
                    //try to get out of this!
                    CancelInvoke("stopeating");
                    CancelInvoke("checkeating");
                    eating = false;
                    caughtprey = false;
                    InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
                }
                // Non-lions swing a paw and call predAttack; lions howl and call lionAttack. The
                // counting and flight rules are the same for both.
                if (!isLion)
                {
                    // A shot group striker leaves the group. It is marked dead, so LateUpdate
                    // idles it, and ressurection revives it 5 s later. GroupAttack.groupAttackNew
                    // receives its slot number.
                    if (groupAttackThisObj)
                    {
                        groupAttackThisObj = false;
                        if (runningSFX)
                        {
                            runningSFX.Stop();
                        }

                        if (isLion)
                        {
                            transform.GetComponent<Animation>().CrossFade("Lion_Howl");
                            if (roarSFX != null)
                            {
                                if (!roarSFX.isPlaying)
                                {
                                    roarSFX.PlayDelayed(0f);
                                }
                            }
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("Idle");
                        }
                        move = false;
                        stablePhysics();
                        dead = true;

                        Invoke("ressurection", 5f);
                        GameObject.Find("groupAttack").GetComponent<GroupAttack>().groupAttackNew(grouppacknumber);
                    }
                    else
                    {
                        // Shows the health bar for 2 s. Cancelling the pending hidepopup keeps it
                        // visible across repeated hits. The bar canvas is moved onto this predator
                        // and parented to it.
                        CancelInvoke("hidepopup");
                        Invoke("hidepopup", 2f);

                        GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;
                        // The arrow is parented to the Root/Hips bone so it moves with the body,
                        // and its local offset is halved.
                        col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
                        col.transform.localPosition = col.transform.localPosition / 2;
                        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                        GameObject.Find("healthCanvas").transform.position = transform.position;
                        GameObject.Find("healthCanvas").transform.SetParent(transform);
                        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
                        // The fill uses the count before this hit is added: with arrowHits 2 it
                        // shows 3/5 = 0.6.
                        GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (5 - arrowHits) / 5f;



                        // A projectile flagged fireArrow skips the counter-attack and sends the
                        // predator straight into flight.
                        bool fireArrow = col.gameObject.GetComponent<bowMove>().fireArrow;
                        if (!dead || (dead))
                        {
                            // followDadFunc is rescheduled 15 s out on every hit, so a provoked
                            // chase ends 15 s after the last one.
                            CancelInvoke("followDadFunc");
                            Invoke("followDadFunc", 15);

                            // Counter-attack: freeze and swing now, start the chase through
                            // predAttack in 1 s, and count the hit. Hits one to five take this
                            // path.
                            if (arrowHits < 5 && !dead && !fireArrow)
                            {
                                CancelInvoke("followDadFunc");
                                Invoke("predAttack", 1f);
                                Invoke("followDadFunc", 15);
                                arrowHits = arrowHits + 1;
                                followDAd = false;
                                followDeer = false;
                                roaming = false;
                                move = false;

                                stablePhysics();

                                transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                                if (runningSFX)
                                {
                                    runningSFX.Stop();
                                }
                            }
                            else
                            {
                                // Flight on the sixth hit or after a fire arrow. dead is set while
                                // roaming, running and move stay true, so LateUpdate's roaming
                                // branch sprints to a random point near the spawn. Every state
                                // that tests dead ignores this predator until ressurection runs.
                                arrowHits = 0;
                                followDAd = false;
                                followDeer = false;
                                huntDeer = false;
                                roaming = true;
                                running = true;
                                attack = false;
                                move = true;
                                dead = true;
                                float reD = startingx - maxDistance;
                                float r2D = startingx + maxDistance;
                                headingx = UnityEngine.Random.Range(reD, r2D);
                                float r3D = startingy - maxDistance;
                                float r4D = startingy + maxDistance;
                                headingy = UnityEngine.Random.Range(r3D, r4D);
                                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                                // Cancelling first makes the 20 s count from this hit, even if a
                                // shorter revival was pending.
                                CancelInvoke("ressurection");
                                Invoke("ressurection", 20f);
                                transform.GetComponent<Animation>().CrossFade("Run");
                                if (runningSFX)
                                {
                                    runningSFX.Stop();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Lion version of the group-striker case: same flags, with the howl and roar.
                    if (groupAttackThisObj)
                    {
                        groupAttackThisObj = false;
                        if (runningSFX)
                        {
                            runningSFX.Stop();
                        }

                        if (isLion)
                        {
                            transform.GetComponent<Animation>().CrossFade("Lion_Howl");
                            if (roarSFX != null)
                            {
                                if (!roarSFX.isPlaying)
                                {
                                    roarSFX.PlayDelayed(0f);
                                }
                            }
                        }
                        else
                        {
                            transform.GetComponent<Animation>().CrossFade("Idle");
                        }
                        move = false;
                        dead = true;

                        Invoke("ressurection", 5f);
                        GameObject.Find("groupAttack").GetComponent<GroupAttack>().groupAttackNew(grouppacknumber);
                        stablePhysics();
                    }
                    else
                    {
                        CancelInvoke("hidepopup");
                        Invoke("hidepopup", 2f);

                        GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;
                        col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
                        col.transform.localPosition = col.transform.localPosition / 2;
                        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                        GameObject.Find("healthCanvas").transform.position = transform.position;
                        GameObject.Find("healthCanvas").transform.SetParent(transform);
                        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
                        GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (5 - arrowHits) / 5f;
                        if (!dead || (dead))
                        {
                            bool fireArrow = col.gameObject.GetComponent<bowMove>().fireArrow;
                            // Lions howl instead of swinging and schedule lionAttack. Their flight
                            // branch also cancels a pending lionAttack and followDadFunc.
                            if (arrowHits < 5 && !dead && !fireArrow)
                            {
                                CancelInvoke("followDadFunc");
                                Invoke("lionAttack", 1f);
                                Invoke("followDadFunc", 15);
                                arrowHits = arrowHits + 1;
                                followDAd = false;
                                followDeer = false;
                                roaming = false;
                                transform.GetComponent<Animation>().CrossFade("Lion_Howl");
                                if (roarSFX != null)
                                {
                                    if (!roarSFX.isPlaying)
                                    {
                                        roarSFX.PlayDelayed(0f);
                                    }
                                }
                                move = false;

                                stablePhysics();
                                if (runningSFX)
                                {
                                    runningSFX.Stop();
                                }
                            }
                            else
                            {
                                CancelInvoke("lionAttack");
                                arrowHits = 0;
                                followDAd = false;
                                followDeer = false;
                                huntDeer = false;
                                roaming = true;
                                running = true;
                                attack = false;
                                move = true;
                                dead = true;
                                if (roarSFX != null)
                                {
                                    if (!roarSFX.isPlaying)
                                    {
                                        roarSFX.PlayDelayed(0f);
                                    }
                                }
                                float reD = startingx - maxDistance;
                                float r2D = startingx + maxDistance;
                                headingx = UnityEngine.Random.Range(reD, r2D);
                                float r3D = startingy - maxDistance;
                                float r4D = startingy + maxDistance;
                                headingy = UnityEngine.Random.Range(r3D, r4D);
                                targetPosition = new Vector3(headingx, transform.position.y, headingy);

                                CancelInvoke("followDadFunc");
                                CancelInvoke("ressurection");
                                Invoke("ressurection", 20f);
                                transform.GetComponent<Animation>().CrossFade("Run");
                                if (runningSFX)
                                {
                                    runningSFX.Stop();
                                }
                            }
                        }
                    }
                }
			}
        }
        //DAD IS HERE!!
        else if (col.transform.root.gameObject == dadObject || col.transform.root.gameObject == boyObject)
        {
            // The in-flags feed the kill step in LateUpdate; what happens next depends on
            // hudBtns.attack, read from the Button object.
            if(col.transform.root.gameObject == dadObject)
            {
                dadIn = true;
            }
            else
            {
                boyIn = true;
            }
            bool attackDad = GameObject.Find("Button").GetComponent<hudBtns>().attack;
            if (!attackDad)
            {
                // The player is not attacking. A predator already in its swing on a dad chase
                // kills whichever character touched it, using the same death sequence as
                // LateUpdate.
                if (followDAd && !dadBoyDead && attack)
                {
                    if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled == true)
                    {
                        dadBoyDead = true;
                        Invoke("ressurection", 3.0f);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
                        GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;

                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (isInSloMo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }
                        if (col.transform.root.gameObject == dadObject)
                        {
                            dadObject.GetComponent<ThidPersonExampleController>().deactivated = true;

                            if (dadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || dadObject.GetComponent<Animation>().IsPlaying("dive") || dadObject.GetComponent<Animation>().IsPlaying("roll"))
                            {
                                dadObject.GetComponent<Animation>().PlayQueued("death");
                            }
                            else
                            {
                                dadObject.GetComponent<Animation>().Play("death");
                            }
                        }
                        else if (col.transform.root.gameObject == boyObject)
                        {
                            boyObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                            boyObject.GetComponent<Animation>().Play("death");
                        }
                    }
                    followDAd = false;
                    roaming = true;
                    attack = false;
                    move = false;
                    stablePhysics();
                    GetComponent<Animation>().CrossFade("Eating");
                    CancelInvoke("NewHeadingRoutine");
                    InvokeRepeating("NewHeadingRoutine", 2, directionChangeInterval);
                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }


                // A group striker in its swing kills the same way, then calls
                // GroupAttack.stopAttackDied.
                if (groupAttackThisObj && !dadBoyDead && attack)
                {
                    if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled == true)
                    {
                        dadBoyDead = true;
                        Invoke("ressurection", 3.0f);
                        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                        SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                        GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
                        GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
                        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;

                        GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                        bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
                        if (isInSloMo)
                        {
                            GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
                        }
                        if (col.transform.root.gameObject == dadObject)
                        {
                            dadObject.GetComponent<ThidPersonExampleController>().deactivated = true;

                            if (dadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || dadObject.GetComponent<Animation>().IsPlaying("dive") || dadObject.GetComponent<Animation>().IsPlaying("roll"))
                            {
                                dadObject.GetComponent<Animation>().PlayQueued("death");
                            }
                            else
                            {
                                dadObject.GetComponent<Animation>().Play("death");
                            }
                        }
                        else if (col.transform.root.gameObject == boyObject)
                        {
                            boyObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                            boyObject.GetComponent<Animation>().Play("death");
                        }
                    }
                    followDAd = false;
                    roaming = true;
                    attack = false;
                    move = false;
                    stablePhysics();
                    GetComponent<Animation>().CrossFade("Eating");
                    CancelInvoke("NewHeadingRoutine");
                    InvokeRepeating("NewHeadingRoutine", 2, directionChangeInterval);

                    GameObject.Find("groupAttack").GetComponent<GroupAttack>().stopAttackDied();

                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }
            }
            else if (!groupAttack)
            {
                // The player is attacking and this predator is not in a group. A beast treats the
                // contact like an arrow hit, with the same five-hit counter but no arrow to
                // attach. Any other predator flees at once for 20 s.
                if (isBeast)
                {
                    CancelInvoke("hidepopup");
                    Invoke("hidepopup", 2f);

                    GameObject.Find("healthImage").GetComponent<Image>().fillAmount = 1f;
                    GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = true;
                    GameObject.Find("healthCanvas").transform.position = transform.position;
                    GameObject.Find("healthCanvas").transform.SetParent(transform);
                    GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(1f, 0.2f, false);
                    GameObject.Find("healthImage").GetComponent<Image>().fillAmount = (5 - arrowHits) / 5f;
                    if (!dead || (dead))
                    {
                        CancelInvoke("followDadFunc");
                        Invoke("followDadFunc", 15);

                        if (arrowHits < 5 && !dead)
                        {
                            CancelInvoke("followDadFunc");
                            Invoke("predAttack", 1f);
                            Invoke("followDadFunc", 15);
                            arrowHits = arrowHits + 1;
                            followDAd = false;
                            followDeer = false;
                            roaming = false;
                            move = false;

                            stablePhysics();

                            transform.GetComponent<Animation>().CrossFade("Attack Right Paw");
                            if (runningSFX)
                            {
                                runningSFX.Stop();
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
                            dead = true;
                            float reD = startingx - maxDistance;
                            float r2D = startingx + maxDistance;
                            headingx = UnityEngine.Random.Range(reD, r2D);
                            float r3D = startingy - maxDistance;
                            float r4D = startingy + maxDistance;
                            headingy = UnityEngine.Random.Range(r3D, r4D);
                            targetPosition = new Vector3(headingx, transform.position.y, headingy);
                            CancelInvoke("ressurection");
                            Invoke("ressurection", 20f);
                            transform.GetComponent<Animation>().CrossFade("Run");
                            if (runningSFX)
                            {
                                runningSFX.Stop();
                            }
                        }
                    }
                }
                else
                {
                    CancelInvoke("lionAttack");
                    arrowHits = 0;
                    followDAd = false;
                    followDeer = false;
                    huntDeer = false;
                    roaming = true;
                    running = true;
                    attack = false;
                    move = true;
                    dead = true;
                    float reD = startingx - maxDistance;
                    float r2D = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(reD, r2D);
                    float r3D = startingy - maxDistance;
                    float r4D = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(r3D, r4D);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);

                    CancelInvoke("followDadFunc");
                    Invoke("ressurection", 20f);
                    transform.GetComponent<Animation>().CrossFade("Run");
                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }
            }
            else if(groupAttackThisObj)
            {
                // A group striker touched while the player attacks leaves the group, just as when
                // shot.
                groupAttackThisObj = false;
                if (runningSFX)
                {
                    runningSFX.Stop();
                }

                if (isLion)
                {
                    transform.GetComponent<Animation>().CrossFade("Lion_Howl");
                    if (roarSFX != null)
                    {
                        if (!roarSFX.isPlaying)
                        {
                            roarSFX.PlayDelayed(0f);
                        }
                    }
                }
                else
                {
                    transform.GetComponent<Animation>().CrossFade("Idle");
                }
                move = false;
                dead = true;

                GameObject.Find("groupAttack").GetComponent<GroupAttack>().groupAttackNew(grouppacknumber);
                Invoke("ressurection", 5f);
                stablePhysics();
            }
        }
        //KILL PREY
        else if (col.transform.root.CompareTag("prey") && !caughtprey && !dead)
		{ 
            // Runs only when not already carrying and not fleeing. Touching the previously caught
            // fawn again while not eating only resets the predator to roaming.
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
                    running = false;
                    GetComponent<Animation>().Play("Walk");
                    float reD = startingx - maxDistance;
                    float r2D = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(reD, r2D);
                    float r3D = startingy - maxDistance;
                    float r4D = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(r3D, r4D);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                    move = true;
                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }
            }
			else if(!col.gameObject.GetComponent<fawnMove>() || col.gameObject.GetComponent<fawnMove>().dead)
			{
                // No fawnMove, or a dead fawn: pick it up. Its Rigidbody is removed and its
                // collider disabled, so it rides in the jaw without physics. It is snapped to
                // bitespot, parented to jaw, and its death clip jumps to the last frame.
                if (!eating)
                {
                    prey = col.gameObject;
                    if (prey.GetComponent<Rigidbody>())
                    {
                        Destroy(prey.GetComponent<Rigidbody>());
                    }
                    col.gameObject.GetComponent<Collider>().enabled = false;
                    col.gameObject.transform.position = bitespot.transform.position;
                    col.gameObject.transform.SetParent(jaw.transform);
                    prey.GetComponent<Animation>()["death"].normalizedTime = 1f;
                    if (col.GetComponent<CarryButtonShow>().animalMarker)
                    {
                        // The animal's marker sinks 15 units over 2 s through iTween, and its
                        // DestroyIntime timer is set to 11 s and started.
                        iTween.MoveAdd(col.GetComponent<CarryButtonShow>().animalMarker.gameObject, iTween.Hash("y", -15, "time", 2,
                                   "easeType", "easeincubic", "loopType", "none"));
                        if (col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>())
                        {
                            col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().destryTime = 11f;
                            col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().Invoke("destroyandInst", 0f);
                        }
                    }
                    // A root named zebra gets a fixed local offset in the jaw instead of the
                    // bitespot position.
                    if (col.transform.root.name == "zebra")
                    {
                        Vector3 correct = new Vector3(0.203f, -0.430f, 0.778f);
                        col.transform.localPosition = correct;
                    }
                    followDAd = false;
                    followDeer = false;
                    roaming = true;
                    caughtprey = true;
                    idle = false;
                    running = false;
                    GetComponent<Animation>().Play("Walk");
                    float reD = startingx - maxDistance;
                    float r2D = startingx + maxDistance;
                    headingx = UnityEngine.Random.Range(reD, r2D);
                    float r3D = startingy - maxDistance;
                    float r4D = startingy + maxDistance;
                    headingy = UnityEngine.Random.Range(r3D, r4D);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);
                    turnSpeed = 1f;
                    runSpeed = 1f;
                    move = true;
                    // The heading timer stops while carrying. prepeating begins the meal 6 s
                    // later, and the carcass is moved to the predator layer.
                    CancelInvoke("NewHeadingRoutine");
                    Invoke("prepeating", 6);
                    prey.layer = LayerMask.NameToLayer("predator");
                    if (runningSFX)
                    {
                        runningSFX.Stop();
                    }
                }
            }
			else
			{
				// Living fawn. Before it is killed, a copy is spawned at its own animalRespawn
				// object, or at the scene object named animalRespawn. The copy gets the original's
				// start coordinates and speed with its run and dead state reset. It is made only
				// when the fawn still has a Rigidbody.
				prey = col.gameObject;
				if (prey.GetComponent<Rigidbody>())
				{
                    GameObject resWhere = GameObject.Find("animalRespawn");
                    if (prey.GetComponent<fawnMove>().animalRespawn)
                    {
                        resWhere = prey.GetComponent<fawnMove>().animalRespawn;
                    }
                    GameObject resObj = Instantiate(prey, resWhere.transform.position, resWhere.transform.rotation) as GameObject;
                    resObj.name = prey.name;
                    resObj.GetComponent<fawnMove>().startingx = prey.GetComponent<fawnMove>().startingx;
                    resObj.GetComponent<fawnMove>().startingy = prey.GetComponent<fawnMove>().startingy;
                    resObj.GetComponent<fawnMove>().run = 1;
                    resObj.GetComponent<fawnMove>().dead = false;
                    resObj.GetComponent<fawnMove>().speed = prey.GetComponent<fawnMove>().speed;

                    Collider[] allColliders = resObj.GetComponents<Collider>();

                    foreach (Collider col2 in allColliders)
                    {
                        col2.enabled = true;
                    }

                    if (prey.GetComponent<Rigidbody>())
                    {
                        Destroy(prey.GetComponent<Rigidbody>());
                    }
                    prey.GetComponent<fawnMove>().dead = true;
                    // The victim's speed becomes this predator's runSpeed / 4, 0.25 or 0.5, and
                    // fawnMove.predatorkill is given this predator before the carry code below
                    // runs.
                    prey.GetComponent<fawnMove>().speed = runSpeed/4f;
                    prey.GetComponent<fawnMove>().run = 0;
                    prey.GetComponent<fawnMove>().eating = false;
                    prey.GetComponent<fawnMove>().predatorkill(gameObject);
                    resObj.GetComponent<fawnMove>().enabled = true;
                }
                col.gameObject.GetComponent<Collider>().enabled = false;
                col.gameObject.transform.position = bitespot.transform.position;
                col.gameObject.transform.SetParent(jaw.transform);
                prey.GetComponent<Animation>()["death"].normalizedTime = 1f;
                if (col.GetComponent<CarryButtonShow>().animalMarker)
                {
                    iTween.MoveAdd(col.GetComponent<CarryButtonShow>().animalMarker.gameObject, iTween.Hash("y", -15, "time", 2,
                               "easeType", "easeincubic", "loopType", "none"));
                    if (col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>())
                    {
                        col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().destryTime = 11f;
                        col.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().Invoke("destroyandInst", 0f);
                    }
                }
                if (col.transform.root.name == "zebra")
                {
                    Vector3 correct = new Vector3(0.203f, -0.430f, 0.778f);
                    col.transform.localPosition = correct;
                }
                followDAd = false;
                followDeer = false;
                roaming = true;
                caughtprey = true;
                idle = false;
                running = false;
                GetComponent<Animation>().Play("Walk");
                float reD = startingx - maxDistance;
                float r2D = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(reD, r2D);
                float r3D = startingy - maxDistance;
                float r4D = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(r3D, r4D);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                turnSpeed = 1f;
                runSpeed = 1f;
                move = true;
                CancelInvoke("NewHeadingRoutine");
                Invoke("prepeating", 6);
                prey.layer = LayerMask.NameToLayer("predator");
                if (runningSFX)
                {
                    runningSFX.Stop();
                }
            }
           
        }
        else if(col.transform.root.CompareTag("pethorse"))
        {
            // A solo predator flees for 20 s, as after arrows; a group member only loses its
            // striker role.
            if (!groupAttack)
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
                float reD = startingx - maxDistance;
                float r2D = startingx + maxDistance;
                headingx = UnityEngine.Random.Range(reD, r2D);
                float r3D = startingy - maxDistance;
                float r4D = startingy + maxDistance;
                headingy = UnityEngine.Random.Range(r3D, r4D);
                targetPosition = new Vector3(headingx, transform.position.y, headingy);
                Invoke("ressurection", 20f);
                transform.GetComponent<Animation>().CrossFade("Run");
                if (runningSFX)
                {
                    runningSFX.Stop();
                }
            }
            else
            {
                groupAttackThisObj = false;
                if (runningSFX)
                {
                    runningSFX.Stop();
                }
            }
        }
    }

    /// <summary>
    /// Clears dadIn or boyIn when that character leaves, so the kill in LateUpdate needs a current
    /// overlap.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        //DAD IS HERE!!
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
    /// Runs 6 s after a catch. The carcass gets a Rigidbody again, and starteating follows 0.01 s
    /// later.
    /// </summary>
    private void prepeating()
    {
        if (prey != null)
        {
            prey.AddComponent<Rigidbody>();
        }
        Invoke("starteating", 0.01f);
    }
    /// <summary>
    /// Starts the meal. The predator is frozen and plays Eating, and the carcass is unparented with
    /// its collider on and a Rigidbody mass of 5. stopeating ends the meal after 6 s; checkeating
    /// looks after 3 s for the player carrying it off.
    /// </summary>
    private void starteating()
    {
        attack = false;
        huntDeer = false;
        eating = true;
        running = false;
        move = false;
        roaming = true;

        stablePhysics();

        GetComponent<Animation>().Play("Eating");
        if (prey != null)
        {
            prey.transform.SetParent(null);
            prey.GetComponent<Collider>().enabled = true;
            if (prey.GetComponent<Rigidbody>() != null)
            {
                prey.GetComponent<Rigidbody>().mass = 5;
            }
        }
        Invoke("stopeating", 6f);
        Invoke("checkeating", 3f);
    }
    /// <summary>
    /// If the player now carries the carcass, as given by hudBtns.carryingThisobj, the predator
    /// abandons the meal and charges the dad. stopeating is cancelled, so the carcass is not
    /// destroyed. prey must still exist when this runs.
    /// </summary>
    private void checkeating()
    {
        if (prey.gameObject == GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj)
        {
            followDAd = true;
            if (runningSFX)
            {
                runningSFX.PlayDelayed(0f);
            }
            move = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().PlayDelayed(0f);
            }
            transform.GetComponent<Animation>().CrossFade("Run");
            eating = false;
            caughtprey = false;
            move = true;
            followDeer = false;
            running = true;
            CancelInvoke("stopeating");
        }
    }

    private void stopeating()
    {
        // A dog whose target is this carcass stops following it, and its dogDeerImg indicator is
        // hidden.
        if(GameObject.Find("dog_01").GetComponent<dogMove>().target && prey && prey.transform == GameObject.Find("dog_01").GetComponent<dogMove>().target)
        {
            //target was eating so stop the dog of following it!!
            GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
        }
        // An uncarried carcass is replaced by qualitySetup's deathFlare one unit below it and
        // destroyed. A carried one makes the predator chase the dad instead.
        if (prey.gameObject != GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj)
        {
            GameObject smokeebby = Instantiate(SetupObj.GetComponent<qualitySetup>().deathFlare, prey.transform.position + Vector3.down, SetupObj.GetComponent<qualitySetup>().deathFlare.transform.rotation) as GameObject;
            smokeebby.SetActive(true);
            smokey = smokeebby;
            Destroy(prey);
        }
        else
        {
            followDAd = true;
            if (runningSFX)
            {
                runningSFX.PlayDelayed(0f);
            }
            move = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().PlayDelayed(0f);
            }
            transform.GetComponent<Animation>().CrossFade("Run");
        }
        eating = false;
        caughtprey = false;
        move = true;
        followDeer = false;
        roaming = true;
        running = false;
        GetComponent<Animation>().Play("Walk");
        // The flags reset and the heading timer restarts with no delay, so the next decision comes
        // at once.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }

    /// <summary>
    /// Fades the health bar out over 0.2 s and stops childNoRotate; scheduled 2 s after each hit.
    /// </summary>
    void hidepopup()
    {
        GameObject.Find("healthCanvas").GetComponent<childNoRotate>().enabled = false;
        GameObject.Find("healthImage").GetComponent<Image>().CrossFadeAlpha(0f, 0.2f, false);
    }

    /// <summary>
    /// Ends death or flight. It clears dead, the chase and attack flags and dadBoyDead, so the
    /// predator roams again and can kill again. It runs 3 s after a kill, 5 s after a group striker
    /// is hit, and 20 s after a flight starts.
    /// </summary>
    void ressurection()
    {
        dead = false;
        followDAd = false;
        roaming = true;
        attack = false;
        dadBoyDead = false;
        running = false;
        if (runningSFX)
        {
            runningSFX.Stop();
        }
    }

    /// <summary>
    /// Lion check run 0.3 s after touching an obstruction. If the obstacle lies within 45 degrees
    /// of the facing and the two colliders' bounds overlap, the lion walks backwards for 2 s.
    /// </summary>
    void checkObstacle()
    {
        Vector3 vectorToTarget = obstacleObj.transform.position - transform.position;
        Vector3 forward2 = transform.forward;
        // Both vectors are flattened to x and z before measuring, so height differences do not
        // affect the angle.
        float angle2 = Vector2.Angle(new Vector2(vectorToTarget.x, vectorToTarget.z), new Vector2(forward2.x, forward2.z));

        if (angle2 < 45)
        {
            if (GetComponent<Collider>().bounds.Intersects(obstacleObj.GetComponent<Collider>().bounds))
            {
                walkbackwards = true;
                Invoke("cancelWalkback", 2f);
            }
        }
    }
    /// <summary>
    /// Ends a detour by clearing hasObstacle and returning turnSpeed to the baseline. A lion still
    /// facing within 45 degrees of an obstacle whose bounds it overlaps starts a 2 s walk back
    /// instead, and the detour stays active.
    /// </summary>
    void cancelObstacle()
	{
        if(isLion)
        {

            Vector3 vectorToTarget = obstacleObj.transform.position - transform.position;
            Vector3 forward2 = transform.forward;
            float angle2 = Vector2.Angle(new Vector2(vectorToTarget.x, vectorToTarget.z), new Vector2(forward2.x, forward2.z));

            if (angle2 < 45)
            {
                if (GetComponent<Collider>().bounds.Intersects(obstacleObj.GetComponent<Collider>().bounds))
                {
                    walkbackwards = true;
                    Invoke("cancelWalkback", 2f);
                }
                else
                {
                    hasObstacle = false;
                    turnSpeed = iniTurnSpeed;
                }
            }
            else
            {
                hasObstacle = false;
                turnSpeed = iniTurnSpeed;
            }
        }
        else
        {
            hasObstacle = false;
            turnSpeed = iniTurnSpeed;
        }
    }


    /// <summary>
    /// After backing off, the detour goes on for 2 s more, and cancelObstacle is scheduled again.
    /// </summary>
    void cancelWalkback()
    {
        walkbackwards = false;
        hasObstacle = true;
        turnSpeed = iniTurnSpeed;
        Invoke("cancelObstacle", 2f);

        // The new point is 20 units ahead and 400 to one side. The side is chosen by the same
        // origin-based angle test against the dad's position used in OnTriggerEnter.
        float angleRight = Vector3.Angle((transform.position + transform.forward * 20 + transform.right * 400), dadObject.transform.position);
        float angleleft = Vector3.Angle((transform.position + transform.forward * 20 + transform.right * -400), dadObject.transform.position);

        if (angleRight < angleleft)
        {
            targetPosition = (transform.position + transform.forward * 20 + transform.right * 400);
        }
        else
        {
            targetPosition = (transform.position + transform.forward * 20 + transform.right * -400);
        }
    }

    /// <summary>
    /// Runs 1 s after a lion is hit. If it has not started fleeing, it chases the dad with sound
    /// and the Run clip; otherwise it keeps roaming at a run with the running sound stopped.
    /// </summary>
    void lionAttack()
    {
        if(!dead)
        {
            followDAd = true;
            if (runningSFX)
            {
                runningSFX.PlayDelayed(0f);
            }
            move = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().PlayDelayed(0f);
            }
            transform.GetComponent<Animation>().CrossFade("Run");
        }
        else
        {
            move = true;
            roaming = true;
            followDAd = false;
            transform.GetComponent<Animation>().CrossFade("Run");
            if (runningSFX)
            {
                runningSFX.Stop();
            }
        }
    }

    /// <summary>
    /// Counterpart of lionAttack for other predators, also 1 s after a hit; its fleeing path leaves
    /// runningSFX as it is.
    /// </summary>
    void predAttack()
    {
        if (!dead)
        {
            followDAd = true;
            if (runningSFX)
            {
                runningSFX.PlayDelayed(0f);
            }
            move = true;
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().PlayDelayed(0f);
            }
            transform.GetComponent<Animation>().CrossFade("Run");
        }
        else
        {
            move = true;
            roaming = true;
            followDAd = false;
            transform.GetComponent<Animation>().CrossFade("Run");
        }
    }

    /// <summary>
    /// Every 0.4 s, unless a detour is active, looks 10 units straight ahead. An obstruction starts
    /// a detour with turnSpeed at twice the baseline, toward a point 40 units ahead and 20 to a
    /// side. The side is picked toward the dad when following him and at random otherwise, and the
    /// detour ends after 1 s or 3 s respectively.
    /// </summary>
    void checkForObstacle()
	{
        if (!hasObstacle)
        {

            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            // Visible only in the editor's Scene view.
            Debug.DrawRay(transform.position, fwd * 10);

            // The ray starts at the pivot, so obstacles lower or higher than that point are
            // missed.
            if (Physics.Raycast(transform.position, fwd, out objectHit, 10))
            {
                if (objectHit.collider.CompareTag("obstruction"))
                {
                    obstacleObj = objectHit.collider.gameObject;
                    CancelInvoke("cancelObstacle");
                    int rannum = UnityEngine.Random.Range(1, 3);

                    if (!hasObstacle)
                    {
                        hasObstacle = true;
                        turnSpeed = iniTurnSpeed * 2;
                    }
                    //FOLLOWING DAD
                    if (followDAd)
                    {
                        float angleRight = Vector3.Angle((transform.position + transform.forward * 4 + transform.right * 2), dadObject.transform.position);
                        float angleleft = Vector3.Angle((transform.position + transform.forward * 4 + transform.right * -2), dadObject.transform.position);

                        if (angleRight < angleleft)
                        {
                            targetPosition = (transform.position + transform.forward * 40 + transform.right * 20);
                        }
                        else
                        {
                            targetPosition = (transform.position + transform.forward * 40 + transform.right * -20);
                        }
                        Invoke("cancelObstacle", 1f);
                    }
                    else
                    {
                        if (rannum == 1)
                        {
                            targetPosition = transform.position + (transform.forward * 40) + (transform.right * 20);
                        }
                        else
                        {
                            targetPosition = transform.position + (transform.forward * 40) - (transform.right * 20);
                        }
                        Invoke("cancelObstacle", 3f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Drops any motion the Rigidbody carries: it cycles isKinematic and the sleep state and zeroes
    /// linear and angular velocity. Called at each stop for a strike, idle, meal or respawn so the
    /// body starts from rest.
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
    /// <summary>
    /// Pauses this member's group role for 5 s; reGroup then restores it.
    /// </summary>
    public void deGroup()
    {
        groupAttack = false;
        Invoke("reGroup", 5f);
    }

    /// <summary>
    /// Also clears dead, which ends a hit member's idle state without waiting for ressurection.
    /// </summary>
    void reGroup()
    {
        groupAttack = true;
        dead = false;
    }
    /// <summary>
    /// Runs every 7 to 9 s. A predator below y = -100 is tweened back to its Awake position over 5
    /// s.
    /// </summary>
    void checkForFalling()
    {
        if(transform.position.y <= -100)
        {
            // The argument order restores x, height and z from startingx, startingz and startingy.
            LeanTween.move(gameObject, new Vector3(startingx, startingz, startingy), 5f).setEaseInOutCubic();
            stablePhysics();
        }
    }

}
