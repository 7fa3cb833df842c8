/*
 * Plays out the game's two endings. Common builds what both share: a MainCam with a disabled
 * smoothfollow, and a SetupObj whose qualitySetup holds an inactive death canvas with an Image
 * overlay. Plates adds the last level's objects, including plates pB and pD, each pointing to the
 * other through button. They are a lockCanvasEnd pair by default or, with one set, a
 * lockCanvasEnd1 pair. Tests enter zones with the father's or boy's collider, then run long spans
 * of time and check camera, fog, audio, subtitles and the active scene along the way.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J23EndingTests : GameTest
{
    /// <summary>
    /// Adds the behaviour disabled so its own updates do not run, then applies any extra settings.
    /// </summary>
    static T Off<T>(GameObject go, System.Action<T> set = null) where T : Behaviour { return Place<T>(go, c => { c.enabled = false; set?.Invoke(c); }); }
    static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    /// <summary>
    /// With no options SendMessage requires a receiver, so entering an object without an
    /// OnTriggerEnter handler is reported as an error.
    /// </summary>
    static void Enter(GameObject zone, GameObject who) { zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>()); }
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    // What both endings use: the follow camera, the setup object and its (inactive) death canvas with its overlay.
    static GameObject Common(params System.Type[] camParts)
    {
        var cam = Make("MainCam", camParts);
        Off<smoothfollow>(cam);
        var death = Make("deathCanvas", typeof(Canvas));
        // The overlay is a child of the death canvas, so it stays inactive until that canvas is
        // activated.
        new GameObject("deathOverlay", typeof(Image)).transform.SetParent(death.transform);
        death.SetActive(false);
        Off<qualitySetup>(Make("SetupObj"), q => q.deathCanvas = death);
        return cam;
    }

    [Fact]
    public void CreditsRollThenTheMainMenuLoads()
    {
        var follow = Common().GetComponent<smoothfollow>();
        var credits = Make("credits", typeof(Text)).GetComponent<Text>();
        Make("Canvas (1)", typeof(Canvas)).GetComponent<Canvas>().enabled = false;
        foreach (var n in new[] { "titleBar1End", "titleBar2End" }) Off<titlebarWidth>(Make(n, typeof(RectTransform)));
        var dad = Make("DadWalk3", typeof(BoxCollider));
        // After one step the credits text shows the localized credit5 at alpha 0.
        var zone = Place<endCredits>(Make("zone"));
        Host.Step(1);
        Assert.Equal(0f, credits.canvasRenderer.GetAlpha());
        Assert.Equal(LocalizationText.GetText("credit5"), credits.text);

        Enter(zone.gameObject, dad);
        // The first entry sets DistanceDamping to 0.01; resetting it to 1 shows that the entry 8.1
        // s later leaves it alone, and by then Canvas (1) is enabled.
        Assert.Equal(0.01f, follow.DistanceDamping);
        follow.DistanceDamping = 1;
        Host.Run(8.1f);
        Enter(zone.gameObject, dad);
        Assert.Equal(1f, follow.DistanceDamping);
        Assert.True(Get<Canvas>("Canvas (1)").enabled);
        // Timeline from the first entry: credits fully shown at 18.1 s, credit1 at 26.1 s, credit3
        // at 42.1 s with titleBar2End enabled and the death canvas active (Get would throw if it
        // were inactive), the overlay full at 54.6 s and MainMenu loaded by 55.6 s.
        Host.Run(10f);
        Assert.Equal(1f, credits.canvasRenderer.GetAlpha());
        Host.Run(8f);
        Assert.Equal(LocalizationText.GetText("credit1"), credits.text);
        Host.Run(16f);
        Assert.Equal(LocalizationText.GetText("credit3"), credits.text);
        Assert.True(Get<titlebarWidth>("titleBar2End").enabled && Get<Canvas>("deathCanvas"));
        Host.Run(12.5f);
        Assert.Equal(1f, Get<Image>("deathOverlay").canvasRenderer.GetAlpha());
        Assert.Equal("", Scene);
        Host.Run(1f);
        Assert.Equal("MainMenu", Scene);
    }

    // The last level's two plates (boy's pB, father's pD) with everything the ending sequence touches.
    static void Plates(bool one = false)
    {
        // This camera also has a Camera and FxPro, and its two joystick controllers are added
        // disabled.
        var cam = Common(typeof(Camera), typeof(FxPro));
        Off<CameraJoystick>(cam); Off<CameraJoystickFirstPerson>(cam);
        Off<hudBtns>(Make("Button"), h => h.zommVar = true);
        Off<Camera>(Make("newCam"));
        foreach (var n in new[] { "DadWalk3Evil", "parentBoy", "boyRain" }) Make(n);
        Make("Canvas", typeof(Canvas)); Make("VOtext", typeof(Text)); Make("voBG", typeof(Image));
        foreach (var n in new[] { "foodBar", "tentBar" }) Off<gauges>(Make(n));
        foreach (var n in new[] { "drownDad", "drownDadWalk3" }) Off<tweenQ>(Make(n));
        // Each music control sits on its own object, so the ending can be seen setting music to
        // intensity 0 and sfx to 55.
        foreach (var n in new[] { "AudioObj", "sfxObj" }) { var go = Make(n); Place<MultiTrackComponentControl>(go, m => m.emptyAudioGO = go); }
        Off<fallAreaTrigger>(Make("falltriggerwater"));
        var lift = Make("lift", typeof(AudioSource));
        lift.GetComponent<AudioSource>().clip = AudioClip.Create("lift", 8000, 1, 8000, false);
        // lift carries a one-line VOScript with scriptstart set; its sound and the localized
        // lvl0line0 are checked after the drowning part.
        Place<VOScript>(lift, v => { v.scriptstart = true; v.timestamp = new[] { 0f }; });
        foreach (var n in new[] { "DadWalk3", "BoyWalk3" })
        {
            // Both characters get a collider for Enter, a motor and an audio listener, and their
            // controllers are added disabled.
            var c = Make(n, typeof(BoxCollider), typeof(CharacterMotor), typeof(AudioListener));
            Off<ThidPersonExampleController>(c);
        }
        GameObject.Find("DadWalk3").AddComponent<CharacterController>();
        Off<ignorecollison>(GameObject.Find("BoyWalk3"));
        var cube = Make("cube"); Off<lightningQ>(cube);
        GameObject pB = Make("pB", typeof(BoxCollider), typeof(AudioSource)), pD = Make("pD", typeof(BoxCollider));
        // pD's position (5,0,0) is where the fallen father respawns in the first plate test.
        pD.transform.position = new Vector3(5, 0, 0);
        pB.GetComponent<AudioSource>().clip = AudioClip.Create("end", 8000, 1, 8000, false);
        if (one)
        {
            // The lockCanvasEnd1 pair: the father's plate sets dadBool, uses DadWalk3 as its
            // trigger object and drives a wall toward y 5.
            Off<reverseBehavior>(GameObject.Find("DadWalk3"));
            Place<lockCanvasEnd1>(pB, p => { p.button = pD; p.endCube = cube; });
            Place<lockCanvasEnd1>(pD, p => { p.button = pB; p.dadBool = true; p.movingObject = Make("wall"); p.movingWally = 5; p.objectUsedAsTrigger = GameObject.Find("DadWalk3"); });
            return;
        }
        Place<lockCanvasEnd>(pB, p => { p.button = pD; p.endCube = cube; });
        Place<lockCanvasEnd>(pD, p => p.button = pB);
        Off<StandonButton>(pD);
    }

    [Fact]
    public void BothOnThePlatesStartsTheEnding()
    {
        Plates();
        GameObject dad = GameObject.Find("DadWalk3"), boy = GameObject.Find("BoyWalk3");
        dad.transform.position = new Vector3(30, -40, 0);
        Place<respawnScript>(dad, r => r.respawnAreaObject = GameObject.Find("pD"));
        var fall = Place<fallAreaTriggerEnd>(Make("fallEnd"));
        Host.Step(1);
        Enter(fall.gameObject, dad);
        // Falling into fallEnd puts the father back at the respawn object pD, at (5,0,0).
        Assert.Equal(new Vector3(5, 0, 0), dad.transform.position);

        var pB = GameObject.Find("pB");
        boy.transform.position = new Vector3(0, 0, 3);
        // While carryingBoy is true, the boy on his plate only brings up the Canvas and stays at
        // (0,0,3).
        Get<hudBtns>("Button").carryingBoy = true;
        Enter(pB, boy);
        Assert.Equal(new Vector3(0, 0, 3), boy.transform.position);
        Assert.True(Get<Canvas>("Canvas").enabled);

        // Once carryingBoy is cleared, the same entry starts the ending. The Canvas hides and the
        // lightning and water-fall components are gone. The boy is parented to parentBoy and
        // turned to 270°. The father is deactivated and the HUD is dead. The listener moves to the
        // boy, the camera distance becomes 30, the intensities become 0 and 55, and the plate's
        // clip plays.
        Get<hudBtns>("Button").carryingBoy = false;
        Enter(pB, boy);
        Host.Step(1);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.False(Get<lightningQ>("cube") || Get<fallAreaTrigger>("falltriggerwater"));
        Assert.Equal(GameObject.Find("parentBoy").transform, boy.transform.parent);
        Assert.Equal(270f, boy.transform.eulerAngles.y, 3);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && Get<hudBtns>("Button").dead);
        Assert.Equal((false, true), (dad.GetComponent<AudioListener>().enabled, boy.GetComponent<AudioListener>().enabled));
        Assert.Equal((30f, 0f, 55f), (Get<smoothfollow>("MainCam").distance, Get<MultiTrackComponentControl>("AudioObj").intensity, Get<MultiTrackComponentControl>("sfxObj").intensity));
        Assert.True(pB.GetComponent<AudioSource>().isPlaying);

        // At 25 s fog density is 1, newCam replaces MainCam and the drown tween is on. At 35.1 s
        // MainCam is back with fog 0.015, the lift clip and subtitle start and the overlay is
        // clear. At 43.1 s damping is 0.01.
        Host.Run(25f);
        Assert.Equal(1f, RenderSettings.fogDensity);
        Assert.Equal((true, false, true), (Get<Camera>("newCam").enabled, Get<Camera>("MainCam").enabled, Get<tweenQ>("drownDad").enabled));
        Host.Run(10.1f);
        Assert.Equal((true, 0.015f), (Get<Camera>("MainCam").enabled, RenderSettings.fogDensity));
        Assert.True(Get<AudioSource>("lift").isPlaying);
        Assert.Equal(LocalizationText.GetText("lvl0line0"), Get<Text>("VOtext").text);
        Assert.Equal(0f, Get<Image>("deathOverlay").canvasRenderer.GetAlpha());
        Host.Run(8f);
        Assert.Equal(0.01f, Get<smoothfollow>("MainCam").DistanceDamping);
    }

    [Fact]
    public void FatherOnHisPlateThenTheBoyStartsTheEnding()
    {
        Plates(true);
        var dad = GameObject.Find("DadWalk3"); var boy = GameObject.Find("BoyWalk3");
        boy.transform.position = new Vector3(0, 0, 3);
        Host.Step(1);
        // The father on pD brings up the Canvas; the boy on pB 2 s later hides it and is taken to
        // parentBoy.
        Enter(GameObject.Find("pD"), dad);
        Assert.True(Get<Canvas>("Canvas").enabled);
        Host.Run(2f);
        Enter(GameObject.Find("pB"), boy);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.Equal(GameObject.Find("parentBoy").transform, boy.transform.parent);
        // 37 s after the boy's entry the wall has reached y 5 and newCam is on; 1.1 s later
        // MainCam is enabled again.
        Host.Run(37f);
        Assert.Equal(5f, GameObject.Find("wall").transform.position.y, 3);
        Assert.True(Get<Camera>("newCam").enabled);
        Host.Run(1.1f);
        Assert.True(Get<Camera>("MainCam").enabled);
    }
}
