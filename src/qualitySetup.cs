/*
 * Applies the player's saved preferences and per-level options to a scene when it loads. It covers
 * camera field of view and sensitivity, post-processing effects, frame rate, screen mode, audio
 * volumes, language, UI label text, terrain detail and the Unity quality level. Start runs first
 * and finds the shared objects (vigCAm, terrainObj, dadVar, boyVar), then uses Invoke to schedule
 * settingSetup, additionalSetup, the popups, the minimap, dad audio and color effects, so those
 * methods rely on Start's lookups. checkFallingPlayer repeats every five seconds: it clamps
 * runaway fog values using the foglinear flag that additionalSetup sets, and it starts the
 * death-and-resurrect sequence when the dad, the boy or the horse leaves the vertical band of
 * ±250.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using com.bravelin.projects.testing_multi_track;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class qualitySetup : MonoBehaviour
{

    /// <summary>
    /// Found by name in Start and read every five seconds by checkFallingPlayer, so a scene without
    /// "DadWalk3" or "BoyWalk3" leaves these null.
    /// </summary>
    GameObject dadVar;
    GameObject boyVar;
    /// <summary>
    /// True when the scene fog is linear. additionalSetup sets it one second in, before the first
    /// checkFallingPlayer call at five seconds, and that method uses it to choose which fog values
    /// to clamp.
    /// </summary>
    public bool foglinear;
    public bool tutLVL;
    public GameObject pauseCanvas;
    public GameObject deathCanvas;
    public GameObject screenshotCanvas;
    public GameObject creditsCanvas;
    /// <summary>
    /// Holds the terrain's own detail density, read in Start before Start forces it to 1.
    /// additionalSetup scales this stored value for the chosen quality level.
    /// </summary>
    public float detaildensity = 1f;
    public GameObject petHorseGO;
    public GameObject petHorseBtn;
    public bool checkForFallenPlayer = true;
    public GameObject mainCam;
    public GameObject uiCam;
    public GameObject miniMap;
    public bool noHorseThisLevel;
    private GameObject vigCAm;
    /// <summary>
    /// Full bloom intensity used as the base for the bloomLevel setting. A value of zero means it
    /// was not set in the inspector, so Start reads it from the camera's profile.
    /// </summary>
    public float defaultBloom;
    public GameObject deathFlare;
    public Material regDad;
    public Material hyperDad;
    private GameObject terrainObj;

    public bool lvlLVL;

    public bool mainMenu;
    /// <summary>
    /// Cleared in Start when no "Terrain" object exists, so that additionalSetup skips every
    /// terrain density change.
    /// </summary>
    bool hasTerrain = true;
    /// <summary>
    /// Saved quality tier from 0 to 3. Its default of 3 is the highest tier and is replaced from
    /// PlayerPrefs in additionalSetup.
    /// </summary>
    int quality = 3;
    void Start ()
    {
        
        // vigCAm and mainCam both point at the object named "MainCam", and later methods use
        // vigCAm without checking it, so this lookup must succeed.
        vigCAm = GameObject.Find("MainCam");
        mainCam = vigCAm;
        // The base bloom is captured here, before settingSetup runs, because settingSetup rewrites
        // the profile's intensity as a fraction of defaultBloom.
        if (defaultBloom == 0)
        {
            
            PostProcessingBehaviour pp = mainCam.GetComponent<PostProcessingBehaviour>();
            BloomModel.Settings s = pp.profile.bloom.settings;
            defaultBloom = s.bloom.intensity;
        }
       
        
        AudioListener.volume = .5f;
        // Invoke with zero delay runs settingSetup after Start returns, not inline.
        Invoke("settingSetup", 0f);


       

            
         // Outside the main menu the minimap starts hidden and turnOnMap may show it seven seconds
         // later, so miniMap must be assigned there.
         if (mainMenu)
        {

        }
        else
        {
            Invoke("turnOnMap", 7f);
            miniMap.SetActive(false);
        }
        


        // The terrain's density is read before the code further down sets it to 1; moving that
        // write above this line would lose the original value.
        if (GameObject.Find("Terrain") != null)
        {
            terrainObj = GameObject.Find("Terrain");
            detaildensity = terrainObj.GetComponent<Terrain>().detailObjectDensity;
        }
        else
        {
            hasTerrain = false;
        }
       

        // Any nonzero "easteregg" value turns on the pet horse and its button, unless the level
        // sets noHorseThisLevel.
        int peCharacter = PlayerPrefs.GetInt("easteregg", 0);



        if (peCharacter != 0)
        {
            if (!noHorseThisLevel)
            {
                if (petHorseGO)
                {
                    petHorseGO.SetActive(true);
                }

                if (petHorseBtn)
                {
                    petHorseBtn.SetActive(true);
                }
            }
            
        }

        // Both camera controller components must be on MainCam, because each gets the same invert
        // flag.
        if(PlayerPrefs.GetInt("invertController", 0) == 1)
        {
            vigCAm.GetComponent<CameraJoystick>().invert = true;
            vigCAm.GetComponent<CameraJoystickFirstPerson>().invert = true;
        }
        // The first check runs at five seconds, then one runs every five seconds for the life of
        // this component.
        InvokeRepeating("checkFallingPlayer", 5f, 5f);
        dadVar = GameObject.Find("DadWalk3");
        boyVar = GameObject.Find("BoyWalk3");

        // Keeps only the first two characters, so a stored "pt-BR" becomes "pt". The stored string
        // needs at least two characters, and any code not in the list falls back to English.
        string s_lang = PlayerPrefs.GetString("language", "en");
        string lang = s_lang.Substring(0, 2);
        if (lang == "en" || lang == "de" || lang == "ja" || lang == "ko" || lang == "zh" || lang == "fr" || lang == "ru" || lang == "es" || lang == "pt")
        {
            LocalizationText.SetLanguage(lang);
        }
        else
        {
            LocalizationText.SetLanguage("en");
        }

       

        // Each label is looked up by its hierarchy path and only rewritten if it exists, so scenes
        // that lack some buttons still work.
        if (GameObject.Find("Button/Text/") != null)
        {
            GameObject.Find("Button/Text/").GetComponent<Text>().text = LocalizationText.GetText("Button");
        }
        if (GameObject.Find("Button 1/Text/") != null)
        {
            GameObject.Find("Button 1/Text/").GetComponent<Text>().text = LocalizationText.GetText("Button 1");
        }
        if (GameObject.Find("Button 2/Text/") != null)
        {
            GameObject.Find("Button 2/Text/").GetComponent<Text>().text = LocalizationText.GetText("Button 2");
        }
        if (GameObject.Find("Button 3/Text/") != null)
        {
            GameObject.Find("Button 3/Text/").GetComponent<Text>().text = LocalizationText.GetText("Button 3");
        }

    
        if (GameObject.Find("sloMoText") != null)
        {
            GameObject.Find("sloMoText").GetComponent<Text>().text = LocalizationText.GetText("sloMoText");
        }

        

        // additionalSetup runs one second later, after the terrain write below, so the quality
        // tier's density replaces the temporary value of 1.
        Invoke("additionalSetup", 1f);

        // A stored audio value of 1 (the default) unpauses the global listener, and any other
        // value pauses all audio.
        int audio = PlayerPrefs.GetInt("audio", 1);
        if (audio == 1)
        {
            AudioListener.pause = false;

        }
        else
        {
            AudioListener.pause = true;
        }
        // Sets temporary terrain values. For the detail density only, additionalSetup replaces 1
        // with a scaled detaildensity one second later; basemap and detail distances keep these
        // values.
        if (terrainObj != null)
        {
        terrainObj.GetComponent<Terrain>().detailObjectDensity = 1;
            terrainObj.GetComponent<Terrain>().basemapDistance = 60;
            terrainObj.GetComponent<Terrain>().detailObjectDistance = 104;
           
        }


          
        // Both popups are shrunk to zero scale and restored by Popups four seconds later.
        // foodPopup is assumed to exist whenever tentPopup does.
        if (GameObject.Find("tentPopup"))
        {
            GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
            Invoke("Popups", 4f);
        }
        if (petHorseBtn)
        {
            // The button was activated above for the easter egg but is placed at y 5000, far above
            // the normal screen area.
            petHorseBtn.transform.position = new Vector3(0, 5000, 0);
        }

        // Survival applies only outside tutorial and lvl levels. Survival 1 lets the food and tent
        // gauges kill the player, and any other value sets neverDie.
        if (tutLVL == false && lvlLVL == false) {
            int survivalMode = PlayerPrefs.GetInt("survival", 0);
            if (survivalMode == 1)
            {

                GameObject.Find("foodBar").GetComponent<gauges>().neverDie = false;
                GameObject.Find("tentBar").GetComponent<gauges>().neverDie = false;
            }
            else
            {
                GameObject.Find("foodBar").GetComponent<gauges>().neverDie = true;
                GameObject.Find("tentBar").GetComponent<gauges>().neverDie = true;
            }
        }

    }


    /// <summary>
    /// Applies the saved quality tier, writes localized text into the pause, settings and death UI
    /// labels, and records the fog mode for checkFallingPlayer.
    /// </summary>
    public void additionalSetup()
    {
        
        // With detaildensity 1, tier 3 keeps density 1 at Unity level 5, tier 2 keeps 1 at level
        // 4, tier 1 uses 0.5 at level 3, and tier 0 or any other value uses about 0.09 at level 1.
        quality = PlayerPrefs.GetInt("quality", 3);
        if (quality == 3)
        {
            

            // The top tier keeps soft shadows and full detail. The true argument to
            // SetQualityLevel also applies the level's expensive changes, such as anti-aliasing.
            GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.Soft;
            if (hasTerrain)
            {
                terrainObj.GetComponent<Terrain>().detailObjectDensity = detaildensity;
            }
            
            QualitySettings.SetQualityLevel(5, true);
        }
        else if (quality == 2)
        {
           
            GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.Soft;
            if (hasTerrain)
            {
                terrainObj.GetComponent<Terrain>().detailObjectDensity = detaildensity;
            }

            // From tier 2 down, the image-effect Antialiasing on the camera is turned off if it is
            // present.
            if (vigCAm.GetComponent<Antialiasing>()) {
                vigCAm.GetComponent<Antialiasing>().enabled = false;
            }
            
            QualitySettings.SetQualityLevel(4, true);
        }
        else if (quality == 1)
        {
                     
             
             // Tier 1 leaves the sun's shadow mode as it already is and halves the grass and
             // detail density.
             if (hasTerrain)
            {
            terrainObj.GetComponent<Terrain>().detailObjectDensity = detaildensity / 2;
            }

            if (vigCAm.GetComponent<Antialiasing>()) {
                vigCAm.GetComponent<Antialiasing>().enabled = false;
            }
            QualitySettings.SetQualityLevel(3, true);
        }
        else
        {
            
            // Every value other than 1, 2 or 3 lands here: no sun shadows, one eleventh of the
            // detail density, and quality level 1.
            GameObject.Find("directionalSun").GetComponent<Light>().shadows = LightShadows.None; 
            if (hasTerrain)
            {
                Debug.Log("sdfsfshh");
            terrainObj.GetComponent<Terrain>().detailObjectDensity = detaildensity/11;
            Debug.Log(detaildensity);
            }

            if (vigCAm.GetComponent<Antialiasing>()) {
                vigCAm.GetComponent<Antialiasing>().enabled = false;
            }
            QualitySettings.SetQualityLevel(1, true);
        }


        // Looks up each localized label by object name or path and only writes it when the object
        // exists in this scene.
        if (GameObject.Find("qualityLabel") != null)
        {
            GameObject.Find("qualityLabel").GetComponent<Text>().text = LocalizationText.GetText("qualityLabel");
        }

       

        if (GameObject.Find("pauseCanvas/title/") != null)
        {
            GameObject.Find("pauseCanvas/title/").GetComponent<Text>().text = LocalizationText.GetText("title");
        }
        if (GameObject.Find("HelpCanvas/title2/") != null)
        {
            GameObject.Find("HelpCanvas/title2/").GetComponent<Text>().text = LocalizationText.GetText("settingsLabel");
        }

        if (GameObject.Find("highLabel") != null)
        {
            GameObject.Find("highLabel").GetComponent<Text>().text = LocalizationText.GetText("highLabel");
        }
        if (GameObject.Find("lowLabel") != null)
        {
            GameObject.Find("lowLabel").GetComponent<Text>().text = LocalizationText.GetText("lowLabel");
        }
        if (GameObject.Find("doneBtn/Text/") != null)
        {
            GameObject.Find("doneBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneBtn");
        }
        if (GameObject.Find("shareLabel") != null)
        {
            GameObject.Find("shareLabel").GetComponent<Text>().text = LocalizationText.GetText("shareLabel");
        }

        if (GameObject.Find("menuBtn/Text/") != null)
        {
            GameObject.Find("menuBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("menuBtn");
        }
        if (GameObject.Find("restartBtn/Text/") != null)
        {
            GameObject.Find("restartBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("restartBtn");
        }
        if (GameObject.Find("restartCheckpoint/Text/") != null)
        {
            GameObject.Find("restartCheckpoint/Text/").GetComponent<Text>().text = LocalizationText.GetText("restartCheck");
        }
            if (GameObject.Find("settingsBtn/Text/") != null)
        {
            GameObject.Find("settingsBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("settingsText");
        }

        if (GameObject.Find("controlsBtn/Text/") != null)
        {
            GameObject.Find("controlsBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("controlsBtnText");
        }
            if (GameObject.Find("settingBox/title2/") != null)
        {
            GameObject.Find("settingBox/title2/").GetComponent<Text>().text = LocalizationText.GetText("settingsText");
        }
        if (GameObject.Find("doneSettingBtn/Text/") != null)
        {
            GameObject.Find("doneSettingBtn/Text/").GetComponent<Text>().text = LocalizationText.GetText("doneInfoBtnText");
        }
   
        if (GameObject.Find("fpsToggle/Text/") != null)
        {
            GameObject.Find("fpsToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("fpsToggleText");
        }
        if (GameObject.Find("hdToggle/Text/") != null)
        {
            GameObject.Find("hdToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("hdToggleText");
        }
        if (GameObject.Find("aaToggle/Text/") != null)
        {
            GameObject.Find("aaToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("aaToggleText");
        }
        if (GameObject.Find("dofToggle/Text/") != null)
        {
            GameObject.Find("dofToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("dofToggleText");
        }
    
        if (GameObject.Find("invertToggle/Text/") != null)
        {
            GameObject.Find("invertToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("invertBtnText");
        }
        if (GameObject.Find("sfxSlider/sfxLabel/") != null)
        {
            GameObject.Find("sfxSlider/sfxLabel/").GetComponent<Text>().text = LocalizationText.GetText("sfxLabel");
        }
        if (GameObject.Find("musicLabel") != null)
        {
            GameObject.Find("musicLabel").GetComponent<Text>().text = LocalizationText.GetText("musicLabel");
        }
        if (GameObject.Find("sensitivitySlider/qualityLabel2/") != null)
        {
            GameObject.Find("sensitivitySlider/qualityLabel2/").GetComponent<Text>().text = LocalizationText.GetText("sensitivityLabel");

        }

        if (GameObject.Find("fovLabel2") != null)
        {
            GameObject.Find("fovLabel2").GetComponent<Text>().text = LocalizationText.GetText("fovLabel");
        }

        if (GameObject.Find("aoToggle/Text/") != null)
        {
            GameObject.Find("aoToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("aoToggleText");
        }


        if (GameObject.Find("stylizedToggle/Text/") != null)
        {
            // The stylized toggle carries the motion blur label, which matches settingSetup
            // driving motion blur from the same toggle.
            GameObject.Find("stylizedToggle/Text/").GetComponent<Text>().text = LocalizationText.GetText("motiobBlurText");
        }
        if (GameObject.Find("batteryDrainText") != null)
        {
            GameObject.Find("batteryDrainText").GetComponent<Text>().text = LocalizationText.GetText("batteryDrainText");
        }
        

        if (GameObject.Find("WIDOWWORDS") != null)
        {
            GameObject.Find("WIDOWWORDS").GetComponent<Text>().text = LocalizationText.GetText("LevelTitle");
        }

       
            if (GameObject.Find("btnSize/Text/") != null)
            {
                GameObject.Find("btnSize/Text/").GetComponent<Text>().text = LocalizationText.GetText("btnSize");
            }

            if (GameObject.Find("foodDeathText") != null)
            {
                GameObject.Find("foodDeathText").GetComponent<Text>().text = LocalizationText.GetText("foodDeathText");
            }
            if (GameObject.Find("tentDeathText") != null)
            {
                GameObject.Find("tentDeathText").GetComponent<Text>().text = LocalizationText.GetText("tentDeathText");
            }
        

        // The fog mode is read once, so fog mode changes made later are not seen by
        // checkFallingPlayer.
        if (RenderSettings.fogMode == FogMode.Linear)
        {
            foglinear = true;
        }
        else
        {
            foglinear = false;
        }
    }

    /// <summary>
    /// Reads each saved setting, applies it to the camera, effects, screen and audio, and moves the
    /// matching settings widget to show it. Several objects, such as fovSlider, dofToggle, sfxObj
    /// and AudioObj, are found without null checks.
    /// </summary>
    void settingSetup()
    {
        float VFOV = 27f;
        // The base FOV is the camera's scene FOV minus 10. With a scene FOV of 60 the base is 50,
        // so the default slider value of 10 keeps 60 and a slider value of 25 gives 75.
        pauseCanvas.GetComponent<pauseMenu>().fovFloat = vigCAm.GetComponent<Camera>().fieldOfView - 10;

        VFOV = vigCAm.GetComponent<Camera>().fieldOfView - 10;

        GameObject.Find("fovSlider").GetComponent<Slider>().value = PlayerPrefs.GetFloat("fovSlider", 10);
        vigCAm.GetComponent<Camera>().fieldOfView = VFOV + PlayerPrefs.GetFloat("fovSlider", 10);
     
        if (uiCam)
        {
            // The UI camera gets the same FOV so overlay elements line up with the main view.
            uiCam.GetComponent<Camera>().fieldOfView = VFOV + PlayerPrefs.GetFloat("fovSlider", 10);

        }
        

        // Sensitivity is copied directly from the slider value, whose default is 1.
        vigCAm.GetComponent<CameraJoystick>().sensitivity = 1 * PlayerPrefs.GetFloat("sensitivitySlider", 1);
        vigCAm.GetComponent<CameraJoystickFirstPerson>().sensitivity = 1 * PlayerPrefs.GetFloat("sensitivitySlider", 1);
        GameObject.Find("sensitivitySlider").GetComponent<Slider>().value = PlayerPrefs.GetFloat("sensitivitySlider", 1);

        // The post-processing depth of field is turned off in both branches, so depth of field
        // comes only from FxPro.
        int dof = PlayerPrefs.GetInt("dof", 1);
        if (dof == 1)
        {
            if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.depthOfField.enabled = false;
            }
                if (vigCAm.GetComponent<FxPro>())
            {
                // FxPro is turned off while DOFEnabled changes and turned back on afterward, so
                // its OnEnable runs again with the new value. Setting the toggle's isOn also fires
                // any onValueChanged listeners it has.
                vigCAm.GetComponent<FxPro>().enabled = false;
                vigCAm.GetComponent<FxPro>().DOFEnabled = true;
                GameObject.Find("dofToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                vigCAm.GetComponent<FxPro>().enabled = true;
            }

            
            
        }
        else
        {
            if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.depthOfField.enabled = false;
            }

            if (vigCAm.GetComponent<FxPro>())
            {
                vigCAm.GetComponent<FxPro>().enabled = false;
                vigCAm.GetComponent<FxPro>().DOFEnabled = false;
                GameObject.Find("dofToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
                vigCAm.GetComponent<FxPro>().enabled = true;
            }
          
        }

        int frameRate = PlayerPrefs.GetInt("frameRate", 60);
        // Only an exact value of 60 targets 60 fps, and any other stored value targets 30. The fps
        // toggle shows checked for 30.
        if (frameRate == 60)
        {
            GameObject.Find("fpsToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
            Application.targetFrameRate = 60;
        }
        else
        {
            GameObject.Find("fpsToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            Application.targetFrameRate = 30;
        }
        
        // The saved size defaults to the current screen size. The hd-off branch derives a size 1.3
        // times smaller, for example 1920 becomes 1476.
        float sceenWIDTH = PlayerPrefs.GetInt("screenWidth", Screen.width);
        float sceenHEIGHT = PlayerPrefs.GetInt("screenHeight", Screen.height);
        

        int hd = PlayerPrefs.GetInt("highdef", 1);//hd
        if (hd == 1)
        {


            int intWidth = (int)sceenWIDTH;
            int intHeight = (int)sceenHEIGHT;

            GameObject.Find("hdToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            // In the hd branch a missing "windowed" value defaults to fullscreen. In the hd-off
            // branch below it defaults to windowed.
            int window=PlayerPrefs.GetInt("windowed",1);
            if (window == 0)
            {
                Screen.fullScreen = false;
            }
            else
            {
                Screen.fullScreen = true;
                // Choosing fullscreen writes highdef 1 in either branch, so on the next load the
                // hd branch is taken.
                PlayerPrefs.SetInt("highdef", 1);
            }
           
            
        }
        else
        {
            //stuff with hd off 
            float w = sceenWIDTH / 1.3f;
            int intWidth = (int)w;
            float H = sceenHEIGHT / 1.3f;
            int intHeight = (int)H;

            GameObject.Find("hdToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
            
                int window = PlayerPrefs.GetInt("windowed", 0);
                if (window == 0)
                {
                    Screen.fullScreen = false;
                }
                else
                {
                    Screen.fullScreen = true;
                PlayerPrefs.SetInt("highdef", 1);
                }
        }
        // Anti-aliasing defaults to on. It is applied only through the post-processing profile,
        // and the toggle shows the saved value even without that component.
        int aa = PlayerPrefs.GetInt("aa", 1);//aa is on
        if (aa == 1)
        {
            GameObject.Find("aaToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;

            if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = true;
            }
        }
        else
        {

            GameObject.Find("aaToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
           
                if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.antialiasing.enabled = false;
            }
        }
        // One sfx value drives the slider, the sfx mixer component and the footstep, boy, dog and
        // sfx audio sources. volumeSetting is called only after volume is assigned.
        float sfxSetting = PlayerPrefs.GetFloat("sfxSlider", 1);//audio
        GameObject.Find("sfxSlider").GetComponent<Slider>().value = sfxSetting;

        GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().volume = sfxSetting;

        // Dad audio starts silent and turnOnDadAudio restores it three seconds later.
        GameObject.Find("dadAudio").GetComponent<AudioSource>().volume = 0;
        Invoke("turnOnDadAudio", 3f);
        GameObject.Find("footStepsObj").GetComponent<AudioSource>().volume = sfxSetting;
        GameObject.Find("boyAudio").GetComponent<AudioSource>().volume = sfxSetting;
        GameObject.Find("dogAudio").GetComponent<AudioSource>().volume = sfxSetting;
        GameObject.Find("sfxObj").GetComponent<AudioSource>().volume = sfxSetting;
        GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().volumeSetting();


        // The music value drives the music slider, the AudioObj mixer and its source, and the
        // optional camfocus source.
        float musicSetting = PlayerPrefs.GetFloat("musicSlider", 1);
        GameObject.Find("musicSlider").GetComponent<Slider>().value = musicSetting;

        GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().volume = musicSetting;
        GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().volumeSetting();

        if (GameObject.Find("camfocus"))
        {
            GameObject.Find("camfocus").GetComponent<AudioSource>().volume = musicSetting;
        }
        
        GameObject.Find("AudioObj").GetComponent<AudioSource>().volume = musicSetting;



        // Warmth sets the near and far tint strengths equally. FxPro is then turned off and
        // turnOnColorEffects turns it on 0.1 seconds later, which also overrides the re-enable
        // done in the depth-of-field block.
        float warmth = PlayerPrefs.GetFloat("warmSlider", 0);
        GameObject.Find("MainCam").GetComponent<FxPro>().CloseTintStrength = warmth;
        GameObject.Find("MainCam").GetComponent<FxPro>().FarTintStrength = warmth;
        GameObject.Find("MainCam").GetComponent<FxPro>().enabled = false;

        Invoke("turnOnColorEffects", 0.1f);

       

        // The "outlineCam" value controls the EdgeDetection effect and defaults to on.
        int motionCam = PlayerPrefs.GetInt("outlineCam", 1);
        
        if (motionCam == 1)
        {
            
            if (vigCAm.GetComponent<EdgeDetection>())
            {
                vigCAm.GetComponent<EdgeDetection>().enabled = true;
            }
        }
        else
        {
            if (vigCAm.GetComponent<EdgeDetection>())
            {
                vigCAm.GetComponent<EdgeDetection>().enabled = false;
            }
        }


        // Ambient occlusion defaults to off. Its toggle is only updated when the camera has the
        // post-processing component.
        int ao = PlayerPrefs.GetInt("ao", 0);
        if (ao == 1)
        {
            if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = true;
                GameObject.Find("aoToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            }
        }
        else
        {

            if (vigCAm.GetComponent<PostProcessingBehaviour>())
            {
                vigCAm.GetComponent<PostProcessingBehaviour>().profile.ambientOcclusion.enabled = false;
                GameObject.Find("aoToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
            }
        }
        // Motion blur defaults to on. It is read through a fresh lookup of "MainCam", which is the
        // same object as vigCAm.
        int mb = PlayerPrefs.GetInt("motionblur", 1);
        if (mb == 1)
        {
            if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
            {
                GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = true;
                GameObject.Find("stylizedToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
            }
        }
        else
        {
            if (GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>())
            {
                GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>().profile.motionBlur.enabled = false;
                GameObject.Find("stylizedToggle").GetComponent<UnityEngine.UI.Toggle>().isOn = false;
            }
        }
        

        PostProcessingBehaviour pp = GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>();
        BloomModel.Settings s = pp.profile.bloom.settings;
        // A missing "bloomLevel" reads as 0 and leaves the profile unchanged. Level 1 gives half
        // of defaultBloom, 2 gives two thirds and 3 gives full. BloomModel.Settings is a struct,
        // so the edited copy has to be assigned back to the profile.
        float bl = PlayerPrefs.GetFloat("bloomLevel");
        if (bl == 1f)
        {
             s.bloom.intensity = defaultBloom / 2;
            pp.profile.bloom.settings = s;
        }
        if (bl == 2f)
        {
            s.bloom.intensity = defaultBloom / 1.5f;
            pp.profile.bloom.settings = s;
        }
        if (bl == 3f)
        {
            s.bloom.intensity = defaultBloom;
            pp.profile.bloom.settings = s;
        }

    }


    /// <summary>
    /// Runs every five seconds. It resets fog values beyond fixed limits, then treats anyone above
    /// 250 or below -250 on the y axis as fallen and starts the death overlay.
    /// </summary>
    void checkFallingPlayer()
    {
        // The positions are taken once at the start, so the checks below use where the characters
        // were when this call began.
        Vector3 posDad = dadVar.transform.position;
        Vector3 posBoy = boyVar.transform.position;

        //foglinear
        if (foglinear == false)
        {
            float fogDense = RenderSettings.fogDensity;
            // Exponential fog denser than 0.24 is reset to 0.03.
            if (fogDense > .24f)
            {
                RenderSettings.fogDensity = .03f;
            }
        }
        else
        {
            float fogD = RenderSettings.fogEndDistance;
            // For linear fog, an end distance under 20 is reset to 130 and a start distance under
            // -100 is reset to -40.
            if (fogD < 20f)
            {
                RenderSettings.fogEndDistance = 130f;
            }
            float fogS = RenderSettings.fogStartDistance;
            if (fogS < -100f)
            {
                RenderSettings.fogStartDistance = -40f;
            }
        }


            if (posDad.y > 250f || posDad.y < -250f)
        {

            // Hides the main HUD canvas, shows the death canvas, fades the overlay to full alpha
            // over three seconds, then calls resurrect on the fallen character's root three
            // seconds later.
            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            deathCanvas.SetActive(true);
            deathCanvas.GetComponent<Canvas>().enabled = true;
            GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = dadVar.transform.root.gameObject;
            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
            // Whatever the dad is carrying is handled before his velocity is zeroed.
            if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
            {
                GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
            }
            if (dadVar.gameObject.GetComponent<CharacterMotor>() != null)
            {
                dadVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
            }
            
        }
        // The boy's branch matches the dad's but skips the carry check. If both are out of range,
        // both branches run and the boy's root is the last one written to col.
        if (posBoy.y > 250f || posBoy.y < -250f)
        {

            GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
            deathCanvas.SetActive(true);
            deathCanvas.GetComponent<Canvas>().enabled = true;
            GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = boyVar.transform.root.gameObject;
            GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
            if (boyVar.gameObject.GetComponent<CharacterMotor>() != null)
            {
                boyVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
            }
            
        }

        if (petHorseGO)
        {
            Vector3 posHorse = petHorseGO.transform.position;
            if (posHorse.y > 250f || posHorse.y < -250f)
            {
                // While the player is riding the horse, a fall counts as a death and the dad's
                // root is passed to resurrect.
                if (GameObject.Find("Button").GetComponent<hudBtns>().petHorsing)
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                    deathCanvas.SetActive(true);
                    deathCanvas.GetComponent<Canvas>().enabled = true;
                    GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f, 3f, false);
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = dadVar.transform.root.gameObject;
                    GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
                    if (petHorseGO.gameObject.GetComponent<CharacterMotor>() != null)
                    {
                        petHorseGO.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
                    }

                }
                else
                {
                    // A riderless horse is moved to the dad's height plus 15 and then halfway to
                    // the dad. For a horse at (100, -300, 40) and the dad at (0, 10, 0), it goes
                    // to (100, 25, 40) and then to (50, 17.5, 20).
                    petHorseGO.transform.position = new Vector3(petHorseGO.transform.position.x, dadVar.transform.position.y + 15f, petHorseGO.transform.position.z);
                    petHorseGO.transform.position = (petHorseGO.transform.position + dadVar.transform.position) / 2;

                }

            }

        }
        
    }

    /// <summary>
    /// Restores the popups that Start shrank to zero scale. Start schedules this only when
    /// tentPopup exists.
    /// </summary>
    void Popups() {
        GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Turns FxPro back on after settingSetup disabled it to apply the tint strengths.
    /// </summary>
    public void turnOnColorEffects() {
        GameObject.Find("MainCam").GetComponent<FxPro>().enabled = true;
    }
    void turnOnMap()
    {
        // The minimap appears only when the "miniMap" value is 1, which is the default. Any other
        // value leaves it hidden.
        int showMap = PlayerPrefs.GetInt("miniMap",1);
        if (showMap == 1)
        {
            miniMap.SetActive(true);
        }
    }

    void turnOnDadAudio()
    {
        // Reads the sfx value again instead of keeping the one from settingSetup, so a slider
        // change made during the three-second delay is also applied.
        float sfxSetting = PlayerPrefs.GetFloat("sfxSlider", 1);//audio
        GameObject.Find("dadAudio").GetComponent<AudioSource>().volume = sfxSetting;
    }
}
