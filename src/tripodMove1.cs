/*
 * Drives a NavMesh agent that wanders at random around its spawn point or chases the boy or dad
 * object, and plays its walk or idle animation to match. Awake records the spawn x and z and
 * starts a repeating NewHeadingRoutine. That routine sets the wander target and the animation
 * speed. LateUpdate pushes a destination to the agent every frame. The public attackKid and
 * attackDad flags choose between chasing and wandering. tripodhit starts a timed chain: a 1.18 s
 * freeze, then tripodwalk chases the dad, then endDadAttack returns to wandering after 10 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;

public class tripodMove1 : MonoBehaviour
{
    public Animation anim;

    /// <summary>
    /// When set, LateUpdate chases the boy object every frame; it is checked before attackDad.
    /// </summary>
    public bool attackKid;
    public bool attackDad;
    public int tripodNumber;
    /// <summary>
    /// True only during the 1.18 s pause after tripodhit; LateUpdate does nothing while it is set.
    /// </summary>
    bool dead;
    public Transform target;
    public float speed = 5f;
    float runSpeed = 1f;
    /// <summary>
    /// Despite the name, startingy holds the spawn z coordinate, because Awake reads it from
    /// transform.position.z.
    /// </summary>
    public float startingx;
    public float startingy;
    public float directionChangeInterval = 5f;
    /// <summary>
    /// Half the width of the square wander area. With startingx 10 and maxDistance 30, headingx
    /// falls in [-20, 40].
    /// </summary>
    public float maxDistance = 30f;
    CharacterController controller;
    public float headingx;
    public float headingy;
    public string animationName = "tripodWalk";
    public float movementSpeed = 0.5f;
    float runMovementSpeed = 10f;
    float turnSpeed = 0.1f;
    Vector3 targetPosition;
    GameObject boyObject;
    GameObject dadObject;
    public float DetectionRange = 1.0f;
    int hasObstruction;
    RaycastHit objectHit;
    Transform _transform;
    NavMeshAgent agent;

    void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        boyObject = GameObject.Find("BoyWalk3");
        dadObject = GameObject.Find("DadWalk3");
        // Chase animation speed is four times the walk speed, so the default 0.5 gives 2.
        runMovementSpeed = movementSpeed * 4f;
        _transform = transform;

        anim = GetComponent<Animation>();
        foreach (AnimationState state in anim)
        {
            state.speed = movementSpeed;
        }


    }

    void Awake()
    {
        startingx = transform.position.x;
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        // Starts the repeating heading timer at once and repeats it every directionChangeInterval
        // seconds. tripodwalk, endDadAttack and NewHeadingRoutine2 cancel and restart this same
        // invoke.
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }

    void LateUpdate()
    {
        if (!dead)
        {
            if (attackKid)
            {
                targetPosition = boyObject.transform.position;
                // In both attack branches the destination is refreshed every frame, so the agent
                // keeps following a moving target.
                float distance = Vector3.Distance(boyObject.transform.position, _transform.position);
                agent.destination = targetPosition;
                agent.enabled = true;
                _transform.GetComponent<Animation>().Play("tripodWalk");
            }
            else if (attackDad)
            {
                targetPosition = dadObject.transform.position;
                float distance = Vector3.Distance(dadObject.transform.position, _transform.position);
                agent.destination = targetPosition;
                agent.enabled = true;
                _transform.GetComponent<Animation>().Play("tripodWalk");
            }
            else
            {
                float distance;
                distance = Vector3.Distance(agent.pathEndPosition, transform.position);

                // A new random wander point is picked only once the agent is within 2 units of the
                // end of its current path. Otherwise the previous targetPosition is sent again.
                if (distance < 2)
                {
                    float minx = startingx - maxDistance;
                    float maxx = startingx + maxDistance;
                    headingx = Random.Range(minx, maxx);
                    float miny = startingy - maxDistance;
                    float maxy = startingy + maxDistance;
                    headingy = Random.Range(miny, maxy);
                    targetPosition = new Vector3(headingx, transform.position.y, headingy);

                }

                agent.destination = targetPosition;
                agent.enabled = true;
                _transform.GetComponent<Animation>().Play("tripodWalk");
            }
        }
    }

    /// <summary>
    /// As a coroutine, this runs NewHeadingRoutine in a loop at the same interval as the
    /// InvokeRepeating started in Awake.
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
        // The dad chase is dropped when the hudBtns component on the object named "Button" reports
        // boyEgg.
        if (attackDad && GameObject.Find("Button").GetComponent<hudBtns>().boyEgg)
        {
            attackDad = false;
        }
        if (dead)
        {
            // Stops the repeating schedule while dead; tripodwalk restarts it.
            CancelInvoke("NewHeadingRoutine");

        }
        else
        {
            _transform.GetComponent<Animation>().Play("tripodWalk");
            if (!attackKid && !attackDad)
            {
                //go around randomly
                float minx = startingx - maxDistance;
                float maxx = startingx + maxDistance;
                headingx = Random.Range(minx, maxx);
                float miny = startingy - maxDistance;
                float maxy = startingy + maxDistance;
                headingy = Random.Range(miny, maxy);

                targetPosition = new Vector3(headingx, _transform.position.y, headingy);
                turnSpeed = 0.1f;
                runSpeed = 1f;
                anim = GetComponent<Animation>();
                foreach (AnimationState state in anim)
                {
                    state.speed = movementSpeed;
                }





            }
            else
            {

                // The chase branch aims at the boy's position. LateUpdate overwrites
                // targetPosition every frame while an attack flag is set, so this mainly sets the
                // faster turn, run and animation values.
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                anim = GetComponent<Animation>();
                foreach (AnimationState state in anim)
                {
                    state.speed = runMovementSpeed;
                }
            }
        }
    }
   
   
        public void NewHeadingRoutine2()
    {
        if (dead)
        {

        }
        else
        {

            // Pauses the random wander schedule and resumes it after 6 s, so the target set below
            // holds for that time.
            CancelInvoke("NewHeadingRoutine");
            _transform.GetComponent<Animation>().Play("tripodWalk");
            if (!attackKid && !attackDad)
            {
                targetPosition = boyObject.transform.position;
                turnSpeed = 3f;
                runSpeed = 2f;
                // Retreat point 9 units behind the agent and 3 units to its left.
                targetPosition = _transform.position - _transform.forward * 9f - _transform.right * 3f;
                turnSpeed = 0.1f;
                runSpeed = 1f;
                anim = GetComponent<Animation>();
                foreach (AnimationState state in anim)
                {
                    state.speed = movementSpeed;
                }
            }
            InvokeRepeating("NewHeadingRoutine", 6, directionChangeInterval);
        }
    }


    public void tripodhit()
    {
        dead = true;
        agent.destination = targetPosition;
        // The agent is switched off so the agent stops pathing during the idle crossfade.
        agent.enabled = false;
        _transform.GetComponent<Animation>().CrossFade("tripodIdle");
        // After 1.18 s, tripodwalk revives the agent and makes it chase the dad.
        Invoke("tripodwalk", 1.18f);
    }

    void tripodwalk()
    {
        dead = false;
        attackDad = true;
        _transform.GetComponent<Animation>().CrossFade("tripodWalk");
        // Cancelling before InvokeRepeating keeps only one heading schedule running.
        CancelInvoke("NewHeadingRoutine");
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
        // Ends the dad chase after 10 s.
        Invoke("endDadAttack", 10f);
        agent.destination = targetPosition;
        agent.enabled = true;
    }

    void endDadAttack()
    {
        dead = false;
        attackDad = false;
        _transform.GetComponent<Animation>().CrossFade("tripodWalk");
        CancelInvoke("NewHeadingRoutine");
        InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
    }
}
