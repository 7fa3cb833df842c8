/*
 * Ends a level when the father or boy enters this trigger while the boy is carried. It takes
 * control from the player, moves the father onto the trigger, then runs repeating invokes that
 * thicken fog, ramp up blur and lower the global audio volume. Progress, gauge widths, the next
 * scene name and the music index go into PlayerPrefs, and the blank scene is loaded once the fog
 * reaches its target. Start must run first, because it finds the camera and setup objects and
 * picks the fog mode that fadeVign follows. Without the boy, a popup is shown instead and hidden
 * after five seconds or on exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;
using UnityEngine.UI;

public class Nextlevel : MonoBehaviour
{

    public string nextlevelname;
    public GameObject vigCAm;
    /// <summary>
    /// Fog value being animated: density in exponential mode, end distance in linear mode.
    /// </summary>
    private float vigAmount;
    GameObject SetupObj;
    public int levelMusic;
    public GameObject lineRender;
    private float blurAmount;

    /// <summary>
    /// Fog value at which the fade stops; Start sets it to 0 in linear mode, so the end distance
    /// shrinks to zero.
    /// </summary>
    public float fogAmount=.5f;
    public int levelNumber=1;
    /// <summary>
    /// Progress value unlocked on finishing, set in Start to levelNumber plus one.
    /// </summary>
    int levelNumberPriv = 1;
    int levelProgress = 1;
    /// <summary>
    /// 1 means raise the fog density and 2 means pull the linear fog end distance in; Start
    /// replaces the inspector value based on the scene's fog mode.
    /// </summary>
    public int fogType = 1;
    /// <summary>
    /// Listener volume during the fade, reset to 0.5 on each finish before fadeAudio lowers it.
    /// </summary>
    float volumeFloat = .5f;

    // Use this for initialization
    void Start()
    {

        vigCAm = GameObject.Find("MainCam");
        vigAmount = RenderSettings.fogDensity;

        // Defaults to 1 when no progress has been saved.
        levelProgress=PlayerPrefs.GetInt("levelProgress", 1);
        levelNumberPriv = levelNumber + 1;
        SetupObj = GameObject.Find("SetupObj");

        if (RenderSettings.fogMode == FogMode.Linear)
        {
            fogType = 2;
            fogAmount = 0f;
            vigAmount = RenderSettings.fogEndDistance;
        }
        else
        {
            fogType = 1;
        }
    }

    void OnTriggerEnter(Collider col) {
	
				if (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3") {
						// Read at the moment of entry, so the branch follows the carry state then
						// and not at Start.
						bool carrBoy  = GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;

						if (carrBoy) {

                            // Disabling the controller keeps input from fighting the four-second
                            // move onto the trigger below.
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled = false;
                            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;

								iTween.MoveTo (GameObject.Find ("DadWalk3"), gameObject.transform.position, 4f);

				// With a line renderer assigned, the ending also plays this object's sound and
				// waits three seconds before fog and blur start. Without one, both start at once,
				// with a faster blur tick and a two-second overlay fade.
				if(lineRender){

				
				lineRender.GetComponent<LineRenderer>().enabled=true;
								GetComponent<AudioSource>().Play ();
                                SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 5f, false);
                                InvokeRepeating ("fadeVign",3f,.03f);

                                if (GameObject.Find("MainCam").GetComponent<FxPro>()) {
                                    GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
                                    GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.AutoFocus = true;
                                    GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = 1f;
                                    InvokeRepeating ("fadeBlur",3f,.015f);
                                    // Blur starts at size 0 and full resolution so that fadeBlur
                                    // can grow it from nothing.
                                    vigCAm.GetComponent<BlurOptimized>().enabled = true;
                                    vigCAm.GetComponent<BlurOptimized>().blurSize = 0f;
                                    vigCAm.GetComponent<BlurOptimized>().downsample = 0;
                                }
                            }
                            else
                            {
                                SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
                                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
                                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 2f, false);
                                InvokeRepeating("fadeVign", 0f, .03f);

                                if (GameObject.Find("MainCam").GetComponent<FxPro>()) {
                                    GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
                                    GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.AutoFocus = true;
                                    GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = 1f;
                                    InvokeRepeating("fadeBlur", 0f, .007f);
                                    vigCAm.GetComponent<BlurOptimized>().enabled = true;
                                    vigCAm.GetComponent<BlurOptimized>().blurSize = 0f;
                                    vigCAm.GetComponent<BlurOptimized>().downsample = 0;
                                }
            }

                            SetupObj.GetComponent<qualitySetup>().screenshotCanvas.SetActive(true);
                            GameObject.Find("screenShotCanvas").GetComponent<Canvas>().enabled = true;
                            // Centred anchors with a zero position put the logo in the middle of
                            // its parent before it fades in.
                            GameObject.Find("logo").GetComponent<RectTransform>().anchorMax=new Vector2(.5f,.5f);
                            GameObject.Find("logo").GetComponent<RectTransform>().anchorMin=new Vector2(.5f,.5f);
                            GameObject.Find("logo").GetComponent<RectTransform>().anchoredPosition = new Vector2(0,0); 
                            GameObject.Find("logo").GetComponent<Image>().CrossFadeAlpha(1, 1f, false);

                            // Read again here because the fog may have changed since Start;
                            // fadeVign continues from this value.
                            if (RenderSettings.fogMode == FogMode.Linear)
                            {
                                vigAmount = RenderSettings.fogEndDistance;
                            }
                            else
                            {
                                vigAmount = RenderSettings.fogDensity;
                            }

                            volumeFloat = .5f;

                            InvokeRepeating ("fadeAudio",0f,.07f);

                            // Both popups are shrunk to zero scale when tentPopup exists in the
                            // scene.
                            if(GameObject.Find("tentPopup")){
                                GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
                                GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
                            }

                            // Progress only ever rises: finishing level 3 stores 4 when saved
                            // progress is below 4, and replaying an earlier level leaves it as it
                            // is.
                            if(levelProgress<  levelNumberPriv)
                            {
                                PlayerPrefs.SetInt("levelProgress", levelNumberPriv);
                                FileBasedPrefs.SetInt("levelProgress", levelNumberPriv);
                                PlayerPrefs.Save();
                            }

                            float tbWidth= GameObject.Find("tentBar").GetComponent<gauges>().barWidth;
                            PlayerPrefs.SetFloat("tent",tbWidth);

                            float fbWidth= GameObject.Find("foodBar").GetComponent<gauges>().barWidth;
                            PlayerPrefs.SetFloat("food",fbWidth);

                        } else {
                            // Without the boy, the piggy popup is shown and set to fade out after
                            // five seconds.
                            GameObject.Find("poupPiggy").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
                            GameObject.Find("poupPiggy").GetComponent<Image>().CrossFadeAlpha(1, 1f, false);
                            Invoke("noPiggyTimer", 5f);
                
                        }
                }
		}

    /// <summary>
    /// Any collider leaving fades the popup at once and drops the pending timed fade.
    /// </summary>
    void OnTriggerExit(Collider col) {
        GameObject.Find("poupPiggy").GetComponent<Image>().CrossFadeAlpha(0, 1f, false);
        CancelInvoke("noPiggyTimer");
    }

		/// <summary>
		/// Runs every 0.03 s. In exponential mode a density of 0.01 rises by 0.002 per tick and
		/// reaches 0.5 after 245 ticks, about 7.4 s. In linear mode an end distance of 100 falls by
		/// 0.2 per tick and reaches 0 after 500 ticks, about 15 s. At the target it stops itself,
		/// stores the next level name and calls gotoNext one second later.
		/// </summary>
		void fadeVign () {

        if (fogType == 1)
        {
            vigAmount=vigAmount+.002f;
            RenderSettings.fogDensity = vigAmount;

            if (vigAmount >= fogAmount)
            {
                CancelInvoke("fadeVign");
				                PlayerPrefs.SetString("nextlevelname",nextlevelname);
                Invoke("gotoNext",1);
            }
        }
        else
        {
            vigAmount -=0.2f;
            RenderSettings.fogEndDistance=vigAmount;

            if (vigAmount <= fogAmount)
            {
                CancelInvoke("fadeVign");
                PlayerPrefs.SetString("nextlevelname",nextlevelname);
                Invoke("gotoNext",1);
            }
        }
			}
		
		/// <summary>
		/// Adds 0.002 per tick and takes 500 ticks to pass 1, about 7.5 s at 0.015 s or 3.5 s at
		/// 0.007 s. The focal multiplier ends near 1, the depth-of-field blur near 2 and the
		/// BlurOptimized size near 10.
		/// </summary>
		void fadeBlur () {
			blurAmount = blurAmount+0.002f;

		if(blurAmount <=1f) {

				GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.FocalLengthMultiplier = blurAmount;
				GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.DOFBlurSize = blurAmount*2;
				
				vigCAm.GetComponent<BlurOptimized>().blurSize = blurAmount*10f;
			}else{
			CancelInvoke("fadeBlur");
			}
		}

    void noPiggyTimer () {
        GameObject.Find("poupPiggy").GetComponent<Image>().CrossFadeAlpha(0, 1f, false);
    }

    /// <summary>
    /// Stores the music index and loads the blank scene rather than the next level; the next
    /// level's name is already in PlayerPrefs.
    /// </summary>
    void gotoNext () {
        PlayerPrefs.SetInt ("levelMusic", levelMusic);
        SceneManager.LoadScene ("blankScene");
    }
		
		/// <summary>
		/// Lowers the global listener volume by 0.01 every 0.07 s, from 0.5 to about zero in 50
		/// ticks (around 3.5 s). It is never cancelled and just stops changing once the volume is
		/// no longer above zero.
		/// </summary>
		void fadeAudio () {

		if (volumeFloat > 0f) {
			volumeFloat = volumeFloat-.01f;
			AudioListener.volume = volumeFloat;
		}
	}
}
