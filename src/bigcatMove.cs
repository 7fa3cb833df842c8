/*
 * Drives a big cat that roams around its spawn point, chases the target Transform to bite it, and
 * turns on the hunter after arrow hits. Each frame LateUpdate picks one behaviour by flag
 * priority: followDAd first, then followDeer, then roaming with move set. Every behaviour steers
 * with a Slerp toward targetPosition or a live object and moves through the CharacterController.
 * NewHeadingRoutine runs on a repeating timer and rewrites targetPosition, turnSpeed, runSpeed and
 * the move and idle flags. OnTriggerEnter switches modes on arrow, fawn and hunter contacts, and
 * schedules followDadFunc to fall back to roaming.
 */
using UnityEngine;
using System.Collections;
using System;



public class bigcatMove : MonoBehaviour
{
/// <summary>
/// Start reassigns this from the attached Animation component, so a value set in the Inspector only
/// matters to Awake's speed loop.
/// </summary>
public Animation anim;
public float movementSpeed = 0.5f;
private float runMovementSpeed = 10.0f;
public float speed = 5.0f;
/// <summary>
/// Highest-priority mode in LateUpdate: chase boyObject and swipe when close. Arrow hits set it,
/// and followDadFunc clears it 15 s after the last hit.
/// </summary>
public bool followDAd = false;
/// <summary>
/// Chase the target Transform and bite it on arrival. The bite branch in LateUpdate clears it.
/// </summary>
public bool followDeer = false;
/// <summary>
/// Set by OnTriggerEnter when a fawn object is taken into the jaw.
/// </summary>
public bool eating = false;
public Transform target;
public bool idle = false;
public bool roaming = true;
/// <summary>
/// Set on the sixth arrow hit. It blocks both chase branches and NewHeadingRoutine2, but not
/// roaming or the heading timer.
/// </summary>
public bool dead = false;
/// <summary>
/// Slerp factor per second. Each frame the rotation covers Time.deltaTime * turnSpeed of the
/// remaining angle, so 3 at 60 fps closes 5% per frame. NewHeadingRoutine sets it to 0.5, 1 or 3.
/// </summary>
private float turnSpeed = 0.1f;
/// <summary>
/// Base for the chase distance thresholds in LateUpdate. With a value of 1 the cat stops and swipes
/// at 2.5 units from boyObject, and bites the target at 1 unit.
/// </summary>
public float DetectionRange = 1f;
/// <summary>
/// True while the cat is stopped beside boyObject after a swipe; OnTriggerEnter only logs a hunter
/// contact when this is set.
/// </summary>
private bool attack = false;
/// <summary>
/// Chooses the 1.5x speed factor in the chase and roaming moves, and records that the run animation
/// has already been started.
/// </summary>
public bool running = false;
/// <summary>
/// LateUpdate only moves the cat while this is true. Idling, swiping and biting clear it;
/// NewHeadingRoutine, followDadFunc and the followDAd resume check set it again.
/// </summary>
public bool move = true;
/// <summary>
/// Counts projectile hits while the cat is alive. The first five start or renew the chase; the
/// sixth resets the count to 0 and sets dead.
/// </summary>
private int arrowHits = 0;
/// <summary>
/// Extra speed multiplier: 1 while roaming, 2 once NewHeadingRoutine aims at boyObject.
/// </summary>
private float runSpeed = 1.0f;
/// <summary>
/// InvokeRepeating reads this once when it is scheduled, in Awake and NewHeadingRoutine2, so later
/// changes only apply after the next reschedule.
/// </summary>
public float directionChangeInterval = 5f;
/// <summary>
/// Half the side of the square, centred on the spawn point, in which roaming headings are picked.
/// For example, 30 with a start x of 100 gives x in 70..130.
/// </summary>
public float maxDistance = 30f;
public string animationName = "walk";


/// <summary>
/// Spawn x and z recorded in Awake; startingy holds the z coordinate.
/// </summary>
public float startingx;
public float startingy;
private CharacterController controller;
/// <summary>
/// x and z of the latest roaming heading; headingy is a z value.
/// </summary>
public float headingx;
public float headingy;

/// <summary>
/// Point that the roaming and chase steering aims at. NewHeadingRoutine, NewHeadingRoutine2,
/// followDadFunc, OnTriggerEnter and the followDAd and followDeer branches all write it.
/// </summary>
private Vector3 targetPosition;
/// <summary>
/// Offset added to boyObject's position to form the chase aim point; Start sets it to zero.
/// </summary>
private Vector3 addOneVector;
/// <summary>
/// Holds the DadWalk3 object found in Start. Both the chase and NewHeadingRoutine2's flee direction
/// read its position.
/// </summary>
private GameObject boyObject;


void Start()
{
    // Stops the cat's colliders from colliding with the two hunter objects and the dog.
    Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
    Physics.IgnoreCollision(GetComponent<BoxCollider>(), GameObject.Find("BoyWalk3").GetComponent<CharacterController>());
    Physics.IgnoreCollision(GetComponent<Collider>(), GameObject.Find("dog_01").GetComponent<Collider>());
    boyObject = GameObject.Find("DadWalk3");
    
    
    runMovementSpeed = movementSpeed * 4;
addOneVector = new Vector3(0f, 0f, 0f);

anim = GetComponent<Animation>();

// Unity runs Start after Awake, so these speeds replace the ones Awake set; run plays at twice the
// walk speed.
foreach (AnimationState state in anim) {
    if (state.name == "walk")
    {
        state.speed = movementSpeed;
    }
    if (state.name == "run") 
    {
        state.speed = movementSpeed * 2;
    }
}
}

void Awake() {
// The spawn point is captured before any movement, so every random heading stays within
// maxDistance of it.
startingx = transform.position.x;
startingy = transform.position.z;
controller = GetComponent<CharacterController>();
// Start overwrites these playback speeds.
foreach (AnimationState state in anim) {
    if (state.name == "walk")
    {
        state.speed = movementSpeed * 4;
    }
    if (state.name == "run")
    {
        state.speed = movementSpeed;
    }
}
// The first heading is picked at once, then again every directionChangeInterval seconds.
InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
}



