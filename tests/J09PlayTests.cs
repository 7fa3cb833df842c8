/*
 * Drives the HUD scene with simulated keys and timed frame steps to check the father's walking and
 * running, the run/walk toggle and its popup, switching control between father and boy, the
 * piggyback ride and the slow-motion gauge. Each test builds a fresh scene with HudScene.Build and
 * lets it settle for half a second. It then alternates input with Host.Run and reads the result
 * back from transforms, animation states, HUD images and the shared Hud state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J09PlayTests : GameTest
{
    /// <summary>
    /// True when the named HUD Image is enabled; used to read the three selection icons.
    /// </summary>
    static bool On(string image) { return Hud.Get<Image>(image).enabled; }
    /// <summary>
    /// Presses a key, runs simulated time for the given span, then releases it, so a movement key
    /// yields a fixed distance.
    /// </summary>
    static void Hold(KeyCode key, float seconds) { Host.KeyDown(key); Host.Run(seconds); Host.KeyUp(key); }

    [Fact]
    public void KeysMoveRunAndSwitchTheSelectedCharacter()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        var anim = s.Dad.GetComponent<Animation>();
        Hold(KeyCode.W, 1f);
        // With running on, one second of W leaves the father at z 6.5 with the forward clip at
        // speed 3.25.
        Assert.Equal(6.5f, s.Dad.transform.position.z, 2);
        Assert.Equal(3.25f, anim["forward"].speed, 3);
        // One more frame after release lets the controller fall back to the awake clip and reset
        // the forward clip's speed to 2.
        Host.Step(1);
        Assert.True(anim.IsPlaying("awake"));
        Assert.Equal(2f, anim["forward"].speed);

        // Caps Lock turns running off and shows the walk/run popup at full scale; two seconds
        // later it has faded to zero alpha.
        Hud.Tap(KeyCode.CapsLock);
        Assert.False(s.DadCtl.running);
        Assert.Same(s.H.Action3, Hud.Get<Image>("poupRunWalk").sprite);
        Assert.Equal(1f, Hud.Scale("poupRunWalk"));
        Host.Run(2f);
        Assert.Equal(0f, Hud.Get<CanvasRenderer>("poupRunWalk").GetAlpha());
        Hold(KeyCode.W, 1f);
        // Walking, the same one-second hold adds 9.75 − 6.5 = 3.25 units.
        Assert.Equal(9.75f, s.Dad.transform.position.z, 2);

        // Key 2 hands control to the boy: the camera follows him, only his controller is enabled,
        // the aim target is reparented to him, and the follow damping starts at 100 before
        // settling to 1 after half a second.
        Hud.Tap(KeyCode.Alpha2, 0.1f);
        Assert.Same(s.Boy.transform, s.Follow.target);
        Assert.True(On("boySelected") && !On("fatherSelected") && !On("bothSelected"));
        Assert.True(s.BoyCtl.selectedPlayer && s.BoyCtl.enabled && !s.DadCtl.enabled);
        Assert.Same(s.Boy.transform, s.Target.transform.parent);
        Assert.Equal(100f, s.Follow.DistanceDamping);
        Host.Run(0.5f);
        Assert.Equal(1f, s.Follow.DistanceDamping);
        Hold(KeyCode.W, 1f);
        // Only the selected boy moves; the father stays at the 9.75 he reached before the switch.
        Hud.Near(new Vector3(20, 0, 3.25f), s.Boy.transform.position);
        Assert.Equal(9.75f, s.Dad.transform.position.z, 2);

        // A second press of 2 toggles control back to the father.
        Hud.Tap(KeyCode.Alpha2);
        Assert.Same(s.Dad.transform, s.Follow.target);
        Assert.True(On("fatherSelected") && !On("boySelected") && s.DadCtl.selectedPlayer && !s.BoyCtl.enabled);
    }

    [Fact]
    public void PiggybackOnlyWithinReachThenDropsTheBoy()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        // With the boy 20 units away, Q does nothing: no walk, no piggyback, and the reach trigger
        // stays disabled.
        Hud.Tap(KeyCode.Q, 0.5f);
        Assert.False(s.H.walkToDad || s.H.piggyback || s.H.carryingBoy);
        Assert.Equal(new Vector3(20, 0, 0), s.Boy.transform.position);
        Assert.Null(s.Boy.transform.parent);
        Assert.False(Hud.Get<BoxCollider>("closeToDad").enabled);

        // Placing the boy 2.5 units behind the father brings him within reach, so Q starts his
        // walk to the father and selects the father.
        s.Boy.transform.position = new Vector3(0, 0, -2.5f);
        Hud.Tap(KeyCode.Q, 0.4f);
        Assert.True(s.H.walkToDad);
        Assert.True(On("fatherSelected"));
        // After 1.5 s the walk becomes a piggyback: the boy is parented to a bone of the father's
        // rig at z −0.5, the both-selected icon shows and both carry the collision-ignore flag.
        Host.Run(1.5f);
        Assert.True(s.H.piggyback && s.H.carryingBoy && !s.H.walkToDad);
        Assert.True(s.DadCtl.piggy && s.BoyCtl.piggy);
        Assert.Same(s.H.Action3, Hud.Get<Image>("Button 6").sprite);
        Assert.Equal("Armature|Bone.003", s.Boy.transform.parent.name);
        Hud.Near(new Vector3(0, 0, -0.5f), s.Boy.transform.position);
        Assert.True(On("bothSelected") && !On("fatherSelected"));
        Assert.True(s.Boy.GetComponent<ignorecollison>().dadmove && s.Dad.GetComponent<ignorecollison>().dadmove);
        Hold(KeyCode.W, 1f);
        Hud.Near(new Vector3(0, 0, 6f), s.Boy.transform.position);

        // Q again drops the boy: the button sprite returns and his motor and controller come back
        // unselected; 0.2 s later he is unparented with his CharacterController enabled.
        Hud.Tap(KeyCode.Q, 0.35f);
        Assert.False(s.H.piggyback);
        Assert.Same(s.H.Action1, Hud.Get<Image>("Button 6").sprite);
        Assert.True(s.Boy.GetComponent<CharacterMotor>().enabled && s.BoyCtl.enabled && !s.BoyCtl.selectedPlayer);
        Host.Run(0.2f);
        Assert.Null(s.Boy.transform.parent);
        Assert.False(s.H.carryingBoy);
        Assert.True(s.Boy.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void SlowMotionDrainsItsGaugeThenRefills()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        var bar = Hud.Get<RectTransform>("sloMoBar");
        // Left Control starts slow motion at a quarter time scale, flags the pause menu and
        // muffles the father with a 300 Hz low-pass filter.
        Hud.Tap(KeyCode.LeftControl, 0.5f);
        Assert.True(s.H.isInSloMo);
        Assert.Equal(0.25f, Time.timeScale);
        Assert.True(s.Pause.GetComponent<pauseMenu>().inSloMo);
        Assert.Equal(300f, s.Dad.GetComponent<AudioLowPassFilter>().cutoffFrequency);
        // The gauge drains from the start, so half a second in it is already below the full width
        // of 75 seen at the end.
        Assert.InRange(bar.sizeDelta.x, 60f, 72f);
        // After about 19.5 s the gauge is empty; one more second ends slow motion, restores time
        // scale 1, hides the pause object and removes the filter.
        Host.Run(19f);
        Assert.Equal(0f, bar.sizeDelta.x);
        Host.Run(1f);
        Assert.False(s.H.isInSloMo);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(s.Pause.activeSelf);
        Assert.Null(s.Dad.GetComponent<AudioLowPassFilter>());
        // Twenty seconds at normal speed refill the bar to 75, after which slow motion can start
        // again.
        Host.Run(20f);
        Assert.Equal(75f, bar.sizeDelta.x);
        Hud.Tap(KeyCode.LeftControl);
        Assert.True(s.H.isInSloMo);
    }
}
