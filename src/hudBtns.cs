/*
 * Prepares the HUD controller for a scene before play begins. Awake runs first and records the
 * scene's fog mode and a starting fog value in fogType and fogdensity. Start then builds the input
 * action set from saved bindings or defaults, and loads the attack totals from saved upgrades. It
 * picks controller or keyboard-and-mouse mode from the same preference, caches scene objects,
 * hides the touch buttons, dog menu, markers, popups and gauges, and records the starting camera
 * and vignette values. Other members of the partial class read this field state. Start finishes by
 * deactivating its own object when offOnStart is set.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;
using UnityEngine.SceneManagement;
using Steamworks;
using ProBuilder2.Common;

// this is the HUD script, the hub for all the action. every mouse and gamepad button press is referenced here.
//nothing happens without this script interacting with it.

public partial class hudBtns : MonoBehaviour {

	public Sprite Action1;						
	public Sprite Action2;					
	public Sprite Action3;					
	public Sprite Action4;					

	public bool taptomove = true;
	public bool zommVar; 
	public bool BirdeyeVar; 
	public bool attack; 
	bool attackingMove; 
	bool attackingMoveBoost; 
	int attackingMoveBoostcount;

	float attacktime =.07f;
	public bool attackTripod;  
	public bool buildPath;
	public bool piggyback;
	public bool actionAge; //activate ageing mechanic
	public bool camLockDad;
	public bool camLockBoy;
	public int scoreKeep1;
	public bool carrying;
	public bool carryingBoy;
	public bool pushing;

	public bool climbing;
	public bool boating;
	public bool horsing;
	public bool petHorsing;
	public bool bowed;
	public bool bowedAim;
	public bool boyEgg;
	public bool gamePad;
	public bool startCamSaveCame; 
	public bool startCamIsZoomed; 
	public GameObject carryingThisobj; 
	public GameObject collidingThisobj; 
	public GameObject horseThisObj; 
	public GameObject ladderThisObj; 
	public GameObject pushThisObj; 
	public GameObject boatBtnGO; 
	public GameObject ladderBtnGO; 
	public GameObject pushBtnGO; 
	public GameObject carryBtnGO; 
	GameObject someObject; 
	bool zoomIn; 
	public MonoBehaviour someJS; 
	Vector3 creationC;
	Quaternion creationR;

	public Material oldmaterial;
	GameObject dadVar;
	GameObject boyVar;
	GameObject eggVar;
	GameObject bowVar;
	GameObject dogVar;
	bool eggBoy; 
	bool camOnBoy; 

	public bool charMarkers;
	public bool dogMenu;
	bool dogMenuPrecise; 
	public bool boyPointerOn;

	public GameObject markerDog;
	public GameObject markerDad;
	public GameObject markerBoy;
	public GameObject laserBoy;

	public bool walkToDad;
	GameObject dadAudio; 
	GameObject boyAudio; 
	GameObject dogAudio; 

	bool attackBtnPressed;
	int attackBtnPressedNum;
	bool runBtnPressed; 
	int runBtnPressedNum;
	/// <summary>
	/// attack1 and attack1Total are both overwritten in Start as 5 plus the saved "dash1" upgrade
	/// count, and the current charge starts full. With dash1 = 3, both become 8.
	/// </summary>
	public int attack1 = 5; //attack 1
	int attack2 = 5; //attack 2
	/// <summary>
	/// attack2Total is rebuilt the same way from the "arrow8" preference. For example, arrow8 = 2
	/// gives 7, and attack2 is set equal to it.
	/// </summary>
	public int attack1Total = 5; //attack 1
	public int attack2Total = 5; //attack 2

	float vignetting;
	float vignettingCorner;
	float dofAmount;

	public bool isInSloMo;
	int sloMoAmount=20;
	/// <summary>
	/// Holds a fog density when fogType is 1. When fogType is 2 it holds a linear fog end distance.
	/// Awake overwrites the 0.04 initializer before Start reads it.
	/// </summary>
	public float fogdensity = 0.04f;
	/// <summary>
	/// Awake sets this to 2 when the scene's fog mode is linear and to 1 for any other mode.
	/// </summary>
	int fogType = 1;

	public bool mouse;
	public bool replenishingAttack;
	public bool noHorseThisLevel;
	public bool horseHasGravity;

	/// <summary>
	/// This WaitForSeconds instance is cached once so each half-second wait can reuse it instead of
	/// allocating a new one.
	/// </summary>
	WaitForSeconds delayDadAttack = new WaitForSeconds(0.5f);
	public MyCharacterActions characterActions;
	GameObject SetupObj;
	GameObject attackrunBtn;
	public GameObject flame1; 
	public GameObject flame2; 
	public GameObject flame3; 
	public GameObject flame4; 
	GameObject flameClone1; 
	GameObject flameClone2; 
	GameObject flameClone3; 
	GameObject flameClone4; 
	GameObject fanCrate;//fan use
	GameObject preyMarkers;
	public bool fanCrateDeath;
	public GameObject joystick;
	public GameObject joystick1;
	public GameObject fireObj; 

	bool runningDad;

    bool xx;
    bool yy;
    bool ll;
    bool rr;
    bool rt;
    bool lt;

    bool aa;
    bool bb;
    bool cc;
    bool dd;

    bool pp;
    public bool offOnStart;

    public bool dead;
    public bool aimlocked;
    public bool reversing;
    /// <summary>
    /// Start replaces one of the two camera pairs with the smoothfollow height and distance when
    /// startCamSaveCame is set. startCamIsZoomed chooses which pair: ziHeight and zidist, or
    /// zoHeight and zodist. The other pair keeps these initial values.
    /// </summary>
    float ziHeight = 5;
    public float zidist = 8;
    float zoHeight = 10;
    public float zodist = 20;

    bool hasPetHorse;

    float vigAmount;
    float initaialFog;

    public bool superDad;
    bool cineMatic;
    float savedCamHeight;
    float savedCamDist;
    float savedCamRot;
    GameObject camVar;

	int animationNumber;

	public GameObject birdObj;
	public GameObject birdObjClone;

	bool attackBtnHoldIsWaiting = false;
	int birdHold;
	int birdHoldName;

	protected Callback<GameOverlayActivated_t> m_GameOverlayActivated;

	// Use this for initialization
	void Start () 
	{
        // A fresh action set is created on every Start, so bindings come only from the preferences
        // or the defaults below.
        characterActions = new MyCharacterActions();

        // The "gamepad" preference that later picks the input mode also picks the saved set here.
        // A value of 1 (keyboard mode) loads "Bindings" and 0 (controller mode) loads
        // "Bindings-cont". If the key for the current mode is absent, the defaults are used even
        // when the other mode has a saved set.
        if (PlayerPrefs.HasKey("Bindings") && PlayerPrefs.GetInt("gamepad",0) == 1)
        {
            string data = PlayerPrefs.GetString("Bindings");
            characterActions.Load(data);
            Debug.Log("bnd");
        }
        else if (PlayerPrefs.HasKey("Bindings-cont") && PlayerPrefs.GetInt("gamepad", 0) == 0)
        {
            string data = PlayerPrefs.GetString("Bindings-cont");
            characterActions.Load(data);
            Debug.Log("bnd-cont");
        }
        else
        {
            // Each default action gets one controller control and one key. RunWalk and AimLocked
            // share LeftBumper as their controller default. camLeft and camRight get keys only.
            characterActions.Switch.AddDefaultBinding(InputControlType.Action3);
            characterActions.Switch.AddDefaultBinding(Key.Key2);

            characterActions.PiggyBack.AddDefaultBinding(InputControlType.Action4);
            characterActions.PiggyBack.AddDefaultBinding(Key.Q);

            characterActions.dogMenu.AddDefaultBinding(InputControlType.DPadLeft);
            characterActions.dogMenu.AddDefaultBinding(Key.Z);

            characterActions.Bow.AddDefaultBinding(InputControlType.Action2);
            characterActions.Bow.AddDefaultBinding(Key.Alt);

            characterActions.Markers.AddDefaultBinding(InputControlType.DPadUp);
            characterActions.Markers.AddDefaultBinding(Key.X);

            characterActions.SloMo.AddDefaultBinding(InputControlType.LeftStickButton);
            characterActions.SloMo.AddDefaultBinding(Key.Control);

            characterActions.ActionBtn.AddDefaultBinding(InputControlType.Action1);
            characterActions.ActionBtn.AddDefaultBinding(Key.E);

            characterActions.PetHorse.AddDefaultBinding(InputControlType.DPadRight);
            characterActions.PetHorse.AddDefaultBinding(Key.F);

            characterActions.RunWalk.AddDefaultBinding(InputControlType.LeftBumper);
            characterActions.RunWalk.AddDefaultBinding(Key.CapsLock);

            characterActions.AimLocked.AddDefaultBinding(InputControlType.LeftBumper);
            characterActions.AimLocked.AddDefaultBinding(Key.R);

            characterActions.FireAttack.AddDefaultBinding(InputControlType.RightBumper);
            characterActions.FireAttack.AddDefaultBinding(Key.Space);

            // The right-stick press is added to Zoom with AddBinding rather than as a default
            // binding, while Shift is added as a default.
            characterActions.Zoom.AddBinding(new DeviceBindingSource(InputControlType.RightStickButton));
            characterActions.Zoom.AddDefaultBinding(Key.Shift);

            characterActions.LookDown.AddDefaultBinding(InputControlType.DPadDown);
            characterActions.LookDown.AddDefaultBinding(Key.C);

            characterActions.Pause.AddDefaultBinding(InputControlType.Command);
            characterActions.Pause.AddDefaultBinding(Key.Escape);

            characterActions.camLeft.AddDefaultBinding(Key.V);
            characterActions.camRight.AddDefaultBinding(Key.B);
        }

        // The touch buttons are moved far off screen rather than deactivated, so they stay active.
        // Each name must match an active object, or the chained transform access throws.
        GameObject.Find("Button").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 1").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 2").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 3").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 4").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 5").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 6").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("Button 7").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("BowArrow").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("swapBtn").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("horseBtn").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("CarryBtn").transform.position = new Vector3(-10000, 1000, 0);
        GameObject.Find("pushBtn").transform.position = new Vector3(-10000, 1000, 0);

       
        // boatBtn and the inspector-assigned ladderBtnGO are optional and are checked before
        // moving. Every other button here is required.
        if(GameObject.Find("boatBtn") )
            {
                GameObject.Find("boatBtn").transform.position = new Vector3(-10000, 1000, 0);
        }
        if (ladderBtnGO)
        {
            ladderBtnGO.transform.position = new Vector3(-10000, 1000, 0);
        }

        // dogBtn is a UI element, so it is moved through anchoredPosition3D. The dogBtns group is
        // placed at (80, 6) on its anchor.
        GameObject.Find("dogBtn").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(-10000, 1000, 0);
        GameObject.Find("dogBtns").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(80, 6, 0);
        int attackInt = PlayerPrefs.GetInt("dash1", 0);
        int rangeInt = PlayerPrefs.GetInt("arrow8", 0);

        attack1Total = 5 + attackInt;
        attack1 = attack1Total;
        attack2Total = 5 + rangeInt;
        attack2 = attack2Total;
        // gamePad is set true before the branch, so the default preference value 0 leaves
        // controller mode on.
        gamePad = true;
        if (PlayerPrefs.GetInt("gamepad", 0) == 0)
        {
            gamePad = true;
            // These ListenOptions affect rebinding in controller mode. Only controller input is
            // accepted, one binding is allowed per type, and a new binding unsets any duplicate.
            characterActions.ListenOptions.IncludeControllers = true;
            characterActions.ListenOptions.IncludeMouseButtons = false;
            characterActions.ListenOptions.IncludeMouseScrollWheel = false;
            characterActions.ListenOptions.UnsetDuplicateBindingsOnSet = true;
            characterActions.ListenOptions.MaxAllowedBindingsPerType = 1;
            characterActions.ListenOptions.IncludeKeys = false;
            Cursor.visible = false;
            joystick = GameObject.Find("Joystick");
            joystick1 = GameObject.Find("Joystick (1)");
            // In controller mode both on-screen joysticks are deactivated. The keyboard branch
            // deactivates only "Joystick".
            joystick.SetActive(false);
            joystick1.SetActive(false);
            
        }
        else
        {
            joystick = GameObject.Find("Joystick");
            joystick1 = GameObject.Find("Joystick (1)");
            joystick.SetActive(false);
           gamePad = false;
            Cursor.visible = true;
            characterActions.ListenOptions.IncludeControllers = false;
            characterActions.ListenOptions.IncludeMouseButtons = false;
            characterActions.ListenOptions.IncludeMouseScrollWheel = false;

            characterActions.ListenOptions.IncludeKeys = true;
            characterActions.ListenOptions.IncludeModifiersAsFirstClassKeys = true;
            // Keyboard mode adds the left mouse button to FireAttack on top of the loaded or
            // default bindings. It also tells the camera's CameraJoystick that no gamepad is in
            // use.
            mouse = true; characterActions.FireAttack.AddDefaultBinding(Mouse.LeftButton);

            GameObject.Find("MainCam").GetComponent<CameraJoystick>().gamePad = false;
        }

        camVar = GameObject.Find("MainCam");
        zommVar = true;
		dead = false;

		// eggboy is optional. The eggBoy flag records whether it is present, and eggVar is set
		// only when it is found.
		if(GameObject.Find("eggboy") != null )
		{
			eggBoy = true;
			eggVar = GameObject.Find("eggboy");
		
		}
		else
			eggBoy = false;

		attackrunBtn = GameObject.Find("Button 6");
		SetupObj = GameObject.Find("SetupObj");
        // Food and tent are reset to 75 in the preferences every time the scene starts, discarding
        // earlier values.
        PlayerPrefs.SetFloat("food", 75);
        PlayerPrefs.SetFloat("tent", 75);

        // The saved "easteregg" flag grants the pet horse unless this level's noHorseThisLevel is
        // set.
        int eggHorse  = PlayerPrefs.GetInt("easteregg", 0);
		if(eggHorse == 1 && !noHorseThisLevel)
		{
			hasPetHorse = true;
		}



		// Both branches hide the dog menu the same way. The Button components are disabled so the
		// invisible buttons cannot be pressed, and their renderers are zeroed. The dog branch also
		// caches dogVar and fades the tent and food bars and gauges out over 4.4 seconds.
		if(GameObject.Find("dog_01") != null )
		{
			dogVar = GameObject.Find("dog_01");

			GameObject.Find("tentBar").GetComponent<Image>().CrossFadeAlpha(0f, 4.4f, false);
			GameObject.Find("tentGauge").GetComponent<Image>().CrossFadeAlpha(0f, 4.4f, false);
			GameObject.Find("foodBar").GetComponent<Image>().CrossFadeAlpha(0f, 4.4f, false);
			GameObject.Find("foodGauge").GetComponent<Image>().CrossFadeAlpha(0f, 4.4f, false);

			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogHolder").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogDeerBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogFireBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogTentBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogStayBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogDadBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);

			// The scroll images and their texts fade over 0.4 seconds, except the stay scroll,
			// which takes 1.4 seconds.
			GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0f, 1.4f, false);
			GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			
			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 1.4f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);

			// The holder's CanvasGroup alpha is set to zero, which also hides every child under
			// it.
			GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha = 0f;
		}

		else 
		{
			// Without dog_01 the same UI objects are still required, because each Find result is
			// used without a null check.
			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogHolder").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogDeerBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogFireBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogTentBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogStayBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
			GameObject.Find("dogDadBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);

			GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0f, 1.4f, false);
			GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0f, 0.4f, false);
			
			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 1.4f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0f, 0.4f, false);

			GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha = 0f;
		}
		// The characters, audio objects and laser are looked up by name once here, so later code
		// can use these fields without searching again.
		boyVar = GameObject.Find("BoyWalk3");
		dadVar = GameObject.Find("DadWalk3");
		boyAudio = GameObject.Find("boyAudio");
		dadAudio = GameObject.Find("dadAudio");
		dogAudio = GameObject.Find("dogAudio");
		laserBoy = GameObject.Find("laserChild");

		markerDad = GameObject.Find("dadArrow");
		markerBoy = GameObject.Find("boyArrow");
		// The arrows are found while still active and then deactivated. GameObject.Find cannot
		// return them after this, so the fields hold the only references.
		markerDad.SetActive(false);
		markerBoy.SetActive(false);

		// When the scene has no dog arrow, markerDog refers to the dad arrow, so code that toggles
		// markerDog acts on that object instead of a null field.
		if(GameObject.Find("dogArrow") != null )
		{
			markerDog = GameObject.Find("dogArrow");
			markerDog.SetActive(false);
		}
		else
			markerDog = markerDad;

		// The dad starts in running mode. The runningDad flag and the controller's running field
		// are set together.
		runningDad = true;

		GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().running = true;

		// piggyBackBtn is called here only when offOnStart is false.
		if(!offOnStart)
			piggyBackBtn();

		// The bow is found while active and then hidden, so bowVar is the only handle left for
		// showing it again.
		bowVar = GameObject.Find("dadBow");
		bowVar.SetActive(false);

		someObject = GameObject.Find("BoyWalk3");
		// CharacterMotor is looked up by its type name as a string and cast to MonoBehaviour.
		// someJS is null if the boy has no such component.
		someJS = someObject.GetComponent("CharacterMotor") as MonoBehaviour;
		// controlBtn2 is called after someJS has been set.
		controlBtn2();

        // For a scene that starts with a saved camera, the current smoothfollow height and
        // distance become the pair for whichever zoom state is active. A zoomed start also halves
        // fogdensity: 0.04 becomes 0.02. For linear fog the end distance is halved instead, for
        // example 60 becomes 30. It also sets zoomvar on both characters' ignorecollison
        // components.
        if (startCamSaveCame)
        {
            if (startCamIsZoomed)
            {
                fogdensity = fogdensity / 2;
                    GameObject.Find("DadWalk3").GetComponent<ignorecollison>().zoomvar = true;
                    GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().zoomvar = true;

                    ziHeight = GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
                    zidist = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
            }
            else
            {
                zoHeight = GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
                zodist = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
            }
        }


		    	// The popups fade out over 0.1 seconds, so they are effectively hidden when play
		    	// begins.
		    	GameObject.Find("poupCarryFawn").GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, false);
		    	GameObject.Find("poupCarry").GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, false);
		    	GameObject.Find("poupLadder").GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, false);
		    	GameObject.Find("poupNoPiggy").GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, false);
		    	GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0f, 0.1f, false);
		
		// The attack and slow-motion gauges are made fully transparent at once rather than faded.
		GameObject.Find("attackGauge1").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("attackbar1").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("attackGauge2").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("attackbar2").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("sloMoGauge").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("sloMoGauge2").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("sloMoBar").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("sloMoText").GetComponent<CanvasRenderer>().SetAlpha(0f);
		// The vignette effect on MainCam is optional. Only when it exists are its blurSpread and
		// blur stored in vignetting and vignettingCorner; otherwise both stay 0.
		if(GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>())
        {
			vignetting = GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().blurSpread;
			vignettingCorner = GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().blur;
		}

		// Deactivation comes last, so all the setup above still runs. Only the fields keep the
		// values for when the object is enabled again.
		if(offOnStart)
            {
                this.gameObject.SetActive(false);
                
            }
    }

	/// <summary>
	/// Unity runs Awake before Start, so the fog value chosen here is what Start may halve for a
	/// zoomed starting camera.
	/// </summary>
	void Awake (){
		
		// In linear mode, fogdensity takes the fade component's fogAmount when MainCam has a
		// fadeSceneIn component, or else the scene's fog end distance.
		if(RenderSettings.fogMode == FogMode.Linear)
		{
			fogType = 2;

			if(GameObject.Find("MainCam").GetComponent<fadeSceneIn>())
				fogdensity = GameObject.Find("MainCam").GetComponent<fadeSceneIn>().fogAmount;
			else
				fogdensity = RenderSettings.fogEndDistance;
		}
		else
		{
			// In every other fog mode, fadeSceneIn's fogAmount again takes priority over the
			// scene's fog density.
			fogType = 1;
			if(GameObject.Find("MainCam").GetComponent<fadeSceneIn>())
				fogdensity = GameObject.Find("MainCam").GetComponent<fadeSceneIn>().fogAmount;
			else
				fogdensity = RenderSettings.fogDensity;
		}
	}
}