    /// <summary>
    /// SimpleMove takes a speed in units per second and applies gravity itself, so no deltaTime
    /// factor is used here. When no flag applies, nothing moves.
    /// </summary>
    void LateUpdate() 
    {
        if (followDAd)
        {
            if (!dead)
        {
            // Steering aims at the offset point, while distance and angle use the hunter's own
            // position.
            targetPosition = boyObject.transform.position;
            targetPosition = targetPosition + addOneVector;
            
            float distance = Vector3.Distance(boyObject.transform.position, transform.position);
            
            // This is the angle between the cat's facing and the direction to the hunter.
            // Turning is skipped when it is 1 degree or less.
            float angle = Vector3.Angle(transform.forward, boyObject.transform.position - transform.position);

            // The run animation starts once per chase; running stays true until followDadFunc, a
            // bite or a fawn pickup clears it.
            if (!running) {
            running = true;


            gameObject.transform.GetComponent<Animation>().CrossFade("run");
            }

            // Hysteresis: with DetectionRange 1 the cat runs while the hunter is farther than 2.5
            // units and stops and swipes at 2.5 or less. It resumes only once the hunter is beyond
            // 3.5 units, so it does not flicker between chasing and attacking at the edge.
            if (distance > (DetectionRange + 1.5f) && move && running) {
                
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Move the AI towards the player
                controller.SimpleMove(forward * speed * 1.5f * runSpeed);
                if (angle > 1)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;

                    // Create targetRotation based on the looking direction:
                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    // Use=y rotation only by multiplying .eulerAngles by Vector3(0.0,1.0,0.0):
                    Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));

                    // Turn gradually:
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
                    // attack is cleared only here, on frames where the cat is still turning toward
                    // the hunter.
                    attack = false;
                }
            } else if (distance > (DetectionRange + 2.5f) && !move) {
                gameObject.transform.GetComponent<Animation>().CrossFade("run");
                move = true;

            } else if (move)
            {
                // Swipes once on arrival; later frames inside the range do nothing until the
                // hunter moves away.
                move = false;
                gameObject.transform.GetComponent<Animation>().CrossFade("swipe01");
                attack = true;
            }

        }
        } else if (followDeer) {

            if (!dead) {
            // The target Transform must be assigned before followDeer is turned on.
            targetPosition = target.transform.position;
            float distance = Vector3.Distance(target.transform.position, transform.position);
            float angle = Vector3.Angle(transform.forward, target.transform.position - transform.position);
            // Three bands with DetectionRange 1: beyond 5 units the cat walks at speed * runSpeed,
            // from 5 down to just over 1 it runs at 1.5x, and at 1 or less it bites.
            if ((distance > (DetectionRange + 4f)) && move) {
                running = false;
                gameObject.transform.GetComponent<Animation>().CrossFade("walk");
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Move the AI towards the target
                controller.SimpleMove(forward * speed * runSpeed);
                if (angle > 1)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;

                    // Create targetRotation based on the looking direction:
                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    // Use=y rotation only by multiplying .eulerAngles by Vector3(0.0,1.0,0.0):
                    Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));

                    // Turn gradually:
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
                }
            } else if ((distance > (DetectionRange + 1f)) && move && !running) {
                // This branch fires only on the frame the cat enters the run band. After that
                // running is true, so the next branch keeps it moving at run speed.
                running = true;
                gameObject.transform.GetComponent<Animation>().CrossFade("run");
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Move the AI towards the target
                controller.SimpleMove(forward * speed * 1.5f * runSpeed);
                 if (angle > 1)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;

                    // Create targetRotation based on the looking direction:
                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    // Use=y rotation only by multiplying .eulerAngles by Vector3(0.0,1.0,0.0):
                    Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));

                    // Turn gradually:
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
                }

            } else if ((distance > DetectionRange) && move) {
                // Covers the rest of the run band once running is set, plus the final unit before
                // bite range; no animation change happens here.
                Vector3 forward = transform.TransformDirection(Vector3.forward);
                // Move the AI towards the target
                controller.SimpleMove(forward * speed * 1.5f * runSpeed);

                if (angle > 1)
                {
                    Vector3 direction = (targetPosition - transform.position).normalized;

                    // Create targetRotation based on the looking direction:
                    Quaternion lookRotation = Quaternion.LookRotation(direction);
                    // Use=y rotation only by multiplying .eulerAngles by Vector3(0.0,1.0,0.0):
                    Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, 0));

                    // Turn gradually:
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
                }
            }
            else if (move) {
                // The bite ends the chase. The cat falls back to roaming but stands still until
                // NewHeadingRoutine finds move false and picks a new heading.
                move = false;
                // The bite blends in over 0.15 s, and walk is queued to play after it ends.
                gameObject.transform.GetComponent<Animation>().CrossFade("bite", 0.15f);    
                gameObject.transform.GetComponent<Animation>().PlayQueued("walk");
                followDeer = false;
                roaming = true;
                running = false;
                
            
            }
            }
            
        } else if (roaming && move) {
           
            Vector3 direction = (targetPosition - transform.position).normalized;

            // Create targetRotation based on the looking direction:
            Quaternion lookRotation = Quaternion.LookRotation(direction);
            // Keeps the yaw and negates the look rotation's z angle; pitch is dropped so the cat
            // stays level.
            Quaternion rotation = Quaternion.Euler(new Vector3(0, lookRotation.eulerAngles.y, lookRotation.eulerAngles.z * -1));

            // Turn gradually:
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * turnSpeed);
            Vector3 forward = transform.TransformDirection(Vector3.forward);
            // running stays set after the sixth hit, so the cat then roams at 1.5x speed.
            if (!running) {
              controller.SimpleMove(forward * speed * runSpeed);
            } else {
                 controller.SimpleMove(forward * speed * 1.5f * runSpeed);
            }
            
            // Pushes the Rigidbody down with its own weight every frame, on top of SimpleMove's
            // gravity.
            transform.GetComponent<Rigidbody>().AddForce(Physics.gravity * transform.GetComponent<Rigidbody>().mass);
            // eulerAngles.x lies in 0..360, so a value above 45 and below 320 means the cat is
            // pitched more than 45° one way or 40° the other. The cat is then stood upright and
            // turned 90° from its current yaw.
            if (transform.eulerAngles.x > 45) {
                if (transform.eulerAngles.x < 320) {
                    transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90,0f);
                }
            }
        }
}

     /// <summary>
     /// Coroutine form of the timer: calls NewHeadingRoutine at once, then again every
     /// directionChangeInterval seconds.
     /// </summary>
     IEnumerator NewHeading() {
        while (true) {
           
            NewHeadingRoutine();
			yield return new WaitForSeconds (directionChangeInterval);
           
        }
    }

    /// <summary>
    /// Branches on move first. A stopped cat only acts if roaming; a moving cat is checked for
    /// roaming, then followDeer, then followDAd.
    /// </summary>
    public void NewHeadingRoutine()
    {
        // A stopped roaming cat, whether idle or just after a bite, always starts walking toward a
        // new random point. A stopped cat that is not roaming is left alone.
        if (!move) {
        if (roaming) {
            idle = false;
            move = true;
            transform.GetComponent<Animation>().Play("walk");
            // The heading is uniform in a square of side 2 * maxDistance around the spawn point,
            // at the cat's current height.
            float minX = startingx - maxDistance;
            float maxX = startingx + maxDistance;
        

            headingx = UnityEngine.Random.Range(minX, maxX);
            
            float minY = startingy - maxDistance;
            float maxY = startingy + maxDistance;
            

            headingy = UnityEngine.Random.Range(minY, maxY);
            

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 1f;
            runSpeed = 1f;
        } 
        } else {
        if (roaming) {
            // Range with int arguments excludes the upper bound, so randomIdle is 0..9 and only 8
            // or 9 lead to idling: a 2-in-10 chance per tick.
            int randomIdle = UnityEngine.Random.Range(0, 10);
            if (randomIdle > 7) {
                idle = true;
                move = false;
                transform.GetComponent<Animation>().Play("idle2");
                float minX = startingx - maxDistance;
                float maxX = startingx + maxDistance;
        

                // This heading is replaced on the next tick, which finds move false and picks
                // another.
                headingx = UnityEngine.Random.Range(minX, maxX);

                float minY = startingy - maxDistance;
                float maxY = startingy + maxDistance;
        
                headingy = UnityEngine.Random.Range(minY, maxY);

                targetPosition = new Vector3 (headingx, transform.position.y, headingy);
                turnSpeed = 0.5f;
                runSpeed = 1f;
            
            
            } else {
            
            
            idle = false;
            move = true;
            transform.GetComponent<Animation>().Play("walk");
            float minX = startingx - maxDistance;
            float maxX = startingx + maxDistance;
        

            headingx = UnityEngine.Random.Range(minX, maxX);
            
            float minY = startingy - maxDistance;
            float maxY = startingy + maxDistance;
            

            headingy = UnityEngine.Random.Range(minY, maxY);
            

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 1f;
            runSpeed = 1f;
            
            }
        } else if (followDeer) {

            // Reached only when roaming is false; LateUpdate's followDeer branch chooses the
            // animation and speed.
            transform.GetComponent<Animation>().Play("walk");
            turnSpeed = 3f;
            idle = false;
            move = true;
        } else if (followDAd) {

                // With runSpeed 2 the followDAd chase moves at speed * 1.5 * 2, so speed 5 gives
                // 15 units per second.
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                idle = false;
                move = true;

        }
        }
    }



