/*
 * Covers the father dying and being moved. Fall zones and deadly touches show the death screen,
 * then bring him back to a checkpoint or to his start. Transport pads send him to a partner or a
 * destination, and a pickup zone replaces crates taken out of it. Hud builds the camera, HUD
 * button, father and boy, and fills the dad and cam fields. Level adds everything the death
 * screen's setup reads. Zone places a box with a script, and Enter sends it OnTriggerEnter.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using com.bravelin.projects.testing_multi_track;
using Xunit;

public class J18DeathTests : GameTest
{
    GameObject dad, cam;
    /// <summary>
    /// DontRequireReceiver lets a zone with no OnTriggerEnter handler take the message without
    /// Unity logging an error.
    /// </summary>
    static void Enter(GameObject zone, GameObject who) { zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    static GameObject Zone<T>(string name, Vector3 at, System.Action<T> set = null) where T : Component
    {
        // Each zone is a BoxCollider at the given point, with T added by Place and configured by
        // set when one is given.
        var z = Make(name, typeof(BoxCollider)); z.transform.position = at; Place(z, set); return z;
    }
    void Hud()
    {
        cam = Make("MainCam", typeof(Camera), typeof(FxPro));
        // hudBtns stays disabled. The tests only read and write its fields, such as dead and
        // carrying.
        Place<hudBtns>(Make("Button"), h => h.enabled = false);
        dad = Make("DadWalk3", typeof(BoxCollider), typeof(respawnScript), typeof(Animation));
        Make("BoyWalk3", typeof(BoxCollider));
    }

    // The level: the death screen (inactive), the pause canvas (inactive), the HUD popups, and SetupObj's qualitySetup
    // with the settings objects it reads, since activating the death screen runs its additionalSetup.
    void Level()
    {
        Hud();
        Place<ThidPersonExampleController>(dad, t => t.enabled = false);
        Place<PostProcessingBehaviour>(cam, p => p.profile = new PostProcessingProfile());
        Place<CameraJoystick>(cam, c => c.enabled = false);
        Place<CameraJoystickFirstPerson>(cam, c => c.enabled = false);
        foreach (var n in new[] { "fovSlider", "sensitivitySlider", "sfxSlider", "musicSlider" }) Make(n, typeof(Slider));
        foreach (var n in new[] { "dofToggle", "fpsToggle", "hdToggle", "aaToggle", "aoToggle", "stylizedToggle" }) Make(n, typeof(Toggle));
        // Each audio object points its own emptyAudioGO back at itself.
        foreach (var n in new[] { "sfxObj", "AudioObj" }) { var a = Make(n, typeof(AudioSource)); Place<MultiTrackComponentControl>(a, m => m.emptyAudioGO = a); }
        foreach (var n in new[] { "dadAudio", "footStepsObj", "boyAudio", "dogAudio" }) Make(n, typeof(AudioSource));
        foreach (var n in new[] { "poupCarryFawn", "poupLadder", "poupCarry", "poupPush", "ladderBtn", "pushBtn" }) Make(n, typeof(RectTransform));
        Make("directionalSun", typeof(Light)); Make("Canvas", typeof(Canvas));
        var pause = Make("pauseCanvas"); pause.SetActive(false); Place<pauseMenu>(pause);
        var death = Make("deathCanvas", typeof(Canvas)); death.SetActive(false);
        var overlay = Make("deathOverlay", typeof(Image)); overlay.transform.SetParent(death.transform);
        // The death sound is a one-second mono clip at 44100 Hz. The fall test sees one one-shot
        // counted on AudioObj once death starts.
        Place<deathCanvas>(overlay, d => d.deathSFX = AudioClip.Create("death", 44100, 1, 44100, false));
        Place<qualitySetup>(Make("SetupObj"), q => { q.mainMenu = q.tutLVL = true; q.defaultBloom = 1; q.petHorseBtn = Make("petHorseBtn"); q.pauseCanvas = pause; q.deathCanvas = death; });
    }
    static bool HudOn => GameObject.Find("Canvas").GetComponent<Canvas>().enabled;
    static bool Dead => GameObject.Find("Button").GetComponent<hudBtns>().dead;

    [Fact]
    public void FallShowsTheDeathScreenThenRespawnsAtTheLastCheckpoint()
    {
        Level();
        var cp1 = Zone<CheckpointRespawn>("cp1", new Vector3(10, 2, 5));
        // The checkpoint faces yaw 90, and the respawn copies that onto the father.
        cp1.transform.eulerAngles = new Vector3(0, 90, 0);
        var cp2 = Zone<CheckpointRespawn>("cp2", new Vector3(-30, 0, 0));
        GameObject zone = Zone<fallAreaTrigger>("fall", Vector3.zero), zone2 = Zone<fallAreaTrigger>("fall2", Vector3.zero);
        Host.Step(1);
        Enter(cp1, dad);
        // Moving the father far off before the fall shows that the respawn really puts him back.
        dad.transform.position = new Vector3(0, -20, 40);
        float camY = cam.transform.position.y;

        Enter(zone, dad);
        var overlay = GameObject.Find("deathOverlay");
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && Dead && !HudOn);
        Assert.True(GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled);
        Assert.Equal(1, GameObject.Find("AudioObj").GetComponent<AudioSource>().oneShotCount);
        // 1.5 s into dying, the overlay is part-way faded in, with alpha between 0.3 and 0.7.
        Host.Run(1.5f);
        Assert.InRange(overlay.GetComponent<CanvasRenderer>().GetAlpha(), .3f, .7f);
        // While dying: a checkpoint keeps the old one and another fall zone starts no second death.
        Enter(cp2, dad);
        Enter(zone2, dad);

        // At 3.1 s the father is back at cp1's position and yaw, not cp2's. The push popup is
        // scaled to zero.
        Host.Run(1.6f);
        Assert.False(dad.GetComponent<ThidPersonExampleController>().deactivated || Dead);
        Assert.True(HudOn && !GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled);
        Assert.Equal(new Vector3(10, 2, 5), dad.transform.position);
        Assert.Equal(90f, dad.transform.eulerAngles.y, 3);
        Assert.Equal(Vector3.zero, GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale);
        // Another 3.1 s lifts the camera 50 above where it started and fades the overlay to 0.
        Host.Run(3.1f);
        Assert.Equal(camY + 50, cam.transform.position.y, 3);
        Assert.Equal(0f, overlay.GetComponent<CanvasRenderer>().GetAlpha(), 3);
    }

    [Fact]
    public void FallZoneWithoutDyingFlagsRunsOneDeathForAllTheFathersColliders()
    {
        Level();
        Place<ignorecollison>(GameObject.Find("BoyWalk3"), i => i.enabled = false);
        var cp = Zone<CheckpointRespawn>("cp", new Vector3(10, 2, 5));
        var zone = Zone<fallAreaTriggerQ>("fallQ", Vector3.zero);
        Host.Step(1);
        Enter(cp, dad);
        float camY = cam.transform.position.y;

        Enter(zone, dad);
        Assert.False(HudOn);
        Host.Step(1);
        // A second entry one frame later starts no second death. 3.1 s after the first, the HUD is
        // back, the father is at the checkpoint, and the boy's InitialcameraAngle is 350.
        Enter(zone, dad);
        Host.Run(3.1f);
        Assert.True(HudOn);
        Assert.Equal(new Vector3(10, 2, 5), dad.transform.position);
        Assert.Equal(camY + 50, cam.transform.position.y, 3);
        Assert.Equal(350f, GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle);
    }

    [Fact]
    public void PadSendsTheFatherToItsPartnerWhichWaitsTwoSeconds()
    {
        Hud();
        Place<ignorecollison>(dad, i => i.enabled = false);
        // Each pad's respawnAreaObject points at the other, so the two pads send to each other.
        GameObject padB = Zone<transport>("padB", new Vector3(50, 0, 0)), padA = Zone<transport>("padA", Vector3.zero, t => t.respawnAreaObject = padB);
        padB.GetComponent<transport>().respawnAreaObject = padA;
        Host.Step(1);
        Enter(padA, dad);
        Assert.Equal(new Vector3(50, 0, 0), dad.transform.position);
        Assert.True(dad.GetComponent<ignorecollison>().transporting);

        // Within a second the father is not moved again; the partner pad waits two seconds.
        dad.transform.position = new Vector3(5, 0, 0);
        Enter(padA, dad);
        // A second entry on padA within that second leaves him at (5,0,0). At 1.1 s padB still
        // refuses, and only at 2.1 s does it send him to padA at the origin.
        Host.Run(1.1f);
        Enter(padB, dad);
        Assert.Equal(new Vector3(5, 0, 0), dad.transform.position);
        Host.Run(1f);
        Enter(padB, dad);
        Assert.Equal(Vector3.zero, dad.transform.position);
    }

    [Fact]
    public void DelayedPadMovesTheFatherEvenWhenTheBoyStepsOnAfterHim()
    {
        Hud();                                             // MainCam, Button (hudBtns off), DadWalk3, BoyWalk3
        var boy = GameObject.Find("BoyWalk3");
        foreach (var c in new[] { dad, boy }) { c.AddComponent<CharacterMotor>(); Place<ignorecollison>(c, i => i.enabled = false); }
        var dest = Make("dest"); dest.transform.position = new Vector3(50, 0, 0);
        var pad = Zone<transport1>("pad", Vector3.zero, t => t.respawnAreaObject = dest);
        Host.Step(1);
        Enter(pad, dad); Host.Run(.5f); Enter(pad, boy);
        Host.Run(2.2f);                                    // dad's send at 2 s, boy's at 2.5 s
        Assert.Equal(new Vector3(50, 0, 0), boy.transform.position);
        Assert.Equal(new Vector3(50, 0, 0), dad.transform.position);   // before the mend: left at the pad centre
        Assert.True(dad.GetComponent<CharacterMotor>().enabled);        // before the mend: false, the father cannot move
    }

    [Fact]
    public void DeadlyTouchShowsTheDeathScreenThenBringsTheFatherBackWhereHeStarted()
    {
        Level();
        dad.transform.position = new Vector3(4, 0, 7);
        var touch = Place<deathOnTouch>(Make("thorns"), d => d.SetupObj = GameObject.Find("SetupObj"));
        // The father is at (4,0,7) during the first two steps. After the death he returns there,
        // not to (9,-3,20) where he died.
        Host.Step(2);
        Assert.False(dad.GetComponent<ThidPersonExampleController>().deactivated || Dead);
        dad.transform.position = new Vector3(9, -3, 20);

        Enter(touch.gameObject, dad); Host.Step(1);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && Dead && !HudOn);
        Assert.True(GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled);
        Host.Run(3.1f);
        Assert.False(dad.GetComponent<ThidPersonExampleController>().deactivated || Dead);
        Assert.True(HudOn);
        Assert.Equal(new Vector3(4, 0, 7), dad.transform.position);
    }

    [Fact]
    public void PickupTakenOutOfItsZoneIsPutBackWhereItStarted()
    {
        Hud();
        var hud = GameObject.Find("Button").GetComponent<hudBtns>();
        var crate = Make("crate", typeof(BoxCollider), typeof(Rigidbody), typeof(respawnScript));
        crate.transform.position = new Vector3(3, 0, 0);
        var zone = Zone<duplicatePickpObj>("pickups", Vector3.zero, d => d.duplicatObj = crate);
        Host.Step(1);
        // Crates are counted as the objects that have a Rigidbody, since only crates have one in
        // this scene.
        GameObject[] Crates() => Object.FindObjectsOfType<Rigidbody>().Select(r => r.gameObject).ToArray();

        crate.transform.position = new Vector3(8, 0, 0);
        // The crate leaving the zone makes a spare at its starting point, (3,0,0).
        zone.SendMessage("OnTriggerExit", crate.GetComponent<Collider>());
        var spare = Crates().Single(c => c != crate);
        Assert.Equal("crate", spare.name);
        Assert.Equal(new Vector3(3, 0, 0), spare.transform.position);
        // Only the newest one counts: the first crate leaving again brings no other.
        zone.SendMessage("OnTriggerExit", crate.GetComponent<Collider>());
        Assert.Equal(2, Crates().Length);

        // The father carries the spare out (held in his arms: scaled parent, collider off, kinematic, carry tween).
        dad.transform.localScale = new Vector3(2, 2, 2);
        spare.transform.SetParent(dad.transform); spare.transform.localScale = new Vector3(.5f, .5f, .5f);
        spare.GetComponent<BoxCollider>().enabled = false; spare.GetComponent<Rigidbody>().isKinematic = true;
        iTween.MoveTo(spare, iTween.Hash("position", new Vector3(0, 4, 0), "time", 2));
        hud.carrying = true; hud.carryingThisobj = spare;
        Host.Step(1);
        // The father leaving while carrying the spare counts as the spare leaving, so a third
        // crate appears.
        zone.SendMessage("OnTriggerExit", dad.GetComponent<Collider>());
        var third = Crates().Single(c => c != crate && c != spare);
        Host.Run(1f);
        // A second later the third crate sits at the start point with scale 1, its collider on and
        // its Rigidbody non-kinematic. None of the carry settings on the spare remain on it.
        Assert.Equal(new Vector3(3, 0, 0), third.transform.position);
        Assert.Equal(Vector3.one, third.transform.localScale);
        Assert.True(third.GetComponent<BoxCollider>().enabled && !third.GetComponent<Rigidbody>().isKinematic);
    }
}
