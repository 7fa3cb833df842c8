/*
 * Exercises the pet horse. Left free, it runs to the father, waits a while and walks on. Called
 * with F, it comes to him, can be mounted, ridden forward with W and dismounted with a third F. A
 * gate trigger unlocks it and shows its tutorial. Horse builds the horse with its four looping
 * clips and the dogDadImg icon, storing it in the horse field that the asserts read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J15HorseTests : GameTest
{
    GameObject horse, dad;
    // The pet horse with its clips, facing +z.
    pethorse Horse(Vector3 at, params System.Type[] more)
    {
        Make("dogDadImg", typeof(Image));
        horse = Make("petHorse", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        // Extra components asked for by a test are added before the position is set and before
        // Place attaches pethorse.
        foreach (var t in more) horse.AddComponent(t);
        horse.transform.position = at;
        var anim = horse.GetComponent<Animation>();
        foreach (var c in new[] { "Walk", "Run", "WalkBack", "Idle" }) anim.AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Loop }, c);
        return Place<pethorse>(horse, h => h.anim = anim);
    }

    [Fact]
    public void FreeHorseRunsToTheFatherAndWaitsAWhile()
    {
        dad = Make("DadWalk3", typeof(CharacterController)); dad.transform.position = new Vector3(0, 0, 10);
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(30, 0, 0);
        Make("MainCam", typeof(Camera)).tag = "MainCamera";
        var h = Horse(Vector3.zero);
        // Set before the first step so the horse stays a while once it reaches the father.
        h.stayAwhile = true;
        Host.Step(1);
        Assert.True(h.running);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Run"));
        while (h.followDAd && Time.time < 1) Host.Step(1);
        // Going from the origin to 0.8 to 1 short of a father 10 away, about 9 units, must take
        // 0.25 to 0.45 s of game time.
        Assert.InRange(Time.time, 0.25f, 0.45f);
        Assert.InRange(Vector3.Distance(horse.transform.position, dad.transform.position), 0.8f, 1f);
        Assert.False(h.running);
        Assert.True(h.stay);
        Assert.True(horse.GetComponent<Rigidbody>().IsSleeping());
        // After 7.5 s the horse is still idling. One second later its stay has ended and it walks,
        // so the wait ends between 7.5 and 8.5 s after arrival.
        Host.Run(7.5f);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Idle"));
        Host.Run(1);
        Assert.False(h.stay);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Walk"));
    }

    [Fact]
    public void CalledHorseComesIsMountedRiddenAndLeft()
    {
        PlayerPrefs.SetInt("gamepad", 1); PlayerPrefs.SetInt("easteregg", 1);
        var s = HudScene.Build(start: false);
        dad = s.Dad;
        HudScene.Sound("petHorseBtn");
        var h = Horse(new Vector3(0, 0, -10), typeof(CharacterMotor), typeof(AudioSource));
        horse.GetComponent<AudioSource>().clip = HudScene.Clip("c");
        var seat = HudScene.Child(horse, "horsePetPlaceDad", new Vector3(0, 1, 0));
        // The horse begins in stay. The first F tap clears it and calls the horse to the father
        // instead of mounting.
        h.stay = true;
        Host.Run(0.5f);
        Host.Tap(KeyCode.F);
        Assert.False(s.H.horsing);
        Assert.False(h.stay);
        Assert.True(h.followDAd);
        Assert.True(h.stayAwhile);
        Assert.True(GameObject.Find("petHorseBtn").GetComponent<AudioSource>().isPlaying);
        // The dadUnreachable call is pending while the horse approaches and is cancelled once it
        // has stopped, within 1.2 s.
        Assert.True(h.IsInvoking("dadUnreachable"));
        Host.Run(1.2f);
        Assert.True(h.stay);
        Assert.False(h.IsInvoking("dadUnreachable"));

        // With the horse now waiting beside him, the second F mounts rather than calls.
        Host.Tap(KeyCode.F);
        Assert.True(s.H.horsing);
        Assert.True(s.H.petHorsing);
        Assert.False(s.DadCtl.selectedPlayer);
        Assert.False(s.BoyCtl.selectedPlayer);
        Assert.False(dad.GetComponent<CharacterController>().enabled);
        Assert.Equal(seat.transform, dad.transform.parent);
        Assert.True(dad.GetComponent<Animation>().IsPlaying("awake"));
        Assert.True(h.reigned);
        Assert.True(horse.GetComponent<Rigidbody>().isKinematic);
        Assert.True(horse.GetComponent<CharacterMotor>().enabled);
        Assert.True(horse.GetComponent<AudioSource>().isPlaying);
        var z = horse.transform.position.z;
        Host.KeyDown(KeyCode.W); Host.Run(1); Host.KeyUp(KeyCode.W);
        // Holding W for one second moves the horse 5.5 to 6.2 along z. The father keeps to the
        // seat because he is parented to it.
        Assert.InRange(horse.transform.position.z - z, 5.5f, 6.2f);
        Assert.Equal(seat.transform.position, dad.transform.position);
        // The shader global _obsy follows the ridden horse's z, lagging it by at most 0.2.
        Assert.InRange(Shader.GetGlobalFloat("_obsy"), horse.transform.position.z - 0.2f, horse.transform.position.z);

        Host.Run(0.5f);
        Host.Tap(KeyCode.F);
        // The third F dismounts, undoing each mount change and handing movement back to a
        // non-kinematic Rigidbody with gravity.
        Assert.False(s.H.petHorsing);
        Assert.True(s.DadCtl.selectedPlayer);
        Assert.False(h.reigned);
        Assert.True(dad.GetComponent<CharacterController>().enabled);
        Assert.Null(dad.transform.parent);
        Assert.False(horse.GetComponent<CharacterMotor>().enabled);
        Assert.False(horse.GetComponent<Rigidbody>().isKinematic);
        Assert.True(horse.GetComponent<Rigidbody>().useGravity);
    }

    [Fact]
    public void ReachingTheGateUnlocksThePetHorse()
    {
        var s = HudScene.Build(start: false);
        dad = s.Dad;
        foreach (var n in new[] { "tutHorseImage", "tutHorseImage2", "tutHorse", "petHorseBtn", "petHorseBtn2" }) Make(n, typeof(Image));
        foreach (var n in new[] { "tutHorseText", "tutHorseText (1)" }) Make(n, typeof(Text));
        var halo = Make("horseHalo"); var next = Make("nextLevel"); var fence = Make("Fence");
        var h = Horse(new Vector3(0, 0, -10));
        // The horse script starts disabled, and the gate's trigger is what enables it.
        h.enabled = false;
        var gate = Make("gate", typeof(BoxCollider), typeof(AudioSource));
        gate.GetComponent<AudioSource>().clip = HudScene.Clip("c");
        gate.AddComponent<enableHorse>();
        Host.Step(1);
        Assert.False(halo.activeSelf);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Idle"));
        // The father's collider entering the gate trigger unlocks the horse, plays the gate sound
        // and fills the tutorial text.
        gate.SendMessage("OnTriggerEnter", dad.GetComponent<Collider>());
        Assert.True(halo.activeSelf);
        Assert.True(next.activeSelf);
        Assert.True(h.enabled);
        Assert.True(gate.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(LocalizationText.GetText("tutHorse"), GameObject.Find("tutHorseText").GetComponent<Text>().text);
        Host.Run(6.2f);
        // Within 6.2 s the fence has ended at z = -10, the horse's z, and the tutorial panel is
        // fully opaque.
        Assert.InRange(fence.transform.position.z, -10.01f, -9.99f);
        Assert.Equal(1f, GameObject.Find("tutHorse").GetComponent<CanvasRenderer>().GetAlpha());
    }
}
