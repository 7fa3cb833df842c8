/*
 * Runs the start-up screen. Start reconciles level progress between PlayerPrefs and
 * FileBasedPrefs, copies some flags, applies saved resolution, window mode and frame rate, and
 * schedules timed steps: camera distance at 0.1 seconds, language choice at 2 seconds with a text
 * change 2 seconds later, and readiness at 5 seconds. Until gameisready sets gameReady, input
 * handled in Update does nothing; afterward any start button or mouse click loads "blankScene".
 * The iCloud callbacks show popups or raise local progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class checkDevice:MonoBehaviour {
	
	
	private string phonemodel;
	private bool gameReady;
    private int levelProgress = 1;
    private int levelProgressCloud = 1;

    private int swidth;
    private int sheight;
    private AsyncOperation async = null;
	
	// Use this for initialization
	void Start () {
        Invoke("gameisready",5);

            levelProgress = PlayerPrefs.GetInt("levelProgress", 1);
            levelProgressCloud = FileBasedPrefs.GetInt("levelProgress", 1);

            // The larger progress wins on both sides: local 3 and file 5 sets local to 5 and
            // saves; local 7 and file 5 writes 7 to the file.
            if (levelProgress < levelProgressCloud) {
            
                PlayerPrefs.SetInt("levelProgress", levelProgressCloud);
                PlayerPrefs.Save();
            }

            if (levelProgress > levelProgressCloud){

                FileBasedPrefs.SetInt("levelProgress", levelProgress);
            }

        int firstRun = FileBasedPrefs.GetInt("firstRun", 0);
        // Only a value of 1 is copied, so a 0 in the file never clears the local flag.
        if (firstRun == 1)
        {
            PlayerPrefs.SetInt("firstRun", firstRun);
        }

        int egg = FileBasedPrefs.GetInt("easteregg", 0);
        if (egg == 1)
        {
            PlayerPrefs.SetInt("easteregg", egg);
        }
        
        // Audio is turned on at every launch regardless of earlier settings.
        PlayerPrefs.SetInt("audio", 1);

        

        Invoke("camMove", 0.1f);

        Invoke("loadingPop",2);
        // The label starts invisible and fades in over 0.3 seconds.
        GameObject.Find("beginText").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        GameObject.Find("beginText").GetComponent<Text>().CrossFadeAlpha(1.0f, 0.3f, false);

        swidth = Screen.width;
        sheight = Screen.height;

        // Saved sizes override the current screen size, which serves only as the default.
        swidth = PlayerPrefs.GetInt("screenWidth", swidth);
        sheight = PlayerPrefs.GetInt("screenHeight", sheight);
        int wind = PlayerPrefs.GetInt("windowed", 1);
        // windowed 0 gives windowed mode; the default 1 gives full screen and also sets the
        // highdef flag.
        if (wind == 0)
        {
            Screen.SetResolution(swidth, sheight, false);
            Screen.fullScreen = false;
        }
        else
        {
            Screen.SetResolution(swidth, sheight, true);
            Screen.fullScreen = true;
            PlayerPrefs.SetInt("highdef", 1);
        }

        
        
        // Both values are reset to 75 at every launch.
        PlayerPrefs.SetFloat("food", 75);
        PlayerPrefs.SetFloat("tent", 75);

        int frame = PlayerPrefs.GetInt("frameRate", 30);
        // Only a stored 30 keeps 30; any other value gives 60.
        if (frame == 30)
        {
            Application.targetFrameRate = 30;
        } else {
            Application.targetFrameRate = 60;
        }

    }//start
	
	// Update is called once per frame
	void Update () {

        // Several inputs in one frame each call nexlevel; before gameReady none of them has any
        // effect.
        if (Input.GetButtonDown("Start Button"))
        {
            nexlevel();
        }

        if (Input.GetMouseButtonDown(0))
        {
            nexlevel();
        }
        if (Input.GetMouseButtonDown(1))
        {
            nexlevel();
        }
        if (Input.GetMouseButtonDown(2))
        {
            nexlevel();
        }
    }//func

    void HandleOnStoreDidChangeExternally(List<iCloudData> changedData ) {
        foreach(iCloudData cloudData in changedData) {
            Debug.Log("Cloud data with key:  " + cloudData.key + " was chnaged");
            if (cloudData.key == "levelProgress")
            {
                int prog = PlayerPrefs.GetInt("levelProgress");
                // The cloud value is read as a float and truncated; local progress is only ever
                // raised, never lowered.
                int progCloud = (int)cloudData.floatValue;

                if (progCloud > prog)
                {
                    PlayerPrefs.SetInt("levelProgress", progCloud);
                }//if more prog
            }//if key is progress
        }//foreach
    }//func cloud HandleOnStoreDidChangeExternally
    void OnCloudDataReceivedAction (iCloudData data)
    {
        if(data.IsEmpty) {
            IOSNativePopUpManager.showMessage(data.key, "data is empty");
        } else {
            IOSNativePopUpManager.showMessage(data.key, data.stringValue);
        }
    }//func

    void OnCloundInitAction(ISN_Result result)
    {
        if(result.IsSucceeded) {
            IOSNativePopUpManager.showMessage("iCloud", "iCloud Initialized!");
        } else {
        }
    }//onCloudInitAction


    IEnumerator load()
    {

            
            async = SceneManager.LoadSceneAsync("MainMenu");         
            async.allowSceneActivation = false;

            yield return async;

        

    }//load

    void loadingPop()
    {
        string manualLan = PlayerPrefs.GetString("languageManual", "none");

        // A manual language, when set, takes priority over the stored "language" value.
        if (manualLan == "none")
        {
            string curLan = PlayerPrefs.GetString("language", "en");

            // Keeps the first two characters, so "pt-BR" becomes "pt"; codes outside the listed
            // set fall back to English.
            string phoneLan = curLan.Substring(0, 2);
            if (phoneLan == "en" | phoneLan == "de" | phoneLan == "ja" | phoneLan == "ko" | phoneLan == "zh" | phoneLan == "fr" | phoneLan == "ru" | phoneLan == "es" | phoneLan == "pt")
            {
                LocalizationText.SetLanguage(phoneLan);
            }
            else
            {

                LocalizationText.SetLanguage("en");
            }
        } else {

            string phoneLan = manualLan.Substring(0, 2);

            if (phoneLan == "en" | phoneLan == "de" | phoneLan == "ja" | phoneLan == "ko" | phoneLan == "zh" | phoneLan == "fr" | phoneLan == "ru" | phoneLan == "es" | phoneLan == "pt")
            {
                LocalizationText.SetLanguage(phoneLan);
            }
            else
            {
                LocalizationText.SetLanguage("en");
            }
        }
        
        //supported languages = en de ja ko zh fr ru es pt
        Invoke("loadingPop2", 2);
    }//func loadingPop

    void loadingPop2()
    {
        // The lookup is guarded so a missing label is skipped instead of dereferenced.
        if (GameObject.Find("beginText") != null)
        {
            GameObject.Find("beginText").GetComponent<Text>().text = LocalizationText.GetText("beginText2");
        }
    }//func loadingPop2

    void gameisready(){
        // Set at the 5-second mark, the same moment input starts to count, so it is in place
        // before nexlevel can load the next scene.
        PlayerPrefs.SetString("nextlevelname", "MainMenu");

        gameReady = true;

        GameObject.Find("beginText").GetComponent<Text>().CrossFadeAlpha(1.0f, 0.3f, false);
        GameObject.Find("beginText").GetComponent<Text>().text = LocalizationText.GetText("beginTextGamePad");
        // Plays the label's sound at once to signal that input is now accepted.
        GameObject.Find("beginText").GetComponent<AudioSource>().PlayDelayed(0.0f);
    }//

    public void nexlevel(){

        // Input before the 5-second timer has finished is ignored.
        if (gameReady) {


            SceneManager.LoadScene("blankScene");

        }//



    }//

    public void camMove(){
        // Runs 0.1 seconds after Start to set the follow camera's distance to 32.
        GameObject.Find("MainCam").GetComponent<smoothfollowNoDad>().distance = 32f;
    }//


}//end script
