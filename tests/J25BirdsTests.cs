/*
 * Checks the flock that birdSpotManager sends when the action key E is held. Scene builds an
 * inactive "birds" template with a looping one-second sound (44100 samples at 44100 Hz), five
 * perches and a disabled fadeAudio, and passes it to HudScene as birdObj. The tests follow the
 * spawned "(Clone)" copy through its cycle: held on the father, perched, back, and sent up to y
 * 300 before it is destroyed. Positions are compared as Vector3.ToString text, one decimal per
 * axis.
 */
using UnityEngine;
using Xunit;

public class J25BirdsTests : GameTest
{
    /// <summary>
    /// Kept so the second test can reach the template's perches.
    /// </summary>
    GameObject birds;
    /// <summary>
    /// Find returns null when no active clone exists; with two clones it could return either, so
    /// the second test tells them apart another way.
    /// </summary>
    static GameObject Flock => GameObject.Find("birds(Clone)");
    static string At(GameObject go) { return go.transform.position.ToString(); }
    // The HUD with a flock template whose five perches lie 30..70 units east of the father.
    Hud Scene()
    {
        birds = new GameObject("birds", typeof(AudioSource));
        // The template stays inactive so its own scripts never run in the scene.
        birds.SetActive(false);
        var a = birds.GetComponent<AudioSource>(); a.clip = AudioClip.Create("flock", 44100, 1, 44100, false); a.loop = true;
        var m = birds.AddComponent<birdSpotManager>();
        var spots = new GameObject[5];
        // x = 30 + 10·i puts the perches at 30, 40, 50, 60 and 70.
        for (int i = 0; i < 5; i++) { spots[i] = new GameObject("spot" + i, typeof(BoxCollider)); spots[i].transform.position = new Vector3(30 + 10 * i, 0, 0); }
        m.BirdSpot1 = spots[0]; m.BirdSpot2 = spots[1]; m.BirdSpot3 = spots[2]; m.BirdSpot4 = spots[3]; m.BirdSpot5 = spots[4];
        birds.AddComponent<fadeAudio>().enabled = false;
        return HudScene.Build(set: h => h.birdObj = birds);
    }

    [Fact]
    public void HeldActionCallsTheFlockThatPerchesAndFliesOff()
    {
        var s = Scene();
        // E is held for a full second before release; a short tap in the next test calls nothing.
        Host.KeyDown(KeyCode.E);
        Host.Run(1);
        Host.KeyUp(KeyCode.E);
        Host.Run(0.8f);
        Assert.Equal(s.Dad.transform, Flock.transform.parent);
        Assert.Equal(At(s.Dad), At(Flock));
        Assert.True(Flock.GetComponent<AudioSource>().isPlaying);
        // Eight seconds on, the flock has let go of the father and sits on the first perch at x
        // 30.
        Host.Run(8);
        Assert.Null(Flock.transform.parent);
        Assert.Equal("(30.0, 0.0, 0.0)", At(Flock));
        Host.Run(10.2f);
        Assert.Equal(At(s.Dad), At(Flock));
        Host.Run(8);
        Assert.Equal("(30.0, 0.0, 0.0)", At(Flock));
        // After its second visit to the perch the flock is raised to y 80 and parented to the
        // father again, then its sound fades to 0 and stops.
        Host.Run(14.8f);
        Assert.Equal("(0.0, 80.0, 0.0)", At(Flock));
        Assert.Equal(s.Dad.transform, Flock.transform.parent);
        Host.Run(0.2f);
        Assert.Equal(0f, Flock.GetComponent<AudioSource>().volume);
        Host.Run(0.8f);
        Assert.False(Flock.GetComponent<AudioSource>().isPlaying);
        Assert.False(Flock.GetComponent<fadeAudio>().enabled);
        Host.Run(4);
        // Last it is unparented at y 300, and eight seconds later Find no longer sees it.
        Assert.Null(Flock.transform.parent);
        Assert.Equal("(0.0, 300.0, 0.0)", At(Flock));
        Host.Run(8);
        Assert.Null(Flock);
    }

    [Fact]
    public void TappedActionCallsNothingAndANewFlockSendsTheOldAway()
    {
        var s = Scene();
        // The father is tagged Player so the perch trigger below reacts to his collider.
        s.Dad.tag = "Player";
        Host.Tap(KeyCode.E); Host.Run(2);
        Assert.Null(Flock);
        Host.KeyDown(KeyCode.E); Host.Run(1); Host.KeyUp(KeyCode.E); Host.Run(0.8f);
        var first = Flock;
        var spot = birds.GetComponent<birdSpotManager>().BirdSpot1;
        // With birdSpotTriggerDestroy added, the father entering the first perch moves that perch
        // to y 300.
        spot.AddComponent<birdSpotTriggerDestroy>();
        spot.SendMessage("OnTriggerEnter", s.Dad.GetComponent<Collider>());
        Assert.Equal("(0.0, 300.0, 0.0)", At(spot));
        // Calling a second flock sends the first one up to y 300 and unparents it.
        Host.KeyDown(KeyCode.E); Host.Run(1); Host.KeyUp(KeyCode.E); Host.Run(0.8f);
        Assert.Equal("(0.0, 300.0, 0.0)", At(first));
        Assert.Null(first.transform.parent);
        // FindObjectsOfType skips the inactive template, so excluding the first clone leaves the
        // second.
        var second = System.Array.Find(Object.FindObjectsOfType<birdSpotManager>(), m => m.gameObject != first).gameObject;
        Assert.Equal(s.Dad.transform, second.transform.parent);
        Host.Run(8);
        // A destroyed object compares as false under Unity's bool conversion.
        Assert.False(first);
        // With the first perch moved away, the second flock settles on the second perch at x 40.
        Assert.Equal("(40.0, 0.0, 0.0)", At(second));
    }
}
