/*
 * Moves this object along a linked chain of waypoints that carry camSpots components, and then
 * hands control to the DadWalk3 character. While both moving and introdone are true, Update
 * applies the current waypoint's settings once, copying camera angle, height, distance and damping
 * into MainCam's smoothfollow and taking speed and pause time for itself. It then schedules
 * changespot to advance to the next waypoint, and it eases the position toward the waypoint every
 * frame. When the target is spot3, startdad is queued once. startdad stops the movement, points
 * the camera at DadWalk3, shows the HUD buttons and swaps the active audio listener.
 * OnTriggerEnter halts the movement at any trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class camfocusMove : MonoBehaviour {
	
	public int currentSpot;
	public bool moving;
	public float speed = 1.0f;
	/// <summary>
	/// False means the settings of nextSpot have not been applied yet. Update sets it true after
	/// applying them, and changespot and OnTriggerEnter clear it so the setup runs again.
	/// </summary>
	public bool resestVars;
	public GameObject nextSpot;
	/// <summary>
	/// Each waypoint's pauseTime overwrites this before the Invoke that uses it, so the initial 10
	/// is replaced before any use.
	/// </summary>
	private float pauseTime = 10.0f;
	public bool introdone;
	/// <summary>
	/// SmoothDamp keeps its current velocity here through the ref argument, so the field must
	/// persist from frame to frame.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
    public GameObject Joystick;
    public GameObject Joybase;
    public GameObject Fire1;
	public GameObject Fire2;
	private GameObject dadbtn;
	private GameObject markerbtn;
	private GameObject btn4;
	private GameObject btn5;
	private GameObject btn6;
	private GameObject btn7;
	public GameObject btn1;
    public GameObject buttonGO;
	public bool gamepad;
	/// <summary>
	/// Guards startdad so it is scheduled only once, even if spot3 becomes the target again.
	/// </summary>
	bool startedUp;

	public GameObject pauseCanvas;
	public GameObject miniMap;

	void Start () {

		// GameObject.Find only returns active objects, so these buttons must be active when the
		// scene starts. The references are kept because the buttons are hidden below and startdad
		// shows them again later.
		dadbtn = GameObject.Find ("Button 2");
		markerbtn = GameObject.Find ("Button 3");
		btn4 = GameObject.Find ("Button 4");
		btn5 = GameObject.Find ("Button 5");
		btn6 = GameObject.Find ("Button 6");
		btn7 = GameObject.Find ("pauseBtn");

        Joystick.GetComponent<Image>().enabled = false;
        Joybase.GetComponent<Image>().enabled = false;

        dadbtn.SetActive(false);
		markerbtn.SetActive(false);
		btn4.SetActive(false);
		btn5.SetActive(false);
		btn6.SetActive(false);
		btn7.SetActive(false);
		miniMap.SetActive(false);

	}
	
    void Update()
    {

        if (moving == true)
        {
			
			if (introdone == true)
            {
                // One-time setup per waypoint. After it, only the SmoothDamp below runs until
                // changespot or OnTriggerEnter clears resestVars.
                if(resestVars != true)
                {
                    GameObject.Find("SpaceShip").GetComponent<tweenQoncomp>().enabled = true;

                    // Detaching makes this a root object, so the world positions from SmoothDamp
                    // are not offset by a former parent.
                    transform.SetParent(null);
                    GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = nextSpot.GetComponent<camSpots>().cameraAngle;
                    GameObject.Find("MainCam").GetComponent<smoothfollow>().height = nextSpot.GetComponent<camSpots>().cameraHeight;
                    GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = nextSpot.GetComponent<camSpots>().cameraDist;




                    GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = nextSpot.GetComponent<camSpots>().distDamp;

                    speed = nextSpot.GetComponent<camSpots>().speedHere;
                    pauseTime = nextSpot.GetComponent<camSpots>().pauseTime;

                    GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = nextSpot.GetComponent<camSpots>().heightDamp;
                    GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping = nextSpot.GetComponent<camSpots>().RotDamp;
                    resestVars = true;

                    // After pauseTime seconds, changespot advances nextSpot and clears resestVars,
                    // so the next Update repeats this setup for the following waypoint. Movement
                    // toward the current spot continues during the wait.
                    Invoke("changespot", pauseTime);

                    if (nextSpot.name == "spot2")
                    {
                        Fire1.SetActive(true);
                        Fire2.SetActive(true);
                        // Cancels the pending down-fade before starting the up-fade, which repeats
                        // every 0.01 s with no delay, so the two do not run at the same time.
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightDown");
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightUP", 0.0f, 0.01f);
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam = true;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().initialCamheight = 2.0f;

                    }
                    if (nextSpot.name == "spot3")
                    {
                        if (!startedUp)
                        {
                            // Fires 10 s after the spot3 setup, independent of that waypoint's
                            // pauseTime.
                            Invoke("startdad", 10.0f);
                            startedUp = true;
                        }
                       
                    }
                }

                // The smoothing time is speed × 10. For example, a speedHere of 0.5 gives 5 s,
                // roughly the time needed to settle on the waypoint.
                transform.position = Vector3.SmoothDamp(transform.position, nextSpot.transform.position, ref velocity, speed * 10);
            }
        }

    }

	/// <summary>
	/// Any trigger stops the movement. Clearing resestVars makes a later restart reapply the
	/// current waypoint's settings. A changespot already scheduled still runs.
	/// </summary>
	void OnTriggerEnter(Collider col){

		moving = false;
		resestVars = false;
	}

	void changespot(){

		resestVars = false;
		// Advances to the next waypoint in the chain. Its camSpots values are read on the next
		// Update that finds moving and introdone true.
		nextSpot = nextSpot.GetComponent<camSpots>().nextspot;

	}

	void startdad (){


        buttonGO.SetActive(true);

        // With the default of 1, the minimap is shown unless another value has been stored.
        int miniki = PlayerPrefs.GetInt("miniMap", 1);

        if (miniki == 1)
        {
            miniMap.SetActive(true);
        }


        GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController> ().deactivated = false;

        GameObject.Find ("newgameBtn").GetComponent<Button> ().enabled = false;
        GameObject.Find ("continueBtn").GetComponent<Button> ().enabled = false;
        GameObject.Find ("infoBtn").GetComponent<Button> ().enabled = false;
        moving = false;

        // The pause canvas object is hidden, but its Canvas component is enabled, so activating
        // the object later shows it right away.
        pauseCanvas.SetActive(false);
        pauseCanvas.GetComponent<Canvas>().enabled = true;

        // This local shadows the gamepad field. Any stored value other than 0 shows the on-screen
        // joystick and turns its Base and Stick images white.
        int gamepad = PlayerPrefs.GetInt("gamepad", 0);

        if (gamepad == 0)
        {
           //nothing 
        }else{
            Joystick.GetComponent<Image>().enabled = true;
            Joybase.GetComponent<Image>().enabled = true;

            GameObject.Find("Base").GetComponent<Image>().color = Color.white;
            GameObject.Find("Stick").GetComponent<Image>().color = Color.white;
        }

        // The camera follow target and FxPro's depth-of-field target both switch to the same
        // character.
        GameObject.Find ("MainCam").GetComponent<smoothfollow>().target = GameObject.Find("DadWalk3").transform;
        GameObject.Find ("MainCam").GetComponent<FxPro>().DOFParams.Target = GameObject.Find("DadWalk3").transform;

        GameObject.Find ("MainCam").GetComponent<smoothfollow>().height = 5.0f;

        GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled = true;

		dadbtn.SetActive(true);
		markerbtn.SetActive(true);
		btn4.SetActive(true);
		btn5.SetActive(true);
		btn6.SetActive(true);
		btn7.SetActive(true);
       
        // Keeps a single active audio listener by moving it from the camera to the character.
        GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled = true; 
        GameObject.Find("MainCam").GetComponent<AudioListener>().enabled = false; 


        // Both characters get the angle and distance of the last waypoint reached, with the height
        // fixed at 5 to match the camera height set above.
        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle = nextSpot.GetComponent<camSpots>().cameraAngle;
        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight = 5.0f;
        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist = nextSpot.GetComponent<camSpots>().cameraDist;

        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle = nextSpot.GetComponent<camSpots>().cameraAngle;
        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = 5.0f;
        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = nextSpot.GetComponent<camSpots>().cameraDist;

        btn1.SetActive(true);
      
		
	}

}
