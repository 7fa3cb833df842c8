using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J13SurvivalTests : GameTest
{
    GameObject boy, uiCam;
    gauges foodBar, tentBar;
    static AudioClip Clip() { return AudioClip.Create("c", 44100, 1, 44100, false); }
    static Image Img(string name, bool on = true) { var i = Make(name, typeof(Image)).GetComponent<Image>(); i.enabled = on; return i; }
    static bool On(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }

    // The HUD's two gauges with the objects their ticks, popups and death screen look for.
    void Scene(float food, float tent)
    {
        PlayerPrefs.SetFloat("food", food); PlayerPrefs.SetFloat("tent", tent);
        uiCam = Make("uiCam", typeof(Camera));
        GameObject Off(string name, System.Type t) { var g = Make(name, t); g.SetActive(false); return g; }
        var shot = Off("screenShotCanvas", typeof(Canvas)); shot.GetComponent<Canvas>().enabled = false;
        var death = Off("deathCanvas", typeof(Canvas)); var pause = Off("pauseCanvas", typeof(pauseMenu));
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
        foodBar = Place<gauges>(Make("foodBar", typeof(Image)), g => g.food = true);
        tentBar = Place<gauges>(Make("tentBar", typeof(Image)));
        Host.Step(1);
    }

    [Fact]
    public void StarvingBoyDiesAndTheLevelRestarts()
    {
        Scene(1, 75);
        Assert.Equal(0.5f, foodBar.barWidth);
        Assert.Equal(new Vector2(0.5f, 6), foodBar.GetComponent<RectTransform>().sizeDelta);
        Assert.True(foodBar.critical);
        Assert.True(On("foodPopup"));
        Assert.True(boy.GetComponent<AudioSource>().isPlaying);
        Assert.True(uiCam.GetComponent<Camera>().enabled);
        Host.Run(6.1f);
        Assert.True(boy.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(GameObject.Find("Canvas").GetComponent<Canvas>().enabled);
        Assert.True(GameObject.Find("deathCanvas").activeSelf);
        Assert.Null(GameObject.Find("pauseCanvas"));
        Host.Run(1);
        Assert.Equal(15f, PlayerPrefs.GetFloat("food"));
        Assert.Equal(74f, PlayerPrefs.GetFloat("tent"));
        Host.Run(2);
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
        meal.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>());
        Host.Step(1);
        Assert.True(meal);
        Assert.Equal(9.5f, foodBar.barWidth);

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
        Assert.Equal(0f, ate.canvasRenderer.GetAlpha());
        Assert.Equal(new Vector3(240, -40, 0).ToString(), ((RectTransform)ate.transform).anchoredPosition3D.ToString());
    }
}
