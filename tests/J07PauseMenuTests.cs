/*
 * Tests the pause menu on the HUD scene plus the level settings. Pausing is expected to stop time
 * and audio cross-fades, hide the HUD, the map and the main canvas, and show the menu with blur
 * and a cursor; Escape undoes this. Restarting at the checkpoint works only while paused, resumes
 * play under the death screen and respawns listed objects. The other tests cover the screenshot
 * key, the keyboard/mouse toggle and the main-menu exit. Level must run before Pause, which
 * repeats what hudBtns does before handing over to GamePadPauseBtn.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J07PauseMenuTests : GameTest
{
    Hud hud;
    qualitySetup q;
    pauseMenu menu;
    GameObject crate;

    // The HUD scene (its "Button" off at start, as while playing with the HUD hidden) with the level's settings
    // objects, the pause menu's own objects, the death screen and a crate that respawns at (5,0,5).
    void Level()
    {
        // Saved before anything is built, so start-up reads quality 3, audio on, gamepad mode and
        // the mini map shown.
        foreach (var (k, v) in new[] { ("quality", 3), ("audio", 1), ("gamepad", 0), ("miniMap", 1) }) PlayerPrefs.SetInt(k, v);
        hud = HudScene.Build(set: h => h.offOnStart = true, start: false);
        q = J06InLevelSettingsTests.Level();
        var pause = q.pauseCanvas;
        menu = pause.GetComponent<pauseMenu>();
        // The menu hides and restores the HUD holder through buttonObj.
        menu.buttonObj = hud.Button;
        J06InLevelSettingsTests.Child(pause, "sound", typeof(Toggle));
        J06InLevelSettingsTests.Child(pause, "widowPauseLogo", typeof(Image));
        J06InLevelSettingsTests.Child(pause, "WIDOWWORDS", typeof(Text));
        menu.controllerPopUp = Make("controllerPopUp", typeof(CanvasGroup));
        menu.controlsCanvas = Make("controlsCanvas");
        Make("Canvas", typeof(Canvas)); Make("cape", typeof(Cloth)); Make("EventSystem", typeof(EventSystem));
        foreach (var n in new[] { "keysObs", "mouseToggle", "keyboardToggle", "defaultBindingBtn" }) Make(n, typeof(CanvasGroup));
        var death = Make("deathCanvas", typeof(Canvas));
        death.SetActive(false);
        death.GetComponent<Canvas>().enabled = false;
        // A one-second clip; the restart test expects exactly one one-shot, counted on the
        // AudioObj source.
        Place<deathCanvas>(J06InLevelSettingsTests.Child(death, "deathOverlay", typeof(Image)), d => d.deathSFX = AudioClip.Create("death", 44100, 1, 44100, false));
        q.deathCanvas = death;
        q.screenshotCanvas = Make("screenShotCanvas", typeof(Canvas));
        J06InLevelSettingsTests.Child(q.screenshotCanvas, "logo", typeof(Image));
        q.screenshotCanvas.SetActive(false);
        // The crate's respawn area is at (5,0,5), and RespawnThese on the setup object lists the
        // crate, so a checkpoint restart should move it there.
        var spot = Make("spot"); spot.transform.position = new Vector3(5, 0, 5);
        crate = Make("crate");
        Place<respawnScript>(crate, r => r.respawnAreaObject = spot);
        Place<RespawnThese>(q.gameObject, r => r.respanwn1 = crate);
        // One step runs every start-up before a test pauses.
        Host.Step(1);
    }
    // As hudBtns does on the Pause action: the canvas on and visible, then the pause menu's own step.
    void Pause()
    {
        var pause = q.pauseCanvas;
        // The canvas, its object and its CanvasGroup are made visible and interactive before the
        // menu's own step, as on a real pause.
        pause.GetComponent<Canvas>().enabled = true;
        pause.SetActive(true);
        pause.GetComponent<CanvasGroup>().alpha = 1;
        pause.GetComponent<CanvasGroup>().interactable = true;
        menu.GamePadPauseBtn();
    }
    static bool On<T>(string n) where T : Behaviour { return GameObject.Find(n).GetComponent<T>().enabled; }
    static float Fade(string n) { return GameObject.Find(n).GetComponent<CanvasRenderer>().GetAlpha(); }
    static float CrossFade(string n) { return GameObject.Find(n).GetComponent<MultiTrackComponentControl>().trackCrossFadeDuration; }
    static bool Cape => GameObject.Find("cape").GetComponent<Cloth>().enabled;
    static bool Blur => GameObject.Find("MainCam").GetComponent<BlurOptimized>().enabled;

    [Fact]
    public void PauseStopsTheGameAndEscapeResumesIt()
    {
        Level();
        Pause();
        Assert.False(hud.Button.activeSelf || q.miniMap.activeSelf || menu.controllerPopUp.activeSelf || menu.controlsCanvas.activeSelf);
        Assert.True(menu.isPaused && GameObject.Find("widowPauseLogo") && q.pauseCanvas.GetComponent<CanvasGroup>().blocksRaycasts);
        // While paused, the quality level is 5 with soft sun shadows, yet the slider still shows
        // the saved 3.
        Assert.Equal((5, LightShadows.Soft), (QualitySettings.GetQualityLevel(), GameObject.Find("directionalSun").GetComponent<Light>().shadows));
        Assert.Equal((0f, 0f, 0f, 0f), (Time.timeScale, Time.fixedDeltaTime, CrossFade("AudioObj"), CrossFade("sfxObj")));
        Assert.False(Cape || On<Canvas>("Canvas"));
        Assert.True(On<Canvas>("pauseCanvas") && Blur && Cursor.visible && GameObject.Find("sound").GetComponent<Toggle>().isOn);
        Assert.Equal(3f, GameObject.Find("qualitySlider").GetComponent<Slider>().value);
        // The pause logo and words fade in within about two seconds.
        Host.Run(2.1f);
        Assert.Equal((1f, 1f), (Fade("widowPauseLogo"), Fade("WIDOWWORDS")));

        // A held attack is set so the test can see Escape clear it on resume.
        hud.H.attack = true;
        Host.Tap(KeyCode.Escape);
        Assert.True(hud.Button.activeSelf && q.miniMap.activeSelf);
        Assert.False(menu.isPaused || q.pauseCanvas.activeSelf || q.pauseCanvas.GetComponent<Canvas>().enabled || q.pauseCanvas.GetComponent<CanvasGroup>().interactable);
        // Resuming restores time scale 1, a fixed step of 0.02 and cross-fades of 2.5 seconds.
        Assert.Equal((1f, .02f, 2.5f, 2.5f), (Time.timeScale, Time.fixedDeltaTime, CrossFade("AudioObj"), CrossFade("sfxObj")));
        Assert.True(Cape); Assert.True(On<Canvas>("Canvas")); Assert.False(Blur); Assert.False(Cursor.visible); Assert.False(hud.H.attack);
        Assert.True(menu.widowPauseLogo.activeSelf);

        // With the map turned off in the settings, resuming leaves it off.
        PlayerPrefs.SetInt("miniMap", 0);
        Pause();
        Host.Tap(KeyCode.Escape);
        Assert.True(hud.Button.activeSelf && !menu.isPaused);
        Assert.False(q.miniMap.activeSelf);
    }

    [Fact]
    public void RestartAtTheCheckpointResumesUnderTheDeathScreen()
    {
        Level();
        // Outside the pause nothing restarts or leaves.
        menu.restartBtn(); menu.mainMenu(); menu.restartcheckpointBtn();
        Host.Step(1);
        // Nothing happened: no scene loaded, time still runs, and no death screen or saved level
        // name appeared.
        Assert.Equal(("", 1f), (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, Time.timeScale));
        Assert.False(q.deathCanvas.activeSelf || PlayerPrefs.HasKey("nextlevelname"));

        Pause();
        menu.restartcheckpointBtn();
        // The restart resumes play but leaves the pause canvas object active with its Canvas off.
        Assert.False(menu.isPaused || q.pauseCanvas.GetComponent<Canvas>().enabled || On<Canvas>("Canvas") || Blur);
        Assert.True(hud.Button.activeSelf && q.pauseCanvas.activeSelf && Cape && q.miniMap.activeSelf);
        Assert.Equal((1f, .02f, 2.5f), (Time.timeScale, Time.fixedDeltaTime, CrossFade("AudioObj")));
        Assert.True(q.deathCanvas.activeSelf && On<Canvas>("deathCanvas"));
        Assert.Equal(1, GameObject.Find("AudioObj").GetComponent<AudioSource>().oneShotCount);
        Assert.Equal(new Vector3(5, 0, 5), crate.transform.position);
        Host.Run(1.5f);
        // The death overlay is mid-fade after 1.5 seconds, and its restartCheckpoint call is still
        // pending.
        Assert.InRange(Fade("deathOverlay"), .4f, .6f);
        Assert.True(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().IsInvoking("restartCheckpoint"));
    }

    [Fact]
    public void ScreenshotBringsTheHorseBackAndKeyboardModeLeavesGamepadMode()
    {
        Level();
        var horse = Make("petHorse");
        GameObject.Find("sfxSlider").GetComponent<Slider>().value = 0;
        // An sfx slider at 0 is saved as 0.01.
        Assert.Equal(.01f, PlayerPrefs.GetFloat("sfxSlider"));
        Pause();
        // Space hides the horse and the pause canvas and slows time to 0.1. About two seconds
        // later one screenshot exists and the paused state is back.
        Host.Tap(KeyCode.Space);
        Assert.False(horse.activeSelf || q.pauseCanvas.GetComponent<Canvas>().enabled);
        Assert.Equal(.1f, Time.timeScale);
        Host.Run(2.2f);
        Assert.Single(Application.Screenshots);
        Assert.True(horse.activeSelf && q.pauseCanvas.GetComponent<Canvas>().enabled && Blur);
        Assert.Equal((0f, 0f), (Time.timeScale, Time.fixedDeltaTime));
        horse.SetActive(false);

        Assert.True(hud.H.gamePad);
        // Switching from gamepad mode saves "gamepad" 1 and turns on mouse input and keyboard
        // movement.
        menu.toggleKeyBoardMouse();
        Assert.Equal(1, PlayerPrefs.GetInt("gamepad"));
        Assert.True(hud.H.mouse && !hud.H.gamePad && hud.DadCtl.keyboardMove);

        menu.mainMenu();
        Host.Run(1.1f);
        Assert.Equal(("MainMenu", "blankScene"), (PlayerPrefs.GetString("nextlevelname"), UnityEngine.SceneManagement.SceneManager.GetActiveScene().name));
    }
}
