/*
 * Tests that settings saved in PlayerPrefs are applied by qualitySetup when a level starts, that
 * an unsupported saved language falls back to English, and that the resolution and bloom dropdowns
 * fill themselves and act only after the first second. Level builds the settings objects a level
 * needs and is internal so that the pause-menu tests can add it onto the HUD scene. It uses Obj,
 * which reuses objects by name, so whatever that scene already made keeps its components. Child
 * and Obj are shared the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using UnityStandardAssets.ImageEffects;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J06InLevelSettingsTests : GameTest
{
    internal static GameObject Child(GameObject parent, string name, params System.Type[] types)
    {
        var go = Make(name, types); go.transform.SetParent(parent.transform); return go;
    }
    static PostProcessingProfile Profile(float bloom)
    {
        // The bloom settings are read, changed and written back as a whole, because the property
        // hands back a copy.
        var p = new PostProcessingProfile(); var s = p.bloom.settings; s.bloom.intensity = bloom; p.bloom.settings = s; return p;
    }
    /// <summary>
    /// Throws a NullReferenceException when no active object has the name.
    /// </summary>
    static T C<T>(string n) { return GameObject.Find(n).GetComponent<T>(); }
    static float Vol(string n) { return C<AudioSource>(n).volume; }
    static float Mtc(string n) { return C<MultiTrackComponentControl>(n).volume; }
    static bool On(string n) { return C<Toggle>(n).isOn; }

    // The named active object (made if missing) with the given components (added if missing).
    internal static GameObject Obj(string name, params System.Type[] types)
    {
        var go = GameObject.Find(name) ?? Make(name);
        // Components already on a reused object are kept, not duplicated.
        foreach (var t in types) if (!go.GetComponent(t)) go.AddComponent(t);
        return go;
    }

    // The level's settings objects (S6), added to what the scene has (J7: the HUD scene).
    internal static qualitySetup Level()
    {
        var cam = Obj("MainCam", typeof(Camera), typeof(FxPro), typeof(BlurOptimized), typeof(PostProcessingBehaviour));
        cam.GetComponent<PostProcessingBehaviour>().profile = Profile(3);
        // Both joystick scripts are added disabled and only when missing, so existing ones from
        // the HUD scene keep their own enabled state.
        foreach (var t in new[] { typeof(CameraJoystick), typeof(CameraJoystickFirstPerson) })
            if (!cam.GetComponent(t)) ((Behaviour)cam.AddComponent(t)).enabled = false;
        var pause = Make("pauseCanvas", typeof(Canvas), typeof(CanvasGroup));
        // Each slider gets its range maximum; the saved values tested later must fall inside these
        // ranges.
        foreach (var (n, max) in new[] { ("fovSlider", 40f), ("sensitivitySlider", 5f), ("sfxSlider", 1f), ("musicSlider", 1f), ("qualitySlider", 3f) })
            Child(pause, n, typeof(Slider)).GetComponent<Slider>().maxValue = max;
        foreach (var n in new[] { "dofToggle", "fpsToggle", "hdToggle", "aaToggle", "aoToggle", "stylizedToggle" }) Child(pause, n, typeof(Toggle));
        Place<pauseMenu>(pause, p => p.tutLvl = true);
        // Each music/sfx object also gets its own AudioSource, and its control's emptyAudioGO is
        // the object itself.
        foreach (var n in new[] { "sfxObj", "AudioObj" }) { var a = Obj(n, typeof(AudioSource)); Place<MultiTrackComponentControl>(a, m => m.emptyAudioGO = a); }
        foreach (var n in new[] { "dadAudio", "footStepsObj", "boyAudio", "dogAudio" }) Obj(n, typeof(AudioSource));
        Obj("directionalSun", typeof(Light)); Obj("DadWalk3"); Obj("BoyWalk3");
        foreach (var n in new[] { "foodBar", "tentBar" }) Place<gauges>(Obj(n), g => g.enabled = false);
        // Terrain detail density starts at 0.8, so the test can see start-up change it to 1 and
        // later to 0.4.
        Obj("Terrain", typeof(Terrain)).GetComponent<Terrain>().detailObjectDensity = .8f;
        var q = Obj("SetupObj", typeof(qualitySetup)).GetComponent<qualitySetup>();
        // qualitySetup is enabled only after its references are set, so its start-up sees the mini
        // map, the horse button and the pause canvas.
        q.miniMap = Obj("miniMap"); q.petHorseBtn = Obj("petHorseBtn"); q.pauseCanvas = pause; q.enabled = true;
        return q;
    }

    [Fact]
    public void SavedSettingsAreAppliedWhenTheLevelStarts()
    {
        // Integer flags first: quality, frame rate and display switches, the effect toggles, the
        // mini map, survival mode, controller inversion and audio.
        foreach (var (k, v) in new[] { ("quality", 1), ("frameRate", 30), ("highdef", 0), ("windowed", 0), ("aa", 0), ("dof", 0), ("ao", 1),
            ("motionblur", 0), ("outlineCam", 0), ("miniMap", 0), ("survival", 1), ("invertController", 1), ("audio", 0) }) PlayerPrefs.SetInt(k, v);
        foreach (var (k, v) in new[] { ("sfxSlider", .4f), ("musicSlider", .6f), ("fovSlider", 20f), ("sensitivitySlider", 2f), ("warmSlider", .5f), ("bloomLevel", 2f) })
            PlayerPrefs.SetFloat(k, v);
        PlayerPrefs.SetString("language", "de");
        RenderSettings.fogMode = FogMode.Exponential; RenderSettings.fogDensity = .5f;
        var q = Level();
        GameObject cam = GameObject.Find("MainCam");
        var terrain = C<Terrain>("Terrain");
        Host.Step(1);

        // With "audio" 0, the listener is expected paused at volume 0.5. "miniMap" 0 hides the
        // map, and "invertController" 1 inverts both camera scripts.
        Assert.Equal((.5f, true, false), (AudioListener.volume, AudioListener.pause, q.miniMap.activeSelf));
        Assert.True(cam.GetComponent<CameraJoystick>().invert && cam.GetComponent<CameraJoystickFirstPerson>().invert);
        Assert.Equal("Hoch", LocalizationText.GetText("highLabel"));
        // "survival" 1 leaves both gauges mortal, and the horse button is parked at height 5000.
        Assert.Equal((1f, 60f, 104f), (terrain.detailObjectDensity, terrain.basemapDistance, terrain.detailObjectDistance));
        Assert.Equal(new Vector3(0, 5000, 0), q.petHorseBtn.transform.position);
        Assert.False(C<gauges>("foodBar").neverDie || C<gauges>("tentBar").neverDie);

        var pp = cam.GetComponent<PostProcessingBehaviour>().profile;
        var fx = cam.GetComponent<FxPro>();
        // The saved fov slider value 20 is expected to give a camera field of view of 70, with
        // sensitivity 2 passed straight through.
        Assert.Equal((70f, 20f, 2f), (cam.GetComponent<Camera>().fieldOfView, C<Slider>("fovSlider").value, cam.GetComponent<CameraJoystick>().sensitivity));
        Assert.False(pp.depthOfField.enabled || fx.DOFEnabled || On("dofToggle"));
        Assert.Equal((true, 30), (On("fpsToggle"), Application.targetFrameRate));
        Assert.False(On("hdToggle") || Screen.fullScreen || On("aaToggle") || pp.antialiasing.enabled);
        // The sfx value 0.4 reaches the footsteps source and the sfx control, the music value 0.6
        // reaches the music source and its control, and the father's voice starts silent.
        Assert.Equal((.4f, .4f, 0f, .6f, .6f), (Vol("footStepsObj"), Mtc("sfxObj"), Vol("dadAudio"), Vol("AudioObj"), Mtc("AudioObj")));
        Assert.Equal((.5f, false), (fx.CloseTintStrength, fx.enabled));
        Assert.True(pp.ambientOcclusion.enabled && On("aoToggle"));
        Assert.False(pp.motionBlur.enabled || On("stylizedToggle"));
        Assert.Equal(2f, pp.bloom.settings.bloom.intensity, 4);

        // The delayed steps: after 1.1 seconds the FxPro effect turns on, terrain density drops to
        // 0.4 and the quality level becomes 3. The father's voice reaches 0.4 by about 3.1
        // seconds, and fog density reaches 0.03 by about 5.1 seconds.
        Host.Run(1.1f);
        Assert.Equal((true, .4f, 3), (fx.enabled, terrain.detailObjectDensity, QualitySettings.GetQualityLevel()));
        Host.Run(2f);
        Assert.Equal(.4f, Vol("dadAudio"));
        Host.Run(2f);
        Assert.Equal(.03f, RenderSettings.fogDensity);
        Host.Run(2f);
        Assert.False(q.miniMap.activeSelf);
        // The language is set through a static call, so it is reset to keep other tests from
        // seeing German.
        LocalizationText.SetLanguage("en");
    }

    [Fact]
    public void UnknownLanguageFallsBackToEnglish()
    {
        PlayerPrefs.SetString("language", "it");
        // The language is set to German first, so the expected "High" can only come from the
        // fallback, not from a leftover value.
        LocalizationText.SetLanguage("de");
        Level();
        Host.Step(1);
        Assert.Equal("High", LocalizationText.GetText("highLabel"));
    }

    [Fact]
    public void DropdownsListEachResolutionOnceAndApplyAfterTheFirstSecond()
    {
        LocalizationText.SetLanguage("en");
        var cam = Make("MainCam");
        Place<PostProcessingBehaviour>(cam, p => p.profile = Profile(3));
        GameObject b = Make("bloom", typeof(Dropdown)), r = Make("res", typeof(Dropdown));
        Dropdown bd = b.GetComponent<Dropdown>(), rd = r.GetComponent<Dropdown>();
        // Placeholder options are replaced at start: the resolution list by four sizes with the
        // last one selected, and the bloom list by a header followed by three levels.
        bd.AddOptions(new System.Collections.Generic.List<string> { "", "", "", "" });
        rd.AddOptions(new System.Collections.Generic.List<string> { "" });
        // The listeners call the scripts directly, so each value change below goes through
        // changeBloom or changeResolution.
        var bloom = Place<bloomLevel>(b, l => { l.defaultBloom = 6; l.dropdownMenu = bd; });
        var res = Place<screenResolutions>(r, l => { l.waitToActivate = true; l.dropdownMenu = rd; });
        bd.onValueChanged.AddListener(_ => bloom.changeBloom());
        rd.onValueChanged.AddListener(_ => res.changeResolution());
        Make("hdToggle2", typeof(Toggle));
        Host.Step(1);
        Assert.Equal(new[] { "1280 x 720", "1366 x 768", "1600 x 900", "1920 x 1080" }, rd.options.ConvertAll(o => o.text));
        Assert.Equal(3, rd.value);
        Assert.Equal(new[] { "Bloom", "Low", "Medium", "High" }, bd.options.ConvertAll(o => o.text));
        var pp = cam.GetComponent<PostProcessingBehaviour>().profile;
        float Bloom() => pp.bloom.settings.bloom.intensity;

        // Changes in the first second are ignored.
        rd.value = 1; bd.value = 1;
        Assert.False(PlayerPrefs.HasKey("screenWidth") || PlayerPrefs.HasKey("bloomLevel"));
        Assert.Equal(3f, Bloom());

        Host.Run(1.1f);
        // Picking 1600 x 900 after the first second applies it windowed, turns on hdToggle2 and
        // saves width, height and "highdef" 1.
        rd.value = 2;
        Assert.Equal((1600, 900, false, true), (Screen.width, Screen.height, Screen.fullScreen, On("hdToggle2")));
        Assert.Equal((1600, 900, 1), (PlayerPrefs.GetInt("screenWidth"), PlayerPrefs.GetInt("screenHeight"), PlayerPrefs.GetInt("highdef")));
        rd.value = 3;
        Assert.Equal(1920, PlayerPrefs.GetInt("screenWidth"));

        // Index 0 is the "Bloom" header: it changes nothing and saves nothing. With defaultBloom
        // 6, "High" (3) gives intensity 6 and saves 3; "Low" (1) gives 3 and saves 1.
        bd.value = 0;
        Assert.Equal((3f, false), (Bloom(), PlayerPrefs.HasKey("bloomLevel")));
        bd.value = 3;
        Assert.Equal((6f, 3f), (Bloom(), PlayerPrefs.GetFloat("bloomLevel")));
        bd.value = 1;
        Assert.Equal((3f, 1f), (Bloom(), PlayerPrefs.GetFloat("bloomLevel")));
    }
}
