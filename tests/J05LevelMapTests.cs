/*
 * Tests for the level map and the level exits. The map's portals unlock from the saved
 * "levelProgress", a portal loads its level through "blankScene", and a Nextlevel exit raises the
 * progress before loading. Both kinds of exit refuse when the boy is not carried or the food bar
 * is too short. The Level helper builds the HUD holder, the father, the death canvas, the quality
 * setup and the two gauges that every exit reads. Enter then sends the trigger message a zone
 * would get from the father's collider, so Level must run before any Enter.
 */
using UnityEngine;
using UnityEngine.UI;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J05LevelMapTests : GameTest
{
    /// <summary>
    /// The tests expect an empty name until a load has happened, and the scene name afterwards.
    /// </summary>
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    /// <summary>
    /// GameObject.Find returns null for missing or inactive objects, so this throws a
    /// NullReferenceException instead of returning null.
    /// </summary>
    static T C<T>(string name) => GameObject.Find(name).GetComponent<T>();
    /// <summary>
    /// UI fades are observed through the CanvasRenderer alpha, where cross-fades write their
    /// progress.
    /// </summary>
    static float Alpha(string name) => C<CanvasRenderer>(name).GetAlpha();
    /// <summary>
    /// Both are set by Level; Enter reads the father's collider, so it cannot run before Level.
    /// </summary>
    GameObject dad, death;

    // What a level exit (map portal or Nextlevel) finds, with the boy carried or not and the bars' widths.
    void Level(bool carrying, float tent = 60f, float food = 40f)
    {
        Make("MainCam");
        // Disabled so that no per-frame HUD logic of its own runs; only carryingBoy matters to the
        // exits.
        Place<hudBtns>(Make("Button"), h => { h.enabled = false; h.carryingBoy = carrying; });
        dad = Make("DadWalk3", typeof(BoxCollider));
        Place<ThidPersonExampleController>(dad, c => c.enabled = false);
        Make("Canvas", typeof(Canvas));
        death = Make("deathCanvas", typeof(Canvas));
        // The children exist before their canvas is deactivated, so GameObject.Find reaches them
        // only once an exit turns the death canvas on.
        foreach (var n in new[] { "deathOverlay", "foodDeath", "tentDeath" }) Make(n, typeof(Image)).transform.SetParent(death.transform);
        foreach (var n in new[] { "foodDeathText", "tentDeathText" }) Make(n, typeof(Text)).transform.SetParent(death.transform);
        death.SetActive(false);
        var shot = Make("screenShotCanvas", typeof(Canvas)); shot.SetActive(false);
        // Disabled, holding the death and screenshot canvases and the UI camera that the tests
        // expect an exit to use.
        Place<qualitySetup>(Make("SetupObj"), q => { q.enabled = false; q.deathCanvas = death; q.screenshotCanvas = shot; q.uiCam = Make("uiCam"); });
        // The piggyback pop-up starts at zero scale, so the refusal test can see it grow to one.
        Make("logo", typeof(Image)); Make("poupPiggy", typeof(Image)).transform.localScale = Vector3.zero;
        // The widths 60 and 40 are what a valid exit is expected to save as "tent" and "food"; a
        // food width of 10 makes an exit end in a food death instead.
        Place<gauges>(Make("tentBar"), g => { g.enabled = false; g.barWidth = tent; });
        Place<gauges>(Make("foodBar"), g => { g.enabled = false; g.barWidth = food; });
    }
    /// <summary>
    /// DontRequireReceiver keeps the message silent when nothing on the zone handles it. The
    /// father's BoxCollider stands as the entering collider.
    /// </summary>
    void Enter(GameObject zone) { zone.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }

    [Fact]
    public void MapUnlocksPortalsUpToProgressAndAPortalLoadsItsLevel()
    {
        PlayerPrefs.SetInt("levelProgress", 3);
        // Two distinct materials let Assert.Same tell which one levelLock put on each portal.
        Material done = new Material((Shader)null), current = new Material((Shader)null);
        // Each holder gets one portal "lvlN" with nextlevelname "levelN" at x = 10·i, plus a line.
        // With progress 3, portal 3 therefore sits at x = 20, which is where the bird spot is
        // expected to move.
        var lines = new LineRenderer[3];
        for (int i = 0; i < 3; i++)
        {
            var holder = Make("holder" + i);
            var lvl = Make("lvl" + (i + 1), typeof(MeshRenderer));
            lvl.transform.SetParent(holder.transform);
            lvl.transform.position = new Vector3(10 * i, 0, 0);
            Place<gotoLevel>(lvl, g => g.nextlevelname = "level" + (i + 1));
            var line = Make("line", typeof(LineRenderer));
            line.transform.SetParent(holder.transform);
            lines[i] = line.GetComponent<LineRenderer>(); lines[i].enabled = false;
            Place<levelLineOn>(line);
        }
        var bird = Make("birdSpot");
        Place<levelLock>(Make("map"), l => { l.newmaterial = done; l.newmaterial2 = current; l.birdSpot = bird; });
        var bar = Make("bar", typeof(Image)).GetComponent<Image>();
        Place<levelBarWidth>(bar.gameObject);
        Level(true);
        // Each music/sfx control's emptyAudioGO points at its own object.
        foreach (var a in new[] { "AudioObj", "sfxObj" }) { var go = Make(a); Place<MultiTrackComponentControl>(go, c => c.emptyAudioGO = go); }
        Make("selObj", typeof(AudioSource));
        RenderSettings.fogEndDistance = 6f;
        // With progress 3, the first step is expected to mark level 2 as done, level 3 as current
        // and unlocked, and to set the progress bar's fill to 0.113.
        Host.Step(1);
        Assert.Same(done, C<Renderer>("lvl2").sharedMaterial);
        Assert.Same(current, C<Renderer>("lvl3").sharedMaterial);
        Assert.True(C<gotoLevel>("lvl3").unlockedLevel);
        Assert.Equal(new Vector3(20, 0, 0), bird.transform.position);
        Assert.Equal(0.113f, bar.fillAmount);
        Host.Run(1.1f);
        Assert.True(lines[0].enabled && lines[1].enabled);
        Assert.False(lines[2].enabled);
        Host.Run(2f);
        Assert.True(bar.fillAmount > 0.113f);

        // A done level's portal still works. It stops the father, shows the death canvas, saves
        // both bar widths and the level name, and loads "blankScene" between 0.3 and 0.8 seconds
        // later.
        Enter(GameObject.Find("lvl2"));
        Assert.False(dad.GetComponent<ThidPersonExampleController>().enabled);
        Assert.True(death.activeSelf);
        Assert.Equal((60f, 40f), (PlayerPrefs.GetFloat("tent"), PlayerPrefs.GetFloat("food")));
        Assert.Equal("level2", PlayerPrefs.GetString("nextlevelname"));
        Host.Run(0.3f);
        Assert.Equal("", Scene);
        Host.Run(0.5f);
        Assert.Equal("blankScene", Scene);
    }

    [Fact]
    public void NewPlayerSeesTheFirstLevelAsCurrentWithTheHubHint()
    {
        // With no saved "levelProgress", the map is expected to treat level 1 as current.
        var holder = Make("holder");
        var lvl = Make("lvl1", typeof(MeshRenderer));
        lvl.transform.SetParent(holder.transform);
        Place<gotoLevel>(lvl);
        var line = Make("line", typeof(LineRenderer));
        line.transform.SetParent(holder.transform);
        Place<levelLineOn>(line);
        var gazebo = Make("gazebo");
        gazebo.transform.SetParent(holder.transform);
        // The gazebo's levelLineOn is flagged separately; it is expected to stay at local height 0
        // rather than move like a level marker.
        Place<levelLineOn>(gazebo, g => g.gazebo = true);
        var tut = Make("tutCanvas", typeof(Canvas)); tut.GetComponent<Canvas>().enabled = false;
        var hub = Make("hubCanvas", typeof(RectTransform)); hub.transform.localScale = Vector3.zero;
        foreach (var n in new[] { "hubImage", "hubImage2" }) Make(n, typeof(Image));
        var text = Make("hubTxt", typeof(Text));
        Material current = new Material((Shader)null);
        Place<levelLock>(Make("map"), l => { l.newmaterial2 = current; l.birdSpot = Make("birdSpot"); l.hubCanvas = hub; l.hubTxt = text; });
        Host.Step(1);
        Assert.Same(current, lvl.GetComponent<Renderer>().sharedMaterial);
        // A new player gets the tutorial canvas and the hub hint at full scale with the portal
        // instruction. The hint text starts transparent and is faded in somewhere between 1.1 and
        // 5.2 seconds.
        Assert.True(tut.GetComponent<Canvas>().enabled);
        Assert.Equal((Vector3.one, "Walk into a glowing portal to start a level"), (hub.transform.localScale, text.GetComponent<Text>().text));
        Host.Run(1.1f);
        Assert.False(line.GetComponent<LineRenderer>().enabled);
        Assert.Equal(0f, gazebo.transform.localPosition.y);
        Assert.Equal(0f, Alpha("hubTxt"));
        Host.Run(4.1f);
        Assert.Equal(1f, Alpha("hubTxt"));
    }

    [Fact]
    public void LevelExitSavesProgressAndSuppliesThenLoadsTheNextLevel()
    {
        // Fog density sits just below the exit's fogAmount of 0.5 when the exit is entered.
        RenderSettings.fogMode = FogMode.Exponential; RenderSettings.fogDensity = 0.499f;
        PlayerPrefs.SetInt("levelProgress", 3);
        Level(true);
        var exit = Place<Nextlevel>(Make("exit"), n => { n.levelNumber = 3; n.nextlevelname = "levelScene"; n.levelMusic = 2; n.fogAmount = 0.5f; });
        Host.Step(1);
        // Entering with levelNumber 3 and saved progress 3 is expected to store 4 in both
        // PlayerPrefs and FileBasedPrefs, hide the main canvas and save the supplies. The level
        // name is stored and the volume lowered one step later.
        Enter(exit.gameObject);
        Assert.False(C<Canvas>("Canvas").enabled);
        Assert.True(death.activeSelf);
        Assert.Equal((4, 4), (PlayerPrefs.GetInt("levelProgress"), FileBasedPrefs.GetInt("levelProgress")));
        Assert.Equal((60f, 40f), (PlayerPrefs.GetFloat("tent"), PlayerPrefs.GetFloat("food")));
        Host.Step(1);
        Assert.Equal("levelScene", PlayerPrefs.GetString("nextlevelname"));
        Assert.True(AudioListener.volume < 0.5f);
        Host.Run(1.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("levelMusic"));
        Assert.Equal("blankScene", Scene);
        // In the blank scene, blanklevelloadnext is expected to load the saved "levelScene" after
        // about a second and bring the listener volume back to 1.
        Place<blanklevelloadnext>(Make("blank"));
        Host.Run(1.1f);
        Assert.Equal("levelScene", Scene);
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void ExitsRefuseWithoutTheBoyOrWithTooLittleFood()
    {
        // The boy is not carried. The exit is expected to show the piggyback pop-up, fade it in,
        // fade it out within about six seconds, and save neither progress nor food.
        Level(false);
        var exit = Place<Nextlevel>(Make("exit"));
        Host.Step(1);
        Enter(exit.gameObject);
        Assert.Equal(Vector3.one, GameObject.Find("poupPiggy").transform.localScale);
        Host.Run(1.1f);
        Assert.Equal(1f, Alpha("poupPiggy"));
        Host.Run(5f);
        Assert.Equal(0f, Alpha("poupPiggy"));
        Assert.False(PlayerPrefs.HasKey("levelProgress") || PlayerPrefs.HasKey("food"));

        // Errors from the first half are checked before Host.Reset clears the scene for the second
        // half.
        Assert.Empty(Host.Exceptions);
        Host.Reset();
        // The boy is carried, but the food width is 10. An unlocked portal then shows only the
        // food death text, hides the death canvas again after about 6.6 seconds, and loads
        // nothing.
        Level(true, 60f, 10f);
        var portal = Place<gotoLevel>(Make("lvl1"), g => { g.unlockedLevel = true; g.nextlevelname = "level1"; });
        Host.Step(1);
        Enter(portal.gameObject);
        Host.Run(2.9f);
        Assert.True(Alpha("foodDeathText") > 0.9f);
        Assert.False(C<Text>("tentDeathText").enabled);
        Host.Run(3.7f);
        Assert.False(death.activeSelf);
        Assert.Equal("", Scene);
        Assert.False(PlayerPrefs.HasKey("nextlevelname"));
    }
}
