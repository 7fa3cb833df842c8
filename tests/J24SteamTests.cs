/*
 * Checks the Steam hooks in the game scripts: opening the Steam overlay pauses a level, the
 * overlay goes unheard when Steam starts after the level, and achievements land in
 * SteamClientStandIn.Achievements. Level builds the HUD through HudScene.Build, then adds the
 * named sliders, toggles, audio objects and canvases that pauseMenu and qualitySetup look up,
 * enables both scripts and steps one frame so they start with those fields in place. The order of
 * SteamClientStandIn.Start against Level matters, as the first two tests show by swapping it. Each
 * test starts from the engine GameTest resets, and Dispose fails it if Host recorded an exception.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.PostProcessing;
using UnityStandardAssets.ImageEffects;
using com.bravelin.projects.testing_multi_track;
using Steamworks;
using Xunit;

public class J24SteamTests : GameTest
{
    /// <summary>
    /// GameObject.Find sees only active objects; a missing name gives null, and the GetComponent
    /// call then throws instead of returning null.
    /// </summary>
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // The HUD with the level's pause menu and the settings objects that qualitySetup and pauseMenu read.
    static Hud Level()
    {
        var s = HudScene.Build(start: false);
        s.Cam.AddComponent<PostProcessingBehaviour>().profile = new PostProcessingProfile();
        s.Cam.AddComponent<BlurOptimized>().enabled = false;
        foreach (var n in new[] { "fovSlider", "sensitivitySlider", "sfxSlider", "musicSlider", "qualitySlider" }) Make(n, typeof(Slider));
        // The slider's default range is 0..1, so without this top of 3 the value 3 that the
        // overlay test expects would be clamped to 1.
        Get<Slider>("qualitySlider").maxValue = 3;
        foreach (var n in new[] { "dofToggle", "fpsToggle", "hdToggle", "aaToggle", "aoToggle", "stylizedToggle", "sound" }) Make(n, typeof(Toggle));
        // These two objects come from the HUD scene, so they are found rather than made; each
        // control's emptyAudioGO points back at its own object.
        foreach (var n in new[] { "sfxObj", "AudioObj" }) { var a = GameObject.Find(n); a.AddComponent<MultiTrackComponentControl>().emptyAudioGO = a; }
        foreach (var n in new[] { "footStepsObj", "petHorseBtn" }) Make(n, typeof(AudioSource));
        Make("directionalSun", typeof(Light)); Make("Canvas", typeof(Canvas)); Make("cape", typeof(Cloth));
        Make("widowPauseLogo", typeof(Image)); Make("WIDOWWORDS", typeof(Text));
        Make("EventSystem", typeof(EventSystem)); Make("doneBtn"); Make("settingBox", typeof(CanvasGroup));
        var menu = s.Pause.GetComponent<pauseMenu>();
        menu.controllerPopUp = Make("controllerPopUp"); menu.controlsCanvas = Make("controlsCanvas"); menu.tutLvl = true; menu.enabled = true;
        var q = s.Setup.GetComponent<qualitySetup>();
        // The chained assignment sets tutLVL and then mainMenu to true.
        q.mainMenu = q.tutLVL = true; q.defaultBloom = 1; q.petHorseBtn = GameObject.Find("petHorseBtn"); q.enabled = true;
        // One frame lets both newly enabled scripts run their start-up with the fields set above.
        Host.Step(1);
        return s;
    }

    [Fact]
    public void OverlayOpeningPausesTheGame()
    {
        // Steam is started before the level is built, unlike in the next test, and there the
        // overlay is heard.
        SteamClientStandIn.Start();
        var s = Level();
        Host.Run(1.1f);
        SteamClientStandIn.RaiseOverlay(true);
        Assert.True(s.Pause.activeSelf);
        Assert.Equal(1f, s.Pause.GetComponent<CanvasGroup>().alpha);
        Assert.Equal(GameObject.Find("doneBtn"), EventSystem.current.currentSelectedGameObject);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.Equal(0f, Get<CanvasGroup>("settingBox").alpha);
        Assert.True(s.Cam.GetComponent<BlurOptimized>().enabled);
        // Time is not stopped on the same frame; the test lets 0.15 s pass before it expects
        // timeScale 0.
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.15f);
        Assert.Equal(0f, Time.timeScale);
        Assert.False(s.Button.activeSelf);
        Assert.False(s.MiniMap.activeSelf);
        Assert.True(s.Pause.GetComponent<pauseMenu>().isPaused);
        Assert.False(Get<Cloth>("cape").enabled);
        // The crossfade duration and the quality slider are read after the pause has fully taken
        // effect.
        Assert.Equal(0f, Get<MultiTrackComponentControl>("AudioObj").trackCrossFadeDuration);
        Assert.Equal(3f, Get<Slider>("qualitySlider").value);

        // A second opening while the first is in effect changes nothing.
        Get<CanvasGroup>("settingBox").alpha = 1;
        SteamClientStandIn.RaiseOverlay(true);
        Assert.Equal(1f, Get<CanvasGroup>("settingBox").alpha);
        // A second later the game is still paused, so the repeated opening did not toggle the
        // pause off.
        Host.Run(1f);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void WithoutSteamTheOverlayIsNotHeard()
    {
        var s = Level();
        // Starting Steam after Level is the only difference from the first test, and here the menu
        // stays hidden and the button visible.
        SteamClientStandIn.Start();
        SteamClientStandIn.RaiseOverlay(true);
        Host.Run(0.5f);
        Assert.False(s.Pause.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(s.Button.activeSelf);
    }

    [Fact]
    public void AchievementsAreRecorded()
    {
        SteamClientStandIn.Start();
        // Only mechA carries a collider, so it is the one sent through the trigger; mechB is
        // defeated by a direct call.
        GameObject mechA = Make("mechA", typeof(BoxCollider)), mechB = Make("mechB"), wall = Make("wall");
        GameObject t1 = Make("t1", typeof(SphereCollider)), t2 = Make("t2", typeof(SphereCollider));
        Place<turretCannon>(t1, t => t.enabled = false); Place<turretCannon>(t2, t => t.enabled = false);
        var arena = Make("arena", typeof(AudioSource));
        // 8000 samples at 8000 Hz on one channel make a one-second clip, enough to be playing when
        // checked.
        arena.GetComponent<AudioSource>().clip = AudioClip.Create("open", 8000, 1, 8000, false);
        var boss = Place<BossDestroy>(arena, b => { b.Boss1 = mechA; b.Boss2 = mechB; b.movingObject = wall; b.turretdisable1 = t1; b.turretdisable2 = t2; });
        Host.Step(1);
        // The same mech leaving twice is counted once: bossesDefeated ends at 1 and no achievement
        // is granted yet.
        arena.SendMessage("OnTriggerExit", mechA.GetComponent<Collider>());
        arena.SendMessage("OnTriggerExit", mechA.GetComponent<Collider>());
        Assert.Equal(1, boss.bossesDefeated);
        Assert.Empty(SteamClientStandIn.Achievements);
        // The second defeat grants widower2, starts the arena sound and disables turret t1's
        // cannon and turret t2's collider.
        boss.bossDefeated(mechB);
        Assert.Contains("widower2", SteamClientStandIn.Achievements);
        Assert.True(arena.GetComponent<AudioSource>().isPlaying);
        Assert.False(t1.GetComponent<turretCannon>().enabled || t2.GetComponent<SphereCollider>().enabled);
        // About ten seconds later the wall, made at the origin, has risen to y 10.
        Host.Run(10.2f);
        Assert.Equal(new Vector3(0, 10, 0), wall.transform.position);

        var target = Make("target", typeof(AudioSource));
        var arrow = Make("arrow", typeof(BoxCollider)); var stick = Make("stick", typeof(BoxCollider));
        // Only the arrow carries the projectile tag, so the untagged stick leaves the score at 0.
        arrow.tag = "projectile";
        var range = Place<archeryManager>(Make("range"), a => { a.movingObject = target; a.text = Make("score", typeof(Text)); });
        Host.Step(1);
        range.SendMessage("OnTriggerEnter", stick.GetComponent<Collider>());
        Assert.Equal("0", Get<Text>("score").text);
        // Each of the 50 arrow hits is followed by newspot; the score text reaches 50 and widower3
        // is granted.
        for (int i = 0; i < 50; i++) { range.SendMessage("OnTriggerEnter", arrow.GetComponent<Collider>()); range.newspot(); }
        Assert.Equal("50", Get<Text>("score").text);
        Assert.Contains("widower3", SteamClientStandIn.Achievements);

        // A second HUD is built in the same test to supply DadWalk3 and the named Canvas used
        // below.
        Level();
        Make("dogDadImg", typeof(Image));
        var horse = Make("petHorse", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        horse.transform.position = new Vector3(10, 0, 0);
        Place<pethorse>(horse, h => h.anim = horse.GetComponent<Animation>());
        var egg = Place<easterEggCam>(Make("egg", typeof(BoxCollider)), e => e.easterEgg = true);
        Host.Step(1);
        // The father's collider entering the camera trigger grants widower1, saves easteregg as 1
        // and hides the canvas named Canvas.
        egg.SendMessage("OnTriggerEnter", GameObject.Find("DadWalk3").GetComponent<Collider>());
        Assert.Contains("widower1", SteamClientStandIn.Achievements);
        Assert.Equal(1, PlayerPrefs.GetInt("easteregg"));
        Assert.False(Get<Canvas>("Canvas").enabled);
    }
}
