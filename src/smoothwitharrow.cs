/*
 * Drives a character from an on-screen joystick each frame in one of four modes chosen by flags:
 * walking, ladder climbing, pushing and arrow aiming. In each mode the speed comes from how far
 * the joystick knob sits from its base, scaled by screen width. That speed moves a
 * CharacterController and also sets the playback speed of the blended animation clip. Walking
 * moves relative to the camera. Climbing and pushing turn off CharacterMotor gravity while this
 * collider overlaps ladderbox. Aiming turns the character and moves it along its own forward.
 * Setting deactivated stops all of it.
 */
using UnityEngine;
using CnControls;
public class smoothwitharrow : MonoBehaviour
{
    /// <summary>
    /// Recomputed from the joystick whenever a mode reads input, so a value set in the Inspector is
    /// overwritten on the first such frame.
    /// </summary>
    public float MovementSpeed = 10f;
    public Animation anim;
    /// <summary>
    /// Clip in anim that the current mode blends and speeds up; each branch sets it before using
    /// it.
    /// </summary>
    public string animationName = "forward";
    /// <summary>
    /// Makes walking directions camera-relative, and in pushing mode gives the camera yaw that is
    /// measured against the character's yaw.
    /// </summary>
    private Transform _mainCameraTransform;
    private Transform _transform;
    CharacterController _characterController;
    /// <summary>
    /// Speed multiplier: 1 normally, 2 while piggy, 0.5 while bowed or aiming; carrying forces it
    /// back to 1.
    /// </summary>
    private float piggyspeed = 1;
    /// <summary>
    /// The distance between joybase and joystick gives the speed in every mode; their relative x
    /// and y also give direction in the ladder, pushing and aim modes.
    /// </summary>
    public GameObject joybase;
    public GameObject joystick;
    /// <summary>
    /// The dadmove flag on its ignorecollison component is read only while carry is set.
    /// </summary>
    GameObject dadVar;
    public bool selectedPlayer;
    public bool piggy;
    public bool carry;
    public bool bowed;
    public bool ladder;
    public bool pushing;
    public bool deactivated;
    /// <summary>
    /// Its collider bounds must overlap this object's bounds for the ladder and pushing modes to
    /// replace gravity.
    /// </summary>
    public GameObject ladderbox;
    /// <summary>
    /// Aim mode flag: when set without ladder or pushing, the knob's x offset turns the character
    /// and its y offset moves it forward or back.
    /// </summary>
    public bool arrowCAm;
    Quaternion targetDir;
    Quaternion _lookRotations;
    public void Update()
    {
        if (!deactivated)
        {
            // Ladder, pushing and arrow aim take priority over normal walking; only this branch checks
            // selectedPlayer.
            if (ladder == false && pushing == false && arrowCAm == false)
            {


                // Walking sets normal gravity again every frame, undoing the zero gravity that the
                // ladder and pushing modes set.
                gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
                gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 20f;

                if (selectedPlayer)
                {
                    // Piggy doubles the speed, but the carry and bowed checks below can still
                    // replace the multiplier.
                    if (piggy == true)
                    {
                        piggyspeed = 2f;
                    }
                    else
                    {
                        piggyspeed = 1f;

                    }



                    // While carrying, dadmove chooses between the carry clip and the plain forward
                    // clip; in both cases the multiplier stays at 1.
                    if ((carry) && (dadVar.GetComponent<ignorecollison>().dadmove))
                    {
                        piggyspeed = 1f;
                        animationName = "Armaturecarry";
                    }
                    else if ((carry) && (dadVar.GetComponent<ignorecollison>().dadmove == false))
                    {
                        piggyspeed = 1f;
                        animationName = "forward";
                    }
                    else if (bowed == true)
                    {
                        piggyspeed = 0.5f;
                        animationName = "ArmaturebowInHad 1";

                    }
                    else
                    {
                        animationName = "forward";
                    }

               

                    Vector3 dir = new Vector3(CnInputManager.GetAxis("Horizontal"), 0f, CnInputManager.GetAxis("Vertical"));
                    Vector3 moveDir = Vector3.zero;

                    // Speed grows with how far the knob is pulled. For example, a knob 192 units
                    // from its base on a 1920-wide screen gives 0.1 * 26 = 2.6, which the next
                    // line doubles to 5.2 at multiplier 1.
                    MovementSpeed = (Vector3.Distance(joybase.transform.position, joystick.transform.position) / Screen.width) * 26f;

                    MovementSpeed = MovementSpeed * 2f * piggyspeed;


                    // After Normalize the vector is either unit length or zero, so the threshold
                    // only separates some input from none. With no input moveDir stays zero, and
                    // the character neither moves nor turns.
                    dir.Normalize();
                    if (dir.sqrMagnitude > 0.001f)
                    {
                        // Then transform it to the new space
                        moveDir = _mainCameraTransform.TransformDirection(dir);
                        // You don't want to move towards the sky or the ground
                        moveDir.y = 0.0f;
                        // And you want a normalized vector
                        moveDir.Normalize();
                        // Finally make it look forward!
                        _transform.forward = moveDir;
                    }

                    // Move takes a world-space offset, and scaling by deltaTime makes
                    // MovementSpeed a rate per second.
                    _characterController.Move(moveDir * MovementSpeed * Time.deltaTime);


                    // A near-zero speed fades the clip out over 0.2 seconds. Otherwise the clip
                    // fades in and plays at half the movement speed; for example, 5.2 gives a clip
                    // speed of 2.6.
                    if (MovementSpeed <= 0.01)
                    {
                        anim.Blend(animationName, 0, 0.2f);
                    }
                    else
                    {
                        anim.Blend(animationName, 1, 0.2f);

                        AnimationState aniState = anim[animationName];

                        aniState.speed = (MovementSpeed / 2);

                    }

                }

            }
            else if ((ladder == true))
            {
                // Climbing applies only while this collider's bounds overlap the ladder box;
                // leaving the box falls through to the else branch.
                if (GetComponent<Collider>().bounds.Intersects(ladderbox.GetComponent<Collider>().bounds))
                {

                    // Zero gravity and zero fall speed keep the character hanging in place on the
                    // ladder between inputs.
                    gameObject.GetComponent<CharacterMotor>().movement.gravity = 0f;
                    gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 0f;
                    animationName = "Armatureclimb";
                    Vector3 dir = new Vector3(CnInputManager.GetAxis("Horizontal"), 0f, CnInputManager.GetAxis("Vertical"));
                    Vector3 moveDir = Vector3.zero;
                    // Any stick input enables climbing. The knob's vertical offset from the base
                    // then picks up or down, and equal heights move nothing.
                    if (dir != moveDir)
                    {
                        MovementSpeed = (Vector3.Distance(joybase.transform.position, joystick.transform.position) / Screen.width) * 26f;

                        MovementSpeed = MovementSpeed;
                        dir.Normalize();

                        if (joybase.transform.position.y < joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.up * MovementSpeed * Time.deltaTime);
                        }
                        if (joybase.transform.position.y > joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.down * MovementSpeed * Time.deltaTime);
                        }

                        // The climb clip plays at 1.6 times the raw speed, with no doubling or
                        // multiplier.
                        if (MovementSpeed <= 0.010)
                        {
                            anim.Blend(animationName, 0, 0.2f);
                        }
                        else
                        {
                            anim.Blend(animationName, 1, 0.2f);

                            AnimationState aniState = anim[animationName];

                            aniState.speed = (MovementSpeed * 1.6f);

                        }
                    }
                }
                else
                {
                    // Outside the ladder box gravity returns, but the fall speed is capped at 1
                    // instead of the walking value of 20.
                    gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
                    gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 1f;
                }
            }

