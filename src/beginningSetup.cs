/*
 * Runs the first-launch setup screens: a language picker, then a controls screen, after which
 * setup is marked done and the next scene loads. Start skips straight to OpeningSetup when the
 * file-based hasSetup flag is set. Otherwise it restores the language and window mode from
 * PlayerPrefs. The language buttons only stage a code; doneLang or saveLang commits it, and
 * doneLang also writes a block of default settings before swapping to the controls canvas. The
 * controls methods flip the gamepad and keyboard preferences, keep the two popups and two toggles
 * in step, and move UI focus each time.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class beginningSetup : MonoBehaviour {
    /// <summary>
    /// Shown or hidden through its CanvasGroup rather than deactivated, so it can still be found by
    /// name while invisible.
    /// </summary>
    public GameObject controllerPopUp;
    public GameObject keyboardPopUp;
    public GameObject controlsCanvas;
    public GameObject langCanvas;
    /// <summary>
    /// Language code staged by Start or by the lang buttons; only doneLang and saveLang pass it on
    /// to LocalizationText and PlayerPrefs.
    /// </summary>
    public string selectedLang;
    private int swidth;
    private int sheight;

    /// <summary>
    /// Compared by selectLang against lowercase names such as english, german and tchinese; any
    /// other value leaves the staged language as it is.
    /// </summary>
    public string steamUiLanguage;
    /// <summary>
    /// Set by every lang button so that selectLang stops replacing a choice the player has already
    /// made.
    /// </summary>
    private bool hasSelected;


    // Use this for initialization
    void Start() {
        // The file-based copy of hasSetup is written by doneControls. A nonzero value hides the
        // setup canvases and jumps to OpeningSetup.
        int hasSetup = FileBasedPrefs.GetInt("hasSetup", 0);
        if (hasSetup != 0) {
            if (PlayerPrefs.GetInt("gamepad", 0) == 0) {
                Cursor.visible = false;
            }
            langCanvas.SetActive(false);
            controlsCanvas.SetActive(false);
            controllerPopUp.SetActive(false);
            Application.LoadLevel("OpeningSetup");
        }

        string lang = PlayerPrefs.GetString("language", "en");
        // Only the first two characters are kept, so a stored zhs comes back as zh; a stored value
        // shorter than two characters makes Substring throw.
        string newLang = lang.Substring(0, 2);
        selectedLang = newLang;

        swidth = Screen.width;
        sheight = Screen.height;

        // The current size is applied again, and then the windowed preference sets the real mode.
        // A value of 0 means windowed; any other value means fullscreen and also turns highdef on.
        // The default of 1 starts fullscreen.
        Screen.SetResolution(swidth, sheight, false);

        int toggle = PlayerPrefs.GetInt("windowed", 1);
        if (toggle == 0) {
            Screen.fullScreen = false;
        } else {
            Screen.fullScreen = true;
            PlayerPrefs.SetInt("highdef", 1);
        }
    }

    public void doneLang() {
        // Commits the staged language, then writes the default settings. These defaults include
        // windowed 0, so a later Start applies windowed mode.
        LocalizationText.SetLanguage(selectedLang);
        PlayerPrefs.SetString("language", selectedLang);
        PlayerPrefs.SetString("languageManual", selectedLang);

        PlayerPrefs.SetInt("gamepad", 0);
        PlayerPrefs.SetInt("outlineCam", 0);
        PlayerPrefs.SetInt("ao", 1);
        PlayerPrefs.SetInt("windowed", 0);
        PlayerPrefs.SetInt("fastload", 1);

        PlayerPrefs.SetInt("frameRate", 60);
        PlayerPrefs.SetInt("highdef", 1);
        PlayerPrefs.SetInt("survival", 0);
        PlayerPrefs.SetInt("quality", 3);
        PlayerPrefs.SetInt("dof", 0);
        PlayerPrefs.SetInt("aa", 1);
        PlayerPrefs.SetInt("motionblur", 1);
        PlayerPrefs.SetInt("miniMap", 1);

        // The popup is activated before the Find calls below because GameObject.Find only returns
        // active objects.
        langCanvas.SetActive(false);
        controlsCanvas.SetActive(true);
        controllerPopUp.SetActive(true);
        GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().alpha = 1;
        GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().interactable = true;
        GameObject.Find("controllerPopUp").GetComponent<CanvasGroup>().blocksRaycasts = true;

        // mouseToggle may not be present at this point, so it is cleared only when found; keyboard
        // is reset to 0 either way.
        if (GameObject.Find("mouseToggle")) {
            GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = false;
        }
        PlayerPrefs.SetInt("keyboard", 0);
        // Clearing the selection and then selecting the controls toggle moves gamepad or keyboard
        // focus onto the controls screen.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("togglecontrolsCont"));
    }

    public void doneControls() {
        if (PlayerPrefs.GetInt("gamepad", 0) == 0) {
            Cursor.visible = false;
        }
        // The flag goes to both stores, but Start reads only the FileBasedPrefs copy when deciding
        // whether to skip setup.
        PlayerPrefs.SetInt("hasSetup", 1);
        FileBasedPrefs.SetInt("hasSetup", 1);
        Application.LoadLevel("setup2");
    }

    /// <summary>
    /// Flips the gamepad preference between 0 and 1 and swaps which popup is visible. Both popups
    /// stay active and are hidden with alpha 0, no interaction and no raycasts. If gamepad is 0 on
    /// entry, the keyboard popup is shown, the two input toggles become visible and gamepad becomes
    /// 1. The other branch reverses each of these steps and sends focus to the matching done
    /// button.
    /// </summary>
    public void toggleKeyBoardMouse() {
        if (PlayerPrefs.GetInt("gamepad", 0) == 0) {
            keyboardPopUp.SetActive(true);
            keyboardPopUp.GetComponent<CanvasGroup>().alpha = 1;
            keyboardPopUp.GetComponent<CanvasGroup>().interactable = true;
            keyboardPopUp.GetComponent<CanvasGroup>().blocksRaycasts = true;

            controllerPopUp.SetActive(true);
            controllerPopUp.GetComponent<CanvasGroup>().alpha = 0;
            controllerPopUp.GetComponent<CanvasGroup>().interactable = false;
            controllerPopUp.GetComponent<CanvasGroup>().blocksRaycasts = false;


            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtn"));



            PlayerPrefs.SetInt("gamepad", 1);

            GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 1;
            GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 1;

        } else {

            keyboardPopUp.SetActive(true);
            keyboardPopUp.GetComponent<CanvasGroup>().alpha = 0;
            keyboardPopUp.GetComponent<CanvasGroup>().interactable = false;
            keyboardPopUp.GetComponent<CanvasGroup>().blocksRaycasts = false;

            controllerPopUp.SetActive(true);
            controllerPopUp.GetComponent<CanvasGroup>().alpha = 1;
            controllerPopUp.GetComponent<CanvasGroup>().interactable = true;
            controllerPopUp.GetComponent<CanvasGroup>().blocksRaycasts = true;
            PlayerPrefs.SetInt("gamepad", 0);

            GameObject.Find("mouseToggle").GetComponent<CanvasGroup>().alpha = 0;
            GameObject.Find("keyboardToggle").GetComponent<CanvasGroup>().alpha = 0;

            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtnCont"));

        }


    }

    /// <summary>
    /// Keeps the two toggles opposite. Mouse on turns keyboard off and stores keyboard as 1; mouse
    /// off turns keyboard on and stores 0. keyboardToggle mirrors this, so both methods agree on
    /// what each state stores.
    /// </summary>
    public void MouseToggle() {
        if (GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn == true) {
            GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = false;
            PlayerPrefs.SetInt("keyboard", 1);

        } else {
            GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn = true;
            PlayerPrefs.SetInt("keyboard", 0);

        }
    }

    public void keyboardToggle() {
        if (GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn == true) {
            GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = false;
            PlayerPrefs.SetInt("keyboard", 0);

        } else {
            GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = true;
            PlayerPrefs.SetInt("keyboard", 1);

        }
    }

    /// <summary>
    /// Each lang method copies the caption from its button's Text child into langTitle, stages a
    /// code and records a manual choice; nothing is saved until doneLang or saveLang runs.
    /// </summary>
    public void langEng() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn1").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "en";
        hasSelected = true;
    }
    public void langDe() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn2").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "de";
        hasSelected = true;
    }
    public void langFr() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn3").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "fr";
        hasSelected = true;
    }
    public void langEs() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn4").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "es";
        hasSelected = true;
    }
    public void langPt() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn5").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "pt";
        hasSelected = true;
    }
    public void langRu() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn6").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "ru";
        hasSelected = true;
    }
    public void langZh() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn7").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "zh";
        hasSelected = true;
    }
    public void langZhs() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn8").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "zhs";
        hasSelected = true;
    }
    public void langJa() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn8").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "ja";
        hasSelected = true;
    }
    public void langKo() {
        GameObject.Find("langTitle").GetComponent<Text>().text = GameObject.Find("langbtn9").transform.Find("Text").GetComponent<Text>().text;
        selectedLang = "ko";
        hasSelected = true;
    }

    /// <summary>
    /// Saves the staged language and loads the current scene again, so that scene starts over with
    /// the new setting.
    /// </summary>
    public void saveLang() {
        LocalizationText.SetLanguage(selectedLang);
        PlayerPrefs.SetString("language", selectedLang);
        PlayerPrefs.SetString("languageManual", selectedLang);
        Application.LoadLevel(Application.loadedLevel);
    }
    /// <summary>
    /// A checked winToggle means windowed and is stored as windowed 0, which matches how Start
    /// reads the key.
    /// </summary>
    public void toggleWindowed() {
        if (GameObject.Find("winToggle").GetComponent<Toggle>().isOn) {
            Screen.fullScreen = false;

            PlayerPrefs.SetInt("windowed", 0);
        } else {
            Screen.fullScreen = true;

            PlayerPrefs.SetInt("windowed", 1);
        }
    }

    /// <summary>
    /// Preselects a language from steamUiLanguage only until the player picks one. It calls the
    /// matching lang method and moves focus to a language button.
    /// </summary>
    public void selectLang() {
        if (hasSelected == false) {
            if (steamUiLanguage == "english") {
                langEng();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn1"));

            } else if (steamUiLanguage == "german") {
                langDe();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn2"));

            } else if (steamUiLanguage == "french") {
                langFr();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn3"));

            } else if (steamUiLanguage == "spanish") {
                langEs();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn4"));

            } else if (steamUiLanguage == "portuguese") {
                langPt();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn5"));

            } else if (steamUiLanguage == "russian") {
                langRu();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn6"));

            } else if (steamUiLanguage == "tchinese") {
                langZh();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn7"));

            } else if (steamUiLanguage == "schinese") {
                langZhs();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn1"));

            } else if (steamUiLanguage == "japanese") {
                langJa();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn8"));

            } else if (steamUiLanguage == "koreana") {
                langKo();
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("langbtn9"));
            }
        }

    }
    
}
