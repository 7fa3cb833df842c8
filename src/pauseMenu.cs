/*
 * Runs the in-game pause menu and its settings, controls and sharing screens. Pausing hides the
 * HUD, stops time and physics, blurs the camera and shows the pause canvas; unPause undoes this
 * and resumes at 0.25 speed instead of 1 when inSloMo is set. The flags isPaused, isSettinged and
 * isController decide which panel shows and whether handlers act at all. Awake hooks the sliders
 * and Start finds scene objects by name, so most methods need objects with those exact names to be
 * active. Every setting change is written to PlayerPrefs, and the screenshot and share paths
 * briefly restart time, hide the UI and then restore the paused layout.
 */
using UnityEngine;
using System.Collections;
using InControl;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;
using System;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using VoxelBusters.NativePlugins;
using com.bravelin.projects.testing_multi_track;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;



/// <summary>
/// The public methods are wired to UI buttons and toggles, and Update polls the pause input.
/// mainMenu reads inSloMo from the pauseMenu on the object named pauseCanvas, so the scene is
/// expected to hold one on that object.
/// </summary>
public class pauseMenu : MonoBehaviour
{
	/// <summary>
	/// Terrain detail density taken from qualitySetup in Start when a Terrain exists. sliderChanged
	/// scales it per level (full at 3 and 2, half at 1, one eleventh at 0), so 0.88 becomes 0.44 or
	/// 0.08, and restartBtn writes the full value back before reloading.
	/// </summary>
	float detaildensity;
	/// <summary>
	/// The object named MainCam, found in Start. Its BlurOptimized is on while paused and off in
	/// play, and toggleInvert reads its joystick components through it.
	/// </summary>
	GameObject cameraVar;
	/// <summary>
	/// When true, Start leaves the HUD button sizes alone.
	/// </summary>
	public bool tutLvl;
	/// <summary>
	/// Set outside this file. When true, unPause resumes at time scale 0.25 instead of 1, and
	/// mainMenu calls hudBtns.switchBtn before leaving.
	/// </summary>
	public bool inSloMo;
	private GameObject SetupObj;
	/// <summary>
	/// Makes qualitySetup.additionalSetup run only on the first pause after the scene loads.
	/// </summary>
	private bool setText;

	public bool gamepad;
	/// <summary>
	/// True from PauseBtn until unPause or restartcheckpointBtn. Most menu handlers, and the pause
	/// key in Update, do nothing while it is false.
	/// </summary>
	public bool isPaused;
	/// <summary>
	/// True while the settings box is shown. showsettingBtn and controlsBtn flip it.
	/// </summary>
	public bool isSettinged;
	/// <summary>
	/// Starts true and is cleared in Start when no object named Terrain exists, so sliderChanged
	/// never looks one up.
	/// </summary>
	bool hasTerrain = true;
	/// <summary>
	/// True while the controls panel, in keyboard or controller layout, is open.
	/// </summary>
	public bool isController;
	/// <summary>
	/// HUD root that carries hudBtns. It is hidden while paused, and if the inspector leaves it
	/// empty Start falls back to the object named Button.
	/// </summary>
	public GameObject buttonObj;
	/// <summary>
	/// Quality level 0 to 3, read from PlayerPrefs with a default of 3 each time the game pauses
	/// and pushed to the quality slider.
	/// </summary>
	private int quality = 3;
	/// <summary>
	/// Base field of view. fovChanged adds the slider value to it, so a slider value of 10 gives
	/// 37.
	/// </summary>
	public float fovFloat = 27f;

	//Canvas
	public GameObject controllerPopUp;
	public GameObject widowPauseLogo;
	public GameObject controlsCanvas;
	public GameObject tentGO;
	public GameObject foodGO;
	public GameObject logoGO;

	/// <summary>
	/// Set only when PauseBtn paused a voice-over that was actually playing, so unPause resumes the
	/// voice-over and its canvas only in that case.
	/// </summary>
	public bool pauseVO;
	/// <summary>
	/// Full screen size, read from PlayerPrefs with the current size as the default. toggleHD uses
	/// it as the high resolution.
	/// </summary>
	float swidth;
	float sheight;

	//assignNewCanvas
	public GameObject CanvasGO;
	/// <summary>
	/// Cached in Start and looked up again in screenshot. These stay at their inspector values when
	/// the named objects are not active, because GameObject.Find ignores inactive objects.
	/// </summary>
	public GameObject pauseCanvas;
	public GameObject screenshotCanvas;
	/// <summary>
	/// Holds the pet horse hidden during a screenshot. GameObject.Find cannot find it once
	/// inactive, so screenShot2 needs this reference to show it again.
	/// </summary>
	private GameObject hiddenHorse;


	/// <summary>
	/// Created in Start, so Update must not run before Start. Only the Pause action is used here.
	/// </summary>
	public MyCharacterActions characterActions;

	/// <summary>
	/// Runs after Awake has hooked the sliders. It binds the pause input, reads the stored screen
	/// size, finds the shared objects and sizes the HUD buttons.
	/// </summary>
	void Start()
	{
		characterActions = new MyCharacterActions();
		// Pause fires from the Command control or the Escape key, and Update reads it through
		// WasPressed.
		characterActions.Pause.AddDefaultBinding( InputControlType.Command);
		characterActions.Pause.AddDefaultBinding( Key.Escape);
		swidth = PlayerPrefs.GetInt("screenWidth", Screen.width);
		sheight = PlayerPrefs.GetInt("screenHeight", Screen.height);
		// The pause canvas stays in the scene while hidden, so its raycasts are turned off here to
		// keep it from taking clicks meant for the HUD. PauseBtn turns them back on.
		GameObject.Find("pauseCanvas").GetComponent<CanvasGroup>().blocksRaycasts = false;


		// Most methods reach qualitySetup through this object, so it must exist before any of them
		// runs.
		SetupObj = GameObject.Find("SetupObj");
		if (!buttonObj)
		{
			buttonObj = GameObject.Find("Button");
		}
		cameraVar = GameObject.Find("MainCam");

		// detaildensity is read from qualitySetup only when a Terrain is present. Otherwise
		// hasTerrain is cleared and density is never adjusted.
		if (GameObject.Find("Terrain") != null)
		{
			detaildensity = SetupObj.GetComponent<qualitySetup>().detaildensity;
		}
		else
		{
			hasTerrain = false;
		}



		if (!tutLvl)
		{
			// A missing btnSize preference defaults to 1, which here means the larger 1.3 scale on
			// the five action buttons.
			int btnSize = PlayerPrefs.GetInt("btnSize", 1);
			if (btnSize == 1)
			{
				GameObject.Find("Button 4").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
				GameObject.Find("Button 5").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
				GameObject.Find("Button 7").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
				GameObject.Find("swapBtn").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
				GameObject.Find("BowArrow").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			}
			else
			{
				GameObject.Find("Button 4").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("Button 5").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("Button 7").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("swapBtn").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find("BowArrow").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			}
		}
		

		// Looked up by name only when the inspector field is empty. Later methods switch it on and
		// off without a null check.
		if (!widowPauseLogo)
		{
			widowPauseLogo = GameObject.Find("widowPauseLogo");
		}

		Invoke("toggleInitialize", .2f);

		// Each assignment happens only when Find succeeds, so an inspector value survives if the
		// object is inactive at start.
		if(GameObject.Find("Canvas")){
			CanvasGO = GameObject.Find("Canvas");
		}
		if(GameObject.Find("pauseCanvas")){
			pauseCanvas = GameObject.Find("pauseCanvas");
		}
		if(GameObject.Find("screenShotCanvas")){
			screenshotCanvas = GameObject.Find("screenShotCanvas");
		}



	}

