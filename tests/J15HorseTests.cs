using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J15HorseTests : GameTest
{
    GameObject horse, dad;
    // The pet horse with its clips, 10 units behind the father, facing him.
    pethorse Horse()
    {
        dad = Make("DadWalk3", typeof(CharacterController)); dad.transform.position = new Vector3(0, 0, 10);
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(30, 0, 0);
        Make("MainCam", typeof(Camera)).tag = "MainCamera";
        Make("dogDadImg", typeof(Image));
        horse = Make("petHorse", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        var anim = horse.GetComponent<Animation>();
        foreach (var c in new[] { "Walk", "Run", "WalkBack", "Idle" }) anim.AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Loop }, c);
        return Place<pethorse>(horse, h => h.anim = anim);
    }

    [Fact]
    public void FreeHorseRunsToTheFatherAndWaitsAWhile()
    {
        var h = Horse();
        h.stayAwhile = true;
        Host.Step(1);
        Assert.True(h.running);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Run"));
        while (h.followDAd && Time.time < 1) Host.Step(1);
        Assert.InRange(Time.time, 0.25f, 0.45f);
        Assert.InRange(Vector3.Distance(horse.transform.position, dad.transform.position), 0.8f, 1f);
        Assert.False(h.running);
        Assert.True(h.stay);
        Assert.True(horse.GetComponent<Rigidbody>().IsSleeping());
        Host.Run(7.5f);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Idle"));
        Host.Run(1);
        Assert.False(h.stay);
        Assert.True(horse.GetComponent<Animation>().IsPlaying("Walk"));
    }
}