/// <summary>
/// Sends the cat to a point 20 units away from boyObject on each axis. The timer is paused so that
/// this point is kept for 6 s before normal ticks resume.
/// </summary>
public void NewHeadingRoutine2() {
    if (!dead)
    {
            CancelInvoke("NewHeadingRoutine");
            transform.GetComponent<Animation>().Play("walk");
            if (!followDAd) {
            targetPosition = boyObject.transform.position;
            turnSpeed = 3f;
            runSpeed = 2f;

            // Steps away from boyObject: with the hunter at x 10 and the cat at x 12, headingx
            // becomes 32.
            if (boyObject.transform.position.x < transform.position.x) {
                headingx = transform.position.x + 20f;
            } else {
                headingx = transform.position.x - 20f;
            }
            if (boyObject.transform.position.z < transform.position.z) {
                headingy = transform.position.z + 20f;
            } else {
                headingy = transform.position.z - 20f;
            }

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);

            

            anim = GetComponent<Animation>();
            }
            // Restarts the timer after 6 s; the CancelInvoke above keeps two repeats from running
            // at once.
            InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
    }
}

/// <summary>
/// Invoked by name 15 s after the latest arrow hit, it returns the cat to roaming toward a new
/// random point. turnSpeed and runSpeed keep their chase values until NewHeadingRoutine next resets
/// them.
/// </summary>
private void followDadFunc() {
  move = true;
  followDeer = false;
  followDAd = false;
  roaming = true;
  running = false; 

            gameObject.transform.GetComponent<Animation>().CrossFade("walk", 0.15f);
            
            float minX = startingx - maxDistance;
            float maxX = startingx + maxDistance;
        

            headingx = UnityEngine.Random.Range(minX, maxX);
            
            float minY = startingy - maxDistance;
            float maxY = startingy + maxDistance;
            

            headingy = UnityEngine.Random.Range(minY, maxY);
            

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
}