	void  toggleInitialize()
	{
		if (GameObject.Find("pauseCanvas") && PlayerPrefs.GetInt("invertController",0) == 0)
		{

		}
	}

	/// <summary>
	/// Handles the pause key while paused and the space key for screenshots. Pausing itself starts
	/// only from PauseBtn or GamePadPauseBtn.
	/// </summary>
	void Update()
	{


		// While a rebinding panel is active, the pause press goes to it instead of resuming. The
		// keyboard panel is checked first, and the controller panel only when the keyboard one is
		// absent. As long as either panel object is found, the press cancels a binding in progress
		// and never resumes play, even when nothing is being bound.
		if (isPaused && characterActions.Pause.WasPressed)
		{
			// Cancelling clears hasChangedBinding before stopListen, so the listener ends without
			// keeping a change.
			if (GameObject.Find("cancelBindingBtn"))
			{
				if (GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();
				}
			}
			else if (GameObject.Find("cancelContBindingBtn"))
			{
				if (GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();
				}

			}
			else
			{
				// These HUD pieces are switched back on before unPause so they are visible when
				// play resumes.
				if(tentGO){
					tentGO.SetActive(true);
				}
				if(foodGO){
					foodGO.SetActive(true);
				}
				if (logoGO)
				{
					logoGO.SetActive(true);
				}
				unPause();
				
			}
		}
		// Uses the legacy Input class rather than the InControl actions, so space is not
		// rebindable. It works only while paused.
		if (Input.GetKeyDown("space") && isPaused)
		{
			screenshot();
		}
	}

	/// <summary>
	/// Hooks the value-changed events of whichever settings sliders are active at this point; a
	/// slider inactive during Awake gets no listener. The listeners run on any value change,
	/// including changes made from code such as the quality slider assignment in PauseBtn.
	/// </summary>
	void Awake()
	{

		if (GameObject.Find("qualitySlider"))
		{
			GameObject.Find("qualitySlider").GetComponent<Slider>().onValueChanged.AddListener(delegate { sliderChanged(); });
		}
		if (GameObject.Find("sfxSlider"))
		{
			GameObject.Find("sfxSlider").GetComponent<Slider>().onValueChanged.AddListener(delegate { sfxChanged(); });
		}
		if (GameObject.Find("musicSlider"))
		{
			GameObject.Find("musicSlider").GetComponent<Slider>().onValueChanged.AddListener(delegate { musicChanged(); });
		}
		if (GameObject.Find("sensitivitySlider"))
		{
			GameObject.Find("sensitivitySlider").GetComponent<Slider>().onValueChanged.AddListener(delegate { sensitivityChanged(); });
		}
		if (GameObject.Find("fovSlider"))
		{
			GameObject.Find("fovSlider").GetComponent<Slider>().onValueChanged.AddListener(delegate { fovChanged(); });
		}
	}

	/// <summary>
	/// Toggle for a controller button. It pauses when running and resumes when paused.
	/// </summary>
	public void GamePadPauseBtn()
	{
		if (!isPaused)
		{
			// Enables the pause canvas before PauseBtn runs. PauseBtn enables it again as well.
			GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = true;
			PauseBtn();
		}
		else
		{
			unPause();
		}
	}

	/// <summary>
	/// Freezes the game and shows the pause menu on its main page. It needs buttonObj, SetupObj,
	/// controllerPopUp, controlsCanvas and widowPauseLogo set, plus active objects named DadWalk3,
	/// cape, Canvas, pauseCanvas, qualitySlider and sound.
	/// </summary>
	public void PauseBtn()
	{
		buttonObj.SetActive(false);



		// The minimap is hidden unconditionally. unPause brings it back according to the miniMap
		// preference.
		SetupObj.GetComponent<qualitySetup>().miniMap.SetActive(false);


		// Must be set before the quality slider is assigned further down. sliderChanged acts only
		// while isPaused is true, so that assignment reapplies the stored level.
		isPaused = true;

		// Each pause opens on the main page with the logo, and the settings and controls flags are
		// reset to match.
		controllerPopUp.SetActive(false);
		controlsCanvas.SetActive(false);
		widowPauseLogo.SetActive(true);
		isController = false;
		isSettinged = false;
		// The fades pass ignoreTimeScale as true, so they still run after time scale drops to zero
		// below.
		GameObject.Find("widowPauseLogo").GetComponent<Image>().CrossFadeAlpha(1f, 2f, true);
		GameObject.Find("WIDOWWORDS").GetComponent<Text>().CrossFadeAlpha(1f, 2f, true);
		GameObject.Find("pauseCanvas").GetComponent<CanvasGroup>().blocksRaycasts = true;
		if (GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>() != null)
		{
			GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>().enabled = false;
		}

		// additionalSetup is called on the first pause only, and setText stays true for the rest
		// of the scene.
		if (!setText)
		{
			setText = true;
			SetupObj.GetComponent<qualitySetup>().additionalSetup();
		}
		// Cloth simulation on the cape is turned off while frozen, and every resume path turns it
		// back on.
		GameObject.Find("cape").GetComponent<Cloth>().enabled = false;
		// Crossfade time on both multi-track players is set to 0 while paused. Resume paths put it
		// back to 2.5 seconds.
		if(GameObject.Find("AudioObj") != null){
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 0f;		
		}
		if(GameObject.Find("sfxObj") != null){							
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 0f;		
		}
		// Time scale ends at 0. With fixedDeltaTime at 0 as well, physics steps stop. Anything
		// scheduled with Invoke or scaled time waits until a resume path raises the scale.
		Time.timeScale = 0.000001f;
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0.00f;

		// The HUD canvas is swapped for the pause canvas, and the camera blur is turned on behind
		// it.
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;


		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = true;
		SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
		cameraVar.GetComponent<BlurOptimized>().enabled = true;

		//graphics settings

		quality = PlayerPrefs.GetInt("quality", 3);
		// Setting the slider raises onValueChanged when the value differs, and sliderChanged then
		// reapplies the matching quality level and stores it again.
		GameObject.Find("qualitySlider").GetComponent<Slider>().value = quality;

		// Read without a default, so a missing audio preference counts as 0 and the sound toggle
		// shows off.
		int audioOn = PlayerPrefs.GetInt("audio");
		if (audioOn == 1)
		{
			GameObject.Find("sound").GetComponent<Toggle>().isOn = true;
		}
		else
		{
			GameObject.Find("sound").GetComponent<Toggle>().isOn = false;
		}
		// The popups are hidden by scaling them to zero rather than deactivating them, so they can
		// still be found by name. foodPopup must exist whenever tentPopup does.
		if (GameObject.Find("tentPopup"))
		{
			GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
			GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
		}
		// Only a voice-over that is playing is paused. pauseVO records it so the resume paths
		// unpause it and show its canvas again.
		if (GameObject.Find("voiceOver") && GameObject.Find("voiceOver").GetComponent<AudioSource>().isPlaying)
		{
			pauseVO = true;
			GameObject.Find("voiceOver").GetComponent<AudioSource>().Pause();
			GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = false;
		}
		if (GameObject.Find("dadFly"))
		{
			GameObject.Find("dadFly").GetComponent<AudioSource>().Pause();
		
		}
		Cursor.visible = true; 
	}

