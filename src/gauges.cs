/*
 * Drives one survival gauge bar, either food or tent depending on `food`. Start restores the bar
 * width from PlayerPrefs (or resets it to 75) and starts a repeating drain. Each tick takes 0.5
 * from both `barWidth` and the RectTransform width. Below 15 it raises a popup and shows the HUD;
 * at zero it plays the death sequence unless `neverDie` is set. The death sequence then saves both
 * gauges and loads another scene. `showGauge` and `hideGauge` fade all four bar images together
 * and toggle the UI camera, with a hide scheduled 3 s after each show.
 */
using UnityEngine;
using UnityEngine.UI;

public class gauges : MonoBehaviour {

	/// <summary>
	/// Selects the gauge role: true uses the "food" key, a 3 s tick and the food popup and death
	/// sign; false uses "tent", a 4 s tick and the tent ones.
	/// </summary>
	public bool food;
	
	private Vector2 rectSize;
	/// <summary>
	/// Width removed from sizeDelta on every tick, the same 0.5 taken from barWidth, so the drawn
	/// width follows barWidth.
	/// </summary>
	private Vector2 rectSizeMinus;
	
	public float barWidth = 75f;
	
	public bool popup;

	public bool alwaysStartAtFullGauges;

	public bool neverDie;

	/// <summary>
	/// Set once the low popup appears; while true, hideGauge leaves the HUD on screen.
	/// </summary>
	public bool critical;

	public bool hudShowing;

	private GameObject SetupObj;
	private GameObject uiCam;

	void Start () {

		rectSizeMinus = new Vector2(.5f,0);

		SetupObj = GameObject.Find("SetupObj");
		uiCam = SetupObj.GetComponent<qualitySetup>().uiCam;
		
		// The UI camera stays off until showGauge enables it.
		uiCam.GetComponent<Camera>().enabled = false;

		if(alwaysStartAtFullGauges)
		{
			if(food){
				
				// The saved value is overwritten too, so a later load without this flag also
				// starts from 75.
				PlayerPrefs.SetFloat("food", 75);
				rectSize = new Vector2(PlayerPrefs.GetFloat("food"),6);
				GetComponent<RectTransform>().sizeDelta = rectSize;
				
			}
			else{
				
				PlayerPrefs.SetFloat("tent", 75);
				rectSize = new Vector2(PlayerPrefs.GetFloat("tent"),6);
				GetComponent<RectTransform>().sizeDelta = rectSize;
				
			}
		}

		else
		{
			if(food){
				
				// Without a saved key the gauge starts full at 75.
				barWidth = PlayerPrefs.GetFloat("food", 75);
				rectSize = new Vector2(barWidth,6);
				GetComponent<RectTransform>().sizeDelta = rectSize;
				
			}
			else{
				
				barWidth = PlayerPrefs.GetFloat("tent", 75);
				rectSize = new Vector2(barWidth,6);
				GetComponent<RectTransform>().sizeDelta = rectSize;
				
			}
		}
		if(food)
		{
			// Example: a full bar of 75 losing 0.5 per tick empties in 150 ticks, which is 450 s
			// for food and 600 s for tent.
			InvokeRepeating("gaugeFood",0,3);
		}else{
			InvokeRepeating("gaugeTent",0,4);
		}
		
	}

	public void startInvokes()
	{
		// Both names are cancelled first so a repeated call restarts the timer instead of stacking
		// a second one.
		CancelInvoke("gaugeFood");
		CancelInvoke("gaugeTent");
		
		if(food)
		{
			InvokeRepeating("gaugeFood",0,3);
		}else{
			InvokeRepeating("gaugeTent",0,4);
		}
	}
	
