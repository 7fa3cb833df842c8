using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J12FightingTests : GameTest
{
    Hud s;
    GameObject[] flames = new GameObject[4];
    Material reg, hyper;
    static float Alpha(string name) { return GameObject.Find(name).GetComponent<CanvasRenderer>().GetAlpha(); }
    static Vector2 Bar(string name) { return GameObject.Find(name).GetComponent<RectTransform>().sizeDelta; }

    // The HUD with the dash's flame anchors and dust, and a bow holding its arrow (not the first child).
    void Scene()
    {
        s = HudScene.Build(start: false, set: h =>
        {
            for (int i = 0; i < 4; i++) flames[i] = new GameObject("flame" + (i + 1), typeof(TrailRenderer));
            h.flame1 = flames[0]; h.flame2 = flames[1]; h.flame3 = flames[2]; h.flame4 = flames[3];
        });
        foreach (var f in flames) f.transform.SetParent(s.Dad.transform, false);
        s.Dad.AddComponent<CharacterPush>();
        var q = s.Setup.GetComponent<qualitySetup>();
        q.regDad = reg = new Material((Shader)null) { name = "reg" }; q.hyperDad = hyper = new Material((Shader)null) { name = "hyper" };
        var sfx = GameObject.Find("sfxObj");
        sfx.AddComponent<AudioSource>();
        sfx.GetComponent<soundManager>().temporalJump = AudioClip.Create("jump", 44100, 1, 44100, false);
        var dust = new GameObject("dadaDust", typeof(ParticleSystem));
        dust.AddComponent<destroyParticleSys>().enabled = false;
        var bow = GameObject.Find("dadBow");
        bow.AddComponent<AudioSource>().clip = AudioClip.Create("twang", 44100, 1, 44100, false);
        HudScene.Child(bow, "held", Vector3.zero);
        var arrow = HudScene.Child(bow, "Arrow", new Vector3(0, 1, 0), typeof(BoxCollider));
        arrow.tag = "projectile";
        arrow.GetComponent<BoxCollider>().enabled = false;
        arrow.AddComponent<bowMove>().enabled = false;
        Host.Step(1);
    }

    [Fact]
    public void DashAttackHitsForwardAndItsGaugeRefills()
    {
        Scene();
        Host.Tap(KeyCode.Space);
        Assert.Equal(4, s.H.attack1);
        Assert.True(GameObject.Find("sfxObj").GetComponent<AudioSource>().isPlaying);
        Assert.True(s.Dad.GetComponent<Animation>().IsPlaying("Armatureattack"));
        Assert.All(flames, f => Assert.Equal(reg, f.GetComponent<TrailRenderer>().sharedMaterial));
        for (int i = 0; i < 4; i++) Assert.Equal("flamer" + (i + 1), flames[i].transform.GetChild(0).name);
        Assert.True(s.H.attack);
        Assert.Equal(10f, s.Dad.GetComponent<CharacterPush>().pushPower);
        Assert.True(GameObject.Find("dadaDust(Clone)").GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(new Vector2(25, 64), Bar("attackbar1"));
        Host.Run(0.2f);
        Assert.Equal(1f, Alpha("attackbar1"));
        Assert.Equal(0f, Alpha("attackbar2"));
        Assert.InRange(s.Dad.transform.position.z, 2.8f, 3.4f);
        Host.Run(0.4f);
        Assert.False(s.H.attack);
        Assert.Equal(1f, s.Dad.GetComponent<CharacterPush>().pushPower);
        Host.Run(0.5f);
        Assert.Equal(5, s.H.attack1);
        Assert.Equal(new Vector2(25, 84), Bar("attackbar1"));
        Assert.Equal(0, flames[0].transform.childCount);
        Host.Run(2);
        Assert.Equal(0f, Alpha("attackbar1"));
    }

    [Fact]
    public void BowShotScoresOnTheTargetAndAnEmptyDashDoesNothing()
    {
        PlayerPrefs.SetInt("arrow8", 1);
        Scene();
        var score = Make("score", typeof(Text));
        var board = Make("board", typeof(AudioSource));
        board.GetComponent<AudioSource>().clip = AudioClip.Create("t", 44100, 1, 44100, false);
        board.transform.position = new Vector3(0, 0, 30);
        var target = Make("target", typeof(BoxCollider));
        target.GetComponent<BoxCollider>().isTrigger = true;
        Place<archeryManager>(target, a => { a.movingObject = board; a.text = score; });
        Host.Step(1);
        Assert.Equal("0", score.GetComponent<Text>().text);
        s.H.bowedBtn();
        Assert.True(s.H.bowed);
        Assert.True(GameObject.Find("dadBow").activeSelf);
        Assert.True(GameObject.Find("held").activeSelf);
        Assert.Equal("Action2", GameObject.Find("Button 6").GetComponent<Image>().sprite.name);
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
        Assert.InRange(arrow.transform.position.z - z, 9.5f, 10.5f);
        target.SendMessage("OnTriggerEnter", arrow.GetComponent<Collider>());
        Assert.Equal("1", score.GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("archeryScore"));
        Assert.True(board.GetComponent<AudioSource>().isPlaying);
        Host.Run(1.2f);
        Assert.InRange(board.transform.position.y, -13.01f, -12.99f);
        Assert.Equal(new Vector2(25, 84), Bar("attackbar2"));
        Host.Run(1);
        Assert.InRange(board.transform.position.y, -53.01f, -52.99f);
        Host.Run(8);
        Assert.False(arrow);

        s.H.bowedBtn();
        s.H.attack1 = 0;
        Host.Tap(KeyCode.Space);
        Assert.Equal(0, s.H.attack1);
        Assert.False(s.Dad.GetComponent<Animation>().IsPlaying("Armatureattack"));
        Assert.False(GameObject.Find("sfxObj").GetComponent<AudioSource>().isPlaying);
    }
}