void OnTriggerEnter(Collider col)
{
if (col.transform.tag == "projectile") {
    
   // The arrow is parented to the hips bone so it moves with the cat; halving its local position
   // pulls it halfway toward that bone's origin.
   col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips"));
            
            col.transform.localPosition = col.transform.localPosition / 2;
           
    if (!dead)
    {
    // Each hit cancels and reschedules followDadFunc, so the chase ends 15 s after the last hit;
    // this also happens on the killing hit.
    CancelInvoke("followDadFunc");
    Invoke("followDadFunc", 15f);
    

    // On entry arrowHits is 0..4 for the first five hits; the sixth hit finds 5 and takes the else
    // branch.
    if (arrowHits < 5)
    {
        arrowHits = arrowHits + 1;
       
        followDAd = true;
        followDeer = false;
        roaming = false;


        // swipe02 blends in, and run is queued to play after it.
        gameObject.transform.GetComponent<Animation>().CrossFade("swipe02");
        gameObject.transform.GetComponent<Animation>().PlayQueued("run");
        
        }
    else
    {
        // Sixth hit: the counter resets and dead is set. The cat keeps roaming with running true,
        // and later hits only stick arrows to it.
        arrowHits = 0;
        followDAd = false;
        followDeer = false;
        roaming = true;
        running = true; 
        attack = false;
        dead = true;

        gameObject.transform.GetComponent<Animation>().CrossFade("run");
    }
    }
    }
    else if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3") {
        // Only logs; this contact has no other effect.
        if (attack) {
        Debug.Log("deadDad");
        }
    } else if (col.transform.root.name == "fawn") {
        // Objects carrying fawnMove are ignored; any other object under the fawn root is taken as
        // prey.
        if (col.gameObject.GetComponent<fawnMove> () != null) {
        } else {
            // Without its Rigidbody and with its collider disabled, the object rides in the jaw
            // without physics moving it or firing further trigger events.
            Destroy(col.gameObject.GetComponent<Rigidbody>());
            col.gameObject.GetComponent<Collider>().enabled = false;
            // Snaps the object to the jaw tip first, then parents it to the jaw so it follows the
            // head animation.
            col.gameObject.transform.position = gameObject.transform.Find("Root/Hips/Spine/Spine1/Spine2/Neck/Head/Jaw/jawEnd").position;
            col.gameObject.transform.SetParent(gameObject.transform.Find("Root/Hips/Spine/Spine1/Spine2/Neck/Head/Jaw"));

            followDAd = false;
            followDeer = false;
            roaming = true;
            eating = true;

            idle = false;
            running = false;

            gameObject.transform.GetComponent<Animation>().Play("walk");
            
            float minX = startingx - maxDistance;
            float maxX = startingx + maxDistance;
        

            headingx = UnityEngine.Random.Range(minX, maxX);
            
            float minY = startingy - maxDistance;
            float maxY = startingy + maxDistance;
            

            headingy = UnityEngine.Random.Range(minY, maxY);
            

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 1f;
            runSpeed = 1f;
            move = true;
        }
    }
}
}
