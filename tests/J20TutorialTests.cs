/*
 * Drives the intro level's tutorial hint triggers with simulated trigger entries and key presses,
 * and judges each hint by the alpha of its canvas renderers. Scene builds the shared pieces: the
 * HUD object with its key bindings, the father with a collider, and the same five named UI parts
 * for each of nine hints. Each test then adds the trigger it checks and wires it to those parts by
 * name. It steps one frame so start-up runs, then enters the zone with the father's collider.
 * After that it advances time with Host.Run and reads the triggers' done flags and the hint
 * alphas, so every wait is tied to a fade or a timed check.
 */
using UnityEngine;
using UnityEngine.UI;
using InControl;
using Xunit;

public class J20TutorialTests : GameTest
{
    /// <summary>
    /// The object every trigger entry reports as the entrant; Scene gives it a BoxCollider so Enter
    /// has a Collider to pass.
    /// </summary>
    GameObject dad;
    /// <summary>
    /// The HUD component whose character actions carry the key bindings the hints respond to; tests
    /// set its flags, such as carryingBoy, directly.
    /// </summary>
    hudBtns hud;
    /// <summary>
    /// SendMessage calls OnTriggerEnter on every script of the zone as physics would;
    /// DontRequireReceiver keeps a zone without a handler from reporting an error.
    /// </summary>
    static void Enter(GameObject zone, GameObject who) { zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    /// <summary>
    /// GameObject.Find returns only active objects, so a hint part deactivated at start-up comes
    /// back null, which the tests use to check hiding.
    /// </summary>
    static GameObject G(string name) { return GameObject.Find(name); }
    /// <summary>
    /// The CanvasRenderer alpha is the value the fades drive; an inactive part makes G return null
    /// and this call throw.
    /// </summary>
    static float A(string name) { return G(name).GetComponent<CanvasRenderer>().GetAlpha(); }
    static void Press(KeyCode key, float wait) { Host.Tap(key); Host.Run(wait); }

    // The HUD's flags and bindings (hudBtns not started), the father, and each hint's five parts: icon, text, key text, two images.
    void Scene()
    {
        Make("MainCam");
        // A fresh MyCharacterActions gives the bindings below a target: CapsLock for run, Q for
        // piggyback and 2 for switch, the keys the tests later press.
        hud = Place<hudBtns>(Make("Button"), h => { h.enabled = false; h.characterActions = new MyCharacterActions(); });
        var a = hud.characterActions;
        a.RunWalk.AddDefaultBinding(Key.CapsLock); a.PiggyBack.AddDefaultBinding(Key.Q); a.Switch.AddDefaultBinding(Key.Key2);
        dad = Make("DadWalk3", typeof(BoxCollider));
        // Each hint gets an icon and Image2 as Images, two Texts and a second Image, named tut
        // plus the hint plus a suffix, so tests can wire triggers by name.
        foreach (var b in new[] { "Run", "Switch", "Arrow", "Dog", "Rewind", "EndRewind", "Piggy", "Action", "Bird" })
        {
            Make("tut" + b, typeof(Image)); Make("tut" + b + "Text", typeof(Text)); Make("tut" + b + "Text (1)", typeof(Text));
            Make("tut" + b + "Image", typeof(Image)); Make("tut" + b + "Image2", typeof(Image));
        }
    }

    [Fact]
    public void RunHintShowsOnEntryAndFadesOnceRunIsHeld()
    {
        Scene();
        var run = Place<introTriggerRun>(Make("zone", typeof(BoxCollider)), t =>
        {
            t.tutRun = G("tutRun"); t.tutRunText = G("tutRunText"); t.tutRunText1 = G("tutRunText (1)");
            // btnObj is the HUD object, where the bindings live.
            t.tutRunImage = G("tutRunImage"); t.tutRunImage2 = G("tutRunImage2"); t.btnObj = G("Button");
        });
        Host.Step(1);
        // Start-up has deactivated the icon and zeroed the text alpha, so the hint begins
        // invisible.
        Assert.Null(G("tutRun"));
        Assert.Equal(0f, A("tutRunText"));
        Enter(run.gameObject, dad);
        // Entry sets the localized text at once, before any fade, and leaves the other hints
        // untouched.
        Assert.Equal(LocalizationText.GetText("tutRun"), G("tutRunText").GetComponent<Text>().text);
        Assert.Equal(0f, A("tutSwitch"));
        // Two seconds is enough for the fade-in to reach full alpha, checked to three decimals.
        Host.Run(2f);
        Assert.Equal(1f, A("tutRun"), 3); Assert.Equal(1f, A("tutRunImage2"), 3);

        // doneRun is still false 0.5 s after the tap and true by 1.1 s, so the trigger notices the
        // input on a later check, not in the frame of the tap.
        Press(KeyCode.CapsLock, .5f);
        Assert.False(run.doneRun);
        Host.Run(.6f);
        Assert.True(run.doneRun);
        // 1.1 s after doneRun every checked part of the hint is back at zero.
        Host.Run(1.1f);
        Assert.Equal(0f, A("tutRun"), 3); Assert.Equal(0f, A("tutRunText"), 3);
    }

    [Fact]
    public void SwitchHintWaitsForThePiggybackAndOpensTheWallOnceSwitched()
    {
        Scene();
        var tut = Place<tutBtns>(Make("Button 7"));
        var zone = Place<introTrigger3>(Make("introTrigger (3)", typeof(BoxCollider)));
        // The wall gets a one-second clip, 44100 samples at 44100 Hz, and a disabled tweenQ aimed
        // at y 5 over 1 s with no loop; finishing the switch step plays the clip and moves the
        // wall there.
        var wall = Make("switchWall", typeof(AudioSource));
        wall.GetComponent<AudioSource>().clip = AudioClip.Create("wall", 44100, 1, 44100, false);
        Place<tweenQ>(wall, q => { q.enabled = false; q.tweeny = 5; q.time = 1; q.loopType = "none"; });
        // tutSwitch starts fully transparent, so reading 1 later proves a real fade-in.
        G("tutSwitch").GetComponent<CanvasRenderer>().SetAlpha(0);
        Host.Step(1);

        // Before the piggyback is done the trigger shows nothing and stays armed; Q without the boy does nothing.
        Enter(zone.gameObject, dad);
        Press(KeyCode.Q, 1.1f);
        Assert.False(tut.done1 || zone.readyTrigger);
        Assert.Equal(0f, A("tutSwitch"));

        // With carryingBoy set, the same Q press completes the piggyback step and arms the zone; 2
        // s later the piggy hint has faded out.
        hud.carryingBoy = true;
        Press(KeyCode.Q, 1.1f);
        Assert.True(tut.done1 && zone.readyTrigger);
        Host.Run(2f);
        Assert.Equal(0f, A("tutPiggy"), 3);

        // Clearing tut's actions shows that the next entry refills them with the HUD's very
        // instance, as Assert.Same checks.
        tut.characterActions = null;
        Enter(zone.gameObject, dad);
        Assert.Same(hud.characterActions, tut.characterActions);
        Host.Run(2f);
        // The switch icon reaches full alpha while its Text (1) part stays at 0.
        Assert.Equal(1f, A("tutSwitch"), 3); Assert.Equal(0f, A("tutSwitchText (1)"));

        // Alpha2 matches the Key2 binding: done5 is set and the wall's clip starts; 2 s later the
        // hint is gone and the tween has carried the wall to y 5.
        Press(KeyCode.Alpha2, 1.1f);
        Assert.True(tut.done5 && wall.GetComponent<AudioSource>().isPlaying);
        Host.Run(2f);
        Assert.Equal(0f, A("tutSwitch"), 3);
        Assert.Equal(5f, wall.transform.position.y, 3);
    }

    [Fact]
    public void RewindHintWorksWithSavedControllerBindings()
    {
        // Scene binds neither R nor E, so the trigger's response to those keys below comes from
        // this set saved under Bindings-cont before the scene is built.
        var saved = new MyCharacterActions();
        saved.Rewind.AddDefaultBinding(Key.R); saved.ActionBtn.AddDefaultBinding(Key.E);
        PlayerPrefs.SetString("Bindings-cont", saved.Save());
        Scene();
        // This trigger reuses the run field names; the tutEnd fields hold the second hint, shown
        // once the rewind step is done.
        var rw = Place<introTriggerRewind>(Make("zone", typeof(BoxCollider)), t =>
        {
            t.tutRun = G("tutRewind"); t.tutRunText = G("tutRewindText"); t.tutRunText1 = G("tutRewindText (1)");
            t.tutRunImage = G("tutRewindImage"); t.tutRunImage2 = G("tutRewindImage2");
            t.tutEndRun = G("tutEndRewind"); t.tutEndRunText = G("tutEndRewindText"); t.tutEndRunText1 = G("tutEndRewindText (1)");
            t.tutEndRunImage = G("tutEndRewindImage"); t.tutEndRunImage2 = G("tutEndRewindImage2"); t.DadObj = dad;
        });
        Host.Step(1);
        Enter(rw.gameObject, dad);
        Host.Run(2f);
        Assert.Equal(1f, A("tutRewind"), 3);

        // R completes the first step, and the end-rewind text is set at once; 2 s later the rewind
        // hint is out and the end-rewind hint fully in.
        Press(KeyCode.R, 1.1f);
        Assert.True(rw.doneRun);
        Assert.Equal(LocalizationText.GetText("tutEndRewind"), G("tutEndRewindText").GetComponent<Text>().text);
        Host.Run(2f);
        Assert.Equal(0f, A("tutRewind"), 3); Assert.Equal(1f, A("tutEndRewind"), 3);
        Press(KeyCode.E, 1.1f);
        Assert.True(rw.doneRun2);
    }

    [Fact]
    public void ActionHintGoesAfterAPressButTheBirdHintOnlyAfterAHold()
    {
        Scene();
        // Here E is added straight to the HUD's bindings, with nothing saved to PlayerPrefs.
        hud.characterActions.ActionBtn.AddDefaultBinding(Key.E);
        var act = Place<introTriggerAction>(Make("actionZone", typeof(BoxCollider)), t =>
        {
            t.tutAction = G("tutAction"); t.tutActionText = G("tutActionText"); t.tutActionText1 = G("tutActionText (1)");
            t.tutActionImage = G("tutActionImage"); t.tutActionImage2 = G("tutActionImage2"); t.btnObj = G("Button");
        });
        var bird = Place<introTriggerBirds>(Make("birdZone", typeof(BoxCollider)), t =>
        {
            t.tutBird = G("tutBird"); t.tutBirdText = G("tutBirdText"); t.tutBirdText1 = G("tutBirdText (1)");
            t.tutBirdImage = G("tutBirdImage"); t.tutBirdImage2 = G("tutBirdImage2"); t.btnObj = G("Button");
        });
        Host.Step(1);
        Assert.Null(G("tutAction")); Assert.Null(G("tutBird"));
        Enter(act.gameObject, dad); Enter(bird.gameObject, dad);
        Assert.Equal(LocalizationText.GetText("tutBird"), G("tutBirdText").GetComponent<Text>().text);
        Host.Run(2f);
        Assert.Equal(1f, A("tutAction"), 3); Assert.Equal(1f, A("tutBird"), 3);

        // A short press clears the action hint; the bird hint wants the button held (checked at 0.3, 0.8 and 1.3 s).
        Press(KeyCode.E, 1.1f);
        // The action trigger accepts a tap; the bird trigger does not.
        Assert.True(act.doneRun); Assert.False(bird.doneRun);
        Host.Run(1.1f);
        Assert.Equal(0f, A("tutActionImage2"), 3); Assert.Equal(1f, A("tutBird"), 3);
        // Holding E through 1.4 s spans every check point before the release.
        Host.KeyDown(KeyCode.E); Host.Run(1.4f); Host.KeyUp(KeyCode.E);
        Assert.True(bird.doneRun);
        Host.Run(1.6f);
        Assert.Equal(0f, A("tutBird"), 3); Assert.Equal(0f, A("tutBirdText"), 3);
    }

    [Fact]
    public void PiggyHintShowsOnEntryAndTheShotFawnSwapsTheArrowHintForTheDogHint()
    {
        // A fixed seed makes any random draw in this run repeat between runs.
        Random.InitState(3);
        Scene();
        PlayerPrefs.SetInt("audio", 0);
        hud.characterActions.dogMenu.AddDefaultBinding(Key.Z);
        // bowed is set and the three markers are supplied with the father's hidden, so the entry
        // can be seen to reveal them.
        hud.bowed = true;
        hud.markerDad = Make("dadArrow"); hud.markerBoy = Make("boyArrow"); hud.markerDog = Make("dogArrow");
        hud.markerDad.SetActive(false);
        // The dog button's image starts disabled; its enabling is the visible sign that the shot
        // fawn was seen.
        var dogBtn = Make("dogBtn", typeof(Image)); dogBtn.GetComponent<Image>().enabled = false;
        var tut = Place<tutBtns>(dogBtn);
        var wall = Make("lastWall", typeof(AudioSource));
        wall.GetComponent<AudioSource>().clip = AudioClip.Create("wall", 44100, 1, 44100, false);
        Place<tweenQ>(wall, q => { q.enabled = false; q.tweeny = 5; q.time = 1; q.loopType = "none"; });
        var b = new GameObject[7];
        for (int i = 0; i < 7; i++) b[i] = Make("btn" + i, typeof(Image));
        // Slot 2 is replaced by a Text so its localized label can be read, and slot 6's image
        // starts disabled so its enabling on entry shows.
        b[2] = Make("btnText", typeof(Text)); b[6].GetComponent<Image>().enabled = false;
        var zone = Place<intorTrigger>(Make("introTrigger", typeof(BoxCollider)), t =>
        {
            t.btn1 = b[0]; t.btn2 = b[1]; t.btn3 = b[2]; t.btn4 = b[3]; t.btn5 = b[4]; t.btn9 = b[5]; t.btn10 = b[6];
        });
        Host.Step(1);
        // Start-up hides btn1 and btn9 and puts the localized Button string into btn3.
        Assert.False(b[0].activeSelf || b[5].activeSelf);
        Assert.Equal(LocalizationText.GetText("Button"), b[2].GetComponent<Text>().text);

        // Entry: the buttons and character markers show, the piggy hint fades in.
        Enter(zone.gameObject, dad);
        Assert.True(b[0].activeSelf && b[2].activeSelf && b[5].activeSelf && b[6].GetComponent<Image>().enabled);
        Assert.True(hud.markerDad.activeSelf && hud.markerBoy.activeSelf);
        Assert.Equal(0f, A("tutPiggyText (1)"));
        Host.Run(2f);
        Assert.Equal(1f, A("tutPiggy"), 3);
        // 4.1 s after entry both character markers are hidden again.
        Host.Run(2.1f);
        Assert.False(hud.markerDad.activeSelf || hud.markerBoy.activeSelf);

        // A live fawn (with fawnMove) does nothing; the shot one brings the dog hint and hides the others.
        G("tutArrow").GetComponent<CanvasRenderer>().SetAlpha(1);
        var trig = Place<bowTRiggertut>(Make("bowTrigger", typeof(BoxCollider))).gameObject;
        // fawnMove is left disabled: its presence alone marks this fawn as alive.
        var live = Make("fawn", typeof(BoxCollider), typeof(Animation)); Place<fawnMove>(live, f => f.enabled = false);
        Enter(trig, live);
        Assert.False(dogBtn.GetComponent<Image>().enabled || tut.done2);
        Enter(trig, Make("fawn", typeof(BoxCollider)));
        Assert.True(dogBtn.GetComponent<Image>().enabled);
        // The arrow and piggy hints are set to 0 at once, not faded, since they are checked
        // without waiting.
        Assert.Equal(0f, A("tutArrow")); Assert.Equal(0f, A("tutPiggy"));
        Host.Run(2f);
        Assert.Equal(1f, A("tutDog"), 3);

        // Z is the dogMenu binding. Within 0.3 s it clears the dog hint, sets done3 and starts the
        // last wall's clip even though audio is 0; the tween then lifts the wall to y 5 within a
        // second.
        Press(KeyCode.Z, .3f);
        Assert.Equal(0f, A("tutDog"), 3); Assert.Equal(0f, A("tutDogText"), 3);
        Assert.True(tut.done3 && wall.GetComponent<AudioSource>().isPlaying);
        Host.Run(1f);
        Assert.Equal(5f, wall.transform.position.y, 3);
    }
}
