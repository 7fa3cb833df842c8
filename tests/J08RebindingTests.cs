/*
 * Tests rebinding the piggyback action through the controls screen. The action set is saved to
 * PlayerPrefs, loaded again by the next setup and reset to its defaults. Keys builds the keyboard
 * entry and Pad the controller entry, each on top of Menu, which gives the inactive HUD holder a
 * fresh action set. Escape on the keyboard and the D-pad on a controller are refused. A controller
 * button already used by another action is swapped between the two, and the button labels follow
 * the swap.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using InControl;
using Xunit;

public class J08RebindingTests : GameTest
{
    /// <summary>
    /// The colour an entry returns to when a rebind ends, whether it succeeded or was refused.
    /// </summary>
    static readonly Color White = new Color(1, 1, 1, 1);
    hudBtns hud;
    MyCharacterActions Set => hud.characterActions;

    // The pause menu's controls screen; the HUD holder is inactive, as while paused, and its action set is the one rebound.
    void Menu(int gamepad)
    {
        LocalizationText.SetLanguage("en");
        PlayerPrefs.SetInt("gamepad", gamepad);
        Make("EventSystem", typeof(EventSystem));
        var holder = Make("Button");
        holder.SetActive(false);
        hud = holder.AddComponent<hudBtns>();
        hud.characterActions = new MyCharacterActions();
        // The holder is inactive, so its hudBtns gets no start-up; the test sets the action set up
        // directly, before any entry reads it.
        hud.swapCharcterActions();
        hud.switchListenOptions();
        foreach (var n in new[] { "foodBar", "tentBar" }) Place<gauges>(Make(n), g => g.enabled = false);
        // The menu is marked paused, as the controls screen is only reached from the pause menu.
        Place<pauseMenu>(Make("pauseCanvas", typeof(CanvasGroup)), p => { p.tutLvl = true; p.buttonObj = holder; p.isPaused = true; });
    }
    keyboardButtonLang Keys()
    {
        Menu(1);
        var label = Make("piggyLabel", typeof(Text));
        var entry = Place<keyboardButtonLang>(Make("piggyKeyTxt", typeof(Text)), k => { k.piggy = true; k.label = label; });
        Place<keyboardButtonLang>(Make("cancelBindingBtn", typeof(Image), typeof(Button)));
        Make("cancelBindingTxt", typeof(Text));
        Host.Step(1);
        return entry;
    }
    controllerButtonLang Pad()
    {
        Menu(0);
        // Twelve controller labels; the tests read 1, 2, 3 and 12, and only 1 to 7 and 12 carry an
        // Outline.
        for (int i = 1; i <= 12; i++) { var t = Make("controllerBtnText (" + i + ")", typeof(Text)); if (i <= 7 || i == 12) t.AddComponent<Outline>(); }
        var label = Make("piggyLabel", typeof(Text));
        var entry = Place<controllerButtonLang>(Make("piggyBtn"), c => { c.piggy = true; c.label = label; });
        Place<controllerButtonLang>(Make("cancelContBindingBtn"), c => c.cancelBtn = true);
        Host.Step(1);
        return entry;
    }
    static Text Btn(int i) { return GameObject.Find("controllerBtnText (" + i + ")").GetComponent<Text>(); }
    /// <summary>
    /// Down for one step, then up for one step, so both the press and the release are seen.
    /// </summary>
    static void Press(KeyCode k) { Host.KeyDown(k); Host.Step(1); Host.KeyUp(k); Host.Step(1); }
    static void Press(InputControlType c) { InputManager.ActiveDevice.Press(c); Host.Step(1); InputManager.ActiveDevice.Release(c); Host.Step(1); }
    static BindingSource[] Binds(params object[] b)
    {
        // Builds an expected binding list in order: a Key gives a key binding, and anything else
        // is unboxed as an InputControlType, which throws for other types.
        return System.Array.ConvertAll(b, x => x is Key k ? (BindingSource)new KeyBindingSource(k) : new DeviceBindingSource((InputControlType)x));
    }
    bool[] CancelShown()
    {
        var c = GameObject.Find("cancelBindingBtn");
        // Image, button and text flags, in that order.
        return new[] { c.GetComponent<Image>().enabled, c.GetComponent<Button>().enabled, GameObject.Find("cancelBindingTxt").GetComponent<Text>().enabled };
    }
    /// <summary>
    /// The entry currently listening, as the cancel button sees it; null when no rebind is running.
    /// </summary>
    static GameObject KeyBinding() { return GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding; }

    [Fact]
    public void KeyboardRebindIsSavedLoadedAtTheNextStartAndReset()
    {
        var entry = Keys();
        var text = entry.GetComponent<Text>();
        Assert.Equal(("Q", "Piggyback"), (text.text, entry.label.GetComponent<Text>().text));
        // Listening turns the entry red and shows the cancel button, its image and its text.
        entry.reBindControls();
        Assert.Equal(Color.red, text.color);
        Assert.Equal(new[] { true, true, true }, CancelShown());
        Assert.Same(entry.gameObject, KeyBinding());
        Press(KeyCode.Alpha3);
        // Pressing 3 replaces both piggyback bindings with the single key, saves its name under
        // "piggy-Bindings" and the whole set under "Bindings", and stops listening.
        Assert.Equal(Binds(Key.Key3), Set.PiggyBack.Bindings);
        string name = Binds(Key.Key3)[0].Name;
        Assert.Equal((White, name, name), (text.color, text.text, PlayerPrefs.GetString("piggy-Bindings")));
        Assert.Equal(Set.Save(), PlayerPrefs.GetString("Bindings"));
        Assert.Equal(new[] { false, false, false }, CancelShown());
        Assert.Null(KeyBinding());
        Assert.False(Set.IsListeningForBinding);

        // The next start: hudBtns loads the bindings, and 3, no longer Q, sends the boy to the father's back.
        Assert.Empty(Host.Exceptions);
        Host.Reset();
        var s = HudScene.Build(start: false);
        Host.Run(.5f);
        // The boy is placed 2.5 behind the father, where only the newly bound 3, not Q, sends him
        // to the father's back.
        s.Boy.transform.position = new Vector3(0, 0, -2.5f);
        Hud.Tap(KeyCode.Q, .4f);
        Assert.False(s.H.walkToDad);
        Hud.Tap(KeyCode.Alpha3, .4f);
        Assert.True(s.H.walkToDad);

        Assert.Empty(Host.Exceptions);
        Host.Reset();
        entry = Keys();
        Assert.Equal(name, entry.GetComponent<Text>().text);
        // Resetting deletes both saved keys, and after one more step the pause canvas is no longer
        // found; the next Keys shows Q with the default bindings again.
        entry.defaultBindings();
        Assert.False(PlayerPrefs.HasKey("Bindings") || PlayerPrefs.HasKey("piggy-Bindings"));
        Host.Step(1);
        Assert.Null(GameObject.Find("pauseCanvas"));
        entry = Keys();
        Assert.Equal("Q", entry.GetComponent<Text>().text);
        Assert.Equal(Binds(InputControlType.Action4, Key.Q), Set.PiggyBack.Bindings);
    }

    [Fact]
    public void EscapeIsRefusedAsAKey()
    {
        var entry = Keys();
        entry.reBindControls();
        // Escape ends listening with nothing changed or saved.
        Press(KeyCode.Escape);
        Assert.Equal(White, entry.GetComponent<Text>().color);
        Assert.False(PlayerPrefs.HasKey("Bindings") || PlayerPrefs.HasKey("piggy-Bindings"));
        Assert.Equal(Binds(InputControlType.Action4, Key.Q), Set.PiggyBack.Bindings);
        Assert.Null(KeyBinding());
        Assert.False(Set.IsListeningForBinding);
    }

    [Fact]
    public void ControllerRebindSwapsTheButtonAndRefusesTheDPad()
    {
        var entry = Pad();
        var cancel = GameObject.Find("cancelContBindingBtn").GetComponent<controllerButtonLang>();
        Assert.Equal(("Piggyback", "Switch character"), (Btn(2).text, Btn(3).text));
        entry.reBindControls();
        // The cyan highlight on label 12 marks the controller rebind in progress.
        Assert.Equal(new Color(0, 1, 1, 1), Btn(12).color);
        Assert.Same(entry.gameObject, cancel.currentlyBinding);
        // A D-pad press is refused: nothing is saved, listening stops and the bindings stay at
        // their defaults.
        Press(InputControlType.DPadLeft);
        Assert.False(PlayerPrefs.HasKey("Bindings-cont"));
        Assert.Equal((White, false), (Btn(1).color, Set.IsListeningForBinding));
        Assert.Equal(Binds(InputControlType.Action4, Key.Q), Set.PiggyBack.Bindings);

        entry.reBindControls();
        // Action3 belonged to Switch, so the two actions trade buttons. The labels and the saved
        // per-button names trade with them, and the set is saved under "Bindings-cont".
        Press(InputControlType.Action3);
        Assert.Equal(Binds(InputControlType.Action3), Set.PiggyBack.Bindings);
        Assert.Equal(Binds(InputControlType.Action4), Set.Switch.Bindings);
        Assert.Equal(("Switch character", "Piggyback"), (Btn(2).text, Btn(3).text));
        Assert.Equal(("Switch character", "Piggyback"), (PlayerPrefs.GetString("Action4"), PlayerPrefs.GetString("Action3")));
        Assert.Equal(Set.Save(), PlayerPrefs.GetString("Bindings-cont"));
        Assert.Equal(White, Btn(3).color);
        Assert.Null(cancel.currentlyBinding);

        Assert.Empty(Host.Exceptions);
        Host.Reset();
        // A fresh setup loads the saved controller bindings and labels.
        Pad();
        Assert.Equal(Binds(InputControlType.Action3), Set.PiggyBack.Bindings);
        Assert.Equal(Binds(InputControlType.Action4), Set.Switch.Bindings);
        Assert.Equal(("Switch character", "Piggyback"), (Btn(2).text, Btn(3).text));
    }
}
