/*
 * Wanders a bison around its spawn point. A timer calls NewHeadingRoutine every 5 s to pick a
 * random target, and LateUpdate turns toward it and moves the Rigidbody forward at speed units per
 * second. When runFromEnemy is set, a trigger contact with DadWalk3 or BoyWalk3 starts a flight,
 * counted in run, that quadruples speed for two ticks and then restores it.
 */
using UnityEngine;
using System.Collections;
using System;

public class bisonMove : MonoBehaviour

{
public Animation anim;
public float movementSpeed = 1f;
/// <summary>
/// Start sets this to four times the starting speed; dividing it by 4 later restores that speed, so
/// 5 becomes 20 and then 5 again.
/// </summary>
private float runSpeed;
public float speed = 5.0f;
private float turnSpeed = 0.1f;
public float directionChangeInterval = 5f;
public float maxHeadingChange = 30f;
public string animationName = "forward";
public string animationName2 = "forward";
public float maxDistance = 30f;

public bool runFromEnemy = false;
/// <summary>
/// 0 means walking. A trigger sets 1 and ticks at once, giving 2 and run speed; 5 s later it is 3,
/// and 5 s after that it returns to 0, so a flight lasts about 10 s.
/// </summary>
private int run = 0;

public float startingx;
public float startingy;
private CharacterController controller;
public float headingx;
public float headingy;
private float heading; 

private Vector3 targetRotation;
private Vector3 targetPosition;

void Start()
{
runSpeed = speed * 4;

anim = GetComponent<Animation>();

foreach (AnimationState state in anim) {
    state.speed = movementSpeed;
}
GetComponent<Animation>().Play();
}

void Awake() {
startingx = transform.position.x;
startingy = transform.position.z;
controller = GetComponent<CharacterController>();

// Uses a fixed 5 s period rather than directionChangeInterval.
InvokeRepeating("NewHeadingRoutine", 0, 5f);
}
    void LateUpdate() 
    {
         // The full look rotation is used, including pitch.
         Vector3 direction = (targetPosition - transform.position).normalized;

            // Create targetRotation based on the looking direction:
            Quaternion lookRotation = Quaternion.LookRotation(direction);

            // Turn gradually:
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * turnSpeed);

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        // Multiplying by Time.deltaTime makes speed a distance per second.
        transform.GetComponent<Rigidbody>().MovePosition(transform.position + (forward * speed * Time.deltaTime));
        
        transform.GetComponent<Rigidbody>().AddForce(Physics.gravity * transform.GetComponent<Rigidbody>().mass);
    }

     IEnumerator NewHeading() {
        while (true) {
           
            NewHeadingRoutine();
			yield return new WaitForSeconds (directionChangeInterval);

        }
    }

    public void NewHeadingRoutine()
    {
        // All three branches pick the same kind of random heading; they differ only in speed and
        // animation.
        if (run == 0) {
        float minX = startingx - maxDistance;
        float maxX = startingx + maxDistance;
        

        headingx = UnityEngine.Random.Range(minX, maxX);
        float minY = startingy - maxDistance;
        float maxY = startingy + maxDistance;
        

        headingy = UnityEngine.Random.Range(minY, maxY);


        

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 0.1f;

        anim = GetComponent<Animation>();

        // Every clip's playback speed is reset to movementSpeed on each tick.
        foreach (AnimationState state in anim) {
            state.speed = movementSpeed;
        }
        } else if (run < 3) {
            run = run + 1;
            speed = runSpeed;
            GetComponent<Animation>().CrossFade(animationName2, 1f);
            float minX = startingx - maxDistance;
        float maxX = startingx + maxDistance;
        

        headingx = UnityEngine.Random.Range(minX, maxX);
        float minY = startingy - maxDistance;
        float maxY = startingy + maxDistance;
        

        headingy = UnityEngine.Random.Range(minY, maxY);


        

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 0.1f;

        anim = GetComponent<Animation>();

        foreach (AnimationState state in anim) {
            state.speed = movementSpeed;
        }
        } else {
            // The third tick of a flight ends it.
            run = 0;
            speed = runSpeed /4;
            GetComponent<Animation>().CrossFade(animationName, 1f);
            float minX = startingx - maxDistance;
        float maxX = startingx + maxDistance;
        

        headingx = UnityEngine.Random.Range(minX, maxX);
        float minY = startingy - maxDistance;
        float maxY = startingy + maxDistance;
        

        headingy = UnityEngine.Random.Range(minY, maxY);


        

            targetPosition = new Vector3 (headingx, transform.position.y, headingy);
            turnSpeed = 0.1f;

        anim = GetComponent<Animation>();

        foreach (AnimationState state in anim) {
            state.speed = movementSpeed;
        }
        }
    }

private void OnTriggerEnter(Collider col) {
    if (runFromEnemy) {
        if (col.transform.name == "DadWalk3" || col.transform.name == "BoyWalk3") {
            run = 1;
            CancelInvoke("NewHeadingRoutine");
            // Zero delay makes the first flight tick happen at once.
            InvokeRepeating("NewHeadingRoutine", 0, 5f);
        }
    }
}
}
