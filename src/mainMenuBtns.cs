/// <summary>
/// Runs the title screen and its settings panels. Start restores saved display, camera and effect
/// options, hides the dog command buttons, and schedules a timed intro (colour effects, camera
/// zoom, fog fade, menu focus) through Invoke calls. The public methods are handlers for the menu
/// buttons and settings controls. New game and continue both fade the menu and remove its Button
/// components; continue then loads another scene after four seconds. Opening the settings panel
/// copies stored PlayerPrefs values onto its controls, and each handler writes its control's state
/// back to PlayerPrefs and applies it to the main camera, the characters or the audio objects.
/// Almost every object is found by name with GameObject.Find on each call, so every named object
/// must exist and be active when the handler that uses it runs.
/// </summary>
public

class mainMenuBtns : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// When true, newGameBtn returns without doing anything. Nothing in this class assigns it, so
	/// its value comes from the Inspector or from other components.
	/// </summary>
	public bool locked;

	/// <summary>
	/// The canvases below are kept as serialized references because GameObject.Find only returns
	/// active objects. newGameBtn, infoBtn, langCanvasBtn and ControlsCanvasBtn call
	/// SetActive(true) on them before any Find call that must reach them or their children.
	/// </summary>
	public UnityEngine.GameObject infoCanvas;

	public UnityEngine.GameObject pauseCanvas;

	public UnityEngine.GameObject tutCanvas;

	public UnityEngine.GameObject deathCanvas;

	public UnityEngine.GameObject creditsCanvas;

	public UnityEngine.GameObject langCanvas;

	public UnityEngine.GameObject controlCanvas;

	/// <summary>
	/// Shown alternately by setting CanvasGroup alpha, interactable and blocksRaycasts together.
	/// toggleKeyBoardMouse treats a keyboardPopUp alpha of exactly 0 as meaning the controller
	/// panel is the one showing.
	/// </summary>
	public UnityEngine.GameObject controllerPopUp;

	public UnityEngine.GameObject keyboardPopUp;

	/// <summary>
	/// Selected first when infoBtn opens the settings panel; later in the same call the selection
	/// moves to doneInfoBtn2.
	/// </summary>
	public UnityEngine.GameObject doneBtn;

	/// <summary>
	/// Carries the hudBtns component whose mouse and gamePad flags toggleKeyBoardMouse sets.
	/// </summary>
	public UnityEngine.GameObject buttonObj;

	/// <summary>
	/// True when the stored "gamepad" value is 0 or missing, which is the inverse of what
	/// toggleKeyBoardMouse stores for keyboard and mouse (1). newGameBtn hides the cursor only when
	/// this is true.
	/// </summary>
	public bool gamePad;

	/// <summary>
	/// Full resolution baseline that toggleHD uses. Start reads it from the "screenWidth" and
	/// "screenHeight" prefs and falls back to the current screen size when they are missing.
	/// </summary>
	float swidth;

	float sheight;

	/// <summary>
	/// Current fog density during the intro fade. Start sets it to 0.3 and fadeVign steps it toward
	/// fogAmount.
	/// </summary>
	float vigAmount;

	/// <summary>
	/// The MainCam object, cached by Start and used by the zoom methods and infoBtn. Other handlers
	/// look MainCam up again by name.
	/// </summary>
	UnityEngine.GameObject vigCAm;

	/// <summary>
	/// Set by the first accepted newGameBtn call; every later call returns at the guard.
	/// </summary>
	bool gameStarted;

	/// <summary>
	/// Terrain detail density captured at Start from qualitySetup. sliderChanged always scales from
	/// this baseline, not from the terrain's current value, so repeated quality changes do not
	/// compound.
	/// </summary>
	float detaildensity;

	/// <summary>
	/// Set by Update once the D-pad vertical axis moves. It is private and nothing in this class
	/// resets it, so it stays true for the life of this component. waitfortextfade then keeps the
	/// current selection instead of forcing one.
	/// </summary>
	bool yNavi;

	/// <summary>
	/// Keeps setupSlider from running twice. A second run would add another listener to each
	/// slider, so every change would run its handler once more.
	/// </summary>
	bool setupSliders;

	/// <summary>
	/// Fog density at which fadeVign stops. It is public, so a value set in the Inspector replaces
	/// the 0.008 default.
	/// </summary>
	public float fogAmount = 0.008f;

	float cameraHeight = 100f;

	/// <summary>
	/// Selects fadeVign's mode: 1 lowers fog density, any other value raises fog end distance.
	/// Start sets it to 1.
	/// </summary>
	int fogType = 1;

	/// <summary>
	/// Holds the follow distance that zoomStart reads, so zoomStart2 can restore it. The initial 20
	/// is overwritten before it is used.
	/// </summary>
	float distCam = 20f;

	private void Start()
	{
		// PlayerPrefs stores integers; the result is widened to float so toggleHD can divide it by
		// 1.3 without integer truncation.
		this.swidth = UnityEngine.PlayerPrefs.GetInt("screenWidth", UnityEngine.Screen.width);
		this.sheight = UnityEngine.PlayerPrefs.GetInt("screenHeight", UnityEngine.Screen.height);
		// SetupObj with a qualitySetup component must exist when Start runs, otherwise the chained
		// GetComponent throws.
		this.detaildensity = UnityEngine.GameObject.Find("SetupObj").GetComponent<qualitySetup>().detaildensity;
		// firstRun comes from FileBasedPrefs, not PlayerPrefs. A stored 0 or a missing key counts
		// as a first run. resetProgress writes 0 to both stores, so the menu behaves as on a first
		// run after a reset.
		int firstRun = FileBasedPrefs.GetInt("firstRun", 0);
		if (firstRun == 0)
		{
			// On a first run the continue entry is recoloured from the hex string, then its Text
			// and Button are disabled. That leaves it invisible and unclickable, and focus goes to
			// newGameText.
			UnityEngine.Color color = new UnityEngine.Color();
			UnityEngine.ColorUtility.TryParseHtmlString("#3D3D3D66", out color);
			UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Text>().color = color;
			// The selection is cleared before each SetSelectedGameObject in this class. The
			// EventSystem ignores a request to select the object that is already selected, so
			// clearing first makes it send select events and redraw the highlight again.
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("newGameText"), null);
			UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Text>().enabled = false;
			UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Button>().enabled = false;
			// First-run field of view setting. fovChanged maps a slider value v to 27 + v degrees,
			// so 10 corresponds to 37 degrees.
			UnityEngine.PlayerPrefs.SetFloat("fovSlider", 10f);
		}
		else
		{
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("continueText"), null);
		}
		// A missing key defaults to 30 here. Any stored value other than exactly 30, such as 60,
		// selects 60 fps.
		int frameRate = UnityEngine.PlayerPrefs.GetInt("frameRate", 30);
		if (frameRate == 30)
		{
			UnityEngine.Application.targetFrameRate = 30;
		}
		else
		{
			UnityEngine.Application.targetFrameRate = 60;
		}
		// A stored 0 (or no key) means gamepad. toggleKeyBoardMouse writes 1 when switching to
		// keyboard and mouse, and 0 when switching back.
		if (UnityEngine.PlayerPrefs.GetInt("gamepad", 0) == 0)
		{
			this.gamePad = true;
		}
		else
		{
			this.gamePad = false;
		}

		// Both tint strengths take the same warmth value. The effect is switched off here and back
		// on by turnOnColorEffects 0.1 s later, the same off-then-on sequence warmthChanged uses
		// after each slider change.
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().CloseTintStrength = UnityEngine.PlayerPrefs.GetFloat("warmSlider", 0f);
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().FarTintStrength = UnityEngine.PlayerPrefs.GetFloat("warmSlider", 0f);
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().enabled = false;
		this.Invoke("turnOnColorEffects", 0.1f);
		// The dog buttons are disabled and drawn at alpha 0 rather than deactivated, so they stay
		// findable by GameObject.Find and can be shown again by changing alpha and enabled flags.
		UnityEngine.GameObject.Find("dogDeerBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		UnityEngine.GameObject.Find("dogFireBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		UnityEngine.GameObject.Find("dogTentBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		UnityEngine.GameObject.Find("dogStayBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		UnityEngine.GameObject.Find("dogDadBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
		UnityEngine.GameObject.Find("dogHolder").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		UnityEngine.GameObject.Find("dogDeerBtn").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		UnityEngine.GameObject.Find("dogFireBtn").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		UnityEngine.GameObject.Find("dogTentBtn").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		UnityEngine.GameObject.Find("dogStayBtn").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		UnityEngine.GameObject.Find("dogDadBtn").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
		// Intro timeline measured from Start: colour effects at 0.1 s, zoomStart at 0.2 s (which
		// chains zoomStart2 at 0.4 s and zoomStart3 at 10.4 s), focus reset at 4 s, and fadeVign
		// every 0.01 s from now until it cancels itself.
		this.Invoke("waitfortextfade", 4f);
		this.Invoke("zoomStart", 0.2f);
		this.vigCAm = UnityEngine.GameObject.Find("MainCam");
		// Starting fog density for fadeVign. With the default fogAmount of 0.008 and a step of
		// 0.001 per call, it takes about (0.3 − 0.008) / 0.001 = 292 calls to finish.
		this.vigAmount = 0.3f;
		this.InvokeRepeating("fadeVign", 0f, 0.01f);
		this.fogType = 1;
		// Edge detection is touched only if MainCam has that component. Stored 1 enables it; any
		// other value, including the default 0, disables it.
		int outline = UnityEngine.PlayerPrefs.GetInt("outlineCam", 0);
		if (outline == 1)
		{
			if (this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
			{
				this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = true;
			}
		}
		else if (this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
		{
			this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = false;
		}
		// Here MainCam must carry a PostProcessingBehaviour with a profile, because the ambient
		// occlusion flag is written without a null check. The missing-key default is 1 (on).
		int ambientOcclusion = UnityEngine.PlayerPrefs.GetInt("ao", 1);
		if (ambientOcclusion == 1)
		{
			this.vigCAm.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
		}
		else
		{
			this.vigCAm.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
		}
		// MainCam must carry smoothfollow. Stored 1 turns its cinematic mode on, and anything else
		// turns it off.
		int cinematic = UnityEngine.PlayerPrefs.GetInt("cinematicCam", 0);
		if (cinematic == 1)
		{
			this.vigCAm.GetComponent<smoothfollow>().cinematicCam = true;
		}
		else
		{
			this.vigCAm.GetComponent<smoothfollow>().cinematicCam = false;
		}
	}

	/// <summary>
	/// Adds onValueChanged listeners to each settings slider that Find can reach; a slider that is
	/// missing or inactive is skipped. Each lambda ignores the value it receives, and the handler
	/// reads the slider again itself. infoBtn calls this after activating infoCanvas and before
	/// assigning slider values, so those assignments already run the handlers. A skipped slider
	/// never gets a listener, because setupSliders is set at the end regardless.
	/// </summary>
	private void setupSlider()
	{
		if (UnityEngine.GameObject.Find("qualitySlider2") != null)
		{
			UnityEngine.GameObject.Find("qualitySlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
					{
						this.sliderChanged();
					});
		}
		if (UnityEngine.GameObject.Find("sfxSlider2") != null)
		{
			UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
					{
						this.sfxChanged();
					});
		}
		if (UnityEngine.GameObject.Find("musicSlider2") != null)
		{
			UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
					   {
						   this.musicChanged();
					   });
		}
		if (UnityEngine.GameObject.Find("sensitivitySlider2") != null)
		{
			UnityEngine.GameObject.Find("sensitivitySlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
						{
							this.sensitivityChanged();
						});
		}
		if (UnityEngine.GameObject.Find("sensitivityAimSlider2") != null)
		{
			UnityEngine.GameObject.Find("sensitivityAimSlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
						{
							this.sensitivityAimChanged();
						});
		}
		if (UnityEngine.GameObject.Find("fovSlider2") != null)
		{
			UnityEngine.GameObject.Find("fovSlider2").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
					{
						this.fovChanged();
					});
		}
		if (UnityEngine.GameObject.Find("warmSlider") != null)
		{
			UnityEngine.GameObject.Find("warmSlider").GetComponent<UnityEngine.UI.Slider>().onValueChanged.AddListener((float value) =>
					{
						this.warmthChanged();
					});
		}
		// Set even when some sliders were skipped, so later settings openings do not try again.
		this.setupSliders = true;
	}

	/// <summary>
	/// Polls the raw D-pad vertical axis every frame. Any non-zero value in either direction marks
	/// that the player has navigated with the D-pad. This only affects the focus choice
	/// waitfortextfade makes.
	/// </summary>
	private void Update()
	{
		if (UnityEngine.Input.GetAxisRaw("D-Pad Y Axis") > 0f)
		{
			this.yNavi = true;
		}
		if (UnityEngine.Input.GetAxisRaw("D-Pad Y Axis") < 0f)
		{
			this.yNavi = true;
		}
	}

	/// <summary>
	/// Starts the continue sequence. It fades the title, removes the menu Buttons, plays the click
	/// sound, fades deathOverlay to opaque over 4 s, and moves the logo. After 4 s
	/// continueLevelLoad loads blankScene. nextlevelname is stored immediately, so it is already
	/// saved when that load happens.
	/// </summary>
	public void continueBtn()
	{
		// deathCanvas is activated first because the Find calls for deathCanvas and deathOverlay
		// further down only see active objects.
		this.deathCanvas.SetActive(true);
		UnityEngine.GameObject.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 2f, false);
		UnityEngine.GameObject.Find("titleBar1").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("titleBar2").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("titleBar11").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("titleBar22").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
		// Destroy removes the Button components at the end of this frame. After that the menu
		// entries can no longer be clicked or submitted during the fade, while their Text
		// components stay behind to be faded out.
		Destroy(UnityEngine.GameObject.Find("newGameText").GetComponent<UnityEngine.UI.Button>());
		Destroy(UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Button>());
		Destroy(UnityEngine.GameObject.Find("infoText").GetComponent<UnityEngine.UI.Button>());
		Destroy(UnityEngine.GameObject.Find("exitText").GetComponent<UnityEngine.UI.Button>());
		UnityEngine.GameObject.Find("newGameText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("infoText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("exitText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
		UnityEngine.GameObject.Find("continueBtn").GetComponent<UnityEngine.AudioSource>().PlayDelayed(0f);
		UnityEngine.GameObject.Find("deathCanvas").GetComponent<UnityEngine.Canvas>().enabled = true;
		UnityEngine.GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1f, 4f, false);
		// SetParent keeps the logo's world position but makes its local coordinates relative to
		// Canvas. The tween then moves it to Canvas-local y = 0 over 3 s after a 0.1 s delay,
		// using cubic ease in and out.
		UnityEngine.GameObject.Find("logo").transform.SetParent(UnityEngine.GameObject.Find("Canvas").transform);
		iTween.MoveTo(UnityEngine.GameObject.Find("logo"), iTween.Hash(new object[]
				{
					"y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 3
				}));
		// The 4 s delay equals the overlay's fade time, so the scene changes once the overlay has
		// reached full opacity.
		this.Invoke("continueLevelLoad", 4f);
		UnityEngine.PlayerPrefs.SetString("nextlevelname", "levelScene");
	}
	/// <summary>
	/// Called by name through Invoke from continueBtn. LoadLevel replaces the current scene, which
	/// destroys this component with it.
	/// </summary>
	void continueLevelLoad()
	{
		UnityEngine.Application.LoadLevel("blankScene");
	}

	/// <summary>
	/// Starts a new game at most once per loaded scene, guarded by gameStarted and locked. It
	/// activates the in-game canvases and seeds food and tent at 75. It knocks the rigidbodies
	/// under rigidGO, enables the characters and camera focus movement, fades the menu, and hides
	/// every tutorial element. Timers: additionalSetup at 4 s, voice-over audio and VOfunc at 6 s,
	/// credit roll at 90 s.
	/// </summary>
	public void newGameBtn()
	{
		if (!this.gameStarted && !this.locked)
		{
			if (this.gamePad)
			{
				UnityEngine.Cursor.visible = false;
			}
			// Set before anything else, so a second call returns at the guard. Destroy only
			// removes the Buttons at the end of this frame, so the guard is what stops input that
			// arrives before then.
			this.gameStarted = true;
			// Activated first because later Find calls in this method, and in additionalSetup 4 s
			// later (for example "pauseCanvas/title/"), can only reach active objects.
			this.tutCanvas.SetActive(true);
			this.pauseCanvas.SetActive(true);
			this.deathCanvas.SetActive(true);
			this.creditsCanvas.SetActive(true);
			UnityEngine.PlayerPrefs.SetFloat("food", 75f);
			UnityEngine.PlayerPrefs.SetFloat("tent", 75f);
			this.Invoke("additionalSetup", 4f);
			// Every Rigidbody under rigidGO gets a force of 120 straight down (ForceMode.Force by
			// default) and a random torque. The integer Random.Range excludes its maximum, so each
			// torque axis is a whole number from −33 to 32.
			UnityEngine.Rigidbody[] componentsInChildren = UnityEngine.GameObject.Find("rigidGO").transform.GetComponentsInChildren<UnityEngine.Rigidbody>();
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				UnityEngine.Rigidbody body = componentsInChildren[i];
				body.AddForce(UnityEngine.Vector3.up * -120f);
				body.AddTorque(UnityEngine.Random.Range(-33, 33), UnityEngine.Random.Range(-33, 33), UnityEngine.Random.Range(-33, 33));
			}
			// The audio delay and the Invoke delay are both 6 s, so the voice-over audio and
			// VOtext's VOfunc start together.
			UnityEngine.GameObject.Find("voiceOver").GetComponent<UnityEngine.AudioSource>().PlayDelayed(6f);
			UnityEngine.GameObject.Find("VOtext").GetComponent<VOScript>().Invoke("VOfunc", 6f);
			UnityEngine.GameObject.Find("LevelTitle").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("titleBar1").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("titleBar2").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("titleBar11").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("titleBar22").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("logo").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0f, 4f, false);
			// The menu texts are reset to full alpha first, so each CrossFadeAlpha to 0 over 4 s
			// starts from opaque regardless of what an earlier fade left.
			UnityEngine.GameObject.Find("newGameText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(1f);
			UnityEngine.GameObject.Find("newgameBtn").GetComponent<UnityEngine.AudioSource>().PlayDelayed(0f);
			UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(1f);
			UnityEngine.GameObject.Find("infoText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(1f);
			UnityEngine.GameObject.Find("exitText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(1f);
			Destroy(UnityEngine.GameObject.Find("newGameText").GetComponent<UnityEngine.UI.Button>());
			Destroy(UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Button>());
			Destroy(UnityEngine.GameObject.Find("infoText").GetComponent<UnityEngine.UI.Button>());
			Destroy(UnityEngine.GameObject.Find("exitText").GetComponent<UnityEngine.UI.Button>());
			UnityEngine.GameObject.Find("newGameText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("continueText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("infoText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
			UnityEngine.GameObject.Find("exitText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0f, 4f, false);
			// These are separate button objects from the text entries above. Their Button
			// components are only disabled, not destroyed.
			UnityEngine.GameObject.Find("continueBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
			UnityEngine.GameObject.Find("infoBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
			UnityEngine.GameObject.Find("exitBtn").GetComponent<UnityEngine.UI.Button>().enabled = false;
			// Enables the camera focus movement and both characters' CharacterMotor components,
			// which Start left untouched.
			UnityEngine.GameObject.Find("camfocus").GetComponent<camfocusMove>().moving = true;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<CharacterMotor>().enabled = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().enabled = true;
			// startCreditRoll runs 90 s after the new game starts.
			UnityEngine.GameObject.Find("credits").GetComponent<startCredits>().Invoke("startCreditRoll", 90f);
			// Tutorial labels get their localized text here. The tutorial elements are then all
			// set to alpha 0, so each one starts invisible even though its canvas was just
			// activated.
			UnityEngine.GameObject.Find("tutArrowText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("tutArrow");
			UnityEngine.GameObject.Find("tutPiggyText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("tutPiggy");
			UnityEngine.GameObject.Find("tutDogText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("tutDog");
			UnityEngine.GameObject.Find("tutSwitchText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("tutSwitch");
			UnityEngine.GameObject.Find("tutPiggy").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutPiggyText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutPiggyImage").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutPiggyImage2").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutPiggyText (1)").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutDog").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutDogText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutDogImage").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutDogImage2").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutArrow").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutArrowText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutArrowImage").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutArrowImage2").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutArrowText (1)").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutSwitch").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutSwitchText").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutSwitchImage").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutSwitchImage2").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("tutSwitchText (1)").GetComponent<UnityEngine.CanvasRenderer>().SetAlpha(0f);
			UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("credit1");
			// Sets the sfx track intensity to 10 and then calls UpdateIntensity on the same
			// component.
			UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().intensity = 10f;
			UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().UpdateIntensity();
			UnityEngine.PlayerPrefs.SetFloat("food", 75f);
			UnityEngine.PlayerPrefs.SetFloat("tent", 75f);
		}
	}

	/// <summary>
	/// Opens the settings panel. It activates infoCanvas and wires the sliders once. It sets track
	/// cross-fades to 0, hides the main Canvas through its CanvasGroup, shows HelpCanvas and blurs
	/// the camera. Then it copies each stored pref onto its toggle, slider or dropdown, and
	/// reapplies several camera effects. unInfoBtn reverses the canvas, blur, focus and cross-fade
	/// changes.
	/// </summary>
	public void infoBtn()
	{
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(this.doneBtn, null);
		this.infoCanvas.SetActive(true);
		// Must run after infoCanvas is activated, so Find reaches the sliders, and before the
		// slider values are assigned below. Because of that order, assigning each value runs its
		// handler through the listener.
		if (!this.setupSliders)
		{
			this.setupSlider();
		}
		// Track cross-fade duration is 0 while the panel is open. unInfoBtn sets it back to 2.5 s.
		if (UnityEngine.GameObject.Find("AudioObj") != null)
		{
			UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().trackCrossFadeDuration = 0f;
		}
		if (UnityEngine.GameObject.Find("sfxObj") != null)
		{
			UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().trackCrossFadeDuration = 0f;
		}
		if (UnityEngine.GameObject.Find("sfxObj") != null)
		{
			UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().trackCrossFadeDuration = 0f;
		}
		// CanvasGroup alpha 0 with interactable false hides and blocks the menu but leaves it
		// active, so unInfoBtn can still find newGameText and continueText to restore focus.
		UnityEngine.GameObject.Find("Canvas").GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
		UnityEngine.GameObject.Find("Canvas").GetComponent<UnityEngine.CanvasGroup>().interactable = false;
		UnityEngine.GameObject.Find("HelpCanvas").GetComponent<UnityEngine.Canvas>().enabled = true;
		UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = true;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneInfoBtn2"), null);
		if (UnityEngine.GameObject.Find("bloomDrop") != null)
		{
			UnityEngine.GameObject.Find("bloomDrop").GetComponent<bloomLevel>().SetTextFunc();
		}
		// Setting Toggle.isOn raises the toggle's onValueChanged event when the value actually
		// changes. Any handler attached to these toggles in the scene therefore runs with the
		// stored state.
		int miniMap = UnityEngine.PlayerPrefs.GetInt("miniMap", 1);
		if (miniMap == 1)
		{
			UnityEngine.GameObject.Find("mapToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("mapToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		int audio = UnityEngine.PlayerPrefs.GetInt("audio", 0);
		if (audio == 1)
		{
			UnityEngine.GameObject.Find("sound2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("sound2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		// A missing key defaults to 60 here, so the 30 fps toggle shows off. The toggle is on only
		// when exactly 30 is stored.
		int frameRate = UnityEngine.PlayerPrefs.GetInt("frameRate", 60);
		if (frameRate == 30)
		{
			UnityEngine.GameObject.Find("fpsToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("fpsToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		// A missing key counts as on. Only a stored 0 turns the HD toggle off.
		int highDef = UnityEngine.PlayerPrefs.GetInt("highdef", 1);
		if (highDef == 0)
		{
			UnityEngine.GameObject.Find("hdToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		else
		{
			UnityEngine.GameObject.Find("hdToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		int vsync = UnityEngine.PlayerPrefs.GetInt("vsync", 1);
		if (vsync == 0)
		{
			UnityEngine.GameObject.Find("vSyncToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		else
		{
			UnityEngine.GameObject.Find("vSyncToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		// Besides setting the toggle, this applies the motion blur flag to the camera's
		// post-processing profile, but only when MainCam has a PostProcessingBehaviour.
		int motionBlur = UnityEngine.PlayerPrefs.GetInt("motionblur", 1);
		if (motionBlur == 0)
		{
			UnityEngine.GameObject.Find("blurToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			}
		}
		else
		{
			UnityEngine.GameObject.Find("blurToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.motionBlur.enabled = true;
			}
		}
		// A stored 0, or no key, turns winToggle on. toggleWindowed stores 0 when the toggle is on
		// and switches to windowed mode, so 0 means windowed.
		int windowed = UnityEngine.PlayerPrefs.GetInt("windowed", 0);
		if (windowed == 0)
		{
			UnityEngine.GameObject.Find("winToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("winToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		if (UnityEngine.GameObject.Find("highLabel2") != null)
		{
			UnityEngine.GameObject.Find("highLabel2").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("highLabel");
		}
		if (UnityEngine.GameObject.Find("lowLabel2") != null)
		{
			UnityEngine.GameObject.Find("lowLabel2").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("lowLabel");
		}
		if (UnityEngine.GameObject.Find("qualityLabel2") != null)
		{
			UnityEngine.GameObject.Find("qualityLabel2").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("qualityLabel");
		}
		// The integer pref is widened to float for the slider; the default is 3. Slider.value
		// clamps to the slider's range and raises onValueChanged when the value changes, which
		// runs sliderChanged through the listener from setupSlider.
		float quality = UnityEngine.PlayerPrefs.GetInt("quality", 3);
		UnityEngine.GameObject.Find("qualitySlider2").GetComponent<UnityEngine.UI.Slider>().value = quality;
		if (UnityEngine.GameObject.Find("qualityLabel2") != null)
		{
			UnityEngine.GameObject.Find("qualityLabel2").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("qualityLabel");
		}
		// Defaults are 1 for sfx and 3 for music. Assigning them runs sfxChanged and musicChanged
		// when the value changes, and both write the value straight back to PlayerPrefs.
		float sfxVolume = UnityEngine.PlayerPrefs.GetFloat("sfxSlider", 1f);
		UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value = sfxVolume;
		float musicVolume = UnityEngine.PlayerPrefs.GetFloat("musicSlider", 3f);
		UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value = musicVolume;
		// The antialiasing pref is applied to the camera only; no toggle is updated here. The
		// camera is changed only when it has a PostProcessingBehaviour.
		int antialiasing = UnityEngine.PlayerPrefs.GetInt("aa", 1);
		if (antialiasing == 0)
		{
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			}
		}
		else if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = true;
		}
		// MainCam must carry a PostProcessingBehaviour here, because the depth of field flag is
		// written without a null check.
		int depthOfField = UnityEngine.PlayerPrefs.GetInt("dof", 1);
		if (depthOfField == 0)
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = false;
			UnityEngine.GameObject.Find("dofToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		else
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = true;
			UnityEngine.GameObject.Find("dofToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		// Same stored-1-means-on rule Start uses for the outline effect, now also mirrored onto
		// stylizedToggle2.
		int outline = UnityEngine.PlayerPrefs.GetInt("outlineCam", 0);
		if (outline == 1)
		{
			if (this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
			{
				this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = true;
			}
			UnityEngine.GameObject.Find("stylizedToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			if (this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
			{
				this.vigCAm.GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = false;
			}
			UnityEngine.GameObject.Find("stylizedToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		int ambientOcclusion = UnityEngine.PlayerPrefs.GetInt("ao", 1);
		if (ambientOcclusion == 1)
		{
			this.vigCAm.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
			UnityEngine.GameObject.Find("aoToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			this.vigCAm.GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
			UnityEngine.GameObject.Find("aoToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		int cinematic = UnityEngine.PlayerPrefs.GetInt("cinematicCam", 0);
		if (cinematic == 1)
		{
			this.vigCAm.GetComponent<smoothfollow>().cinematicCam = true;
			UnityEngine.GameObject.Find("cinematicToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			this.vigCAm.GetComponent<smoothfollow>().cinematicCam = false;
			UnityEngine.GameObject.Find("cinematicToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		// A missing key counts as on. This only sets the toggle; togglesurvival handles storing
		// changes.
		int survival = UnityEngine.PlayerPrefs.GetInt("survival", 1);
		if (survival == 1)
		{
			UnityEngine.GameObject.Find("survivalToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("survivalToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
		// Only stored values of exactly 1, 2 or 3 move the dropdown, which raises its
		// onValueChanged. Any other stored value leaves the dropdown where it was.
		float bloom = UnityEngine.PlayerPrefs.GetFloat("bloomLevel", 3f);
		if (bloom == 1f)
		{
			UnityEngine.GameObject.Find("bloomDrop").GetComponent<UnityEngine.UI.Dropdown>().value = 1;
		}
		if (bloom == 2f)
		{
			UnityEngine.GameObject.Find("bloomDrop").GetComponent<UnityEngine.UI.Dropdown>().value = 2;
		}
		if (bloom == 3f)
		{
			UnityEngine.GameObject.Find("bloomDrop").GetComponent<UnityEngine.UI.Dropdown>().value = 3;
		}

		// activeOnChangeFunc on the screenResolutions component runs 1 s after the panel opens.
		UnityEngine.GameObject.Find("Dropdown").GetComponent<screenResolutions>().Invoke("activeOnChangeFunc", 1f);

		// Assigned last. If the stored warmth differs from the slider's current value,
		// warmthChanged runs through its listener and re-stores the same value.
		UnityEngine.GameObject.Find("warmSlider").GetComponent<UnityEngine.UI.Slider>().value = UnityEngine.PlayerPrefs.GetFloat("warmSlider", 0.0f);
	}

	/// <summary>
	/// Closes the settings panel. It restores the main Canvas's visibility and interaction and
	/// hides HelpCanvas. Focus goes back to the same entry Start picks: newGameText on a first run,
	/// continueText otherwise. It also turns off the blur and sets track cross-fades back to 2.5 s.
	/// infoCanvas itself stays active.
	/// </summary>
	public void unInfoBtn()
	{
		UnityEngine.GameObject.Find("Canvas").GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
		UnityEngine.GameObject.Find("Canvas").GetComponent<UnityEngine.CanvasGroup>().interactable = true;
		UnityEngine.GameObject.Find("HelpCanvas").GetComponent<UnityEngine.Canvas>().enabled = false;
		int firstRun = FileBasedPrefs.GetInt("firstRun", 0);
		if (firstRun == 0)
		{
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("newGameText"), null);
		}
		else
		{
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("continueText"), null);
		}
		UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized>().enabled = false;
		if (UnityEngine.GameObject.Find("AudioObj") != null)
		{
			UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;
		}
		if (UnityEngine.GameObject.Find("sfxObj") != null)
		{
			UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;
		}
	}

	/// <summary>
	/// Opens the language panel. SetActive runs first because the Find("langCanvas") call just
	/// after it only sees active objects. HelpCanvas's Canvas is disabled, and focus moves to
	/// closeLangBtn.
	/// </summary>
	public void langCanvasBtn()
	{
		this.langCanvas.SetActive(true);
		UnityEngine.GameObject.Find("langCanvas").GetComponent<UnityEngine.Canvas>().enabled = true;
		UnityEngine.GameObject.Find("HelpCanvas").GetComponent<UnityEngine.Canvas>().enabled = false;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("closeLangBtn"), null);
	}

	/// <summary>
	/// Toggle on stores and applies 30 fps; off stores and applies 60. Unity ignores
	/// targetFrameRate on most platforms while QualitySettings.vSyncCount is above 0, so
	/// toggleVSync can override this.
	/// </summary>
	public void toggleFPS()
	{
		if (UnityEngine.GameObject.Find("fpsToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("frameRate", 30);
			UnityEngine.Application.targetFrameRate = 30;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("frameRate", 60);
			UnityEngine.Application.targetFrameRate = 60;
		}
	}

	/// <summary>
	/// On: sets the stored full resolution. Off: divides each side by 1.3 and truncates; for
	/// example 1920×1080 becomes 1476×830. Both branches pass fullscreen false, and both store the
	/// choice as 1 or 0 under "highdef".
	/// </summary>
	public void toggleHD()
	{
		if (UnityEngine.GameObject.Find("hdToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			int width = (int)this.swidth;
			int height = (int)this.sheight;
			bool fullscreen = false;
			UnityEngine.Screen.SetResolution(width, height, fullscreen);
			UnityEngine.PlayerPrefs.SetInt("highdef", 1);
		}
		else
		{
			float scaledWidth = this.swidth / 1.3f;
			int width2 = (int)scaledWidth;
			float scaledHeight = this.sheight / 1.3f;
			int height2 = (int)scaledHeight;
			bool fullscreen2 = false;
			UnityEngine.Screen.SetResolution(width2, height2, fullscreen2);
			UnityEngine.PlayerPrefs.SetInt("highdef", 0);
		}
	}

	/// <summary>
	/// vSyncCount 1 waits for one vertical blank per frame, and 0 turns vertical sync off. The
	/// choice is stored as 1 or 0 under "vsync".
	/// </summary>
	public void toggleVSync()
	{
		if (UnityEngine.GameObject.Find("vSyncToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.QualitySettings.vSyncCount = 1;
			UnityEngine.PlayerPrefs.SetInt("vsync", 1);
		}
		else
		{
			UnityEngine.QualitySettings.vSyncCount = 0;
			UnityEngine.PlayerPrefs.SetInt("vsync", 0);
		}
	}

	/// <summary>
	/// Only stores the minimap choice as 1 or 0. This class applies nothing else for it.
	/// </summary>
	public void toggleMap()
	{
		if (UnityEngine.GameObject.Find("mapToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("miniMap", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("miniMap", 0);
		}
	}

	/// <summary>
	/// AudioListener.pause mutes all audio globally. Both multi-track objects are also switched on
	/// or off, but only if present. The state is stored as 1 or 0 under "audio".
	/// </summary>
	public void toggleSound2()
	{
		if (UnityEngine.GameObject.Find("sound2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.AudioListener.pause = false;
			UnityEngine.PlayerPrefs.SetInt("audio", 1);
			if (UnityEngine.GameObject.Find("AudioObj") != null)
			{
				UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().toggleMusicOn();
			}
			if (UnityEngine.GameObject.Find("sfxObj") != null)
			{
				UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().toggleMusicOn();
			}
		}
		else
		{
			UnityEngine.AudioListener.pause = true;
			UnityEngine.PlayerPrefs.SetInt("audio", 0);
			if (UnityEngine.GameObject.Find("AudioObj") != null)
			{
				UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().toggleMusicOff();
			}
			if (UnityEngine.GameObject.Find("sfxObj") != null)
			{
				UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().toggleMusicOff();
			}
		}
	}

	/// <summary>
	/// Stores 1 or 0 under "aa" and sets the post-processing antialiasing flag, only when MainCam
	/// has a PostProcessingBehaviour.
	/// </summary>
	public void toggleAA()
	{
		if (UnityEngine.GameObject.Find("aaToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("aa", 1);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = true;
			}
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("aa", 0);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			}
		}
	}

	/// <summary>
	/// Stores 1 or 0 under "dof". MainCam must carry a PostProcessingBehaviour, because the flag is
	/// set without a null check.
	/// </summary>
	public void toggleDOF()
	{
		if (UnityEngine.GameObject.Find("dofToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("dof", 1);
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = true;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("dof", 0);
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = false;
		}
	}

	/// <summary>
	/// Called every 0.01 s by the InvokeRepeating in Start until it cancels itself. In mode 1 it
	/// lowers fog density by 0.001 per call: 0.3, 0.299, 0.298… It stops once the value is at or
	/// below fogAmount. Float steps accumulate rounding, so the last value can be slightly under
	/// the target. Any other fogType instead raises fogEndDistance by 0.1 per call until it reaches
	/// fogAmount.
	/// </summary>
	void fadeVign()
	{
		if (this.fogType == 1)
		{
			this.vigAmount -= 0.001f;
			UnityEngine.RenderSettings.fogDensity = this.vigAmount;
			if (this.vigAmount <= this.fogAmount)
			{
				this.CancelInvoke("fadeVign");
			}
		}
		else
		{
			this.vigAmount += 0.1f;
			UnityEngine.RenderSettings.fogEndDistance = this.vigAmount;
			if (this.vigAmount >= this.fogAmount)
			{
				this.CancelInvoke("fadeVign");
			}
		}
	}

	/// <summary>
	/// First intro zoom step. It saves the current follow distance and pushes the camera out by 40
	/// with damping 100; for example, distance 20 becomes 60. zoomStart2 runs 0.2 s later.
	/// </summary>
	void zoomStart()
	{
		this.vigCAm.GetComponent<smoothfollow>().DistanceDamping = 100f;
		this.distCam = this.vigCAm.GetComponent<smoothfollow>().distance;
		this.vigCAm.GetComponent<smoothfollow>().distance = this.distCam + 40f;
		this.Invoke("zoomStart2", 0.2f);
	}

	/// <summary>
	/// Restores the saved distance (60 back to 20 in the example) with damping 0.2, so the camera
	/// moves back in. zoomStart3 runs 10 s later.
	/// </summary>
	void zoomStart2()
	{
		this.vigCAm.GetComponent<smoothfollow>().DistanceDamping = 0.2f;
		this.vigCAm.GetComponent<smoothfollow>().distance = this.distCam;
		this.Invoke("zoomStart3", 10f);
	}

	/// <summary>
	/// Sets damping to 1 and sets camfocusMove.introdone, ending the intro about 10.4 s after
	/// Start.
	/// </summary>
	void zoomStart3()
	{
		this.vigCAm.GetComponent<smoothfollow>().DistanceDamping = 1f;
		UnityEngine.GameObject.Find("camfocus").GetComponent<camfocusMove>().introdone = true;
	}

	/// <summary>
	/// Runs 4 s after Start to settle the menu focus. On a first run focus always goes to
	/// newGameText. Otherwise, if the D-pad has been used, the current selection is reselected when
	/// it is one of the four menu entries, and continueText is selected in any other case. Without
	/// D-pad use, continueText is selected.
	/// </summary>
	void waitfortextfade()
	{
		int firstRun = FileBasedPrefs.GetInt("firstRun", 0);
		if (firstRun == 0)
		{
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("newGameText"), null);
		}
		else if (this.yNavi)
		{
			// currentSelectedGameObject must not be null here. Each comparison against an entry
			// found by name requires that entry to exist.
			if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject == UnityEngine.GameObject.Find("newGameText").gameObject)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("newGameText"), null);
			}
			else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject == UnityEngine.GameObject.Find("continueText").gameObject)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("continueText"), null);
			}
			else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject == UnityEngine.GameObject.Find("infoText").gameObject)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("infoText"), null);
			}
			else if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.gameObject == UnityEngine.GameObject.Find("exitText").gameObject)
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("exitText"), null);
			}
			else
			{
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
				UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("continueText"), null);
			}
		}
		else
		{
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("continueText"), null);
		}
	}

	/// <summary>
	/// Runs 4 s after newGameBtn. It shrinks the logo to scale zero and fills in localized text for
	/// pause, help, death and progress labels. Each label is checked with Find first, so a missing
	/// or inactive label is skipped without error. Several lookups use hierarchy paths such as
	/// "doneBtn/Text/".
	/// </summary>
	public void additionalSetup()
	{
		UnityEngine.GameObject.Find("logo").GetComponent<UnityEngine.RectTransform>().localScale = new UnityEngine.Vector3(0f, 0f, 0f);
		if (UnityEngine.GameObject.Find("qualityLabel") != null)
		{
			UnityEngine.GameObject.Find("qualityLabel").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("qualityLabel");
		}
		if (UnityEngine.GameObject.Find("pauseCanvas/title/") != null)
		{
			UnityEngine.GameObject.Find("pauseCanvas/title/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("title");
		}
		if (UnityEngine.GameObject.Find("HelpCanvas/title2/") != null)
		{
			UnityEngine.GameObject.Find("HelpCanvas/title2/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("settingsLabel");
		}
		if (UnityEngine.GameObject.Find("highLabel") != null)
		{
			UnityEngine.GameObject.Find("highLabel").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("highLabel");
		}
		if (UnityEngine.GameObject.Find("lowLabel") != null)
		{
			UnityEngine.GameObject.Find("lowLabel").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("lowLabel");
		}
		if (UnityEngine.GameObject.Find("doneBtn/Text/") != null)
		{
			UnityEngine.GameObject.Find("doneBtn/Text/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("doneBtn");
		}
		if (UnityEngine.GameObject.Find("shareLabel") != null)
		{
			UnityEngine.GameObject.Find("shareLabel").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("shareLabel");
		}
		if (UnityEngine.GameObject.Find("menuBtn/Text/") != null)
		{
			UnityEngine.GameObject.Find("menuBtn/Text/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("menuBtn");
		}
		if (UnityEngine.GameObject.Find("restartBtn/Text/") != null)
		{
			UnityEngine.GameObject.Find("restartBtn/Text/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("restartBtn");
		}
		if (UnityEngine.GameObject.Find("restartCheckpoint/Text/") != null)
		{
			UnityEngine.GameObject.Find("restartCheckpoint/Text/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("restartCheck");
		}
		if (UnityEngine.GameObject.Find("btnSize/Text/") != null)
		{
			UnityEngine.GameObject.Find("btnSize/Text/").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("btnSize");
		}
		if (UnityEngine.GameObject.Find("foodDeathText") != null)
		{
			UnityEngine.GameObject.Find("foodDeathText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("foodDeathText");
		}
		if (UnityEngine.GameObject.Find("tentDeathText") != null)
		{
			UnityEngine.GameObject.Find("tentDeathText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("tentDeathText");
		}
		if (UnityEngine.GameObject.Find("progressBtnText") != null)
		{
			UnityEngine.GameObject.Find("progressBtnText").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("progressBtnText");
		}
	}

	/// <summary>
	/// Applies the stored antialiasing and depth of field prefs to MainCam. When depth of field is
	/// off, it schedules optionSetup2 0.2 s later, which schedules optionSetup3 after another 0.2
	/// s; optionSetup3 has an empty body.
	/// </summary>
	private void optionSetup()
	{
		int antialiasing = UnityEngine.PlayerPrefs.GetInt("aa", 1);
		if (antialiasing == 0)
		{
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			}
		}
		else if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.antialiasing.enabled = true;
		}
		int depthOfField = UnityEngine.PlayerPrefs.GetInt("dof", 1);
		if (depthOfField == 0)
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = false;
			this.Invoke("optionSetup2", 0.2f);
		}
		else
		{
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.depthOfField.enabled = true;
		}
	}

	private void optionSetup2()
	{
		this.Invoke("optionSetup3", 0.2f);
	}

	private void optionSetup3()
	{
	}

	/// <summary>
	/// Applies the quality slider. 3: hard shadows and full detail density. 2: hard shadows and
	/// half density. 1: no shadows and half density. Any other value: no shadows and density
	/// divided by 11. For a baseline of 1.0 those are 1.0, 0.5, 0.5 and about 0.091. Levels below 3
	/// also disable the legacy antialiasing effect if present; level 3 leaves it as it is. Each
	/// level's number is stored under "quality".
	/// </summary>
	private void sliderChanged()
	{
		if (UnityEngine.GameObject.Find("qualitySlider2").GetComponent<UnityEngine.UI.Slider>().value == 3f)
		{
			UnityEngine.GameObject.Find("directionalSun").GetComponent<UnityEngine.Light>().shadows = UnityEngine.LightShadows.Hard;
			UnityEngine.GameObject.Find("Terrain").GetComponent<UnityEngine.Terrain>().detailObjectDensity = this.detaildensity;
			UnityEngine.PlayerPrefs.SetInt("quality", 3);
		}
		else if (UnityEngine.GameObject.Find("qualitySlider2").GetComponent<UnityEngine.UI.Slider>().value == 2f)
		{
			UnityEngine.GameObject.Find("directionalSun").GetComponent<UnityEngine.Light>().shadows = UnityEngine.LightShadows.Hard;
			UnityEngine.GameObject.Find("Terrain").GetComponent<UnityEngine.Terrain>().detailObjectDensity = this.detaildensity / 2f;
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
			}
			UnityEngine.PlayerPrefs.SetInt("quality", 2);
		}
		else if (UnityEngine.GameObject.Find("qualitySlider2").GetComponent<UnityEngine.UI.Slider>().value == 1f)
		{
			UnityEngine.GameObject.Find("directionalSun").GetComponent<UnityEngine.Light>().shadows = UnityEngine.LightShadows.None;
			UnityEngine.GameObject.Find("Terrain").GetComponent<UnityEngine.Terrain>().detailObjectDensity = this.detaildensity / 2f;
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
			}
			UnityEngine.PlayerPrefs.SetInt("quality", 1);
		}
		else
		{
			UnityEngine.GameObject.Find("directionalSun").GetComponent<UnityEngine.Light>().shadows = UnityEngine.LightShadows.None;
			UnityEngine.GameObject.Find("Terrain").GetComponent<UnityEngine.Terrain>().detailObjectDensity = this.detaildensity / 11f;
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.Antialiasing>().enabled = false;
			}
			UnityEngine.PlayerPrefs.SetInt("quality", 0);
		}
	}

	/// <summary>
	/// The field of view is 27 plus the slider value, so a slider at 10 gives 37 degrees. The raw
	/// slider value, not the angle, is stored under "fovSlider".
	/// </summary>
	private void fovChanged()
	{
		UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.Camera>().fieldOfView = 27f + UnityEngine.GameObject.Find("fovSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.PlayerPrefs.SetFloat("fovSlider", UnityEngine.GameObject.Find("fovSlider2").GetComponent<UnityEngine.UI.Slider>().value);
	}

	/// <summary>
	/// Sets the camera joystick sensitivity to the slider value, stored under "sensitivitySlider".
	/// </summary>
	private void sensitivityChanged()
	{
		UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystick>().sensitivity = 1f * UnityEngine.GameObject.Find("sensitivitySlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.PlayerPrefs.SetFloat("sensitivitySlider", UnityEngine.GameObject.Find("sensitivitySlider2").GetComponent<UnityEngine.UI.Slider>().value);
	}

	/// <summary>
	/// Sets the first-person aim sensitivity. The value is stored under "sensitivityAim", which is
	/// not the slider's object name.
	/// </summary>
	private void sensitivityAimChanged()
	{
		UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().aimsensitivity = 1f * UnityEngine.GameObject.Find("sensitivityAimSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.PlayerPrefs.SetFloat("sensitivityAim", UnityEngine.GameObject.Find("sensitivityAimSlider2").GetComponent<UnityEngine.UI.Slider>().value);
	}

	/// <summary>
	/// One slider value drives the multi-track sfx volume and the dad, boy, dog and sfxObj
	/// AudioSources. volumeSetting is called after the volume field is set, so it sees the new
	/// value.
	/// </summary>
	private void sfxChanged()
	{
		UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().volume = UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("dadAudio").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("boyAudio").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("dogAudio").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("sfxObj").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("sfxObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().volumeSetting();
		UnityEngine.PlayerPrefs.SetFloat("sfxSlider", UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value);
		// A slider at 0 is stored as 0.01 instead of 0, which overwrites the value saved just
		// above, so the saved volume is never exactly zero.
		if (UnityEngine.GameObject.Find("sfxSlider2").GetComponent<UnityEngine.UI.Slider>().value == 0f)
		{
			UnityEngine.PlayerPrefs.SetFloat("sfxSlider", 0.01f);
		}
	}

	/// <summary>
	/// Music volume goes to the multi-track control, which then runs volumeSetting, and to the
	/// camfocus and AudioObj AudioSources. The same zero rule as the sfx slider applies: a slider
	/// at 0 is stored as 0.01.
	/// </summary>
	private void musicChanged()
	{
		UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().volume = UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("AudioObj").GetComponent<com.bravelin.projects.testing_multi_track.MultiTrackComponentControl>().volumeSetting();
		UnityEngine.GameObject.Find("camfocus").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("AudioObj").GetComponent<UnityEngine.AudioSource>().volume = UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.PlayerPrefs.SetFloat("musicSlider", UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value);
		if (UnityEngine.GameObject.Find("musicSlider2").GetComponent<UnityEngine.UI.Slider>().value == 0f)
		{
			UnityEngine.PlayerPrefs.SetFloat("musicSlider", 0.01f);
		}
	}

	/// <summary>
	/// Both tint strengths take the slider value. The effect is switched off and turned back on by
	/// turnOnColorEffects 0.01 s later, and the value is stored under "warmSlider", which Start
	/// reads on the next load.
	/// </summary>
	private void warmthChanged()
	{
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().CloseTintStrength = UnityEngine.GameObject.Find("warmSlider").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().FarTintStrength = UnityEngine.GameObject.Find("warmSlider").GetComponent<UnityEngine.UI.Slider>().value;
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().enabled = false;
		this.Invoke("turnOnColorEffects", 0.01f);
		UnityEngine.PlayerPrefs.SetFloat("warmSlider", UnityEngine.GameObject.Find("warmSlider").GetComponent<UnityEngine.UI.Slider>().value);
	}

	/// <summary>
	/// Opens the controls panel. SetActive runs before the Canvas is enabled, and HelpCanvas is
	/// hidden. A stored "gamepad" of 0 shows the controller panel and focuses its done button;
	/// otherwise the keyboard panel is shown. A stored "keyboard" of 1 selects the mouse toggle,
	/// and anything else selects the keyboard toggle.
	/// </summary>
	public void ControlsCanvasBtn()
	{
		controlCanvas.SetActive(true);
		controlCanvas.GetComponent<UnityEngine.Canvas>().enabled = true;
		UnityEngine.GameObject.Find("HelpCanvas").GetComponent<UnityEngine.Canvas>().enabled = false;
		if (UnityEngine.PlayerPrefs.GetInt("gamepad", 0) == 0)
		{
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = true;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = true;
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneControlCanvasBtnCont"), null);
		}
		else
		{
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = true;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = true;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneControlCanvasBtn"), null);
		}
		if (UnityEngine.PlayerPrefs.GetInt("keyboard", 0) == 1)
		{
			UnityEngine.GameObject.Find("keyboardToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			UnityEngine.GameObject.Find("mouseToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
		}
		else
		{
			UnityEngine.GameObject.Find("keyboardToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			UnityEngine.GameObject.Find("mouseToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
		}
	}

	/// <summary>
	/// Closes the controls panel. It hides both popups, each only if its reference is set. Any key
	/// binding still listening is cancelled with hasChangedBinding cleared. These steps run while
	/// controlCanvas is still active, because the Find calls for the cancel buttons only see active
	/// objects. After that, HelpCanvas and focus on doneInfoBtn2 are restored.
	/// </summary>
	public void UnControlsCanvasBtn()
	{
		if (keyboardPopUp != null)
		{
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
		}
		if (controllerPopUp != null)
		{
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
		}
		if (UnityEngine.GameObject.Find("cancelBindingBtn") != null && UnityEngine.GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
		{
			UnityEngine.GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
			UnityEngine.GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();
		}
		if (UnityEngine.GameObject.Find("cancelContBindingBtn") != null && UnityEngine.GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
		{
			UnityEngine.GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
			UnityEngine.GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();
			UnityEngine.GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();
		}
		controlCanvas.SetActive(false);
		controlCanvas.GetComponent<UnityEngine.Canvas>().enabled = false;
		UnityEngine.GameObject.Find("HelpCanvas").GetComponent<UnityEngine.Canvas>().enabled = true;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneInfoBtn2"), null);
	}

	/// <summary>
	/// Switches between the two input panels based on whether keyboardPopUp is fully transparent.
	/// Moving to keyboard stores "gamepad" 1, clears the gamePad flags on both characters and the
	/// cameras, and picks keyboard or mouse steering from the stored "keyboard" value. Moving to
	/// gamepad stores 0 and sets the opposite flags.
	/// </summary>
	public void toggleKeyBoardMouse()
	{
		if (keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha == 0f)
		{
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = true;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = true;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
			UnityEngine.PlayerPrefs.SetInt("gamepad", 1);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().gamePad = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().gamePad = false;
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneControlCanvasBtn"), null);
			// A stored "keyboard" of 0, or no key, means keyboard movement; 1 means mouse.
			if (UnityEngine.PlayerPrefs.GetInt("keyboard", 0) == 0)
			{
				UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
				UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
				UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
				UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			}
			else
			{
				UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
				UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
				UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
				UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			}
			buttonObj.GetComponent<hudBtns>().mouse = true;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().gamePad = false;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().mouse = true;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystick>().gamePad = false;
		}
		else
		{
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = false;
			keyboardPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().interactable = true;
			controllerPopUp.GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = true;
			UnityEngine.PlayerPrefs.SetInt("gamepad", 0);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().gamePad = true;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().gamePad = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			buttonObj.GetComponent<hudBtns>().gamePad = true;
			buttonObj.GetComponent<hudBtns>().mouse = false;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().gamePad = true;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().mouse = false;
			UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystick>().gamePad = true;
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneControlCanvasBtnCont"), null);
		}
	}

	/// <summary>
	/// Keeps the mouse and keyboard toggles mutually exclusive. Mouse on stores "keyboard" 1 and
	/// gives both characters mouse control. Mouse off turns the keyboard toggle on, stores 0 and
	/// gives them keyboard movement.
	/// </summary>
	public void MouseToggle()
	{
		if (UnityEngine.GameObject.Find("mouseToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.GameObject.Find("keyboardToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			UnityEngine.PlayerPrefs.SetInt("keyboard", 1);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
		}
		else
		{
			UnityEngine.GameObject.Find("keyboardToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			UnityEngine.PlayerPrefs.SetInt("keyboard", 0);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
		}
	}

	/// <summary>
	/// Mirror of MouseToggle for the keyboard toggle. The stored value and the character flags end
	/// up the same as when the mouse toggle is set to the opposite state.
	/// </summary>
	public void keyboardToggle()
	{
		if (UnityEngine.GameObject.Find("keyboardToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.GameObject.Find("mouseToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
			UnityEngine.PlayerPrefs.SetInt("keyboard", 0);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
		}
		else
		{
			UnityEngine.GameObject.Find("mouseToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			UnityEngine.PlayerPrefs.SetInt("keyboard", 1);
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			UnityEngine.GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
		}
	}

	/// <summary>
	/// Stores "ao" as 1 or 0 and sets the ambient occlusion flag. MainCam must carry a
	/// PostProcessingBehaviour here.
	/// </summary>
	public void toggleAO()
	{
		if (UnityEngine.GameObject.Find("aoToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("ao", 1);
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("ao", 0);
			UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
		}
	}

	/// <summary>
	/// Stores "cinematicCam" as 1 or 0 and sets smoothfollow's cinematic mode, which Start and
	/// infoBtn also read.
	/// </summary>
	public void toggleCinematic()
	{
		if (UnityEngine.GameObject.Find("cinematicToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("cinematicCam", 1);
			UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().cinematicCam = true;
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("cinematicCam", 0);
			UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().cinematicCam = false;
		}
	}

	/// <summary>
	/// Only stores "survival" as 1 or 0. This class applies nothing else for it.
	/// </summary>
	public void togglesurvival()
	{
		if (UnityEngine.GameObject.Find("survivalToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)	
		{
			UnityEngine.PlayerPrefs.SetInt("survival", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("survival", 0);
		}
	}

	/// <summary>
	/// Stores "outlineCam" as 1 or 0. It toggles edge detection only when MainCam has that
	/// component, matching the checks in Start and infoBtn.
	/// </summary>
	public void toggleStylized()
	{
		if (UnityEngine.GameObject.Find("stylizedToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("outlineCam", 1);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = true;
			}
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("outlineCam", 0);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityStandardAssets.ImageEffects.EdgeDetection>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Toggle on leaves fullscreen and stores 0; off enters fullscreen and stores 1. infoBtn reads
	/// the same mapping back.
	/// </summary>
	public void toggleWindowed()
	{
		if (UnityEngine.GameObject.Find("winToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.Screen.fullScreen = false;
			UnityEngine.PlayerPrefs.SetInt("windowed", 0);
		}
		else
		{
			UnityEngine.Screen.fullScreen = true;
			UnityEngine.PlayerPrefs.SetInt("windowed", 1);
		}
	}

	/// <summary>
	/// Toggle on stores "fastload" 0 and off stores 1, so the stored value is the inverse of the
	/// toggle.
	/// </summary>
	public void toggleFastLoad()
	{
		if (UnityEngine.GameObject.Find("loadToggle").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("fastload", 0);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("fastload", 1);
		}
	}

	/// <summary>
	/// Stores "motionblur" as 1 or 0 and sets the motion blur flag, only when MainCam has a
	/// PostProcessingBehaviour.
	/// </summary>
	public void toggleMotionBlur()
	{
		if (UnityEngine.GameObject.Find("blurToggle2").GetComponent<UnityEngine.UI.Toggle>().isOn)
		{
			UnityEngine.PlayerPrefs.SetInt("motionblur", 1);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.motionBlur.enabled = true;
			}
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("motionblur", 0);
			if (UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>() != null)
			{
				UnityEngine.GameObject.Find("MainCam").GetComponent<UnityEngine.PostProcessing.PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			}
		}
	}

	/// <summary>
	/// Called by name through Invoke from Start and warmthChanged. Invoke finds methods by name, so
	/// renaming this method breaks those calls without any compile error.
	/// </summary>
	public void turnOnColorEffects()
	{
		UnityEngine.GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
	}

	/// <summary>
	/// Shows the reset-progress confirmation by making its CanvasGroup visible, interactable and
	/// raycast-blocking, with the image raycastTarget on. Its labels get localized text. Focus
	/// starts on the cancel button, not the reset button.
	/// </summary>
	public void progressPopUp()
	{
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().interactable = true;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().alpha = 1f;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = true;
		UnityEngine.GameObject.Find("progressPopupTxtCont").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("progressPopupTxtCont");
		UnityEngine.GameObject.Find("CancelProgressPopupTxtCont").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("CancelDefaultPopupTxt");
		UnityEngine.GameObject.Find("resetprogressPopupTxtCont").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("resetDefaultPopupTxt");
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("cancelprogressPopupBtnCont"), null);
	}

	/// <summary>
	/// Hides the confirmation by reversing all four visibility and raycast settings, then returns
	/// focus to doneInfoBtn2 on the settings panel.
	/// </summary>
	public void CancelProgressPopUp()
	{
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().interactable = false;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneInfoBtn2"), null);
	}

	/// <summary>
	/// Writes the same reset values to both PlayerPrefs and FileBasedPrefs: levelProgress 1, and 0
	/// for easteregg, hasSetup, firstRun and arrow8. Start reads firstRun from FileBasedPrefs, so
	/// the next menu treats the player as new. The popup is then hidden and the BeginSettings scene
	/// is loaded.
	/// </summary>
	public void resetProgress()
	{
		UnityEngine.PlayerPrefs.SetInt("levelProgress", 1);
		UnityEngine.PlayerPrefs.SetInt("easteregg", 0);
		UnityEngine.PlayerPrefs.SetInt("hasSetup", 0);
		UnityEngine.PlayerPrefs.SetInt("firstRun", 0);
		UnityEngine.PlayerPrefs.SetInt("arrow8", 0);
		FileBasedPrefs.SetInt("levelProgress", 1);
		FileBasedPrefs.SetInt("easteregg", 0);
		FileBasedPrefs.SetInt("hasSetup", 0);
		FileBasedPrefs.SetInt("firstRun", 0);
		FileBasedPrefs.SetInt("arrow8", 0);
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().interactable = false;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().alpha = 0f;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
		UnityEngine.GameObject.Find("progressPopupCont").GetComponent<UnityEngine.CanvasGroup>().blocksRaycasts = false;
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
		UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneInfoBtn2"), null);
		UnityEngine.Application.LoadLevel("BeginSettings");
	}

	/// <summary>
	/// Application.Quit closes a built player and has no effect when run inside the editor.
	/// </summary>
	public void exitBtn()
	{
		UnityEngine.Application.Quit();
	}
}
