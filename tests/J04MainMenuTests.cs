/*
 * Tests the main menu: continuing a saved game, the settings panels, and the locked start that
 * leads into the intro. Menu builds the canvas, menu texts with buttons, a camera with effects,
 * dog buttons, an inactive death canvas and the title images. It then places mainMenuBtns on the
 * canvas with deathCanvas and any caller fields set before it wakes. Each test adds the extra
 * objects its path looks up, runs one frame, calls the button methods, and advances the clock to
 * check fades, saved prefs and the scene loads that follow.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J04MainMenuTests : GameTest
{
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    static GameObject F(string name) => GameObject.Find(name);
    static T C<T>(string name) => F(name).GetComponent<T>();
    /// <summary>
    /// Splits the comma list and makes one object per name, all with the same component types.
    /// </summary>
    static GameObject[] Many(string names, params System.Type[] types) => System.Array.ConvertAll(names.Split(','), n => Make(n, types));
    /// <summary>
    /// Deactivates the object and returns it, so it can be used inline in initializers.
    /// </summary>
    static GameObject Off(GameObject go) { go.SetActive(false); return go; }
    GameObject canvas, death;

    mainMenuBtns Menu(System.Action<mainMenuBtns> set = null)
    {
        Make("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
        Place<qualitySetup>(Make("SetupObj"), q => q.enabled = false);
        canvas = Make("Canvas", typeof(Canvas), typeof(CanvasGroup));
        foreach (var t in Many("newGameText,continueText,infoText,exitText", typeof(Text), typeof(Button))) t.transform.SetParent(canvas.transform);
        var cam = Make("MainCam", typeof(FxPro), typeof(UnityStandardAssets.ImageEffects.BlurOptimized));
        Place<PostProcessingBehaviour>(cam, p => p.profile = new PostProcessingProfile());
        // smoothfollow starts disabled at distance 20; the continue test expects it enabled at 60
        // after a quarter second.
        Place<smoothfollow>(cam, f => { f.enabled = false; f.distance = 20f; });
        Many("dogDeerBtn,dogFireBtn,dogTentBtn,dogStayBtn,dogDadBtn", typeof(Button), typeof(CanvasRenderer));
        Make("dogHolder", typeof(CanvasRenderer));
        death = Make("deathCanvas", typeof(Canvas));
        // The overlay is a child of the death canvas, which is made inactive here.
        Make("deathOverlay", typeof(Image)).transform.SetParent(Off(death).transform);
        Many("LevelTitle", typeof(Text)); Many("titleBar1,titleBar2,titleBar11,titleBar22,logo", typeof(Image));
        return Place<mainMenuBtns>(canvas, m => { m.deathCanvas = death; set?.Invoke(m); });
    }

    [Fact]
    public void ContinueFadesTheMenuAndLoadsTheSavedLevel()
    {
        // firstRun set to 1 should make continueText the selected button.
        FileBasedPrefs.SetInt("firstRun", 1);
        var m = Menu();
        Make("continueBtn", typeof(AudioSource));
        Host.Step(1);
        Assert.Equal(F("continueText"), UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        Assert.Equal(30, Application.targetFrameRate);
        Host.Run(0.25f);
        Assert.True(C<FxPro>("MainCam").enabled);
        Assert.Equal(60f, C<smoothfollow>("MainCam").distance);

        m.continueBtn();
        Host.Step(1);
        Assert.True(death.activeSelf);
        // The Button on newGameText is removed, so GetComponent returns null.
        Assert.Null(C<Button>("newGameText"));
        Assert.Equal(canvas.transform, F("logo").transform.parent);
        Assert.Equal("levelScene", PlayerPrefs.GetString("nextlevelname"));
        Host.Run(3.5f);
        Assert.Equal(0f, C<CanvasRenderer>("LevelTitle").GetAlpha());
        Assert.Equal(0f, F("logo").transform.localPosition.y, 3);
        // At 3.5 s no scene has loaded yet; blankScene loads by 4 s.
        Assert.Equal("", Scene);
        Host.Run(0.5f);
        Assert.Equal("blankScene", Scene);
        Place<blanklevelloadnext>(Make("blank"));
        Host.Run(1.1f);
        Assert.Equal("levelScene", Scene);
    }

    [Fact]
    public void SettingsPanelsShowAndSaveTheChoices()
    {
        // A music value of 1.5 is within the sliders' 0 to 3 range set below.
        PlayerPrefs.SetFloat("sfxSlider", 0.4f); PlayerPrefs.SetFloat("musicSlider", 1.5f);
        PlayerPrefs.SetInt("levelProgress", 5);
        GameObject info = Make("infoCanvas"), lang = Make("langCanvas", typeof(Canvas)), controls = Make("controls", typeof(Canvas));
        GameObject pad = Make("controllerPopUp", typeof(CanvasGroup)), keys = Make("keyboardPopUp", typeof(CanvasGroup));
        var m = Menu(x => { x.infoCanvas = Off(info); x.langCanvas = Off(lang); x.controlCanvas = Off(controls); x.controllerPopUp = pad; x.keyboardPopUp = keys; });
        Make("HelpCanvas", typeof(Canvas));
        Many("mapToggle,sound2,fpsToggle2,hdToggle2,vSyncToggle,blurToggle2,winToggle,dofToggle2,stylizedToggle2,aoToggle2,cinematicToggle,survivalToggle,keyboardToggle,mouseToggle", typeof(Toggle));
        // Sliders start at 1 for sfx and 3 for the others, so loading the saved values visibly
        // changes them.
        foreach (var s in Many("qualitySlider2,sfxSlider2,musicSlider2", typeof(Slider))) { var sl = s.GetComponent<Slider>(); sl.maxValue = 3; sl.value = s.name == "sfxSlider2" ? 1 : 3; }
        Make("warmSlider", typeof(Slider));
        var drop = Make("bloomDrop", typeof(Dropdown)).GetComponent<Dropdown>();
        for (int i = 0; i < 4; i++) drop.options.Add(new Dropdown.OptionData("-"));
        Place<bloomLevel>(drop.gameObject, b => { b.dropdownMenu = drop; b.enabled = false; });
        Place<screenResolutions>(Make("Dropdown"), r => r.enabled = false);
        foreach (var a in Many("sfxObj,AudioObj", typeof(AudioSource))) Place<MultiTrackComponentControl>(a, c => c.emptyAudioGO = a);
        Many("dadAudio,boyAudio,dogAudio,camfocus", typeof(AudioSource));
        Make("progressPopupCont", typeof(CanvasGroup), typeof(Image));
        Host.Step(1);

        m.infoBtn();
        Assert.Equal(0.4f, C<Slider>("sfxSlider2").value);
        Assert.Equal(1.5f, C<Slider>("musicSlider2").value);
        C<Slider>("sfxSlider2").value = 0f;
        Assert.Equal(0f, C<AudioSource>("dadAudio").volume);
        // The dad audio volume is 0, but 0.01 is saved rather than 0.
        Assert.Equal(0.01f, PlayerPrefs.GetFloat("sfxSlider"));
        C<Slider>("musicSlider2").value = 2f;
        Assert.Equal(2f, PlayerPrefs.GetFloat("musicSlider"));
        C<Toggle>("fpsToggle2").isOn = true; m.toggleFPS();
        Assert.Equal(30, PlayerPrefs.GetInt("frameRate"));
        C<Toggle>("hdToggle2").isOn = false; m.toggleHD();
        // Turning HD off is expected to give a 1476 x 830 window and save highdef as 0.
        Assert.Equal((1476, 830, 0), (Screen.width, Screen.height, PlayerPrefs.GetInt("highdef")));
        C<Toggle>("winToggle").isOn = false; m.toggleWindowed();
        Assert.True(Screen.fullScreen); Assert.Equal(1, PlayerPrefs.GetInt("windowed"));

        m.ControlsCanvasBtn();
        Assert.Equal(1f, pad.GetComponent<CanvasGroup>().alpha);
        Assert.True(C<Toggle>("keyboardToggle").isOn);
        m.UnControlsCanvasBtn();
        Assert.False(controls.activeSelf);
        m.langCanvasBtn();
        Assert.True(lang.activeSelf);

        m.resetProgress();
        Assert.Equal(0f, C<CanvasGroup>("progressPopupCont").alpha);
        m.exitBtn();
        Assert.True(Application.isQuitting);
        Host.Step(1);
        Assert.Equal("BeginSettings", Scene);
        // levelProgress goes back to 1 in both stores; hasSetup is written as 0 rather than
        // deleted, since a default of 9 would show a missing key.
        Assert.Equal((1, 1, 0), (PlayerPrefs.GetInt("levelProgress"), FileBasedPrefs.GetInt("levelProgress"), FileBasedPrefs.GetInt("hasSetup", 9)));
    }

    [Fact]
    public void LockedMenuWaitsForTheTitlesThenNewGameStartsTheIntro()
    {
        GameObject tut = Make("tutCanvas"), pause = Make("pauseCanvas"), credits = Make("creditsCanvas");
        var m = Menu(x => { x.locked = true; x.tutCanvas = Off(tut); x.pauseCanvas = Off(pause); x.creditsCanvas = Off(credits); });
        foreach (var b in new[] { "titleBar1", "titleBar2" }) Place<titlebarWidth>(F(b), t => t.enabled = false);
        // Every object fades in; all except the logo fade as text, only the logo fades as an
        // image, and only newGameText locks its button until it has faded.
        foreach (var n in new[] { "logo", "newGameText", "continueText", "infoText", "exitText" })
            Place<fadeinTitle>(F(n), t => { t.enabled = false; t.fadeIn = true; t.text = n != "logo"; t.image = !t.text; t.lockBtnUntilFaded = n == "newGameText"; });
        Place<titleScriptMenu>(F("LevelTitle"), t => { t.enabled = false; t.fadeIn = true; });
        Place<camfocusMove>(Make("camfocus", typeof(AudioSource)), c => c.enabled = false);
        Place<waitToStart>(Make("black", typeof(Image)));
        Make("voBG", typeof(Image));
        Place<VOScript>(Make("VOtext", typeof(Text)), v => { v.scriptstart = true; v.timestamp = new[] { 0f, 9f }; });
        Many("rigidGO"); Many("voiceOver,newgameBtn", typeof(AudioSource)); Many("continueBtn,infoBtn,exitBtn", typeof(Button));
        foreach (var d in Many("DadWalk3,BoyWalk3")) Place<CharacterMotor>(d, c => c.enabled = false);
        Place<startCredits>(Make("credits", typeof(Text)));
        Make("Canvas (1)", typeof(Canvas)).GetComponent<Canvas>().enabled = false;
        // Each tutorial name plus four variants, all created with Text.
        foreach (var t in new[] { "tutPiggy", "tutDog", "tutArrow", "tutSwitch" }) Many(string.Join(",", t, t + "Text", t + "Image", t + "Image2", t + "Text (1)"), typeof(Text));
        var sfx = Make("sfxObj", typeof(AudioSource));
        Place<MultiTrackComponentControl>(sfx, c => c.emptyAudioGO = sfx);
        Host.Step(1);
        Assert.Equal(F("newGameText"), UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject);
        // Without firstRun, the continue button is disabled.
        Assert.False(C<Button>("continueText").enabled);
        Assert.Equal(10f, PlayerPrefs.GetFloat("fovSlider"));

        // While the menu is locked, the first press does not start a game, so food stays unset.
        m.newGameBtn();
        Assert.False(PlayerPrefs.HasKey("food"));
        Host.Run(0.3f);
        Assert.True(C<fadeinTitle>("newGameText").enabled);
        Assert.True(C<AudioSource>("camfocus").enabled);
        Host.Run(2.8f);
        Assert.True(m.locked);
        Host.Run(0.3f);
        // The lock is released between about 3.1 s and 3.4 s after the first press.
        Assert.False(m.locked);

        // Once unlocked, the press starts the intro: food is set to 75, the tutorial and credits
        // canvases open, the focus moves, and the father's motor is enabled.
        m.newGameBtn();
        Assert.Equal(75f, PlayerPrefs.GetFloat("food"));
        Assert.True(tut.activeSelf && credits.activeSelf);
        Assert.True(C<camfocusMove>("camfocus").moving);
        Assert.True(C<CharacterMotor>("DadWalk3").enabled);
        Assert.Equal(LocalizationText.GetText("credit1"), C<Text>("credits").text);
        Host.Run(6.1f);
        Assert.Equal(LocalizationText.GetText("lvl0line0"), C<Text>("VOtext").text);
        Assert.Equal(Vector3.zero, F("logo").transform.localScale);
        // 180 frames of 0.5 s each cover 90 s quickly; the frame time is then set back to 1/60 s.
        Host.FrameTime = 0.5f; Host.Run(90f); Host.FrameTime = 1f / 60f;
        Assert.True(C<Canvas>("Canvas (1)").enabled);
    }
}
