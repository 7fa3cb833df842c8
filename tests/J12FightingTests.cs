/*
 * Exercises the father's attacks in the HUD scene: the dash and its gauge, a bow shot that scores
 * on a sinking archery board, an attack with no charges left, and the super-dad pickup that turns
 * a running dash into a glide. Scene builds the HUD without starting it, then adds the push
 * component, a disabled dust object and a disabled arrow under the bow. It steps one frame so all
 * of these start together. Tests read state back through the Hud fields and the named HUD bars.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J12FightingTests : GameTest
{
    /// <summary>
    /// Set by Scene; xUnit creates a new instance for every test.
    /// </summary>
    Hud s;
    /// <summary>
    /// Alpha of a named element's CanvasRenderer, used to tell whether a gauge is showing.
    /// </summary>
    static float Alpha(string name) { return GameObject.Find(name).GetComponent<CanvasRenderer>().GetAlpha(); }
    /// <summary>
    /// Size of a named gauge bar; its height changes with the charges left.
    /// </summary>
    static Vector2 Bar(string name) { return GameObject.Find(name).GetComponent<RectTransform>().sizeDelta; }

    // The HUD with the dash's push and dust, and a bow holding its arrow (not the first child).
    void Scene()
    {
        s = HudScene.Build(start: false);
        s.Dad.AddComponent<CharacterPush>();
        // The dash plays a clone of this dust object, found below as dadaDust(Clone); the
        // original's destroyParticleSys stays disabled.
        new GameObject("dadaDust", typeof(ParticleSystem)).AddComponent<destroyParticleSys>().enabled = false;
        // The bow's arrow sits one unit up, tagged projectile, with collider and mover off; a shot
        // later yields a separate parentless object named arrows.
        var arrow = HudScene.Child(s.Bow, "Arrow", new Vector3(0, 1, 0), typeof(BoxCollider));
        arrow.tag = "projectile";
        arrow.GetComponent<BoxCollider>().enabled = false;
        arrow.AddComponent<bowMove>().enabled = false;
        Host.Step(1);
    }

    [Fact]
    public void DashAttackHitsForwardAndItsGaugeRefills()
    {
        Scene();
        // One Space press spends a charge (4 left, 5 after the refill below), plays the sfx and
        // attack clip, sets the regDad trail material and adds a flamer1–4 child to each trail.
        Host.Tap(KeyCode.Space);
        Assert.Equal(4, s.H.attack1);
        Assert.True(GameObject.Find("sfxObj").GetComponent<AudioSource>().isPlaying);
        Assert.True(s.Dad.GetComponent<Animation>().IsPlaying("Armatureattack"));
        Assert.All(s.Flames, f => Assert.Equal("regDad", f.GetComponent<TrailRenderer>().sharedMaterial.name));
        for (int i = 0; i < 4; i++) Assert.Equal("flamer" + (i + 1), s.Flames[i].transform.GetChild(0).name);
        Assert.True(s.H.attack);
        // During the dash the push power is 10; it drops back to 1 once the attack ends about 0.6
        // s later.
        Assert.Equal(10f, s.Dad.GetComponent<CharacterPush>().pushPower);
        Assert.True(GameObject.Find("dadaDust(Clone)").GetComponent<ParticleSystem>().isPlaying);
        // The gauge height is 64 with four charges and 84 with five, so each charge adds 20.
        Assert.Equal(new Vector2(25, 64), Bar("attackbar1"));
        Host.Run(0.2f);
        Assert.Equal(1f, Alpha("attackbar1"));
        Assert.Equal(0f, Alpha("attackbar2"));
        // After 0.2 s the dash has carried the father to z 2.8–3.4 while only the dash gauge is
        // visible.
        Assert.InRange(s.Dad.transform.position.z, 2.8f, 3.4f);
        Host.Run(0.4f);
        Assert.False(s.H.attack);
        Assert.Equal(1f, s.Dad.GetComponent<CharacterPush>().pushPower);
        Host.Run(0.5f);
        // After another half second a charge is back, the bar regrows and the flame children are
        // gone; two more seconds fade the gauge out.
        Assert.Equal(5, s.H.attack1);
        Assert.Equal(new Vector2(25, 84), Bar("attackbar1"));
        Assert.Equal(0, s.Flames[0].transform.childCount);
        Host.Run(2);
        Assert.Equal(0f, Alpha("attackbar1"));
    }

    [Fact]
    public void BowShotScoresOnTheTargetAndAnEmptyDashDoesNothing()
    {
        PlayerPrefs.SetInt("arrow8", 1);
        Scene();
        var score = Make("score", typeof(Text));
        var board = HudScene.Sound("board");
        board.transform.position = new Vector3(0, 0, 30);
        var target = Make("target", typeof(BoxCollider));
        target.GetComponent<BoxCollider>().isTrigger = true;
        // The archery manager on the target trigger moves the board and writes the score text.
        Place<archeryManager>(target, a => { a.movingObject = board; a.text = score; });
        Host.Step(1);
        Assert.Equal("0", score.GetComponent<Text>().text);
        // bowedBtn switches to the bow: bow and held arrow shown and the action button set to the
        // Action2 sprite.
        s.H.bowedBtn();
        Assert.True(s.H.bowed);
        Assert.True(GameObject.Find("dadBow").activeSelf);
        Assert.True(GameObject.Find("heldArrow").activeSelf);
        Assert.Equal("Action2", GameObject.Find("Button 6").GetComponent<Image>().sprite.name);
        // Space now shoots instead of dashing: a parentless arrows object at scale 0.3 with
        // collider and mover on, the bow sound playing and the bow gauge down to 70.
        Host.Tap(KeyCode.Space);
        var arrow = GameObject.Find("arrows");
        Assert.NotNull(arrow);
        Assert.Null(arrow.transform.parent);
        Assert.Equal(0.3f, arrow.transform.localScale.x);
        Assert.True(arrow.GetComponent<BoxCollider>().enabled);
        Assert.True(arrow.GetComponent<bowMove>().enabled);
        Assert.False(arrow.GetComponent<bowMove>().farTarget);
        Assert.Equal("projectile", arrow.tag);
        Assert.True(GameObject.Find("dadBow").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(new Vector2(25, 70), Bar("attackbar2"));
        Assert.Equal(1f, Alpha("attackbar2"));
        float z = arrow.transform.position.z;
        Host.Run(0.5f);
        // In half a second the arrow flies about 10 units forward.
        Assert.InRange(arrow.transform.position.z - z, 9.5f, 10.5f);
        // The hit is sent by hand; it raises the score to 1, stores it in archeryScore and plays
        // the board's sound.
        target.SendMessage("OnTriggerEnter", arrow.GetComponent<Collider>());
        Assert.Equal("1", score.GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("archeryScore"));
        Assert.True(board.GetComponent<AudioSource>().isPlaying);
        Host.Run(1.2f);
        // The board then sinks, at y −13 after 1.2 s and −53 one second later, 40 units in that
        // second, while the bow gauge refills to 84.
        Assert.InRange(board.transform.position.y, -13.01f, -12.99f);
        Assert.Equal(new Vector2(25, 84), Bar("attackbar2"));
        Host.Run(1);
        Assert.InRange(board.transform.position.y, -53.01f, -52.99f);
        Host.Run(8);
        // Eight seconds later the arrow has been destroyed, and a destroyed Unity object compares
        // false.
        Assert.False(arrow);

        // Toggling the bow off and zeroing the charges makes Space start no attack, clip or sound.
        s.H.bowedBtn();
        s.H.attack1 = 0;
        Host.Tap(KeyCode.Space);
        Assert.Equal(0, s.H.attack1);
        Assert.False(s.Dad.GetComponent<Animation>().IsPlaying("Armatureattack"));
        Assert.False(GameObject.Find("sfxObj").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SuperDadPickupPullsTheFatherInAndMakesTheDashFly()
    {
        // Seeds Unity's random generator so the run is repeatable.
        Random.InitState(12);
        Scene();
        var orb = HudScene.Sound("superOrb");
        orb.transform.position = new Vector3(0, 0, 10);
        var flame = HudScene.Child(orb, "superFlame", Vector3.zero);
        flame.SetActive(false);
        Place<superDad>(orb, p => p.flame1 = flame);
        Host.Step(1);
        // Touching the orb starts super-dad mode: the father loses control and is drawn to the orb
        // at z 10 over about four seconds, then control returns, the flame is detached and shown
        // and the orb is destroyed.
        orb.SendMessage("OnTriggerEnter", s.Dad.GetComponent<Collider>());
        Assert.True(s.H.superDad);
        Assert.False(s.DadCtl.enabled);
        Assert.True(orb.GetComponent<AudioSource>().isPlaying);
        Host.Run(1);
        Assert.InRange(s.Dad.transform.position.z, 5f, 9.9f);
        Host.Run(3.1f);
        Assert.Equal(10f, s.Dad.transform.position.z, 2);
        Assert.True(s.DadCtl.enabled);
        Assert.True(flame.activeSelf);
        Assert.Null(flame.transform.parent);
        Assert.False(orb);

        // A dash while running lifts him off the ground; in the air the run clip's footstep event starts the glide.
        Host.KeyDown(KeyCode.W);
        Host.Run(0.5f);
        // The dash now swaps the trail material to hyperDad, starts the fall clip, lifts him to y
        // 0.4–0.45 and sets gravity to −1.5 with the fly sound playing.
        Host.Tap(KeyCode.Space);
        Assert.Equal("hyperDad", s.Setup.GetComponent<qualitySetup>().regDad.name);
        Assert.All(s.Flames, f => Assert.Equal("hyperDad", f.GetComponent<TrailRenderer>().sharedMaterial.name));
        Assert.True(s.Dad.GetComponent<Animation>().IsPlaying("fall"));
        Assert.InRange(s.Dad.transform.position.y, 0.4f, 0.45f);
        Assert.Equal(-1.5f, s.Dad.GetComponent<CharacterMotor>().gravityMulti);
        Assert.True(GameObject.Find("dadFly").GetComponent<AudioSource>().isPlaying);
        var body = s.Dad.GetComponent<CharacterController>();
        // Grounding is set by hand on the controller so the footstep event arrives while airborne
        // and starts the glide.
        body.isGrounded = false;
        s.Dad.SendMessage("footStepSFx");
        Assert.True(s.DadCtl.falling);
        Assert.Equal(s.Flames[0].transform, GameObject.Find("flamerfly1").transform.parent);
        Host.Run(1.5f);
        // Landing ends the glide within a frame: roll clip, gravity back to 1, fly sound off and
        // the fly flame detached from the first trail.
        body.isGrounded = true;
        Host.Step(1);
        Host.KeyUp(KeyCode.W);
        Assert.False(s.DadCtl.falling);
        Assert.True(s.Dad.GetComponent<Animation>().IsPlaying("roll"));
        Assert.Equal(1f, s.Dad.GetComponent<CharacterMotor>().gravityMulti);
        Assert.False(GameObject.Find("dadFly").GetComponent<AudioSource>().isPlaying);
        Assert.Null(GameObject.Find("flamerfly1").transform.parent);
    }
}
