/*
 * Tests the first-run setup flow and a returning player's path through the opening scene to the
 * main menu. Setup builds the language and controls canvases, the pop-ups and toggles, and a
 * language button labelled Deutsch, then wires them into beginningSetup and runs one frame. The
 * first test walks through language, controls and mode, checking PlayerPrefs, FileBasedPrefs and
 * the loaded scene at each step. The second seeds both stores with different values so it can show
 * which store the opening scene copies from. Both tests reset the language to English for the
 * tests that run after them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J02SetupTests : GameTest
{
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    static Text T(string name) => GameObject.Find(name).GetComponent<Text>();
    GameObject langCanvas, controls, controller, keyboard;

    beginningSetup Setup()
    {
        Make("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
        langCanvas = Make("langCanvas"); controls = Make("controlsCanvas");
        // The controller pop-up sits inside the controls canvas, so activeInHierarchy follows that
        // canvas.
        controller = Make("controllerPopUp", typeof(CanvasGroup)); controller.transform.SetParent(controls.transform);
        keyboard = Make("keyboardPopUp", typeof(CanvasGroup));
        foreach (var n in new[] { "mouseToggle", "keyboardToggle" })
            Make(n, typeof(Toggle), typeof(CanvasGroup)).transform.SetParent(keyboard.transform);
        // The controls canvas and keyboard pop-up start inactive; the flow is expected to activate
        // them.
        controls.SetActive(false); keyboard.SetActive(false);
        Make("langTitle", typeof(Text));
        Make("Text", typeof(Text)).transform.SetParent(Make("langbtn2").transform);
        T("Text").text = "Deutsch";
        var s = Place<beginningSetup>(Make("setup"), b => { b.langCanvas = langCanvas; b.controlsCanvas = controls; b.controllerPopUp = controller; b.keyboardPopUp = keyboard; });
        Host.Step(1);
        return s;
    }

    [Fact]
    public void FirstRunSavesLanguageControlsAndMode()
    {
        var s = Setup();
        Assert.Equal("en", s.selectedLang);
        Assert.True(Screen.fullScreen);
        s.langDe();
        Assert.Equal("Deutsch", T("langTitle").text);
        s.doneLang();
        Assert.Equal("de", PlayerPrefs.GetString("languageManual"));
        Assert.Equal("Neues Spiel", LocalizationText.GetText("newGameText"));
        // Reading with a default of 9 shows that windowed was written as 0, not merely left
        // absent.
        Assert.Equal(0, PlayerPrefs.GetInt("windowed", 9));
        Assert.Equal(60, PlayerPrefs.GetInt("frameRate"));
        Assert.False(langCanvas.activeSelf);
        Assert.True(controller.activeInHierarchy);
        Assert.Equal(1f, controller.GetComponent<CanvasGroup>().alpha);

        s.toggleKeyBoardMouse();
        Assert.True(keyboard.activeSelf);
        Assert.Equal(0f, controller.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(1, PlayerPrefs.GetInt("gamepad"));
        // Switching the mouse toggle on should switch the keyboard toggle off.
        GameObject.Find("mouseToggle").GetComponent<Toggle>().isOn = true;
        s.MouseToggle();
        Assert.False(GameObject.Find("keyboardToggle").GetComponent<Toggle>().isOn);
        Assert.Equal(1, PlayerPrefs.GetInt("keyboard"));
        s.doneControls();
        Host.Step(1);
        Assert.Equal("setup2", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("hasSetup"));
        // hasSetup is written to both PlayerPrefs and FileBasedPrefs.
        Assert.Equal(1, FileBasedPrefs.GetInt("hasSetup"));

        // menuMode is added while the object is inactive, so its text fields are set before it
        // wakes; the texts are checked right after activation, with no frame run.
        var mode = Make("mode"); mode.SetActive(false);
        var m = mode.AddComponent<menuMode>();
        m.langTitle = Make("modeTitle", typeof(Text)); m.SURVIVALText = Make("s", typeof(Text)); m.CASUALText = Make("c", typeof(Text));
        mode.SetActive(true);
        Assert.Equal(LocalizationText.GetText("casualTxt"), m.CASUALText.GetComponent<Text>().text);
        PlayerPrefs.SetInt("survival", 1);
        m.casualFunc();
        Host.Step(1);
        Assert.Equal(0, PlayerPrefs.GetInt("survival"));
        Assert.Equal("OpeningSetup", Scene);
        LocalizationText.SetLanguage("en");
    }

    [Fact]
    public void ReturningPlayerSkipsToOpeningWhichSyncsAndLoadsMenu()
    {
        // FileBasedPrefs hold levelProgress 5 while PlayerPrefs hold 3, so the later assert shows
        // the opening copies from the file store.
        PlayerPrefs.SetString("language", "de"); PlayerPrefs.SetString("languageManual", "de");
        PlayerPrefs.SetInt("levelProgress", 3);
        FileBasedPrefs.SetInt("hasSetup", 1); FileBasedPrefs.SetInt("levelProgress", 5); FileBasedPrefs.SetInt("firstRun", 1);
        Cursor.visible = true;
        Setup();
        // A returning player gets a hidden cursor, no controls canvas, and the opening scene on
        // the next frame.
        Assert.False(Cursor.visible);
        Assert.False(controls.activeSelf);
        Host.Step(1);
        Assert.Equal("OpeningSetup", Scene);

        LocalizationText.SetLanguage("en");
        Make("beginText", typeof(Text), typeof(AudioSource));
        Place<smoothfollowNoDad>(Make("MainCam"));
        Place<checkDevice>(Make("opening"));
        Host.Step(1);
        Assert.Equal(5, PlayerPrefs.GetInt("levelProgress"));
        Assert.Equal(1, PlayerPrefs.GetInt("firstRun"));
        Assert.Equal(75f, PlayerPrefs.GetFloat("food"));
        Assert.Equal(30, Application.targetFrameRate);
        Host.Run(0.2f);
        Assert.Equal(32f, GameObject.Find("MainCam").GetComponent<smoothfollowNoDad>().distance);
        // The mouse is held down for one frame to act as a click.
        Host.MouseDown(0); Host.Step(1); Host.MouseUp(0);
        Host.Run(4f);
        Assert.Equal("OpeningSetup", Scene);
        // The saved German language wins over the English set above.
        Assert.Equal("Wird geladen...", T("beginText").text);
        Assert.Equal("Fortsetzen", LocalizationText.GetText("continueText"));
        Host.Run(1f);
        Assert.Equal("MainMenu", PlayerPrefs.GetString("nextlevelname"));
        // The gamepad's Start does what a click does.
        Host.SetAxis("Start Button", 1); Host.Step(1);
        Assert.Equal("blankScene", Scene);

        // The blank loader resets the volume to 1 and loads the name stored in nextlevelname about
        // a second later.
        AudioListener.volume = 0.2f;
        Place<blanklevelloadnext>(Make("blank"));
        Host.Step(1);
        Assert.Equal(1f, AudioListener.volume);
        Host.Run(1.1f);
        Assert.Equal("MainMenu", Scene);
        LocalizationText.SetLanguage("en");
    }
}
