/*
 * Checks the father's context actions in the HUD scene: carrying and throwing a crate, climbing a
 * ladder, pushing a rock and steering a boat. Each test builds trigger zones with Zone and sends
 * OnTriggerEnter by hand to show the action's button and popup. It then presses E to start the
 * action, moves with W or D for a timed span, and ends the action with E, a top trigger or the
 * tent button. The set callback passed to HudScene.Build wires that action's button object into
 * the HUD.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J11ActionsTests : GameTest
{
    /// <summary>
    /// Creates a named object at a position with a cubic BoxCollider of the given edge length, then
    /// lets the caller add components.
    /// </summary>
    static GameObject Zone(string name, Vector3 at, float size, System.Action<GameObject> add)
    {
        return HudScene.Make(name, go => { go.transform.position = at; go.AddComponent<BoxCollider>().size = Vector3.one * size; add(go); });
    }
    /// <summary>
    /// Delivers a trigger entry directly, without physics; DontRequireReceiver keeps a zone that
    /// has no handler from logging an error.
    /// </summary>
    static void Enter(GameObject zone, GameObject who) { zone.SendMessage("OnTriggerEnter", who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    static void Hold(KeyCode key, float seconds) { Host.KeyDown(key); Host.Run(seconds); Host.KeyUp(key); }

    [Fact]
    public void CarryPicksUpTheCrateInReachWalksAndThrowsIt()
    {
        var s = HudScene.Build(set: h => h.carryBtnGO = GameObject.Find("CarryBtn"));
        var crate = Zone("crate", new Vector3(0, 0, 1.2f), 1, go => { go.AddComponent<Rigidbody>(); go.AddComponent<CarryButtonShow>(); });
        Host.Run(0.5f);
        // The father's carry-reach trigger entering the crate shows the carry button and popup,
        // keeps the ladder and push buttons hidden, and records the crate as the carry target.
        Enter(crate, GameObject.Find("closeToDadCarry"));
        Assert.Equal((1f, 1f, 0f, 0f), (Hud.Scale("CarryBtn"), Hud.Scale("poupCarry"), Hud.Scale("ladderBtn"), Hud.Scale("pushBtn")));
        Assert.Same(crate, s.H.carryingThisobj);

        // At z 1.2 the crate is out of reach for E, so the attempt fails, hides the popup and
        // disables the reach trigger.
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.False(s.H.carrying);
        Assert.Null(crate.transform.parent);
        Assert.Equal(0f, Hud.Scale("poupCarry"));
        Assert.False(Hud.Get<Collider>("closeToDad").enabled);

        // Moved to z 0.6 the crate is close enough: E sets the carry and piggy flags, plays the
        // carry clip and parents the crate to the father, kinematic, without collider, about 2
        // units up.
        crate.transform.position = new Vector3(0, 0, 0.6f);
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.True(s.H.carrying && s.H.piggyback && s.DadCtl.carry && s.DadCtl.piggy);
        Assert.True(s.Dad.GetComponent<Animation>().IsPlaying("Armaturecarry"));
        Assert.Same(s.Dad.transform, crate.transform.parent);
        Assert.True(crate.GetComponent<Rigidbody>().isKinematic && !crate.GetComponent<BoxCollider>().enabled);
        Hud.Near(new Vector3(0, 2, 1.1f), crate.transform.position);
        // One second of W takes the father to z 3.85, and the held crate rides along to 4.35.
        Hold(KeyCode.W, 1f);
        Hud.Near(new Vector3(0, 0, 3.85f), s.Dad.transform.position);
        Hud.Near(new Vector3(0, 2, 4.35f), crate.transform.position);

        // E while carrying throws: the crate is released with collider and physics back on and a
        // velocity of about (0, 1.4, 3), and every carry prompt shrinks to zero.
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.False(s.H.carrying || s.H.piggyback || s.DadCtl.carry);
        Assert.Null(crate.transform.parent);
        Assert.True(crate.GetComponent<BoxCollider>().enabled && !crate.GetComponent<Rigidbody>().isKinematic);
        Hud.Near(new Vector3(0, 1.4f, 3), crate.GetComponent<Rigidbody>().velocity);
        Assert.Equal((0f, 0f, 0f), (Hud.Scale("CarryBtn"), Hud.Scale("poupCarry"), Hud.Scale("poupCarryFawn")));
        // The thrown crate stays the carry target until it is 3 units farther away and two seconds
        // have passed.
        Assert.Same(crate, s.H.carryingThisobj);
        crate.transform.position += new Vector3(0, 0, 3);
        Host.Run(2f);
        Assert.Null(s.H.carryingThisobj);
    }

    [Fact]
    public void WalkingAwayFromTheCrateHidesItsCarryPrompt()
    {
        var s = HudScene.Build(set: h => h.carryBtnGO = GameObject.Find("CarryBtn"));
        var crate = Zone("crate", new Vector3(0, 0, 1.2f), 1, go => { go.AddComponent<Rigidbody>(); go.AddComponent<CarryButtonShow>(); });
        Host.Run(0.5f);
        var reach = GameObject.Find("closeToDadCarry");
        Enter(crate, reach);
        Assert.Equal((1f, 1f), (Hud.Scale("CarryBtn"), Hud.Scale("poupCarry")));
        // Moving the father away and sending the exit message hides the carry button at once and
        // clears the target; the popup's alpha is zero after the next 1.5 s.
        s.Dad.transform.position = new Vector3(0, 0, -5);
        crate.SendMessage("OnTriggerExit", reach.GetComponent<Collider>());
        Assert.Equal(0f, Hud.Scale("CarryBtn"));
        Assert.Null(s.H.carryingThisobj);
        Host.Run(1.5f);
        Assert.Equal(0f, Hud.Get<CanvasRenderer>("poupCarry").GetAlpha());
    }

    [Fact]
    public void LadderClimbsWithTheMoveKeyAndEndsAtTheTop()
    {
        var s = HudScene.Build(set: h => h.ladderBtnGO = GameObject.Find("ladderBtn"));
        // The ladder box is a 12-unit zone centred at y 5; the bottom trigger holds a reference to
        // it, and the top trigger sits at y 10.
        var box = Zone("ladderBox", new Vector3(0, 5, 0.5f), 12, go => { });
        var bottom = Zone("ladderBottom", new Vector3(0, 0, 0.4f), 1, go => go.AddComponent<LadderBottomTrigger>().ladderBox = box);
        var top = Zone("ladderTop", new Vector3(0, 10, 1), 1, go => go.AddComponent<LadderTopEndTrigger>());
        Host.Run(0.5f);
        // Entering the bottom trigger shows the ladder prompts and hands the ladder box to the
        // father's controller.
        Enter(bottom, s.Dad);
        Assert.Equal((1f, 1f), (Hud.Scale("ladderBtn"), Hud.Scale("poupLadder")));
        Assert.Same(bottom, s.H.ladderThisObj);
        Assert.Same(box, s.DadCtl.ladderbox);

        // E puts the father on the ladder at the bottom trigger's spot (0, 0, 0.4).
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.True(s.DadCtl.ladder);
        Hud.Near(new Vector3(0, 0, 0.4f), s.Dad.transform.position);
        // W stays held: one second climbs 3.5 units with the climb clip at speed 5.6, and the key
        // is still down when the top trigger fires.
        Host.KeyDown(KeyCode.W);
        Host.Run(1f);
        Hud.Near(new Vector3(0, 3.5f, 0.4f), s.Dad.transform.position);
        Assert.Equal(5.6f, s.Dad.GetComponent<Animation>()["Armatureclimb"].speed, 3);
        // The top trigger ends the climb, clears the ladder box, hides the button and stops the
        // clip; half a second later the father stands at the top trigger's position.
        Enter(top, s.Dad);
        Assert.False(s.DadCtl.ladder);
        Assert.Null(s.DadCtl.ladderbox);
        Assert.Equal(0f, Hud.Scale("ladderBtn"));
        Assert.False(s.Dad.GetComponent<Animation>().IsPlaying("Armatureclimb"));
        Host.Run(0.5f);
        Hud.Near(new Vector3(0, 10, 1), s.Dad.transform.position);
        // After release and two frames, normal walking resumes: half a second of W moves him from
        // z 1 to 4.25.
        Host.KeyUp(KeyCode.W);
        Host.Step(2);
        Hold(KeyCode.W, 0.5f);
        Hud.Near(new Vector3(0, 10, 4.25f), s.Dad.transform.position);
    }

    [Fact]
    public void PushMovesTheRockAlongWorldForwardUntilTheTentButtonLetsGo()
    {
        var s = HudScene.Build(set: h => h.pushBtnGO = GameObject.Find("pushBtn"));
        // The rock is scaled up by two and given a MeshRenderer; the father's entry makes it the
        // push target and shows the push prompts.
        var rock = Zone("rock", new Vector3(0, 1, 1.2f), 1, go => { go.transform.localScale = Vector3.one * 2; go.AddComponent<MeshRenderer>(); go.AddComponent<pushTrigger>(); });
        Host.Run(0.5f);
        Enter(rock, s.Dad);
        Assert.Equal((1f, 1f), (Hud.Scale("pushBtn"), Hud.Scale("poupPush")));
        Assert.Same(rock, s.H.pushThisObj);
        // E starts pushing from z 1.2 and parents the rock to the father.
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.True(s.H.pushing && s.DadCtl.pushing);
        Hud.Near(new Vector3(0, 0, 1.2f), s.Dad.transform.position);
        Assert.Same(s.Dad.transform, rock.transform.parent);
        // One second of W moves the rock 3.5 units along world z with the push clip at speed 5.6.
        Hold(KeyCode.W, 1f);
        Hud.Near(new Vector3(0, 1, 4.7f), rock.transform.position);
        Assert.Equal(5.6f, s.Dad.GetComponent<Animation>()["push"].speed, 3);

        // Calling tentBtn directly ends the push, unparents the rock and hides its button.
        s.H.tentBtn();
        Assert.False(s.H.pushing || s.DadCtl.pushing);
        Assert.Null(rock.transform.parent);
        Assert.Equal(0f, Hud.Scale("pushBtn"));
    }

    [Fact]
    public void BoatTakesTheFatherAboardSteersAndLetsHimOff()
    {
        var s = HudScene.Build(set: h => h.boatBtnGO = GameObject.Find("boatBtn"));
        // The boat needs a popup, a wave emitter, a drop-off spot at (3, 0, 0), and children for
        // its hull, the father's seat one unit up and a collider 2.8 units behind.
        HudScene.Child(s.UI, "poupBoat", Vector3.zero, typeof(Image));
        new GameObject("boatwaves", typeof(EllipsoidParticleEmitter));
        new GameObject("boatSpot").transform.position = new Vector3(3, 0, 0);
        var boat = HudScene.Make("boat", go => { go.transform.position = new Vector3(0, 0, 3); go.AddComponent<BoatController>(); });
        HudScene.Child(boat, "Boatshape", Vector3.zero);
        HudScene.Child(boat, "boatplaceDad", Vector3.up);
        HudScene.Child(boat, "dadBoat", new Vector3(0, 0, -2.8f), typeof(BoxCollider));
        var show = Zone("boatShow", Vector3.zero, 2, go => go.AddComponent<boatBtnShow>());
        Host.Run(0.5f);
        Enter(show, s.Dad);
        Assert.Equal((1f, 1f), (Hud.Scale("boatBtn"), Hud.Scale("poupBoat")));

        // Boarding hands control to the BoatController: the father's controller and
        // CharacterController are disabled, he is parented to the hull, and camera and minimap
        // follow the boat.
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.True(s.H.boating && boat.GetComponent<BoatController>().selectedPlayer);
        Assert.False(s.DadCtl.selectedPlayer || s.Dad.GetComponent<CharacterController>().enabled);
        Assert.Equal("Boatshape", s.Dad.transform.parent.name);
        Assert.Same(boat.transform, s.Follow.target);
        Assert.Same(boat.transform, s.MiniMap.GetComponent<MiniMapController>().target);
        // One second of W moves the boat from z 3 to about 6.29 with the father seated one unit
        // above; one second of D then yaws it to roughly 25–31 degrees.
        Hold(KeyCode.W, 1f);
        Hud.Near(new Vector3(0, 0, 6.29f), boat.transform.position, 0.05f);
        Hud.Near(new Vector3(0, 1, 6.29f), s.Dad.transform.position, 0.05f);
        Hold(KeyCode.D, 1f);
        Assert.InRange(boat.transform.eulerAngles.y, 25f, 31f);

        // E again lets the father off at the boatSpot position, unparented, with control and
        // camera back on him.
        Hud.Tap(KeyCode.E, 0.5f);
        Assert.False(s.H.boating);
        Assert.Null(s.Dad.transform.parent);
        Hud.Near(new Vector3(3, 0, 0), s.Dad.transform.position);
        Assert.True(s.DadCtl.selectedPlayer && s.Dad.GetComponent<CharacterController>().enabled);
        Assert.Same(s.Dad.transform, s.Follow.target);
    }
}
