/*
 * Tests that menu texts, subtitles and the loading text follow the chosen language. Each test sets
 * the language through LocalizationText, places the script under test on named objects, runs the
 * host clock and compares the shown strings. The subtitle test checks when each line appears and
 * clears, and when the backing image fades in and out. Each test that changes the language sets it
 * back to English at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J03LocalizationTests : GameTest
{
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void MenuTextsComeInTheChosenLanguage()
    {
        foreach (var n in new[] { "LevelTitle", "newGameText", "continueText", "infoText", "exitText" }) Make(n, typeof(Text));
        // A new qLocalization object is placed for each language, while the same text objects are
        // reused.
        foreach (var lang in new[] { "de", "fr" })
        {
            LocalizationText.SetLanguage(lang);
            Place<qLocalization>(Make("menu"));
            Host.Step(1);
            Assert.Equal(lang == "de" ? "Die Reise" : "Le Voyage", Text("LevelTitle"));
            Assert.Equal(lang == "de" ? "Einstellungen" : "Paramètres", Text("infoText"));
            Assert.Equal(lang == "de" ? "Beenden" : "Quitter", Text("exitText"));
        }
        LocalizationText.SetLanguage("en");
    }

    [Fact]
    public void SubtitlesShowEachLineAtItsTimeThenClear()
    {
        PlayerPrefs.SetString("language", "fr");
        LocalizationText.SetLanguage("fr");
        var bg = Make("voBG", typeof(Image)).GetComponent<CanvasRenderer>();
        var vo = Make("VOtext", typeof(Text), typeof(Outline));
        // Lines are due at 1 s and 3 s, and finalTimeStamp is 4.
        Place<VOScript>(vo, v => { v.timestamp = new[] { 1f, 3f }; v.creditlvl = 2; v.finalTimeStamp = 4f; });
        Host.Step(1);
        Assert.False(vo.GetComponent<Outline>().enabled);
        Assert.Equal(0f, bg.GetAlpha());
        Host.Run(1.1f);
        Assert.Equal("Il pèse de plus en plus lourd sur mon dos.", Text("VOtext"));
        Host.Run(1f);
        Assert.Equal(1f, bg.GetAlpha(), 2);
        Host.Run(1f);
        Assert.Equal("Mais il est encore trop petit pour marcher seul.", Text("VOtext"));
        // By here about 5.9 s have run and the last line is still shown; 0.2 s later it is
        // cleared.
        Host.Run(2.8f);
        Assert.NotEqual("", Text("VOtext"));
        Host.Run(0.2f);
        Assert.Equal("", Text("VOtext"));
        Host.Run(1.1f);
        // The background fades back to zero alpha about a second after the text clears.
        Assert.Equal(0f, bg.GetAlpha(), 2);
        LocalizationText.SetLanguage("en");
    }

    [Fact]
    public void UnsupportedSavedLanguageFallsBackToEnglish()
    {
        // The language is set to German first, so English text can only come from the fallback for
        // the unsupported saved language.
        PlayerPrefs.SetString("language", "it");
        LocalizationText.SetLanguage("de");
        Make("beginText", typeof(Text), typeof(AudioSource));
        Place<smoothfollowNoDad>(Make("MainCam"));
        Place<checkDevice>(Make("opening"));
        Host.Run(4.1f);
        Assert.Equal("Loading...", Text("beginText"));
    }
}
