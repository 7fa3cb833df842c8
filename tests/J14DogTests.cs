/*
 * Drives the dog behaviour through stepped frames. A dog left alone runs to the father and settles
 * beside him. The dog menu opened with Z can order it to stay, and a fire order with no fire near
 * closes the menu and leaves the dog following. Dog and OpenMenu build the shared scenes and fill
 * the dog and dad fields. Each test then advances the host clock and reads animation, component
 * and HUD state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J14DogTests : GameTest
{
    GameObject dog, dad;
    /// <summary>
    /// Reads whether a HUD icon shows by whether its Image is enabled. GameObject.Find returns null
    /// for an absent or inactive object, so the named object must exist and be active.
    /// </summary>
    static bool On(string name) { return GameObject.Find(name).GetComponent<Image>().enabled; }
    static bool Btn(string name) { return GameObject.Find(name).GetComponent<Button>().enabled; }
    /// <summary>
    /// Height of the dog menu's button panel. The tests read 126 while the menu is open and 1000
    /// once it has been hidden.
    /// </summary>
    static float DogBtnY => ((RectTransform)GameObject.Find("dogBtn").transform).anchoredPosition3D.y;
    // The dog with its clips, facing +z.
    dogMove Dog(Vector3 at)
    {
        dog = Make("dog_01", typeof(Animation), typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(TrailRenderer));
        dog.transform.position = at;
        var anim = dog.GetComponent<Animation>();
        // Every clip is one second long and looping, so IsPlaying reports the clip last started
        // rather than one that has run out.
        foreach (var c in new[] { "walk", "run", "idle", "idle2", "lie down" }) anim.AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Loop }, c);
        return Place<dogMove>(dog, d => d.anim = anim);
    }

    [Fact]
    public void DogRunsToTheFatherAndStopsBesideHim()
    {
        dad = Make("DadWalk3", typeof(BoxCollider)); dad.transform.position = new Vector3(0, 0, 10);
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(30, 0, 0);
        Make("dogDadImg", typeof(Image));
        var d = Dog(Vector3.zero);
        // One step lets the dog's start-up run before anything is asserted.
        Host.Step(1);
        Assert.True(d.running);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("run"));
        while (d.followDAd && Time.time < 1) Host.Step(1);
        // The dog starts 10 from the father and must stop 0.8 to 1 short of him, so it covers
        // about 9 units in 0.25 to 0.4 s. The loop above gives up at 1 s, so a dog that never
        // arrives fails here instead of hanging.
        Assert.InRange(Time.time, 0.25f, 0.4f);
        Assert.InRange(Vector3.Distance(dog.transform.position, dad.transform.position), 0.8f, 1f);
        Assert.False(d.running);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("walk"));
        Assert.False(On("dogDadImg"));
        Assert.True(dog.GetComponent<Rigidbody>().IsSleeping());
    }

    // The HUD with the dog menu's images and the gauges, the dog 10 behind; Z opens the menu.
    (Hud, dogMove) OpenMenu()
    {
        var s = HudScene.Build(start: false);
        foreach (var n in new[] { "dogFireImg", "dogDeerImg", "dogTentImg", "dogStayImg", "dogDadImg", "tentGauge", "foodGauge", "foodPopup" }) Make(n, typeof(Image));
        Make("EventSystem", typeof(UnityEngine.EventSystems.EventSystem));
        Make("foodBar", typeof(Image)).AddComponent<gauges>().food = true;
        Make("tentBar", typeof(Image)).AddComponent<gauges>();
        var d = Dog(new Vector3(0, 0, -10));
        Host.Step(1);
        Host.Tap(KeyCode.Z);
        return (s, d);
    }

    [Fact]
    public void MenuTellsTheDogToStayAndClosesItself()
    {
        var (s, d) = OpenMenu();
        Assert.True(s.H.dogMenu);
        Assert.Equal(1f, GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha);
        Assert.Equal(126f, DogBtnY);
        Assert.True(Btn("dogStayBtn"));
        Assert.Equal("fireScroll", UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject.name);
        Assert.True(On("dogDadImg"));
        Assert.True(GameObject.Find("tentBar").GetComponent<gauges>().hudShowing);

        s.H.dogStay();
        Assert.True(d.stay);
        Assert.False(d.followDAd);
        Assert.Equal("dogStay", d.task);
        Assert.Equal(1f, dog.GetComponent<Rigidbody>().drag);
        Assert.True(GameObject.Find("dogAudio").GetComponent<AudioSource>().isPlaying);
        Assert.True(dog.GetComponent<Animation>().IsPlaying("idle"));
        Assert.True(On("dogStayImg"));
        Assert.False(On("dogDadImg"));
        Assert.False(Btn("dogStayBtn"));
        Assert.Equal(1000f, DogBtnY);
        var at = dog.transform.position;
        // One second later the menu has faded out by itself. The fire order given after that
        // leaves a staying dog on its stay task and unmoved.
        Host.Run(1);
        Assert.Equal(0f, GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha);
        Assert.False(s.H.dogMenu);
        s.H.dogFindFire();
        Assert.Equal("dogStay", d.task);
        Host.Run(4);
        Assert.Equal(at, dog.transform.position);

        // Reopening shows the panel again, but ten seconds later it hides on its own and the stay
        // button is still off.
        Host.Tap(KeyCode.Z);
        Assert.Equal(126f, DogBtnY);
        Host.Run(10);
        Assert.Equal(1000f, DogBtnY);
        Assert.False(Btn("dogStayBtn"));
        Host.Run(0.8f);
        Assert.False(s.H.dogMenu);
    }

    [Fact]
    public void FindFireWithNoFireNearClosesTheMenuAndLeavesTheDogWithTheFather()
    {
        var (s, d) = OpenMenu();
        Assert.True(s.H.dogMenu && d.followDAd);
        s.H.dogFindFire(); // no bonfire in the level
        // With no fire to find, the panel hides at once and the fire button turns off, yet the dog
        // keeps following the father.
        Assert.Equal(1000f, DogBtnY);
        Assert.False(Btn("dogFireBtn"));
        Assert.True(d.followDAd);
        Assert.False(On("dogFireImg"));
        Host.Run(1);
        Assert.False(s.H.dogMenu);
        Assert.Equal(0f, GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha);
    }
}