            else if ((pushing == true))
            {
                // Pushing reuses the ladder-box overlap test and the climb clip, and also suspends
                // gravity while the colliders overlap.
                if (GetComponent<Collider>().bounds.Intersects(ladderbox.GetComponent<Collider>().bounds))
                {

                    gameObject.GetComponent<CharacterMotor>().movement.gravity = 0f;
                    gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 0f;
                    animationName = "Armatureclimb";
                    Vector3 dir = new Vector3(CnInputManager.GetAxis("Horizontal"), 0f, CnInputManager.GetAxis("Vertical"));
                    Vector3 moveDir = Vector3.zero;

                    MovementSpeed = (Vector3.Distance(joybase.transform.position, joystick.transform.position) / Screen.width) * 26f;



                    MovementSpeed = MovementSpeed;
                    dir.Normalize();


                    // The camera's yaw relative to the character's, wrapped into 0 to 360. For
                    // example, camera 30 and character 350 give -320, which wraps to 40 and falls
                    // in the first sector.
                    float relYaw = Mathf.Repeat(_mainCameraTransform.eulerAngles.y - transform.eulerAngles.y, 360f);
                    // Each 90-degree sector maps knob movement to world forward or back along z.
                    // With the camera facing the character's way, knob up pushes forward; facing
                    // the opposite way, knob down does. In the side sectors the knob's horizontal
                    // offset decides: right means back between 45 and 135, and forward between 225
                    // and 315.
                    if (relYaw <= 45 || relYaw > 315)
                    {
                        if (joybase.transform.position.y < joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.forward * MovementSpeed * Time.deltaTime);
                        }
                        else if (joybase.transform.position.y > joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.back * MovementSpeed * Time.deltaTime);

                        }
                    }
                    else if (relYaw >= 135 && relYaw < 225)
                    {
                        if (joybase.transform.position.y > joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.forward * MovementSpeed * Time.deltaTime);
                        }
                        else if (joybase.transform.position.y < joystick.transform.position.y)
                        {
                            _characterController.Move(Vector3.back * MovementSpeed * Time.deltaTime);

                        }
                    }
                    else if (relYaw >= 45 && relYaw < 135)
                    {
                        if (joybase.transform.position.x < joystick.transform.position.x)
                        {
                            _characterController.Move(Vector3.back * MovementSpeed * Time.deltaTime);
                        }
                        else if (joybase.transform.position.x > joystick.transform.position.x)
                        {
                            _characterController.Move(Vector3.forward * MovementSpeed * Time.deltaTime);

                        }
                    }

                    else if (relYaw >= 225 && relYaw <= 315)
                    {
                        if (joybase.transform.position.x < joystick.transform.position.x)
                        {
                            _characterController.Move(Vector3.forward * MovementSpeed * Time.deltaTime);


                        }
                        else if (joybase.transform.position.x > joystick.transform.position.x)
                        {
                            _characterController.Move(Vector3.back * MovementSpeed * Time.deltaTime);


                        }
                    }

                    if (MovementSpeed <= 0.01)
                    {
                        anim.Blend(animationName, 0, 0.2f);
                    }
                    else
                    {
                        anim.Blend(animationName, 1, 0.2f);

                        AnimationState aniState = anim[animationName];

                        aniState.speed = (MovementSpeed * 1.6f);

                    }

                }
                else
                {
                    gameObject.GetComponent<CharacterMotor>().movement.gravity = 9.81f;
                    gameObject.GetComponent<CharacterMotor>().movement.maxFallSpeed = 1f;
                }

            }
            else if ((arrowCAm == true))
            {
                // Aiming always uses the 0.5 multiplier and the bow clip, whatever piggy or carry
                // hold.
                piggyspeed = 0.5f;
                animationName = "ArmaturebowInHad 1";

                Vector3 moveDir = Vector3.zero;

                MovementSpeed = (Vector3.Distance(joybase.transform.position, joystick.transform.position) / Screen.width) * 26f;

                MovementSpeed = MovementSpeed * 2f * piggyspeed;
                // A knob below the base negates the speed, so the character backs up along its
                // forward; a negative speed also takes the fade-out branch below.
                if (joystick.transform.position.y < joybase.transform.position.y)
                {
                    MovementSpeed = MovementSpeed * -1;
                }

                // The knob's horizontal offset divided by 50 is the yaw step in degrees; for
                // example, 100 units to the right adds 2 degrees. The two cases mirror each other,
                // and neither runs when the x values are equal.
                if (joystick.transform.position.x > joybase.transform.position.x)
                {
                    float number = ((joystick.transform.position.x - joybase.transform.position.x) / 50);
                    targetDir = Quaternion.Euler(new Vector3(0, 1 * number, 0));
                    _lookRotations = (transform.rotation * targetDir);
                    // Slerp clamps t to 0..1, so once Time.time passes 10 seconds the whole step
                    // is applied each frame.
                    transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotations, Time.time * 0.1f);
                }
                if (joystick.transform.position.x < joybase.transform.position.x)
                {
                    float number = ((joybase.transform.position.x - joystick.transform.position.x) / 50);
                    targetDir = Quaternion.Euler(new Vector3(0, -1 * number, 0));
                    _lookRotations = (transform.rotation * targetDir);
                    transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotations, Time.time * 0.1f);
                }


                // Motion follows the character's own forward rather than the camera's, so turning
                // with the knob steers it.
                _characterController.Move(transform.forward * MovementSpeed * Time.deltaTime);



                if (MovementSpeed <= 0.01)
                {
                    anim.Blend(animationName, 0, 0.2f);
                }
                else
                {
                    anim.Blend(animationName, 1, 0.2f);

                    AnimationState aniState = anim[animationName];

                    aniState.speed = (MovementSpeed / 2);

                }

            }



        }

    }
    /// <summary>
    /// Moving the base onto the knob makes their distance zero, so the next speed calculation gives
    /// zero and the clip fades out.
    /// </summary>
    public void resetJoystck()
    {
        joybase.transform.position = joystick.transform.position;
    }

}