	/// <summary>
	/// Can be called when not paused. The minimap, HUD root, voice-over, popups and character
	/// rigidbody reset run every time, but the main resume block runs only when isPaused was true.
	/// </summary>
	public void unPause()
	{
		buttonObj.SetActive(true);

		// The minimap returns only when the miniMap preference, defaulting to 1, is 1.
		SetupObj.GetComponent<qualitySetup>().miniMap.SetActive(PlayerPrefs.GetInt("miniMap", 1) == 1);


		if (isPaused)
		{
			isPaused = false;
			if (GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>() != null)
			{
				GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>().enabled = true;
			}

			// Normal resume runs at scale 1 and deactivates the qualitySetup pause canvas.
			// Slow-motion resume runs at 0.25 and only fades that canvas to zero alpha and makes
			// it non-interactive. Both use a 0.02 fixed step.
			if (!inSloMo)
			{
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.02f;
				GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().alpha = 0f;

				SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().interactable = false;

			}
			else
			{
				GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;
				SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().alpha = 0f;

				SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().interactable = false;
				Time.timeScale = 0.25f;
				Time.fixedDeltaTime = 0.02f;
			}
			GameObject.Find("cape").GetComponent<Cloth>().enabled = true;



			// The HUD canvas is turned on and then back off when the death canvas is enabled, so
			// it never shows over the death screen.
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;

			if(SetupObj.GetComponent<qualitySetup>().deathCanvas.GetComponent<Canvas>().enabled){
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
			}
			cameraVar.GetComponent<BlurOptimized>().enabled = false;

			// Under toggleKeyBoardMouse, gamepad preference 0 is controller mode, so the cursor is
			// hidden there. In mouse mode it stays visible unless hudBtns reports bow aiming.
			if (PlayerPrefs.GetInt("gamepad") == 0)
			{
				Cursor.visible = false; 
			}
			// Any rebinding in progress is cancelled without keeping a change, so no listener
			// stays open after the menu closes.
			if (GameObject.Find("cancelBindingBtn") && GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
			{
				GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
				GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();

			}
			if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
			{
				GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
				GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();
				GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();
			}
			// Music and effects crossfades go back to 2.5 seconds now that time runs again.
			if(GameObject.Find("AudioObj") != null){
				GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
			}
			if(GameObject.Find("sfxObj") != null){
				GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
			}
			buttonObj.GetComponent<hudBtns>().settleDad();

			if (buttonObj.GetComponent<hudBtns>().mouse && buttonObj.GetComponent<hudBtns>().bowedAim)
			{
				Cursor.visible = false; 
			}
			// Panels are reset so the next pause opens on the main page with the logo.
			controllerPopUp.SetActive(false);
			controlsCanvas.SetActive(false);
			widowPauseLogo.SetActive(true);
			isController = false;
		}




		// Resumes the voice-over only when PauseBtn paused it, then clears the flag so a second
		// unPause does nothing here.
		if (GameObject.Find("voiceOver") && pauseVO)
		{
			GameObject.Find("voiceOver").GetComponent<AudioSource>().UnPause();
			pauseVO = false;
			GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = true;
		}
		if (GameObject.Find("dadFly"))
		{
			GameObject.Find("dadFly").GetComponent<AudioSource>().UnPause();
		}
		
		// The popups are scaled back to full size from the zero scale PauseBtn gave them.
		if (GameObject.Find("tentPopup"))
		{
			GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
		}
		// The character body is switched to kinematic and back, its velocities are zeroed, and it
		// is put to sleep and woken. This makes the body resume at rest, with no motion left from
		// before the pause.
		if (GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>() != null)
		{
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = false;
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().Sleep();
			GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().WakeUp(); 
		}
	}



	/// <summary>
	/// Acts only while paused. It plays a fade to the logo and then loads blankScene, storing
	/// MainMenu under nextlevelname. Time is restored to 1 first: Invoke runs on scaled time and
	/// these fades pass ignoreTimeScale as false, so at scale 0 neither would progress.
	/// </summary>
	public void mainMenu()
	{
		if (isPaused)
		{
			PlayerPrefs.SetString("nextlevelname", "MainMenu");
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
			GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;
			GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
			GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);

			SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);
			GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled = true;
			// Centres the logo by pinning both anchors to the middle and zeroing its offset.
			GameObject.Find("logo").GetComponent<RectTransform>().anchorMax = new Vector2(.5f, .5f);
			GameObject.Find("logo").GetComponent<RectTransform>().anchorMin = new Vector2(.5f, .5f);
			GameObject.Find("logo").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			GameObject.Find("logo").GetComponent<Image>().CrossFadeAlpha(1f, 1f, false);
			// Fires one second of game time later, at scale 1.
			Invoke("mainMenu2", 1f);

			// inSloMo is read from the pauseMenu on the object named pauseCanvas, not from this
			// instance.
			bool sloMo = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
			if (sloMo)
			{
				buttonObj.GetComponent<hudBtns>().switchBtn();
			}

		}
	}

	void mainMenu2()
	{
		SceneManager.LoadScene("blankScene");
	}

	/// <summary>
	/// Acts only while paused. It reloads the current scene by build index, with time restored so
	/// the new scene starts unfrozen.
	/// </summary>
	public void restartBtn()
	{
		if (isPaused)
		{
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			// Puts the terrain detail density back to the value captured at Start, undoing any
			// scaling from sliderChanged.
			if (GameObject.Find("Terrain") != null)
			{
				GameObject.Find("Terrain").GetComponent<Terrain>().detailObjectDensity = detaildensity;
			}
			// The food and tent gauge widths are saved under food and tent, so their values
			// survive the reload.
			float foodBar = GameObject.Find("foodBar").GetComponent<gauges>().barWidth;
			PlayerPrefs.SetFloat ("food", foodBar);
			float tentBar = GameObject.Find("tentBar").GetComponent<gauges>().barWidth;
			PlayerPrefs.SetFloat ("tent", tentBar);

			SceneManager.LoadScene(Application.loadedLevel);
		}

	}

	/// <summary>
	/// Acts only while paused. It resumes play much as unPause does, then starts the death screen,
	/// respawns objects and asks deathCanvas for restartCheckpoint three seconds later.
	/// </summary>
	public void restartcheckpointBtn()
	{
		if (isPaused)
		{
			isPaused = false;
			buttonObj.SetActive(true);
			SetupObj.GetComponent<qualitySetup>().miniMap.SetActive(PlayerPrefs.GetInt("miniMap", 1) == 1);

			if (GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>() != null)
			{
				GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>().enabled = true;
			}

			if (GameObject.Find("voiceOver") && pauseVO)
			{
				GameObject.Find("voiceOver").GetComponent<AudioSource>().UnPause();
				pauseVO = false;
				GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = true;
			}
			if (GameObject.Find("dadFly"))
			{
				GameObject.Find("dadFly").GetComponent<AudioSource>().UnPause();
			}


			// The slow-motion branch sets 0.25, but the scale is set to 1 again further down, so
			// checkpoint restarts always run at normal speed.
			if (!inSloMo)
			{
				Time.timeScale = 1f;
				Time.fixedDeltaTime = 0.02f;
				GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;

			}
			else
			{
				GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;

				Time.timeScale = 0.25f;
				Time.fixedDeltaTime = 0.02f;
			}
			GameObject.Find("cape").GetComponent<Cloth>().enabled = true;
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;

			cameraVar.GetComponent<BlurOptimized>().enabled = false;

			if(GameObject.Find("AudioObj") != null){
				GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
			}
			if(GameObject.Find("sfxObj") != null){
				GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
			}

			// The HUD canvas enabled above is turned off again here, because the death canvas
			// takes over the screen.
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
			SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);



			// Plays the death sound from the deathCanvas component as a one-shot on AudioObj's
			// AudioSource. AudioObj and deathOverlay must exist here.
			GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
			GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
			GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
			// Invoke runs on scaled time, which is 1 by now, so restartCheckpoint runs three
			// seconds after the overlay begins its three-second fade.
			GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("restartCheckpoint", 3f);
			// RespawnThese is optional on SetupObj, and respawnAll runs only when it is attached.
			if(SetupObj.GetComponent<RespawnThese>()){	
				SetupObj.GetComponent<RespawnThese>().respawnAll(); 
			}

			// When a carried object exists, its reference is taken before carryObject is called.
			// Then, if that object has respawnScript, it is moved to its respawnAreaObject
			// position.
			if(buttonObj.GetComponent<hudBtns>().carrying){
				GameObject carID = buttonObj.GetComponent<hudBtns>().carryingThisobj;
				buttonObj.GetComponent<hudBtns>().carryObject();
				if(carID.GetComponent<respawnScript>()){	
					carID.transform.position = carID.GetComponent<respawnScript>().respawnAreaObject.transform.position;
				}
			}

			// Both characters' motor velocities are zeroed, so neither keeps moving into the
			// restart.
			if (GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>() != null)
			{
				GameObject.Find("DadWalk3").GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
			}
			if (GameObject.Find("BoyWalk3").gameObject.GetComponent<CharacterMotor>() != null)
			{
				GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
			}
		}
	}

	/// <summary>
	/// Acts only while paused. If the controls panel is open it closes it first, cancelling any
	/// binding, and then switches the settings box. Opening settings from the controls panel
	/// therefore takes one press: isSettinged is still false, so the else branch opens it.
	/// </summary>
	public void showsettingBtn()
	{
		if (isPaused)
		{
			if (isController)
			{
				if (GameObject.Find("cancelBindingBtn") && GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();

				}
				if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();					
				}

				controllerPopUp.SetActive(false);
				widowPauseLogo.SetActive(true);
				controlsCanvas.SetActive(false);
				widowPauseLogo.SetActive(true);
				isController = false;
				// Selection is cleared before a new button is selected so the event system moves
				// focus there. This gives controller navigation a starting point.
				EventSystem.current.SetSelectedGameObject (null);
				EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneBtn"));



			}
			if (isSettinged)
			{
				// The settings box is hidden by alpha and interactable rather than deactivated, so
				// it stays findable by name.
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().alpha = 0f;
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().interactable = false;
	
				controllerPopUp.SetActive(false);
				widowPauseLogo.SetActive(true);
				controlsCanvas.SetActive(false);
				isSettinged = false;
				isController = false;
				EventSystem.current.SetSelectedGameObject (null);
				EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneBtn"));
			}
			else
			{
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().alpha = 1f;
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().interactable = true;
	
				controllerPopUp.SetActive(false);
				controlsCanvas.SetActive(false);
				widowPauseLogo.SetActive(false);
	
				isSettinged = true;
				isController = false;
				EventSystem.current.SetSelectedGameObject (null);
				// Opening settings gives focus to doneSettingBtn, and closing it gives focus to
				// doneBtn.
				EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneSettingBtn"));
			}



		}
	}

	/// <summary>
	/// Opens an external page in the system browser. This and the next two buttons only call
	/// Application.OpenURL.
	/// </summary>
	public void twitterBtn()
	{
		Application.OpenURL("https://twitter.com/SoltavexDev");
	}

	public void soltavexBtn()
	{
		Application.OpenURL("http://soltavex.example/");
	}

	public void FBBtn()
	{
		Application.OpenURL("https://www.facebook.com/Soltavex/");
	}

	/// <summary>
	/// Takes a screenshot of the paused scene without menus. The UI, pet horse, voice-over canvas
	/// and blur are removed, and time is set to 0.1 so the Invoke chain can run: 0.1 seconds of
	/// scaled time is about one real second, so screenShot1 and then screenShot2 each follow
	/// roughly a second apart.
	/// </summary>
	public void screenshot(){


		if(GameObject.Find("Canvas")){
			CanvasGO = GameObject.Find("Canvas");
		}
		if(GameObject.Find("pauseCanvas")){
			pauseCanvas = GameObject.Find("pauseCanvas");
		}


		SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);
		// CanvasGO and pauseCanvas must have been found by now, because they are used without null
		// checks.
		CanvasGO.GetComponent<Canvas>().enabled = false;		
		pauseCanvas.GetComponent<Canvas>().enabled = false;
		// The horse is kept in hiddenHorse, since it cannot be found by name once inactive.
		if(GameObject.Find("petHorse")){
			hiddenHorse = GameObject.Find("petHorse");
			hiddenHorse.SetActive(false);
		}
		if(GameObject.Find("VOCanvas")){
			GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = false;
		}
		cameraVar.GetComponent<BlurOptimized>().enabled = false;
		Time.timeScale = 0.1f;
		Time.fixedDeltaTime = 0.02f;
		Invoke("screenShot1", .1f);

	}
	/// <summary>
	/// Looks for the first unused file name from Screenshot0.png to Screenshot500.png and captures
	/// there at twice the screen resolution. If all 501 names exist nothing is captured, but
	/// screenShot2 is still scheduled so the menu comes back.
	/// </summary>
	void screenShot1(){

		int i;
		int count = 500;
		// The bound is inclusive, giving 501 candidates. For example, with Screenshot0 and
		// Screenshot1 present, the loop logs twice and writes Screenshot2.png.
		for(i = 0; i <= count;i++){
			if (!File.Exists ("Screenshot" + i + ".png")){
				Application.CaptureScreenshot("Screenshot" + i + ".png", 2);
				print("ScreenDUMP made!");
				print(i);
				break;
			}

			print("filename already exists");
			print(i);    
		}
		Invoke("screenShot2", .1f);
	}
	/// <summary>
	/// Restores the paused layout after a capture. The HUD canvas stays off, the pause canvas,
	/// horse, voice-over canvas and blur come back, and time and physics freeze again at 0.
	/// </summary>
	void screenShot2(){
		CanvasGO.GetComponent<Canvas>().enabled = false;
		pauseCanvas.GetComponent<Canvas>().enabled = true;
		if(hiddenHorse){
			hiddenHorse.SetActive(true);
			// Clearing the reference keeps a later screenshot from reactivating the horse when
			// none was hidden.
			hiddenHorse = null;
		}
		if(GameObject.Find("VOCanvas")){
			GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = true;
		}
		SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(false);
		cameraVar.GetComponent<BlurOptimized>().enabled = true;
		Time.timeScale = 0f;
		Time.fixedDeltaTime = 0f;	
	}

	public void screenshotTwitter()
	{
	}

	/// <summary>
	/// Shows the screenshot overlay with the logo at full alpha over a clear view, runs time at 1
	/// so the frame renders, and starts the coroutine that captures and posts it.
	/// </summary>
	public void goodtwitter(){

		SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);
		cameraVar.GetComponent<BlurOptimized>().enabled = false;
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;		
		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;
		GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled = true;
		GameObject.Find("logo").GetComponent<CanvasRenderer>().SetAlpha(1f);

		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
		StartCoroutine(PostTwitterScreenshot());

	}


	//Attach Screenshot
	void ShareScreenshotOnTwitter()
	{
		// Builds a share composer with preset text and attaches a capture of the current screen.
		TwitterShareComposer _tweet		= new TwitterShareComposer();
		_tweet.Text						= "I'm playing #WidowersSky on iOS by @SoltavexDev";
		_tweet.AttachScreenShot();
	}

	//direct post
	IEnumerator PostTwitterScreenshot () {

		// Waits until rendering has finished, so ReadPixels copies the completed frame with the
		// overlay in it.
		yield return new WaitForEndOfFrame();

		int width = Screen.width;
		int height = Screen.height;

		// Full-screen RGB texture without mipmaps. ReadPixels copies the frame buffer and Apply
		// commits the pixels before the texture is handed to the post call.
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();




		ISN_Singleton<IOSSocialManager>.instance.TwitterPost("I'm playing #WidowersSky on iOS by @SoltavexDev", null, tex);

		// The texture is destroyed as soon as TwitterPost returns.
		UnityEngine.Object.Destroy(tex);

	}

	/// <summary>
	/// Reports the post result in a native popup and then rebuilds the paused layout. Time goes to
	/// a near-zero scale rather than 0, and fixedDeltaTime is left as it was.
	/// </summary>
	void HandleOnTwitterPostResult (ISN_Result res) {

		if(res.IsSucceeded) {

			IOSNativePopUpManager.showMessage("Widower's Sky", "Post Success!");

		} else {

			IOSNativePopUpManager.showMessage("Widower's Sky", "Post Failed :(");

		}



		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;		
		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = true;
		GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled = false;
		SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(false);
		Time.timeScale = 0.000001f;		
		cameraVar.GetComponent<BlurOptimized>().enabled = true;
	}

	public void screenshotFB()
	{
	}

	/// <summary>
	/// Resumes time at 1 with both canvases hidden and no blur, then uses Invoke to show the HUD
	/// canvas again after 15 seconds. isPaused is left as it is.
	/// </summary>
	public void goodFB(){
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
		GameObject.Find("cape").GetComponent<Cloth>().enabled = true;
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;

		cameraVar.GetComponent<BlurOptimized>().enabled = false;
		if(GameObject.Find("AudioObj") != null){
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
		}
		if(GameObject.Find("sfxObj") != null){
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
		}
		Invoke("videoCanvasEnd", 15f);
	}

	void ShareScreenshotOnFB()
	{
		// Builds a share composer with preset text and a screen capture, using the same pattern as
		// the Twitter version.
		FBShareComposer _tweet		= new FBShareComposer();
		_tweet.Text					= "I'm playing Widower's Sky on iOS. http://www.soltavex.example/";
		_tweet.AttachScreenShot();
	}

	/// <summary>
	/// Result handler for a share. It ignores the result and puts back the paused layout, with the
	/// overlay hidden and a near-zero time scale.
	/// </summary>
	void FinishedSharing(eShareResult _result)
	{

		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;		
		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = true;
		GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled = false;
	
		SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(false);
		Time.timeScale = 0.000001f;		
		cameraVar.GetComponent<BlurOptimized>().enabled = true;

	}

	/// <summary>
	/// Maps the quality slider to Unity quality levels: 3 to level 5, 2 to 4, 1 to 3, and any other
	/// value to 1. It also sets sun shadows and terrain detail density and saves the slider value
	/// under quality. Level 1 leaves the shadow setting as it was. SetQualityLevel is called with
	/// applying expensive changes turned on, so they take effect at once.
	/// </summary>
	void sliderChanged(){

		// Ignored unless paused. This keeps slider events outside the pause menu from changing
		// quality.
		if (isPaused)
		{
			if (GameObject.Find("qualitySlider").GetComponent<Slider>().value == 3)
			{
				GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.Soft;
				if (hasTerrain)
				{
					GameObject.Find("Terrain").GetComponent<Terrain>().detailObjectDensity = detaildensity;
				}
				if (GameObject.Find("MainCam").GetComponent<Antialiasing>())
				{
				}

				QualitySettings.SetQualityLevel(5, true);
				PlayerPrefs.SetInt("quality", 3);
			}
			else if (GameObject.Find("qualitySlider").GetComponent<Slider>().value == 2)
			{
				GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.Soft;
				if (hasTerrain)
				{
					GameObject.Find("Terrain").GetComponent<Terrain>().detailObjectDensity = detaildensity;
				}
				if (GameObject.Find("MainCam").GetComponent<Antialiasing>())
				{
					GameObject.Find("MainCam").GetComponent<Antialiasing>().enabled = false;
				}

				QualitySettings.SetQualityLevel(4, true);
				PlayerPrefs.SetInt("quality", 2);
			}
			else if (GameObject.Find("qualitySlider").GetComponent<Slider>().value == 1)
			{
				if (hasTerrain)
				{
					// Level 1 halves the base density, so 0.9 becomes 0.45.
					GameObject.Find("Terrain").GetComponent<Terrain>().detailObjectDensity = detaildensity / 2;
				}
				if (GameObject.Find("MainCam").GetComponent<Antialiasing>())
				{
					GameObject.Find("MainCam").GetComponent<Antialiasing>().enabled = false;
				}
				QualitySettings.SetQualityLevel(3, true);
				PlayerPrefs.SetInt("quality", 1);
			}
			else
			{
				// The lowest level turns shadows off and keeps one eleventh of the detail density,
				// so 0.88 becomes 0.08.
				GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.None;
				if (hasTerrain)
				{
					GameObject.Find("Terrain").GetComponent<Terrain>().detailObjectDensity = detaildensity / (11);
				}
				if (GameObject.Find("MainCam").GetComponent<Antialiasing>())
				{
					GameObject.Find("MainCam").GetComponent<Antialiasing>().enabled = false;
				}

				QualitySettings.SetQualityLevel(1, true);
				PlayerPrefs.SetInt("quality", 0);
			}
		}
	}

	/// <summary>
	/// Acts only while paused. It follows the sound toggle, pausing or resuming every audio source
	/// through AudioListener.pause, storing audio as 1 or 0, and switching music on or off on both
	/// multi-track players when present.
	/// </summary>
	public void toggleSound()
	{
		if (isPaused)
		{
			if (GameObject.Find("sound").GetComponent<Toggle>().isOn)
			{
				AudioListener.pause = false;
				PlayerPrefs.SetInt("audio", 1);
				if(GameObject.Find("AudioObj") != null){
					GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().toggleMusicOn();								
				}
				if(GameObject.Find("sfxObj") != null){
					GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().toggleMusicOn();								
				}
			}
			else
			{
				AudioListener.pause = true;
				PlayerPrefs.SetInt("audio", 0);
				if(GameObject.Find("AudioObj") != null){
					GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().toggleMusicOff();								
				}
				if(GameObject.Find("sfxObj") != null){
					GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().toggleMusicOff();						
				}
			}
		}
	}

	/// <summary>
	/// Switches the five action buttons between 1.3 and 1 scale, updates the label through
	/// LocalizationText and stores btnSize as 1 or 0. The large size also sets both smoothfollow
	/// dampings to 0.2, and the small size sets them to 1.
	/// </summary>
	public void toggleBtnSize()
	{
		// Read with a default of 0, so a missing preference switches to the large size on the
		// first press.
		int btnSize = PlayerPrefs.GetInt("btnSize");
		if (btnSize == 0)
		{
			GameObject.Find("Button 4").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			GameObject.Find("Button 5").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			GameObject.Find("Button 7").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			GameObject.Find("swapBtn").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			GameObject.Find("BowArrow").GetComponent<RectTransform>().localScale = new Vector3(1.3f, 1.3f, 1.3f);
			GameObject.Find("btnSize").transform.GetChild(0).GetComponent<Text>().text = LocalizationText.GetText("btnSizeLrg");
			PlayerPrefs.SetInt("btnSize", 1);
			GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = .2f;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = .2f;

		}
		else
		{
			GameObject.Find("Button 4").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Button 5").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("Button 7").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("swapBtn").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("BowArrow").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
			GameObject.Find("btnSize").transform.GetChild(0).GetComponent<Text>().text = LocalizationText.GetText("btnSizeSmall");
			PlayerPrefs.SetInt("btnSize", 0);
			GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = 1f;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 1f;

		}
	}

	/// <summary>
	/// Hides every canvas and the blur and runs time at 1. After 15 seconds videoCanvasEnd brings
	/// back only the HUD canvas, and isPaused is left unchanged.
	/// </summary>
	public void videoCanvas(){
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
		GameObject.Find("cape").GetComponent<Cloth>().enabled = true;
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
		GameObject.Find("pauseCanvas").GetComponent<Canvas>().enabled = false;
		cameraVar.GetComponent<BlurOptimized>().enabled = false;
		if(GameObject.Find("AudioObj") != null){
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
		}
		if(GameObject.Find("sfxObj") != null){
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration = 2.5f;		
		}
		Invoke("videoCanvasEnd", 15f);
	}
	/// <summary>
	/// Invoked by videoCanvas and goodFB. It only re-enables the HUD canvas.
	/// </summary>
	void videoCanvasEnd(){
		GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true;
	}

	/// <summary>
	/// Toggle on caps the frame rate at 30 and off at 60. The value is stored under frameRate.
	/// </summary>
	public void toggleFPS()
	{
		if (GameObject.Find("fpsToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("frameRate", 30);
			Application.targetFrameRate = 30;
		}
		else
		{
			PlayerPrefs.SetInt("frameRate", 60);
			Application.targetFrameRate = 60;
		}
	}

	/// <summary>
	/// When on, uses the stored full size. When off, divides each side by 1.3 and truncates, so
	/// 1920 by 1080 becomes 1476 by 830. Full-screen mode then follows the windowed preference: 0
	/// gives windowed and any other value full screen.
	/// </summary>
	public void toggleHD()
	{
		if (GameObject.Find("hdToggle").GetComponent<Toggle>().isOn)
		{
			int resX = (int)swidth;
			int resY = (int)sheight;
			Screen.SetResolution(resX, resY, true);
			PlayerPrefs.SetInt("highdef", 1);
			int windowSet = PlayerPrefs.GetInt("windowed");
			if (windowSet == 0)
			{
				Screen.fullScreen = false;
			}
			else
			{
				Screen.fullScreen = true;
				PlayerPrefs.SetInt("highdef", 1);
			}
		}
		else
		{
			float resX = (swidth) / 1.3f;
			int resXint = (int)resX;
			float resY = (sheight) / 1.3f;
			int resYint = (int)resY;
			Screen.SetResolution(resXint, resYint, true);
			PlayerPrefs.SetInt("highdef", 0);
			int windowSet = PlayerPrefs.GetInt("windowed");
			if (windowSet == 0)
			{
				Screen.fullScreen = false;
			}
			else
			{
				Screen.fullScreen = true;
				PlayerPrefs.SetInt("highdef", 1);
			}
		}
	}

	/// <summary>
	/// Stores aa and switches the antialiasing model on the camera's post-processing profile, if
	/// there is one. The change is made on the profile, not on the component.
	/// </summary>
	public void toggleAA()
	{
		if (GameObject.Find("aaToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("aa", 1);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("aa", 0);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = false;
			}
		}
	}


	/// <summary>
	/// Stores dof. Around setting DOFEnabled, FxPro is disabled and enabled again, so its disable
	/// and enable handlers run with the new flag in place.
	/// </summary>
	public void toggleDOF()
	{
		if (GameObject.Find("dofToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("dof", 1);
			if (GameObject.Find("MainCam").GetComponent<FxPro>())
			{
				GameObject.Find("MainCam").GetComponent<FxPro>().enabled = false;
				GameObject.Find("MainCam").GetComponent<FxPro>().DOFEnabled = true;
				GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("dof", 0);
			if (GameObject.Find("MainCam").GetComponent<FxPro>())
			{
				GameObject.Find("MainCam").GetComponent<FxPro>().enabled = false;
				GameObject.Find("MainCam").GetComponent<FxPro>().DOFEnabled = false;
				GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
			}
		}
	}
	/// <summary>
	/// Stores ao and switches ambient occlusion on the post-processing profile.
	/// </summary>
	public void toggleAO()
	{
		if (GameObject.Find("aoToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("ao", 1);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("ao", 0);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
			}
		}
	}
	/// <summary>
	/// The stylized toggle stores its state under motionblur and switches motion blur on the
	/// post-processing profile.
	/// </summary>
	public void toggleStylized()
	{
		if (GameObject.Find("stylizedToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("motionblur", 1);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = true;
			}
		}
		else
		{
			PlayerPrefs.SetInt("motionblur", 0);
			if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
			{
				GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = false;
			}
		}
	}


	/// <summary>
	/// Stores invertController and sets invert on both camera joystick components. The camera
	/// invert popup image is shown while inversion is on.
	/// </summary>
	public void toggleInvert()
	{
		if (GameObject.Find("invertToggle").GetComponent<Toggle>().isOn)
		{
			PlayerPrefs.SetInt("invertController", 1);
			cameraVar.GetComponent<CameraJoystick>().invert = true;
			cameraVar.GetComponent<CameraJoystickFirstPerson>().invert = true;
			GameObject.Find("cameraInvertPopUp").GetComponent<Image>().enabled = true;
		}
		else
		{
			PlayerPrefs.SetInt("invertController", 0);
			cameraVar.GetComponent<CameraJoystick>().invert = false;
			cameraVar.GetComponent<CameraJoystickFirstPerson>().invert = false;
			GameObject.Find("cameraInvertPopUp").GetComponent<Image>().enabled = false;
		}
	}

	/// <summary>
	/// Acts only while paused. An open settings box is closed first. Then, if the controls panel is
	/// open it is closed, otherwise it opens in the controller or keyboard layout set by the
	/// gamepad preference. Because closing settings leaves isController false, a press from
	/// settings goes straight to the controls panel.
	/// </summary>
	public void controlsBtn()
	{
		if (isPaused)
		{
			if (isSettinged)
			{
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().alpha = 0f;
				GameObject.Find("settingBox").GetComponent<CanvasGroup>().interactable = false;
				controllerPopUp.SetActive(false);
				widowPauseLogo.SetActive(true);
				controlsCanvas.SetActive(false);
				isSettinged = false;
				isController = false;
				EventSystem.current.SetSelectedGameObject (null);
				EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneBtn"));
			}
			if (isController)
			{
				if (GameObject.Find("cancelBindingBtn") && GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();

				}
				if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
				{
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
					GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();					
				}

				controllerPopUp.SetActive(false);
				widowPauseLogo.SetActive(true);
				controlsCanvas.SetActive(false);
				widowPauseLogo.SetActive(true);
				isController = false;
				EventSystem.current.SetSelectedGameObject (null);
				EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneBtn"));
			}
			else
			{
				// Gamepad preference 0 is controller mode, which shows the controller popup and
				// hides the keyboard popup along with its toggles and default button.
				if (PlayerPrefs.GetInt("gamepad") == 0)
				{
					if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();	
					}
					if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();					
					}
					controllerPopUp.SetActive(true);
					controlsCanvas.SetActive(true);
					if(GameObject.Find("keyboardPopUp")){
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().alpha = 0f;
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().interactable = false;
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().blocksRaycasts = false;
					}
					if(GameObject.Find("controllerPopUp")){	
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().alpha = 1f;
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().interactable = true;
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().blocksRaycasts = true;
					}
					if (GameObject.Find("cancelBindingBtn") && GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();

					}
					if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();					
					}
					// Labels are refreshed from LocalizationText each time the panel opens, and
					// each one only when its object path is found.
					if (GameObject.Find("rebindBtnCont/defaultBindingTxtCont/"))
					{
						GameObject.Find("rebindBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("modifyControlsText");
					}
					if (GameObject.Find("doneControlCanvasBtnCont/Text/"))
					{
						GameObject.Find("doneControlCanvasBtnCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
					}
					if (GameObject.Find("togglecontrolsCont/Text/"))
					{
						GameObject.Find("togglecontrolsCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardORController");
					}
					if (GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/"))
					{
						GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("defaultBtnTxt");
					}
					// The restore-defaults confirmation starts hidden and ignores raycasts in both
					// layouts.
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().interactable = false;
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("defaultPopup").GetComponent<Image>().raycastTarget = false;
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().blocksRaycasts = false;
					GameObject.Find("keysObs").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().interactable = false;
					if(GameObject.Find("keyboardPopUp/doneControlCanvasBtn/Text/")){
						GameObject.Find("keyboardPopUp/doneControlCanvasBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
					}
					if(GameObject.Find("keyboardPopUp/togglecontrols/Text/")){
						GameObject.Find("keyboardPopUp/togglecontrols/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardORController");
					}
					if(GameObject.Find("keyboardPopUp/title3/")){
						GameObject.Find("keyboardPopUp/title3/").GetComponent<Text>().text = LocalizationText.GetText("controlsBtnText");
					}
					EventSystem.current.SetSelectedGameObject (null);
					EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneControlCanvasBtnCont"));
				}
				else
				{
					controlsCanvas.SetActive(true);
					if (GameObject.Find("keyboardPopUp"))
					{
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().alpha = 1f;
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().interactable = true;
						GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().blocksRaycasts = true;
					}
					if(GameObject.Find("controllerPopUp")){
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().alpha = 0f;
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().interactable = false;
						GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().blocksRaycasts = false;
					}
					if (GameObject.Find("cancelBindingBtn") && GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().stopListen();

					}
					if (GameObject.Find("cancelContBindingBtn") && GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().currentlyBinding)
					{
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().hasChangedBinding = false;
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().stopListen();	
						GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>().CancelListen();					
					}
					if (GameObject.Find("rebindBtnCont/defaultBindingTxtCont/"))
					{
						GameObject.Find("rebindBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("modifyControlsText");
					}
					if (GameObject.Find("doneControlCanvasBtnCont/Text/"))
					{
						GameObject.Find("doneControlCanvasBtnCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
					}
					if (GameObject.Find("togglecontrolsCont/Text/"))
					{
						GameObject.Find("togglecontrolsCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardORController");
					}
					if (GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/"))
					{
						GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("defaultBtnTxt");
					}
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().interactable = false;
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().alpha = 0f;
					GameObject.Find("defaultPopup").GetComponent<Image>().raycastTarget = false;
					GameObject.Find("defaultPopup").GetComponent<CanvasGroup>().blocksRaycasts = false;
					GameObject.Find("keysObs").GetComponent<CanvasGroup>().alpha = 1f;
					GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 1f;
					GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 1f;
					// Keyboard preference 1 means mouse mode, so the mouse toggle is on. Any other
					// value selects the keyboard toggle.
					if (PlayerPrefs.GetInt("keyboard") == 1)
					{
						GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = false;
						GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = true;
					}
					else
					{
						GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = true;
						GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = false;
					}
					if(GameObject.Find("keyboardPopUp/doneControlCanvasBtn/Text/")){
						GameObject.Find("keyboardPopUp/doneControlCanvasBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
					}
					if(GameObject.Find("keyboardPopUp/togglecontrols/Text/")){
						GameObject.Find("keyboardPopUp/togglecontrols/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardORController");
					}
					if(GameObject.Find("keyboardPopUp/title3/")){
						GameObject.Find("keyboardPopUp/title3/").GetComponent<Text>().text = LocalizationText.GetText("controlsBtnText");
					}
					if (GameObject.Find("mouseToggle/Text/"))
					{
						GameObject.Find("mouseToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("mouseToggle");
					}
					if (GameObject.Find("keyboardToggle/Text/"))
					{
						GameObject.Find("keyboardToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardToggle");
					}
					if (GameObject.Find("cancelBindingBtn/cancelBindingTxt/"))
					{
						GameObject.Find("cancelBindingBtn/cancelBindingTxt/").GetComponent<Text>().text = LocalizationText.GetText("CancelDefaultPopupTxt");
					}
					if (GameObject.Find("defaultBindingBtn/defaultBindingTxt/"))
					{
						GameObject.Find("defaultBindingBtn/defaultBindingTxt/").GetComponent<Text>().text = LocalizationText.GetText("defaultBtnTxt");
					}
					EventSystem.current.SetSelectedGameObject (null);
					EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneControlCanvasBtn"));
				}				
				// Both layouts hide the logo and mark the controls panel as open.
				widowPauseLogo.SetActive(false);
				isController = true;
			}
		}
	}

	/// <summary>
	/// Field of view is the base fovFloat plus the slider value, so 27 plus 10 gives 37. It applies
	/// to the main camera and, when qualitySetup has one, to the UI camera. The slider value is
	/// stored under fovSlider.
	/// </summary>
	void fovChanged()
	{
		GameObject.Find("MainCam").GetComponent<Camera>().fieldOfView = fovFloat + GameObject.Find("fovSlider").GetComponent<Slider>().value;
		if (SetupObj.GetComponent<qualitySetup>().uiCam)
		{
			SetupObj.GetComponent<qualitySetup>().uiCam.GetComponent<Camera>().fieldOfView = fovFloat + GameObject.Find("fovSlider").GetComponent<Slider>().value;
		}
		PlayerPrefs.SetFloat("fovSlider", GameObject.Find("fovSlider").GetComponent<Slider>().value);

	}
	/// <summary>
	/// Copies the slider value unchanged into both camera joystick components and stores it under
	/// sensitivitySlider.
	/// </summary>
	void sensitivityChanged()
	{
		GameObject.Find("MainCam").GetComponent<CameraJoystick>().sensitivity = 1f *GameObject.Find("sensitivitySlider").GetComponent<Slider>().value;
		GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().sensitivity = 1f * GameObject.Find("sensitivitySlider").GetComponent<Slider>().value;
		PlayerPrefs.SetFloat("sensitivitySlider", GameObject.Find("sensitivitySlider").GetComponent<Slider>().value);
	}
	/// <summary>
	/// Applies the effects slider to the effects player, the character and dog voices, the effects
	/// source and footsteps, then reapplies the player volume. A slider value of 0 is stored as
	/// 0.01, so the saved value never reaches 0 while the live volume stays at 0.
	/// </summary>
	void sfxChanged(){

		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		GameObject.Find("dadAudio").GetComponent<AudioSource>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		GameObject.Find("boyAudio").GetComponent<AudioSource>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		GameObject.Find("dogAudio").GetComponent<AudioSource>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		GameObject.Find("sfxObj").GetComponent<AudioSource>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().volumeSetting();
		PlayerPrefs.SetFloat("sfxSlider",GameObject.Find("sfxSlider").GetComponent<Slider>().value);
		GameObject.Find("footStepsObj").GetComponent<AudioSource>().volume =  GameObject.Find("sfxSlider").GetComponent<Slider>().value;
		if(GameObject.Find("sfxSlider").GetComponent<Slider>().value == 0f){
			PlayerPrefs.SetFloat("sfxSlider",.01f);
		}
	}

	/// <summary>
	/// Applies the music slider to the music player, its AudioSource and the camfocus source when
	/// present. As with effects, a value of 0 is stored as 0.01.
	/// </summary>
	void musicChanged(){
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().volume =  GameObject.Find("musicSlider").GetComponent<Slider>().value;
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().volumeSetting();
		if(GameObject.Find("camfocus")){
			GameObject.Find("camfocus").GetComponent<AudioSource>().volume =  GameObject.Find("musicSlider").GetComponent<Slider>().value;
		}
		GameObject.Find("AudioObj").GetComponent<AudioSource>().volume =  GameObject.Find("musicSlider").GetComponent<Slider>().value;
		PlayerPrefs.SetFloat("musicSlider",GameObject.Find("musicSlider").GetComponent<Slider>().value);
		if(GameObject.Find("musicSlider").GetComponent<Slider>().value == 0f){
			PlayerPrefs.SetFloat("musicSlider",.01f);
		}
	}

	/// <summary>
	/// Switches between controller and keyboard/mouse input, driven by the gamepad preference. When
	/// it is 0 the game switches to keyboard/mouse and stores 1; otherwise it switches to
	/// controller and stores 0. The mode flags are pushed to both characters, both camera
	/// controllers, the horse and boat when present, and hudBtns.
	/// </summary>
	public void toggleKeyBoardMouse()
	{
		if (PlayerPrefs.GetInt("gamepad") == 0)
		{
			GameObject.Find("keysObs").GetComponent<CanvasGroup>().alpha = 1f;
			controllerPopUp.SetActive(false);
			if (GameObject.Find("keyboardPopUp"))
			{
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().alpha = 1f;
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().interactable = true;
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().blocksRaycasts = true;
			}
			if(GameObject.Find("controllerPopUp")){
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().alpha = 0f;
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().interactable = false;
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().blocksRaycasts = false;
			}
			PlayerPrefs.SetInt("gamepad", 1);
			GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 1f;
			GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 1f;
			GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().alpha = 1f;
			GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().interactable = true;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().gamePad = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().gamePad = false;
			if (GameObject.Find("mouseToggle/Text/"))
			{
				GameObject.Find("mouseToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("mouseToggle");
			}
			if (GameObject.Find("keyboardToggle/Text/"))
			{
				GameObject.Find("keyboardToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardToggle");
			}
			if (GameObject.Find("cancelBindingBtn/cancelBindingTxt/"))
			{
				GameObject.Find("cancelBindingBtn/cancelBindingTxt/").GetComponent<Text>().text = LocalizationText.GetText("CancelDefaultPopupTxt");
			}
			if (GameObject.Find("defaultBindingBtn/defaultBindingTxt/"))
			{
				GameObject.Find("defaultBindingBtn/defaultBindingTxt/").GetComponent<Text>().text = LocalizationText.GetText("defaultBtnTxt");
			}
			EventSystem.current.SetSelectedGameObject (null);
			EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneControlCanvasBtn"));


			// In keyboard/mouse mode the keyboard preference chooses between keyboard movement (0)
			// and mouse movement.
			if (PlayerPrefs.GetInt("keyboard") == 0)
			{
				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			}
			else
			{
				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			}
			buttonObj.GetComponent<hudBtns>().mouse = true;
			// Mouse mode adds the left mouse button to FireAttack before hudBtns rebuilds its
			// listeners and actions.
			buttonObj.GetComponent<hudBtns>().characterActions.FireAttack.AddDefaultBinding(Mouse.LeftButton);
			buttonObj.GetComponent<hudBtns>().switchListenOptions();
			buttonObj.GetComponent<hudBtns>().swapCharcterActions();
			buttonObj.GetComponent<hudBtns>().joystick1.SetActive(true);
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().gamePad = false;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().mouse = true;
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().gamePad = false;
			if(GameObject.Find("petHorse")){
				GameObject.Find("petHorse").GetComponent<pethorse>().gamePad = false;
				GameObject.Find("petHorse").GetComponent<pethorse>().mouse = true;
			}
			if(GameObject.Find("boat")){
				GameObject.Find("boat").GetComponent<BoatController>().gamePad = false;
				GameObject.Find("boat").GetComponent<BoatController>().mouse = true;
			}
		}
		else
		{			
			GameObject.Find("keysObs").GetComponent<CanvasGroup>().alpha = 0f;
			controllerPopUp.SetActive(true);
			if (GameObject.Find("keyboardPopUp"))
			{
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().alpha = 0f;
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().interactable = false;
				GameObject.Find("keyboardPopUp").GetComponent<CanvasGroup>().blocksRaycasts = false;
			}
			if(GameObject.Find("controllerPopUp")){
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().alpha = 1f;
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().interactable = true;
				GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().blocksRaycasts = true;
			}

			PlayerPrefs.SetInt("gamepad", 0);
			GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 0f;
			GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 0f;
			GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().alpha = 0f;
			GameObject.Find("defaultBindingBtn").GetComponent<CanvasGroup>().interactable = false;

			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().gamePad = true;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().gamePad = true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().gamePad = true;
			GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().mouse = false;
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().gamePad = true;
			if (GameObject.Find("rebindBtnCont/defaultBindingTxtCont/"))
			{
				GameObject.Find("rebindBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("modifyControlsText");
			}
			if (GameObject.Find("doneControlCanvasBtnCont/Text/"))
			{
				GameObject.Find("doneControlCanvasBtnCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
			}
			if (GameObject.Find("togglecontrolsCont/Text/"))
			{
				GameObject.Find("togglecontrolsCont/Text/").GetComponent<Text>().text = LocalizationText.GetText("keyboardORController");
			}
			if (GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/"))
			{
				GameObject.Find("defaultBindingBtnCont/defaultBindingTxtCont/").GetComponent<Text>().text = LocalizationText.GetText("defaultBtnTxt");
			}

			EventSystem.current.SetSelectedGameObject (null);
			EventSystem.current.SetSelectedGameObject (GameObject.Find ("doneControlCanvasBtnCont"));
			if (GameObject.Find("petHorse"))
			{
				GameObject.Find("petHorse").GetComponent<pethorse>().gamePad = true;
				GameObject.Find("petHorse").GetComponent<pethorse>().mouse = false;
			}
			if (GameObject.Find("boat"))
			{
				GameObject.Find("boat").GetComponent<BoatController>().gamePad = true;
				GameObject.Find("boat").GetComponent<BoatController>().mouse = false;
			}

			buttonObj.GetComponent<hudBtns>().gamePad = true;
			buttonObj.GetComponent<hudBtns>().mouse = false;
			buttonObj.GetComponent<hudBtns>().switchListenOptions();
			// Controller mode removes the FireAttack binding at index 2 after switchListenOptions
			// runs and before the actions are swapped.
			buttonObj.GetComponent<hudBtns>().characterActions.FireAttack.RemoveBindingAt(2);
			buttonObj.GetComponent<hudBtns>().swapCharcterActions();
			buttonObj.GetComponent<hudBtns>().joystick1.SetActive(false);

		}
	}

	/// <summary>
	/// Keeps the mouse and keyboard toggles opposite and stores keyboard as 1 for mouse and 0 for
	/// keyboard. Both characters' movement flags are updated to match.
	/// </summary>
	public void MouseToggle()
	{
		if (GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn)
		{
			GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = false;
			PlayerPrefs.SetInt("keyboard", 1);
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
		}
		else
		{
			GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = true;
			PlayerPrefs.SetInt("keyboard", 0);
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
		}
	}
	/// <summary>
	/// Mirror of MouseToggle driven by the keyboard toggle, storing the same keyboard preference
	/// values.
	/// </summary>
	public void keyboardToggle()
	{
		if (GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn)
		{
			GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = false;
			PlayerPrefs.SetInt("keyboard", 0);
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = false;
		}
		else
		{
			GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = true;
			PlayerPrefs.SetInt("keyboard", 1);
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().keyboardMove = false;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().mouse = true;
		}
	}
}