	void gaugeFood () {
		if(barWidth>0)
		{
			barWidth = barWidth -.5f;
		GetComponent<RectTransform>().sizeDelta = GetComponent<RectTransform>().sizeDelta-rectSizeMinus;
		}
		else
		{
			if(!neverDie){

				// GameObject.Find only returns active objects, so the canvas is activated before
				// it is looked up; while its Canvas is enabled, death is skipped and the repeating
				// invoke retries on the next tick.
				SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);

				if(!GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled)
				{
					CancelInvoke("gaugeFood");
					GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
					GameObject.Find("Canvas").GetComponent<Canvas>().enabled=false;
					SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
					GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled=true;
					// The death signs are forced to alpha 0 here so fadeSign can fade them in from
					// invisible.
					GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,3,false);	
					GameObject.Find("foodDeath").GetComponent<Image>().enabled=true;
					GameObject.Find("foodDeath").GetComponent<CanvasRenderer>().SetAlpha(0);
					GameObject.Find("foodDeathText").GetComponent<Text>().enabled=true;
					GameObject.Find("foodDeathText").GetComponent<CanvasRenderer>().SetAlpha(0);
					Invoke("fadeSign",1);

					// The pause canvas is activated only long enough for Find to reach it and read
					// inSloMo; if slow motion was on, switchBtn is called.
					SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);	
					bool tempSloMo = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
					SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);	
					if(tempSloMo)
					{
						GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
					}
				}
			}
			else
				CancelInvoke("gaugeFood");
			
		}

		// This check also runs at zero, but `popup` limits it to once. If the other gauge's popup
		// is already up, this one is moved 21 up and no sound plays.
		if(barWidth<15 && !popup)
		{
			popup=true;
			critical=true;
			showGauge();
			GameObject.Find("foodPopup").GetComponent<Image>().enabled=true;
			GameObject.Find("popupHolder").GetComponent<childNoRotate>().enabled=true;

			if(GameObject.Find("tentPopup").GetComponent<Image>().enabled){
				GameObject.Find("foodPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,21);}
			else{
				GameObject.Find("BoyWalk3").GetComponent<AudioSource>().Play();}
		}
	}

	void gaugeTent () {
		if(barWidth >0)
		{
			barWidth = barWidth-.5f;
			GetComponent<RectTransform>().sizeDelta = GetComponent<RectTransform>().sizeDelta-rectSizeMinus;
		}
		else
		{
			if(!neverDie){
				
				SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);

				if(!GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled)
				{
					CancelInvoke("gaugeTent");
					GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
					GameObject.Find("Canvas").GetComponent<Canvas>().enabled=false;
					SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
					GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled=true;
					GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,3,false);		
					GameObject.Find("tentDeath").GetComponent<Image>().enabled=true;
					GameObject.Find("tentDeath").GetComponent<CanvasRenderer>().SetAlpha(0);
					GameObject.Find("tentDeathText").GetComponent<Text>().enabled=true;
					GameObject.Find("tentDeathText").GetComponent<CanvasRenderer>().SetAlpha(0);
					Invoke("fadeSign2",1);

					SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);	
					bool tempSloMo = GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo;
					SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);	
					if(tempSloMo)
					{
						GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
					}

				}
			}
			else
				CancelInvoke("gaugeTent");
			
		}

		if(barWidth<15 && !popup)
		{
			popup=true;
			critical=true;
			showGauge();
			GameObject.Find("tentPopup").GetComponent<Image>().enabled=true;
			GameObject.Find("popupHolder").GetComponent<childNoRotate>().enabled=true;

			if(GameObject.Find("foodPopup").GetComponent<Image>().enabled){
				GameObject.Find("tentPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,21);}
			else{
				GameObject.Find("BoyWalk3").GetComponent<AudioSource>().Play();}
		}

	}

	/// <summary>
	/// Runs 1 s after food death: food is saved as 15 and tent keeps the tent bar's current width.
	/// The sign fades in over 3 s, and the scene loads 5 s after this call.
	/// </summary>
	void fadeSign()
	{	
		Invoke("loadmainlevel",5);
		
		PlayerPrefs.SetFloat("food",15);
		
		float tempTentGauge = GameObject.Find("tentBar").GetComponent<gauges>().barWidth;
		PlayerPrefs.SetFloat("tent",tempTentGauge);
		
		GameObject.Find("foodDeath").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,3,false);
		GameObject.Find("foodDeathText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,3,false);
	}

	/// <summary>
	/// Mirror of fadeSign for tent death, saving tent as 15 and copying the food bar's width.
	/// </summary>
	void fadeSign2()
	{	
		Invoke("loadmainlevel",5);
		
		PlayerPrefs.SetFloat("tent",15);
		
		float tempFoodGauge = GameObject.Find("foodBar").GetComponent<gauges>().barWidth;
		PlayerPrefs.SetFloat("food",tempFoodGauge);
		
		GameObject.Find("tentDeath").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,3,false);
		GameObject.Find("tentDeathText").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,3,false);
	}

	/// <summary>
	/// Reloading alternates scenes: from "levelScene" to the main menu, from anywhere else into
	/// "levelScene".
	/// </summary>
	void loadmainlevel()
	{
		if(Application.loadedLevelName=="levelScene"){
			Application.LoadLevel("MainMenu");}
		else{
			Application.LoadLevel("levelScene");}
	}

	public void showGauge () {

		// Cancelling first means each call pushes the hide back to a full 3 s after the latest
		// show.
		CancelInvoke("hideGauge");

		GameObject.Find("tentBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,.4f,false);
		GameObject.Find("tentGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,.4f,false);		

		GameObject.Find("foodBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,.4f,false);
		GameObject.Find("foodGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,.4f,false);	

		Invoke("hideGauge",3);

		hudShowing = true;
		
		uiCam.GetComponent<Camera>().enabled = true;
	}
	
	public void hideGauge () {
		// Nothing is hidden while critical, or while the other gauge's popup image is enabled.
		if(!critical){
			if(food){
				if(GameObject.Find("tentPopup").GetComponent<Image>().enabled){}
				else{
					GameObject.Find("tentBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);
					GameObject.Find("tentGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);		
					
					GameObject.Find("foodBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);
					GameObject.Find("foodGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);					
					hudShowing = false;
					uiCam.GetComponent<Camera>().enabled = false;
				}
			}
			else
			{
				if(GameObject.Find("foodPopup").GetComponent<Image>().enabled){}
				else{
					GameObject.Find("tentBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);
					GameObject.Find("tentGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);		
					
					GameObject.Find("foodBar").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);
					GameObject.Find("foodGauge").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0,.4f,false);					
					hudShowing = false;
					
					uiCam.GetComponent<Camera>().enabled = false;
				}
			}
		}
	}
}
