/*
 * Covers the boy's food and rest gauges, the campfire and the torch. Scene stores starting food
 * and tent values in PlayerPrefs and creates the canvases, popups, camera and boy that the gauges
 * look up. It then steps one frame, after which tests advance time and read gauge widths, popups
 * and PlayerPrefs. Camp builds the HUD scene with a campfire five units ahead. The fire tests send
 * trigger messages by hand to light it, burn prey into food bowls and relight a torch.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J13SurvivalTests : GameTest
{
    GameObject boy, uiCam;
    gauges foodBar, tentBar;
    /// <summary>
    /// A fresh clip so the audio sources using it can play.
    /// </summary>
    static AudioClip Clip() { return HudScene.Clip("c"); }
    /// <summary>
    /// Sends a trigger message, entry by default, carrying who's collider to the zone.
    /// </summary>
    static void Enter(Component zone, GameObject who, string m = "OnTriggerEnter") { zone.SendMessage(m, who.GetComponent<Collider>()); }
    /// <summary>
    /// Creates a named Image, enabled unless on is false.
    /// </summary>
    static Image Img(string name, bool on = true) { var i = Make(name, typeof(Image)).GetComponent<Image>(); i.enabled = on; return i; }
    static bool On(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }

    // The HUD's two gauges with the objects their ticks, popups and death screen look for.
    void Scene(float food, float tent)
    {
        PlayerPrefs.SetFloat("food", food); PlayerPrefs.SetFloat("tent", tent);
        uiCam = Make("uiCam", typeof(Camera));
        GameObject Off(string name, System.Type t) { var g = Make(name, t); g.SetActive(false); return g; }
        // The canvases start inactive so the death sequence's showing or removing of each can be
        // checked.
        var shot = Off("screenShotCanvas", typeof(Canvas)); shot.GetComponent<Canvas>().enabled = false;
        var death = Off("deathCanvas", typeof(Canvas)); var pause = Off("pauseCanvas", typeof(pauseMenu));
        // The setup object is inactive while qualitySetup is added and wired, so its Awake runs
        // only on reactivation, after the camera and canvas fields are set.
        var setup = Make("SetupObj"); setup.SetActive(false);
        var q = setup.AddComponent<qualitySetup>(); q.enabled = false;
        q.uiCam = uiCam; q.screenshotCanvas = shot; q.deathCanvas = death; q.pauseCanvas = pause;
        setup.SetActive(true);
        Make("Canvas", typeof(Canvas));
        Img("deathOverlay"); Img("foodDeath", false); Make("foodDeathText", typeof(Text));
        Img("foodPopup", false); Img("tentPopup", false); Img("tentGauge"); Img("foodGauge");
        Place<childNoRotate>(Make("popupHolder"), c => { c.mainCam = uiCam.GetComponent<Camera>(); c.enabled = false; });
        boy = Make("BoyWalk3", typeof(Animation), typeof(AudioSource), typeof(CharacterController));
        boy.GetComponent<Animation>().AddClip(new AnimationClip { length = 2 }, "death");
        boy.GetComponent<AudioSource>().clip = Clip();
        // One gauge tracks food; the other, with food left false, tracks the tent.
        foodBar = Place<gauges>(Make("foodBar", typeof(Image)), g => g.food = true);
        tentBar = Place<gauges>(Make("tentBar", typeof(Image)));
        Host.Step(1);
    }

    [Fact]
    public void StarvingBoyDiesAndTheLevelRestarts()
    {
        Scene(1, 75);
        // Food 1 gives a 0.5-wide bar, 0.5 below the stored value as in the other readings (10 →
        // 9.5, 75 → 74.5), and counts as critical: popup on, boy's sound playing.
        Assert.Equal(0.5f, foodBar.barWidth);
        Assert.Equal(new Vector2(0.5f, 6), foodBar.GetComponent<RectTransform>().sizeDelta);
        Assert.True(foodBar.critical);
        Assert.True(On("foodPopup"));
        Assert.True(boy.GetComponent<AudioSource>().isPlaying);
        Assert.True(uiCam.GetComponent<Camera>().enabled);
        // About six seconds at that level play the death clip, hide the HUD canvas, show the death
        // canvas and remove the pause canvas.
        Host.Run(6.1f);
        Assert.True(boy.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(GameObject.Find("Canvas").GetComponent<Canvas>().enabled);
        Assert.True(GameObject.Find("deathCanvas").activeSelf);
        Assert.Null(GameObject.Find("pauseCanvas"));
        // A second later the stored values are reset for the retry: food 15, tent 74.
        Host.Run(1);
        Assert.Equal(15f, PlayerPrefs.GetFloat("food"));
        Assert.Equal(74f, PlayerPrefs.GetFloat("tent"));
        Host.Run(2);
        // The food death image is fading in; three more seconds later levelScene is the active
        // scene.
        Assert.InRange(GameObject.Find("foodDeath").GetComponent<CanvasRenderer>().GetAlpha(), 0.5f, 0.8f);
        Host.Run(3);
        Assert.Equal("levelScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OnlyTheBoyEatsAndTheFoodGaugeRefills()
    {
        Scene(10, 75);
        Assert.Equal(9.5f, foodBar.barWidth);
        Make("boyAudio", typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip();
        var ate = Img("boyAte");
        var meal = Place<boyeat>(Make("meal", typeof(BoxCollider)));
        var dad = Make("DadWalk3", typeof(BoxCollider));
        Host.Step(1);
        // The father touching the meal changes nothing: the meal remains and the bar stays at 9.5.
        meal.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>());
        Host.Step(1);
        Assert.True(meal);
        Assert.Equal(9.5f, foodBar.barWidth);

        // The boy's touch sets food to 75 at once; by the next frame the meal is gone, the
        // critical state and warning sound end, and boyAudio plays.
        meal.SendMessage("OnTriggerEnter", boy.GetComponent<Collider>());
        Assert.Equal(75f, PlayerPrefs.GetFloat("food"));
        Host.Step(1);
        Assert.False(meal);
        Assert.Equal(74.5f, foodBar.barWidth);
        Assert.False(foodBar.critical);
        Assert.False(On("foodPopup"));
        Assert.False(boy.GetComponent<AudioSource>().isPlaying);
        Assert.True(GameObject.Find("boyAudio").GetComponent<AudioSource>().isPlaying);
        Host.Run(2);
        // The boyAte image has faded out within two seconds and sits at (240, −40, 0); comparing
        // ToString output rounds the components.
        Assert.Equal(0f, ate.canvasRenderer.GetAlpha());
        Assert.Equal(new Vector3(240, -40, 0).ToString(), ((RectTransform)ate.transform).anchoredPosition3D.ToString());
    }

    [Fact]
    public void TiredBoyRestsInTheTentUntilTheGaugeIsFull()
    {
        // Seeds Unity's random generator so the run is repeatable.
        Random.InitState(13);
        Scene(75, 10);
        Assert.True(On("tentPopup"));
        HudScene.Sound("boyAudio");
        var rested = Img("boyRest");
        var zzz = Make("ZZZ", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        var tent = Place<boyrest>(Make("tent", typeof(BoxCollider)), r => r.ZZZ = zzz.gameObject);
        Host.Step(1);
        // Entering the tent starts the sleep particles; over 31 s the tent gauge climbs from 10 to
        // 70.5–74.5 and is no longer critical.
        Enter(tent, boy);
        Assert.True(zzz.isPlaying);
        Host.Run(31);
        Assert.InRange(tentBar.barWidth, 70.5f, 74.5f);
        Assert.False(On("tentPopup") || tentBar.critical);
        // By 33.5 s it is full at 75, also in PlayerPrefs, with the rest image fading in and
        // boyAudio playing.
        Host.Run(2.5f);
        Assert.Equal((75f, 75f), (tentBar.barWidth, PlayerPrefs.GetFloat("tent")));
        Assert.InRange(rested.canvasRenderer.GetAlpha(), 0.5f, 0.99f);
        Assert.True(GameObject.Find("boyAudio").GetComponent<AudioSource>().isPlaying);

        // Leaving stops the particles; 4.1 s later the gauge has fallen back to 74.
        Enter(tent, boy, "OnTriggerExit");
        Assert.False(zzz.isPlaying);
        Host.Run(4.1f);
        Assert.Equal(74f, tentBar.barWidth);
    }

    // The HUD scene with a campfire 5 units ahead of the father (lit or not) and its start-fire popup.
    static (Hud, Transform) Camp(bool lit)
    {
        // Seeds Unity's random generator before building so the run is repeatable.
        Random.InitState(13);
        var s = HudScene.Build();
        HudScene.Child(s.UI, "poupStartFire", Vector3.zero, typeof(Image));
        var fire = Make("campfire", typeof(BoxCollider));
        fire.transform.position = new Vector3(0, 0, 5);
        HudScene.Child(fire, "flames", Vector3.zero);
        // burnAnimal sits on the fire object itself, with fireOn taken from lit.
        Place<burnAnimal>(fire, b => b.fireOn = lit);
        return (s, fire.transform);
    }

    [Fact]
    public void FatherLightsTheCampfireThatBurnsPreyIntoFood()
    {
        var (s, fire) = Camp(false);
        Make("foodBowl"); Make("dogDadImg", typeof(Image));
        var dog = Make("dog_01", typeof(Animation), typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(TrailRenderer));
        var hound = Place<dogMove>(dog, d => d.anim = dog.GetComponent<Animation>());
        var cat = Make("predator", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        cat.transform.position = new Vector3(-300, 0, 0);
        var hunter = Place<predatorMove>(cat, m => m.anim = cat.GetComponent<Animation>());
        Host.Step(1);
        var flames = fire.GetChild(0).gameObject;
        Assert.False(flames.activeSelf);
        // The father entering the unlit fire makes it his fire target, and half a second later the
        // start-fire popup is fully visible.
        Enter(fire, s.Dad);
        Assert.Same(fire.gameObject, s.H.fireObj);
        Host.Run(0.5f);
        Assert.Equal(1f, Hud.Get<CanvasRenderer>("poupStartFire").GetAlpha());
        // E lights it: flames active, target cleared, popup shrunk.
        Hud.Tap(KeyCode.E);
        Assert.True(flames.activeSelf && s.H.fireObj == null);
        Assert.Equal(0f, Hud.Scale("poupStartFire"));

        var fawn = Make("fawn", typeof(BoxCollider));
        // The dog is set to chase a deer and the predator to hunt the fawn before the fawn reaches
        // the lit fire.
        hound.followDAd = false; hound.followDeer = true; hunter.target = fawn.transform;
        // The fawn is moved to the fire's position, the dog returns to following the father and
        // the predator goes back to roaming with no target.
        Enter(fire, fawn);
        Assert.Equal(fire.position, fawn.transform.position);
        Assert.True(hound.followDAd && !hound.followDeer);
        Assert.True(hunter.roaming && hunter.target == null);
        // After 0.35 s three foodBowl clones lie at y −0.2, z 3 with x between −3 and 2; within
        // another 0.7 s the fawn is destroyed.
        Host.Run(0.35f);
        var bowls = System.Array.FindAll(Object.FindObjectsOfType<Transform>(), t => t.name == "foodBowl(Clone)");
        Assert.Equal(3, bowls.Length);
        Assert.All(bowls, b => { Assert.InRange(b.position.x, -3f, 2f); Assert.Equal(new Vector2(-0.2f, 3), new Vector2(b.position.y, b.position.z)); });
        Host.Run(0.7f);
        Assert.False(fawn);
    }

    [Fact]
    public void SonLeavingTheUnlitFireLeavesItToTheFather()
    {
        var (s, fire) = Camp(false);
        Host.Step(1);
        Enter(fire, s.Dad);
        // The boy leaving the unlit fire leaves the father's fire target in place, so E still
        // lights it.
        Enter(fire, s.Boy, "OnTriggerExit");
        Assert.Same(fire.gameObject, s.H.fireObj);
        Hud.Tap(KeyCode.E);
        Assert.True(fire.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void TorchBurnsDownIsRelitAtTheFireAndFallsWhenSpent()
    {
        var (s, fire) = Camp(true);
        var torch = Make("torch", typeof(BoxCollider));
        torch.transform.position = new Vector3(3, 0, 0);
        var glow = HudScene.Child(torch, "glow", Vector3.zero, typeof(Light)).GetComponent<Light>(); glow.intensity = 3;
        var blaze = HudScene.Child(torch, "blaze", Vector3.zero, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        var burn = HudScene.Child(torch, "burn", Vector3.zero);
        // The burn logic sits on the burn child with the flame and light; the torch's own trigger
        // points to that child.
        Place<torchTrigger>(burn, t => { t.torch = torch; t.flame = blaze.gameObject; t.light = glow.gameObject; });
        Place<torchTrigger1>(torch, t => { t.torch = torch; t.torchscriptObj = burn; });
        Host.Step(1);
        // The father's touch hands the burn object to his controller and parents the torch to his
        // right upper-arm bone.
        Enter(torch.transform, s.Dad);
        Assert.Same(burn, s.DadCtl.torching);
        Assert.Equal("Armature|upperarm.r.001", torch.transform.parent.name);
        // After 5.5 s a torch clone stands at the original spot, and light and emission are at
        // 25/30 of full: 2.5 of 3 and 25/3 of 10.
        Host.Run(5.5f);
        Assert.Equal(new Vector3(3, 0, 0), GameObject.Find("torch(Clone)").transform.position);
        Assert.Equal(2.5f, glow.intensity, 3);
        Assert.Equal(10f * 25 / 30, blaze.emission.rate.constantMax, 3);

        // Touching the lit fire restores intensity 3 and rate 10.
        Enter(fire, s.Dad);
        Assert.Equal(3f, glow.intensity, 3);
        Assert.Equal(10f, blaze.emission.rate.constantMax, 3);
        // After 29 more seconds the torch is spent: it falls from the father with a Rigidbody and
        // a solid collider, and two seconds later torch and light are destroyed.
        Host.Run(29);
        Assert.True(torch.transform.parent == null && s.DadCtl.torching == null && torch.GetComponent<Rigidbody>());
        Assert.False(torch.GetComponent<BoxCollider>().isTrigger);
        Host.Run(2);
        Assert.False(torch || glow);
    }
}
