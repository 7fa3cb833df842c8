/*
 * Steers a follow camera from one of four input sources, chosen each frame in a fixed order: a
 * locked target, a gamepad right stick, the mouse, or an on-screen joystick. Locked mode points
 * the camera at lockedobj until the right stick is pushed hard, then tears the lock down. Gamepad
 * and on-screen modes do not move the camera directly; they nudge the sibling smoothfollow
 * component's targetRotation and height and switch its damping between 1000 while input is held
 * and a small value when idle. Mouse mode instead writes euler angles itself. Start must run
 * first, since it caches characterActions and picks gamepad or mouse.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class CameraJoystickFirstPerson : MonoBehaviour
{
    /// <summary>
    /// On-screen stick base and knob; read only when neither gamePad nor mouse is set, where their
    /// position difference drives the camera.
    /// </summary>
    public GameObject joybase;
    public GameObject joystick;
    float rotationDamp;
    float heightDamp;

    /// <summary>
    /// While true, idle gamepad input gets low damping (10 for rotation, 3 for height), and height
    /// changes also reshape the camera's distance or highCamheight.
    /// </summary>
    public bool aiming=true;
    public bool gamePad;
    public bool invert;
    public bool slowMo;
    public bool locked;
    public bool lockedanimal;
    /// <summary>
    /// Must be set whenever locked is true, because Update aims at it every frame and reads its
    /// position in the animal case.
    /// </summary>
    public Transform lockedobj;
    public bool mouse;
    Camera mycam;
    public float sensitivity = 1;
    public float speedH = 2.0f;
    public float speedV = 2.0f;
    /// <summary>
    /// Both start at zero and only mouse mode changes them, so the first mouse frame sets the
    /// rotation from zero, not from the camera's current heading.
    /// </summary>
    private float yaw;
    private float pitch;
    public float yspeedMultiplier = 1.0f;
    /// <summary>
    /// Kept as 1 or 4 by the RunWalk check in gamepad mode; it scales only horizontal turning.
    /// </summary>
    public int xspeedMultiplier = 1;
    public float aimsensitivity = 1;
    MyCharacterActions characterActions;

    void Start ()
    {
        // PlayerPrefs returns the default 1 when the key is missing.
        aimsensitivity = PlayerPrefs.GetFloat("sensitivityAim", 1);
        characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;
        rotationDamp = transform.GetComponent<smoothfollow>().rotationDamping;
        heightDamp = transform.GetComponent<smoothfollow>().heightDamping;
        mycam = GetComponent<Camera>();
        // This overrides the inspector values of speedH and speedV; a saved sensitivity of 2 gives
        // 0.6 degrees of turn per unit of mouse axis.
        speedH = 0.3f * aimsensitivity;
        speedV = 0.3f * aimsensitivity;

      // GetInt returns 0 when the key is missing, so gamepad mode is the default and mouse mode
      // needs a stored nonzero value.
      if(PlayerPrefs.GetInt("gamepad")==0)
        {
            gamePad = true;
            mouse = false;
        }
        else
        {
            gamePad = false;
            mouse = true;
        }
    }



    void Update ()
    {

        // Locked mode takes priority; otherwise the else-if chain tries gamePad, then mouse, and
        // falls back to the on-screen joystick.
        if (locked)
        {
            
            if (!lockedanimal)
            {
                transform.LookAt(lockedobj);
                
            }
            else
            {
                // Animals are aimed one unit above their pivot rather than at it.
                transform.LookAt(lockedobj.position + Vector3.up); 
            }
            // Only a deflection beyond 0.7 on either right-stick axis breaks the lock, so light
            // stick drift leaves the aim held.
            if (Input.GetAxis("Right Stick X Axis") > 0.7f || Input.GetAxis("Right Stick X Axis") < -0.7f || Input.GetAxis("Right Stick Y Axis") > 0.7f || Input.GetAxis("Right Stick Y Axis") < -0.7f)
            {
                GameObject.Find("Button").GetComponent<hudBtns>().aimlocked = false;
                // The camera is unparented so it stops riding along with whatever it was attached
                // to during the lock.
                GameObject.Find("MainCam").transform.SetParent(null);
                GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = false;
                lockedobj = null;
                locked = false;
                // Seeds smoothfollow's targetRotation with the camera's current yaw, so rotation
                // resumes from where the lock left the camera.
                GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = transform.eulerAngles.y;
                // Restores the default crosshair sprite held by crossHairImages.
                GameObject.Find("crossHair").GetComponent<UnityEngine.UI.Image>().sprite = GameObject.Find("crossHair").GetComponent<crossHairImages>().crossHair;
            }

        }
        else

        if (gamePad)
        {

            if (characterActions.RunWalk.IsPressed)
            {
                xspeedMultiplier = 4;
            }
            else
            {
                xspeedMultiplier = 1;
            }

            if (Input.GetAxis("Right Stick X Axis")!=0)
            {
                float Speed = 100f;
                // The higher speeds apply only at full deflection of exactly 1 or -1; any partial
                // tilt uses 100.
                if (!(Input.GetAxis("Right Stick X Axis")<1.0f && Input.GetAxis("Right Stick X Axis")>-1.0f))
                {
                    Speed = 200f;
                    if (slowMo)
                    {
                        Speed = 650f;
                    }
                }
                // Multiplying by the axis squared, and again by the axis on the next line, makes
                // the response cubic: at tilt 0.5, Speed becomes 25 and the angle is 12.5 times
                // deltaTime, so at deltaTime 0.02 it is 0.25, and a quarter of that, 0.0625
                // degrees, is added per frame.
                Speed = Speed * Input.GetAxis("Right Stick X Axis") * Input.GetAxis("Right Stick X Axis");


                float targetRotationAngle = Time.deltaTime * Input.GetAxis("Right Stick X Axis") * Speed * sensitivity *  xspeedMultiplier;

                transform.GetComponent<smoothfollow>().targetRotation = transform.GetComponent<smoothfollow>().targetRotation + (targetRotationAngle/4);
                // High damping while the stick turns; when the stick is idle, damping drops to 10
                // if aiming, otherwise it stays at 1000.
                transform.GetComponent<smoothfollow>().rotationDamping = 1000;
               
            }else if (aiming)
            {
                transform.GetComponent<smoothfollow>().rotationDamping = 10;
            }
            else
            {
                transform.GetComponent<smoothfollow>().rotationDamping = 1000;
            }
       
            if (!invert)
            {
                // Without inversion, pulling the stick down lowers the height at speed 50 and
                // pushing it up raises it at speed 30.
                if (Input.GetAxis("Right Stick Y Axis") < 0)
                {

                    float Speed = 50f;

                    float height = Time.deltaTime * Input.GetAxis("Right Stick Y Axis") * Speed * yspeedMultiplier * sensitivity;

                    float currentHeight = transform.GetComponent<smoothfollow>().height;

                    // The step is not clamped, so a single frame can carry height below zero,
                    // after which further lowering stops.
                    if (currentHeight > 0)
                    {

                        if (!(currentHeight < 0.002f && aiming))
                        {

                            transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height + (height * 2);
                            transform.GetComponent<smoothfollow>().heightDamping = 1000;
                        }
                    }
                }
                else if (Input.GetAxis("Right Stick Y Axis") > 0)
                {
                    float Speed = 30f;
                    float height = Time.deltaTime * Input.GetAxis("Right Stick Y Axis") * Speed * yspeedMultiplier * sensitivity;
                    float currentHeight = transform.GetComponent<smoothfollow>().height;
                    // Raising continues while height is under 12.
                    if (currentHeight < 12 || (aiming && currentHeight < 8))
                    {
                        transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height + (height * 2);
                        transform.GetComponent<smoothfollow>().heightDamping = 1000;
                    }
                }
                else if (aiming)
                { transform.GetComponent<smoothfollow>().heightDamping = 3; }
                else
                {
                    transform.GetComponent<smoothfollow>().heightDamping = 1000;
                }
                // When aiming, the non-inverted branch also sets highCamheight to 3.5 and derives
                // distance from height.
                if (aiming)
                {
                    float currentHeight = transform.GetComponent<smoothfollow>().height;

                    if (currentHeight < 2)
                    {
                        transform.GetComponent<smoothfollow>().highCamheight = 3.5f;

                        // distance is 15 minus 4/height clamped to 0 through 5.5: height 1 gives
                        // 11, height 0.5 or 0 gives 9.5, and a negative height gives 15. At height
                        // 2 or above, distance is fixed at 10.5 instead.
                        transform.GetComponent<smoothfollow>().distance = 15 - Mathf.Clamp(2 / currentHeight * 2, 0, 5.5f);
                    }
                    else
                    {
                        transform.GetComponent<smoothfollow>().highCamheight = 3.5f;
                        transform.GetComponent<smoothfollow>().distance = 10.5f;
                    }
                }
            }
            else
            {
                //invert height


                if (Input.GetAxis("Right Stick Y Axis") < 0)
                {

                    float key = 50;
                    float height = Time.deltaTime * Input.GetAxis("Right Stick Y Axis") * key * yspeedMultiplier * sensitivity;

                    float currentHeight = transform.GetComponent<smoothfollow>().height;
                    if (currentHeight < 12 || (aiming && currentHeight < 8))
                    {
                        transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height - (height * 2);
                        transform.GetComponent<smoothfollow>().heightDamping = 1000;
                    }

                }
                else if (Input.GetAxis("Right Stick Y Axis") > 0)
                {
                    float key = 30;
                    float height = Time.deltaTime * Input.GetAxis("Right Stick Y Axis") * key * yspeedMultiplier * sensitivity;
                    float currentHeight = transform.GetComponent<smoothfollow>().height;

                    if (currentHeight > 0)
                    {
                        if (!(currentHeight < 0.002f && aiming))
                        {

                            transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height - (height * 2);
                            transform.GetComponent<smoothfollow>().heightDamping = 1000;
                        }
                    }
                }
                else if (aiming)
                { transform.GetComponent<smoothfollow>().heightDamping = 3; }
                else
                {
                    transform.GetComponent<smoothfollow>().heightDamping = 1000;
                }



                // The inverted branch sets only highCamheight and leaves distance untouched.
                if (aiming)
                {
                    float currentHeight = transform.GetComponent<smoothfollow>().height;

                    if (currentHeight < 2)
                    {
                        // highCamheight is 1.9 plus 0.4/height clamped to 0 through 2: height 1
                        // gives 2.3, height 0.1 or 0 gives 3.9, and a negative height gives 1.9.
                        transform.GetComponent<smoothfollow>().highCamheight = 1.9f + Mathf.Clamp(0.2f / currentHeight * 2, 0, 2);
                    }
                    else
                    {
                        transform.GetComponent<smoothfollow>().highCamheight = 1.9f;
                    }
                }

            }
        }
        else
        if (mouse)
        {
            // Pitch is clamped to ±90 degrees and subtracted, so moving the mouse up gives a
            // negative x rotation, which tilts the camera up in Unity; yaw is left unbounded.
            pitch = Mathf.Clamp(pitch - speedV * Input.GetAxis("mouse y"), -90f, 90f);
            yaw += speedH * Input.GetAxis("mouse x");

            // Mouse mode writes the rotation directly and does not use smoothfollow.
            transform.eulerAngles = new Vector3(pitch, yaw, 0.0f);
        }
        else
        {
            //left and right
            if (joybase.transform.position.x < joystick.transform.position.x - 3)
            {
                // Offsets within 3 units of the base are a dead zone. Beyond that, the offset
                // divided by 30 and doubled is added each frame with no deltaTime: an offset of 33
                // adds 2.2 degrees per frame.
                float targetRotationAngle = (joystick.transform.position.x - joybase.transform.position.x)/30 ;
                transform.GetComponent<smoothfollow>().targetRotation = transform.GetComponent<smoothfollow>().targetRotation + (targetRotationAngle*2);
                transform.GetComponent<smoothfollow>().rotationDamping = 10;
            }
            else if (joybase.transform.position.x > joystick.transform.position.x + 3)
            {
                float targetRotationAngle = (joybase.transform.position.x - joystick.transform.position.x)/30 ;
                transform.GetComponent<smoothfollow>().targetRotation = transform.GetComponent<smoothfollow>().targetRotation - (targetRotationAngle * 2);
                transform.GetComponent<smoothfollow>().rotationDamping = 10;
            }
            else
            {
                transform.GetComponent<smoothfollow>().rotationDamping = 1000;
            }
            //up and down
            if (joybase.transform.position.y < joystick.transform.position.y - 3)
            {
                // Pushing the knob above the base lowers the height, by the offset divided by 120,
                // times yspeedMultiplier, divided by 60 each frame; an offset of 60 gives about
                // 0.0083 per frame, with a floor at -20.
                float height = (joystick.transform.position.y - joybase.transform.position.y) / 120f * yspeedMultiplier;
                float currentHeight = transform.GetComponent<smoothfollow>().height;
                if (currentHeight > -20)
                {
                    transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height - (height/60);
                    transform.GetComponent<smoothfollow>().heightDamping = 10;
                }
            }
            else if (joybase.transform.position.y > joystick.transform.position.y + 3)
            {

                float height = (joybase.transform.position.y - joystick.transform.position.y) / 120f * yspeedMultiplier;
                float currentHeight = transform.GetComponent<smoothfollow>().height;

                // Pulling the knob below the base raises the height, up to a ceiling of 20.
                if (currentHeight < 20)
                {
                    transform.GetComponent<smoothfollow>().height = transform.GetComponent<smoothfollow>().height + (height/60);
                    transform.GetComponent<smoothfollow>().heightDamping = 10;
                }
            }
            else
            {
                transform.GetComponent<smoothfollow>().heightDamping = 1000;
            }
        }

    }


    /// <summary>
    /// Clears the lock flags on hudBtns and smoothfollow and drops the target. Unlike the stick
    /// break in Update, it does not unparent MainCam, reseed targetRotation or restore the
    /// crosshair.
    /// </summary>
    public void unlockCam()
    {
        GameObject.Find("Button").GetComponent<hudBtns>().aimlocked = false;
        GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = false;
       
        lockedobj = null;
        locked = false;
    }
}
