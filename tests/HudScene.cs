/*
 * Builds, in a fresh test world, the named objects and components that the HUD script and both
 * character controllers expect to find, and returns them in a Hud record so tests can reach them
 * without searching. Build first creates the two characters through Character, then the camera,
 * sounds, menus, setup and UI, and adds the Button object with hudBtns last, after everything it
 * looks up already exists. Make fills each object while it is inactive, so fields are assigned
 * before any Awake runs. Child parents objects at a local offset. When start is true, Build runs
 * one frame so every Start has run before the test goes on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The HUD scene as a level holds it, shared by the job tests: hudBtns on "Button" and every object its
// Awake/Start look up, the father "DadWalk3" (at the origin) with his four dash flames, the son "BoyWalk3",
// the follow camera "MainCam" with its on-screen camera stick, the sounds, the bow and the UI camera.
public sealed class Hud
{
    /// <summary>
    /// Roots of the objects Build creates: Bow is the dadBow sound object, Setup holds qualitySetup
    /// and Button holds hudBtns.
    /// </summary>
    public GameObject Cam, Dad, Boy, Button, UI, Target, Setup, Pause, MiniMap, Bow;
    /// <summary>
    /// Holds flame1 to flame4 in index order; the father's controller gets the first two and
    /// hudBtns gets all four.
    /// </summary>
    public GameObject[] Flames;
    public hudBtns H;
    public smoothfollow Follow;
    public ThidPersonExampleController DadCtl, BoyCtl;
    /// <summary>
    /// Looks the object up by name on every call rather than caching it, so a test sees components
    /// added or replaced after Build.
    /// </summary>
    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    /// <summary>
    /// Reads only the x axis of the local scale, so it suits objects scaled evenly; the value is
    /// relative to the parent.
    /// </summary>
    public static float Scale(string name) { return GameObject.Find(name).transform.localScale.x; }
    // A key pressed for one frame, then a wait (the HUD ignores repeats for 0.1-0.5 s).
    public static void Tap(KeyCode key, float wait = 0.25f) { Host.Tap(key); Host.Run(wait); }
    /// <summary>
    /// Measures straight-line distance, so small errors on each axis add up: (0.006, 0.006, 0.006)
    /// is about 0.0104 away and fails the default 0.01.
    /// </summary>
    public static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Xunit.Assert.True(Vector3.Distance(expected, actual) <= within, "expected " + expected + ", got " + actual);
    }
}

/// <summary>
/// Static builders with no mutable state; each call adds new objects to the current test world.
/// </summary>
public static class HudScene
{
    /// <summary>
    /// Each name becomes a one-second looping clip, added to every character's Animation under that
    /// same name.
    /// </summary>
    public static readonly string[] Clips = { "forward", "awake", "Armaturecarry", "Armatureclimb", "push", "roll", "Take 001", "fall", "Armatureattack", "dive" };
    /// <summary>
    /// Children of the UI canvas that carry only a RectTransform.
    /// </summary>
    static readonly string[] Plain = { "Button 1", "Button 2", "Button 3", "Button 4", "Button 5", "Button 7", "BowArrow", "swapBtn", "horseBtn",
        "CarryBtn", "pushBtn", "boatBtn", "ladderBtn", "dogBtn", "dogBtns", "Joystick", "Joystick (1)", "camLockBtn" };
    /// <summary>
    /// Children of the UI canvas that get an Image component.
    /// </summary>
    static readonly string[] Images = { "fireScroll", "tentScroll", "stayScroll", "deerScroll", "dadScroll", "poupCarryFawn", "poupCarry", "poupLadder",
        "poupNoPiggy", "poupPush", "poupRunWalk", "attackGauge1", "attackbar1", "attackGauge2", "attackbar2", "sloMoGauge", "sloMoGauge2", "sloMoBar",
        "fatherSelected", "bothSelected", "boySelected", "noneSelected" };
    /// <summary>
    /// Children of the UI canvas that get a Text component.
    /// </summary>
    static readonly string[] Texts = { "fireScrollText", "tentScrollText", "stayScrollText", "deerScrollText", "dadScrollText", "sloMoText" };
    /// <summary>
    /// Dog command buttons, each given both an Image and a Button.
    /// </summary>
    static readonly string[] DogBtns = { "dogDeerBtn", "dogFireBtn", "dogTentBtn", "dogStayBtn", "dogDadBtn" };

    // boy: the son's position (default (20,0,0), out of piggyback reach); set: hudBtns' Inspector fields (carryBtnGO,
    // ladderBtnGO, offOnStart...); start: run the first frame, where every Start runs.
    public static Hud Build(Vector3? boy = null, Action<hudBtns> set = null, bool start = true)
    {
        var s = new Hud();
        s.Dad = Character("DadWalk3", Vector3.zero, true);
        // The default puts the son 20 units from the father, who stands at the origin.
        s.Boy = Character("BoyWalk3", boy ?? new Vector3(20, 0, 0), false);
        s.DadCtl = s.Dad.GetComponent<ThidPersonExampleController>();
        s.BoyCtl = s.Boy.GetComponent<ThidPersonExampleController>();
        // Markers at local offsets on the father. closeToDad and closeToDadCarry carry
        // BoxColliders, and the carry box is raised one unit and enlarged to 1.5 x 3 x 1.5.
        Child(s.Dad, "closeToDad", Vector3.zero, typeof(BoxCollider));
        Child(s.Dad, "piggySpot", new Vector3(0, 0, -0.5f));
        Child(s.Dad, "piggySpot 1", new Vector3(0, 2, 0.5f));
        Child(s.Dad, "closeToDadCarry", new Vector3(0, 1, 0.5f), typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(1.5f, 3, 1.5f);
        var bone = s.Dad;
        // Each name becomes a child of the previous one, so bone ends as the deepest link of a
        // chain four deep.
        foreach (var n in new[] { "Armature", "Armature|Bone", "Armature|Bone.001", "Armature|Bone.003" }) bone = Child(bone, n, Vector3.zero);
        // This loop continues from Armature|Bone.003, so the right-arm chain hangs beneath it and
        // ends eight levels under the father at Armature|upperarm.r.001.
        foreach (var n in new[] { "Armature|Bone.r", "Armature|shoulder.r", "Armature|upperarm.r", "Armature|upperarm.r.001" }) bone = Child(bone, n, Vector3.zero);
        s.Flames = new GameObject[4];
        // The name number is i + 1, so Flames[0] is flame1; each flame gets a TrailRenderer.
        for (int i = 0; i < 4; i++) s.Flames[i] = Child(s.Dad, "flame" + (i + 1), Vector3.zero, typeof(TrailRenderer));
        s.DadCtl.flame1 = s.Flames[0]; s.DadCtl.flame2 = s.Flames[1];
        s.DadCtl.terrainSmoke = Child(s.Dad, "terrainSmoke", Vector3.zero, typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>();
        // streamDust stays at the root and is not parented to anything.
        new GameObject("streamDust", typeof(ParticleSystem));

        // Tagged MainCamera and placed at (0, 5, -10), with smoothfollow aimed at the father and
        // targetRotation set to 0. The first-person stick is disabled, so only CameraJoystick is
        // enabled at start.
        s.Cam = Make("MainCam", go =>
        {
            go.tag = "MainCamera";
            go.transform.position = new Vector3(0, 5, -10);
            go.AddComponent<Camera>();
            s.Follow = go.AddComponent<smoothfollow>();
            s.Follow.target = s.Dad.transform; s.Follow.targetRotation = 0;
            go.AddComponent<CameraJoystick>();
            go.AddComponent<CameraJoystickFirstPerson>().enabled = false;
            go.AddComponent<FxPro>();
        });
        new GameObject("Cone.001D");
        // sfxObj is already active when soundManager is added; its temporalJump clip is assigned
        // afterward.
        new GameObject("sfxObj", typeof(AudioSource)).AddComponent<soundManager>().temporalJump = Clip("temporalJump");
        new GameObject("AudioObj", typeof(AudioSource));
        foreach (var n in new[] { "dogAudio", "dadFly" }) Sound(n);
        s.Target = new GameObject("Target", typeof(MeshRenderer), typeof(Light));
        s.MiniMap = new GameObject("miniMap", typeof(MiniMapController));
        // pauseMenu is added disabled, and the canvas itself is deactivated just below, so it
        // starts hidden while still being referenced by qualitySetup.
        s.Pause = Make("pauseCanvas", go =>
        {
            go.AddComponent<RectTransform>(); go.AddComponent<Canvas>(); go.AddComponent<CanvasGroup>();
            go.AddComponent<pauseMenu>().enabled = false;
        });
        s.Pause.SetActive(false);
        // qualitySetup is disabled and given the mini map, the pause canvas, a new uiCam and two
        // named materials that have no shader.
        s.Setup = Make("SetupObj", go =>
        {
            var q = go.AddComponent<qualitySetup>();
            q.enabled = false; q.miniMap = s.MiniMap; q.pauseCanvas = s.Pause; q.uiCam = new GameObject("uiCam", typeof(Camera));
            q.regDad = new Material((Shader)null) { name = "regDad" }; q.hyperDad = new Material((Shader)null) { name = "hyperDad" };
        });

        s.UI = new GameObject("UI", typeof(RectTransform), typeof(Canvas));
        foreach (var n in Plain) Child(s.UI, n, Vector3.zero, typeof(RectTransform));
        foreach (var n in Images) Child(s.UI, n, Vector3.zero, typeof(Image));
        foreach (var n in Texts) Child(s.UI, n, Vector3.zero, typeof(Text));
        // Dog buttons have both an Image and a Button, unlike the plain UI children above.
        foreach (var n in DogBtns) Child(s.UI, n, Vector3.zero, typeof(Image), typeof(Button));
        Child(s.UI, "Button 6", Vector3.zero, typeof(Image), typeof(Button));
        Child(s.UI, "dogHolder", Vector3.zero, typeof(Image), typeof(CanvasGroup));
        // The camera stick (base and knob at rest), read by the camera scripts in keyboard mode.
        GameObject joyBase = Child(s.UI, "camJoyBase", Vector3.zero, typeof(Image)), joy = Child(joyBase, "camJoy", Vector3.zero, typeof(Image));
        // Both camera scripts share the same base and knob objects.
        var camJoy = s.Cam.GetComponent<CameraJoystick>(); camJoy.joybase = joyBase; camJoy.joystick = joy;
        var aimJoy = s.Cam.GetComponent<CameraJoystickFirstPerson>(); aimJoy.joybase = joyBase; aimJoy.joystick = joy;
        new GameObject("dadAudio", typeof(AudioSource));
        new GameObject("boyAudio", typeof(AudioSource));
        foreach (var n in new[] { "dadArrow", "boyArrow" }) new GameObject(n);
        // The bow is a sound object, and the held arrow is its only child.
        s.Bow = Sound("dadBow");
        Child(s.Bow, "heldArrow", Vector3.zero);

        // Made last, so hudBtns wakes only when Make activates this object, after its sprites, its
        // four flames and the caller's fields are in place.
        s.Button = Make("Button", go =>
        {
            go.AddComponent<RectTransform>();
            s.H = go.AddComponent<hudBtns>();
            s.H.Action1 = new Sprite { name = "Action1" }; s.H.Action2 = new Sprite { name = "Action2" };
            s.H.Action3 = new Sprite { name = "Action3" }; s.H.Action4 = new Sprite { name = "Action4" };
            s.H.flame1 = s.Flames[0]; s.H.flame2 = s.Flames[1]; s.H.flame3 = s.Flames[2]; s.H.flame4 = s.Flames[3];
            // set runs while the object is still inactive, so any Inspector fields it assigns are
            // seen by Awake.
            set?.Invoke(s.H);
        });
        // Passing start as false leaves Start unrun, which lets a test change state between Awake
        // and the first frame.
        if (start) Host.Step(1);
        return s;
    }

    // A character as the scene holds it: controller, motor, legacy clips, listener and its scripts (selected or not).
    public static GameObject Character(string name, Vector3 at, bool selected)
    {
        // Components are added in order while the object is inactive; the controller's anim field
        // points to the Animation added here.
        return Make(name, go =>
        {
            go.transform.position = at;
            go.AddComponent<CharacterController>();
            go.AddComponent<CharacterMotor>();
            var anim = go.AddComponent<Animation>();
            foreach (var c in Clips) anim.AddClip(new AnimationClip { name = c, length = 1, wrapMode = WrapMode.Loop }, c);
            go.AddComponent<AudioListener>();
            var ctl = go.AddComponent<ThidPersonExampleController>();
            // Build passes true only for the father.
            ctl.selectedPlayer = selected; ctl.anim = anim;
            go.AddComponent<ignorecollison>();
            go.AddComponent<reverseBehavior>();
        });
    }

    /// <summary>
    /// One second of mono audio: 44100 samples on 1 channel at 44100 Hz, not streamed.
    /// </summary>
    public static AudioClip Clip(string name) { return AudioClip.Create(name, 44100, 1, 44100, false); }
    // An object with an AudioSource holding a one-second clip.
    public static GameObject Sound(string name)
    {
        var go = new GameObject(name, typeof(AudioSource));
        go.GetComponent<AudioSource>().clip = Clip(name);
        return go;
    }

    // An object filled while inactive (no Awake before its fields are set), then activated.
    public static GameObject Make(string name, Action<GameObject> fill)
    {
        // If fill throws, the object stays in the scene but inactive.
        var go = new GameObject(name);
        go.SetActive(false);
        fill(go);
        go.SetActive(true);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, Vector3 local, params Type[] types)
    {
        // The components are added at creation, while the object is still at the root, before
        // SetParent moves it.
        var go = new GameObject(name, types);
        // Passing false keeps the local values, and the next line then sets the offset in the
        // parent's space.
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = local;
        return go;
    }
}
