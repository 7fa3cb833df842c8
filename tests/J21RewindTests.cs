/*
 * Checks rewind on the HUD scene from HudScene.Build. Holding 1 plays the father's recorded walk
 * backwards, holding 3 plays it forwards, and an action input ends playback and resumes recording.
 * During playback the tests find his controller deactivated, his CharacterMotor off, film grain
 * and a low-pass filter applied, and walking ignored; after the action input all of these are
 * undone.
 */
using UnityEngine;
using Xunit;

public class J21RewindTests : GameTest
{
    /// <summary>
    /// The key stays down for the whole span, so the game reads it as held in every frame.
    /// </summary>
    static void Hold(KeyCode key, float seconds) { Host.KeyDown(key); Host.Run(seconds); Host.KeyUp(key); }

    [Fact]
    public void RewindPlaysThePathBackThenForwardUntilTheActionKey()
    {
        var s = HudScene.Build();
        var rev = s.Dad.GetComponent<reverseBehavior>();
        var fx = s.Cam.GetComponent<FxPro>();
        Host.Run(0.5f);
        Hold(KeyCode.W, 2f);
        Host.Run(0.5f);
        // Two seconds of W carries the father to z 13.
        Assert.Equal(13f, s.Dad.transform.position.z, 2);

        Host.KeyDown(KeyCode.Alpha1);
        Host.Step(1);
        Assert.True(rev.playing && !rev.isRec && s.DadCtl.deactivated && s.H.reversing);
        Assert.False(s.Dad.GetComponent<CharacterMotor>().enabled);
        Assert.Equal(10f, fx.FilmGrainTiling);
        Assert.Equal(300f, s.Dad.GetComponent<AudioLowPassFilter>().cutoffFrequency);
        Host.Run(3f);
        Host.KeyUp(KeyCode.Alpha1);
        // Three seconds back stops at frame 2 with the father near z 0, where the walk began.
        Assert.Equal(2, rev.current);
        Assert.InRange(s.Dad.transform.position.z, -0.2f, 0.2f);
        Assert.Equal(0f, Hud.Get<CanvasRenderer>("attackGauge1").GetAlpha());

        Hold(KeyCode.Alpha3, 3f);
        // Forward play stops three frames short of maxFrame, near z 13, and W does not move him
        // while playing.
        Assert.Equal(rev.maxFrame - 3, rev.current);
        Assert.InRange(s.Dad.transform.position.z, 12.8f, 13.2f);
        Hold(KeyCode.W, 0.5f);
        Assert.InRange(s.Dad.transform.position.z, 12.8f, 13.2f);

        s.H.attack1 = 2;
        Hud.Tap(KeyCode.E, 0.1f);
        Assert.True(!rev.playing && rev.isRec && !s.DadCtl.deactivated && s.Dad.GetComponent<CharacterMotor>().enabled);
        // Ending the rewind raises attack1 from 2 to 5 and lets W move him again.
        Assert.Equal(5, s.H.attack1);
        Assert.Equal(0f, fx.FilmGrainTiling);
        Assert.Null(s.Dad.GetComponent<AudioLowPassFilter>());
        Host.Run(0.3f);
        Assert.False(s.H.reversing);
        Hold(KeyCode.W, 0.5f);
        Assert.InRange(s.Dad.transform.position.z, 16f, 16.5f);
    }

    [Fact]
    public void RewindLeavesTheUnselectedCharacterRecording()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        // Switching to the boy makes rewind play only the boy's path while the father keeps
        // recording.
        Hud.Tap(KeyCode.Alpha2);
        Hold(KeyCode.Alpha1, 0.5f);
        var dad = s.Dad.GetComponent<reverseBehavior>();
        Assert.True(!dad.playing && dad.isRec && !s.DadCtl.deactivated);
        Assert.True(s.Boy.GetComponent<reverseBehavior>().playing);

        // The right bumper ends the playback as the action keys do.
        Host.SetAxis("Right Bumper", 1);
        Host.Step(1);
        Assert.True(!s.Boy.GetComponent<reverseBehavior>().playing && s.Boy.GetComponent<reverseBehavior>().isRec);
    }
}
