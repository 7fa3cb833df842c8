/*
 * Tests the demo gate screen and the end-of-demo zone. Screen builds the gate's code text, toggle,
 * message and OFF objects, plus an event system and an input field, wires them into demoTerms
 * through Place and runs one frame. Each test then calls acceptDemo and checks the message, the
 * active scene name and the saved counters. Whatever PlayerPrefs hold before Screen runs decides
 * which path the gate takes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J01DemoTermsTests : GameTest
{
    /// <summary>
    /// These objects come from the latest Screen call; calling Host.Reset and then Screen replaces
    /// them.
    /// </summary>
    GameObject text, toggle, wic, off;
    demoTerms Screen()
    {
        Make("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
        text = Make("text", typeof(Text)); toggle = Make("toggle", typeof(Toggle));
        wic = Make("wic", typeof(Text)); off = Make("OFF"); Make("InputField");
        var terms = Place<demoTerms>(Make("demo"), d => { d.text = text; d.toggle = toggle; d.wic = wic; d.OFF = off; });
        Host.Step(1);
        return terms;
    }
    /// <summary>
    /// Current text of the message label shown under the code field.
    /// </summary>
    string Wic => wic.GetComponent<Text>().text;

    [Fact]
    public void GateRefusesWrongAndExpiredCodes()
    {
        var terms = Screen();
        Assert.True(off.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("highdef"));
        text.GetComponent<Text>().text = "123456";
        terms.acceptDemo();
        Assert.Equal("WRONG CODE.", Wic);
        Assert.Equal(Color.red, wic.GetComponent<Text>().color);
        // The red message turns back into the label after about five seconds.
        Host.Run(5.1f);
        Assert.Equal("WATERMARK ID CODE (WIC):", Wic);

        text.GetComponent<Text>().text = "045694";
        toggle.GetComponent<Toggle>().isOn = true;
        terms.acceptDemo();
        Host.Step(2);
        Assert.Equal("CODE EXPIRED.", Wic);
        // The scene name is still empty, so no scene was loaded, and gameData stays at 0.
        Assert.Equal("", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(0, PlayerPrefs.GetInt("gameData"));
    }

    [Fact]
    public void BehindTheGateAcceptCountsStartsUntilTheFourth()
    {
        // hasSetup set to 1 with gameData at 3 hides OFF and lets acceptDemo through, counting
        // this start as the fourth.
        PlayerPrefs.SetInt("hasSetup", 1);
        PlayerPrefs.SetInt("gameData", 3);
        var terms = Screen();
        Assert.False(off.activeSelf);
        terms.acceptDemo();
        Host.Step(1);
        Assert.Equal("OpeningSetup", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(4, PlayerPrefs.GetInt("gameData"));

        Host.Reset();
        terms = Screen();
        // With the stored count now at 4, the gate comes back.
        Assert.True(off.activeSelf);
        text.GetComponent<Text>().text = "999999";
        terms.acceptDemo();
        Assert.Equal("WRONG CODE.", Wic);
    }

    [Fact]
    public void DemoEndZoneShowsItsNoticeAndFadesIt()
    {
        var text = Make("demoText", typeof(Text)).GetComponent<Text>();
        text.enabled = false;
        var zone = Place<gotoLevelDemo>(Make("end"));
        var dad = Make("DadWalk3", typeof(BoxCollider));
        Host.Step(1);
        // The trigger is fired by message with the father's collider rather than through physics.
        zone.gameObject.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        Assert.True(text.enabled);
        Assert.Equal(1f, text.canvasRenderer.GetAlpha());
        Host.Run(8.1f);
        Assert.Equal(0f, text.canvasRenderer.GetAlpha());
    }
}
