/*
 * Drives a tripod with a NavMeshAgent. Each LateUpdate either chases the Boy (attackKid) or the
 * Dad (attackDad) at double speed, or wanders to random points in a square of half-width
 * maxDistance around its spawn x and z. NewHeadingRoutine, repeated every directionChangeInterval
 * from Awake, sets animation speed and drops the Dad attack once the Boy is egged.
 * NewHeadingRoutine2 sends the tripod back and restarts that schedule after 6 seconds, and
 * tripodhit stops it for 1.18 seconds before starting a 10-second Dad attack.
 */
using UnityEngine;
using UnityEngine.AI;

public class tripodMove : MonoBehaviour
{
    public Animation anim;

    public bool attackKid;

    public bool attackDad;

    public int tripodNumber;

    /// <summary>
    /// Means stunned: set by tripodhit and cleared by tripodwalk. While it is true, LateUpdate and
    /// NewHeadingRoutine2 do nothing and NewHeadingRoutine cancels its own repetition.
    /// </summary>
    private bool dead;

    public Transform target;

    public float startingx;

    public float startingy;

    private void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        boyObject = GameObject.Find("BoyWalk3");
        dadObject = GameObject.Find("DadWalk3");
        // With the default movementSpeed of 0.5, runMovementSpeed becomes 2, replacing the field's
        // initial 10.
        runMovementSpeed = movementSpeed * 4f;
        _transform = transform;
        anim = GetComponent<Animation>();
        foreach (AnimationState animationState in anim)
        {
            animationState.speed = movementSpeed;
        }
    }

    private void Awake()
    {
        startingx = transform.position.x;
        // startingy holds the spawn z, since wandering happens on the ground plane.
        startingy = transform.position.z;
        controller = GetComponent<CharacterController>();
        InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
    }

    private void LateUpdate()
    {
        if (dead)
        {
            return;
        }
        if (attackKid)
        {
            targetPosition = boyObject.transform.position;
            // The destination is offset along this tripod's forward by DetectionRange. With the
            // default of -2 it lies 2 units short of the Boy on the tripod's side when the tripod
            // faces him, and the default speed doubles to 10.
            agent.destination = targetPosition + transform.forward * DetectionRange;
            agent.enabled = true;
            agent.speed = speed * 2f;
            _transform.GetComponent<Animation>().Play("tripodWalk");
            return;
        }
        if (attackDad)
        {
            targetPosition = dadObject.transform.position;
            agent.destination = targetPosition + transform.forward * DetectionRange;
            agent.enabled = true;
            agent.speed = speed * 2f;
            _transform.GetComponent<Animation>().Play("tripodWalk");
            return;
        }
        // A new wander point is drawn only once the path end is within 2 units. Example: spawn x
        // 100 and maxDistance 30 give x between 70 and 130.
        var num3 = Vector3.Distance(agent.pathEndPosition, transform.position);
        if (num3 < 2f)
        {
            var num4 = startingx - maxDistance;
            var num5 = startingx + maxDistance;
            headingx = Random.Range(num4, num5);
            var num6 = startingy - maxDistance;
            var num7 = startingy + maxDistance;
            headingy = Random.Range(num6, num7);
            targetPosition = new Vector3(headingx, transform.position.y, headingy);
        }
        agent.destination = targetPosition;
        agent.enabled = true;
        agent.speed = speed;
        _transform.GetComponent<Animation>().Play("tripodWalk");
    }

    private System.Collections.IEnumerator NewHeading()
    {
        while (true)
        {
            NewHeadingRoutine();
            yield return new WaitForSeconds(directionChangeInterval);
        }
    }

    /// <summary>
    /// Outside an attack it picks a random wander point and walk-speed animations. During an attack
    /// it aims at the Boy and uses runMovementSpeed, though LateUpdate sets the agent's attack
    /// destination itself.
    /// </summary>
    public void NewHeadingRoutine()
    {
        if (attackDad && GameObject.Find("Button").GetComponent<hudBtns>().boyEgg)
        {
            attackDad = false;
        }
        if (dead)
        {
            CancelInvoke("NewHeadingRoutine");
            return;
        }
        _transform.GetComponent<Animation>().Play("tripodWalk");
        if (!attackKid && !attackDad)
        {
            var num = startingx - maxDistance;
            var num2 = startingx + maxDistance;
            headingx = Random.Range(num, num2);
            var num3 = startingy - maxDistance;
            var num4 = startingy + maxDistance;
            headingy = Random.Range(num3, num4);
            targetPosition = new Vector3(headingx, _transform.position.y, headingy);
            turnSpeed = 0.1f;
            runSpeed = 1f;
            anim = GetComponent<Animation>();

            foreach (AnimationState animationState in anim)
            {
                animationState.speed = movementSpeed;
            }
            return;
        }

        targetPosition = boyObject.transform.position;
        turnSpeed = 3f;
        runSpeed = 2f;
        anim = GetComponent<Animation>();
        foreach (AnimationState animationState2 in anim)
        {
            animationState2.speed = runMovementSpeed;
        }
    }

    /// <summary>
    /// Only when not attacking, the target becomes a point 9 units behind and 3 to the left. The
    /// repeating heading is stopped and restarts after 6 seconds.
    /// </summary>
    public void NewHeadingRoutine2()
    {
        if (dead)
        {
            return;
        }
        CancelInvoke("NewHeadingRoutine");
        _transform.GetComponent<Animation>().Play("tripodWalk");
        if (!attackKid && !attackDad)
        {
            targetPosition = _transform.position - _transform.forward * 9f - _transform.right * 3f;
            turnSpeed = 0.1f;
            runSpeed = 1f;
            anim = GetComponent<Animation>();

            foreach (AnimationState animationState in anim)
            {
                animationState.speed = movementSpeed;
            }
        }
        InvokeRepeating("NewHeadingRoutine", 6f, directionChangeInterval);
    }

    /// <summary>
    /// Stuns the tripod: the agent is disabled and tripodwalk follows in 1.18 seconds.
    /// </summary>
    public void tripodhit()
    {
        dead = true;
        agent.destination = targetPosition;
        agent.enabled = false;
        _transform.GetComponent<Animation>().CrossFade("tripodIdle");
        Invoke("tripodwalk", 1.18f);
    }

    public void tripodRun()
    {
        anim = GetComponent<Animation>();
        foreach (AnimationState animationState in anim)
        {
            animationState.speed = runMovementSpeed;
        }
    }

    /// <summary>
    /// Ends the stun by chasing the Dad for 10 seconds, until endDadAttack clears attackDad;
    /// NewHeadingRoutine may drop the chase earlier once boyEgg is set.
    /// </summary>
    private void tripodwalk()
    {
        dead = false;
        attackDad = true;
        _transform.GetComponent<Animation>().CrossFade("tripodWalk");
        CancelInvoke("NewHeadingRoutine");
        InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
        Invoke("endDadAttack", 10f);
        agent.destination = targetPosition;
        agent.enabled = true;
    }

    private void endDadAttack()
    {
        dead = false;
        attackDad = false;
        _transform.GetComponent<Animation>().CrossFade("tripodWalk");
        CancelInvoke("NewHeadingRoutine");
        InvokeRepeating("NewHeadingRoutine", 0f, directionChangeInterval);
    }

    public float speed = 5f;

    private CharacterController controller;

    public float directionChangeInterval = 5f;

    public float maxDistance = 30f;

    public string animationName = "tripodWalk";

    public float headingx;

    public float headingy;

    public float movementSpeed = 0.5f;

    private Vector3 targetPosition;

    private float runMovementSpeed = 10f;

    private float turnSpeed = 0.1f;

    private GameObject boyObject;

    private GameObject dadObject;

    private float runSpeed = 1f;

    private int hasObstruction;

    private RaycastHit objectHit;

    private Transform _transform;

    private NavMeshAgent agent;

    /// <summary>
    /// Used as a forward offset when chasing; negative values place the destination before the
    /// target on the side the tripod approaches from.
    /// </summary>
    public float DetectionRange = -2f;
}
