using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J14DogTests : GameTest
{
    GameObject dog, dad;
    // The dog with its clips, 10 units behind the father, facing him.
    dogMove Dog()
    {
        dad = Make("DadWalk3", typeof(BoxCollider)); dad.transform.position = new Vector3(0, 0, 10);
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(30, 0, 0);
        Make("dogDadImg", typeof(Image));
        dog = Make("dog_01", typeof(Animation), typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(TrailRenderer));
        var anim = dog.GetComponent<Animation>();
        foreach (var c in new[] { "walk", "run", "idle", "idle2", "lie down" }) anim.AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Loop }, c);
        return Place<dogMove>(dog, d => d.anim = anim);
    }

    [Fact]
    public void DogRunsToTheFatherAndStopsBesideHim()
    {
        var d = Dog();
        Host.Step(1);
        Assert.True(d.running);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("run"));
        while (d.followDAd && Time.time < 1) Host.Step(1);
        Assert.InRange(Time.time, 0.25f, 0.4f);
        Assert.InRange(Vector3.Distance(dog.transform.position, dad.transform.position), 0.8f, 1f);
        Assert.False(d.running);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("walk"));
        Assert.False(GameObject.Find("dogDadImg").GetComponent<Image>().enabled);
        Assert.True(dog.GetComponent<Rigidbody>().IsSleeping());
    }

}
