/*
 * Drives the game's puzzle scripts (charger sockets, pressure plates, diamond pickups, rising
 * ground, switch zones and waypoint steps) through the test host and checks where gates, doors,
 * walls, cameras and lights end up. Each test builds a small scene from named objects with Make,
 * At and Place, calls Host.Step(1) so the scripts start, then delivers trigger messages with Send
 * and advances time with Host.Step or Host.Run before asserting. Scene supplies the shared cast,
 * and Cut adds what a camera cut needs and returns the gate that AssertCut checks against.
 */
using UnityEngine;
using Xunit;

public class J19PuzzlesTests : GameTest
{
    /// <summary>
    /// Filled by Scene; every test calls Scene directly or through Cut before touching them, and
    /// xUnit builds a fresh instance per test, so nothing carries over between tests.
    /// </summary>
    GameObject crate, cam, dad, boy;
    /// <summary>
    /// Delivers a trigger message the way physics would, passing who's Collider as the argument;
    /// DontRequireReceiver makes a zone without that handler ignore the message instead of raising
    /// an error.
    /// </summary>
    static void Send(GameObject zone, string msg, GameObject who) { zone.SendMessage(msg, who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    /// <summary>
    /// Objects made here always carry a BoxCollider, so any of them can be the entering object in
    /// Send.
    /// </summary>
    static GameObject At(string name, Vector3 at) { var g = Make(name, typeof(BoxCollider)); g.transform.position = at; return g; }
    /// <summary>
    /// Names are kept exactly because tests look objects up by name, such as "Button" and
    /// "DadWalk3"; the father starts at (0,0,-20), the boy at (3,0,-20) and the crate at (4,0,0).
    /// </summary>
    void Scene()
    {
        cam = Make("MainCam");
        // Disabled so it only holds state, such as scoreKeep1, without running frame updates of
        // its own.
        Place<hudBtns>(Make("Button"), h => h.enabled = false);
        dad = At("DadWalk3", new Vector3(0, 0, -20)); boy = At("BoyWalk3", new Vector3(3, 0, -20));
        crate = At("crate", new Vector3(4, 0, 0));
    }

    // What a camera cut to a moving gate needs: the follow camera, the HUD canvas, the pickup sound and the father's controls.
    GameObject Cut()
    {
        Scene();
        // The camera starts disabled, following the father at distance 5; during a cut the
        // expected distance is 20 and the target is the gate.
        Place<smoothfollow>(cam, f => { f.enabled = false; f.target = dad.transform; f.distance = 5; });
        cam.AddComponent<FxPro>();
        // "Canvas" is what HudOn reads, and "AudioObj" is where pickup sounds are counted through
        // oneShotCount.
        Make("Canvas", typeof(Canvas)); Make("AudioObj", typeof(AudioSource));
        // Left disabled; AssertCut reads only its deactivated flag.
        Place<ThidPersonExampleController>(dad, t => t.enabled = false); dad.AddComponent<Animation>();
        return Make("gate");
    }
    /// <summary>
    /// Throws if no "Canvas" exists, so it is only usable after Cut.
    /// </summary>
    static bool HudOn => GameObject.Find("Canvas").GetComponent<Canvas>().enabled;
    /// <summary>
    /// With on true the camera follows the gate, the father is deactivated and the HUD is hidden;
    /// with false all three are reversed, so one call checks both the start and the end of a cut.
    /// </summary>
    void AssertCut(GameObject gate, bool on)
    {
        Assert.Same(on ? gate.transform : dad.transform, cam.GetComponent<smoothfollow>().target);
        Assert.Equal(on, dad.GetComponent<ThidPersonExampleController>().deactivated);
        Assert.Equal(!on, HudOn);
    }

    [Fact]
    public void GateOpensWithACameraCutOnceBothSocketsHoldACharger()
    {
        var gate = Cut();
        GameObject[] sockets = new GameObject[2], chargers = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Both sockets drive the same gate and each needs a score of 2, so neither charger
            // alone should open it; they sit at (0,1,0) and (10,1,0).
            sockets[i] = Place<energyTrigger>(At("socket" + i, new Vector3(10 * i, 1, 0)), e => { e.movingObject = gate; e.neededScore = 2; }).gameObject;
            sockets[i].AddComponent<MeshRenderer>();
            chargers[i] = Make("diamondCharger", typeof(BoxCollider), typeof(Rigidbody));
        }
        // One frame lets every script run its start-up before the first trigger arrives.
        Host.Step(1);

        // The first charger docks in its socket, the gate stays shut.
        Send(sockets[0], "OnTriggerEnter", chargers[0]);
        // After 4.1 s the used socket is gone, yet the gate is still at the origin and no cut has
        // started.
        Host.Run(4.1f);
        Assert.Null(GameObject.Find("socket0"));
        Assert.Equal(Vector3.zero, gate.transform.position);
        AssertCut(gate, false);

        Send(sockets[1], "OnTriggerEnter", chargers[1]);
        Host.Run(4.1f);
        AssertCut(gate, true);
        // The cut pulls the camera out from 5 to 20.
        Assert.Equal(20f, cam.GetComponent<smoothfollow>().distance);
        Host.Run(6f);
        // Each charger is expected to end exactly at its own socket's position.
        Assert.Equal(new Vector3(0, 1, 0), chargers[0].transform.position);
        Assert.Equal(new Vector3(10, 1, 0), chargers[1].transform.position);
        AssertCut(gate, false);
        // The gate's travel outlasts the cut, ending at z = 20 to three decimal places.
        Host.Run(5f);
        Assert.Equal(20f, gate.transform.position.z, 3);
    }

    [Fact]
    public void SocketWithoutACutMovesTheGateOnceThenFadesItsSound()
    {
        var gate = Cut();
        // 441000 samples at 44100 Hz give a 10 s clip, longer than the 3.3 s checked here, so
        // isPlaying turning false reflects the scripts stopping it, not the clip running out.
        gate.AddComponent<AudioSource>().clip = AudioClip.Create("gate", 441000, 1, 44100, false);
        Place<fadeAudio>(gate, f => f.enabled = false);
        // setCam false means no cut; time 2 is the move length that the 2.2 s run below waits out.
        var socket = Place<energyTrigger>(At("socket", new Vector3(0, 1, 0)), e => { e.movingObject = gate; e.setCam = false; e.playAudioOnMoving = true; e.time = 2; }).gameObject;
        var charger = Make("diamondCharger", typeof(BoxCollider), typeof(Rigidbody));
        Host.Step(1);
        Send(socket, "OnTriggerEnter", charger);
        // A second charger reaches the same socket, but the score still rises by only 1 and the
        // socket is already gone.
        Send(socket, "OnTriggerEnter", Make("diamondCharger", typeof(BoxCollider), typeof(Rigidbody)));
        Assert.Null(GameObject.Find("socket"));
        Assert.Equal(1, GameObject.Find("Button").GetComponent<hudBtns>().scoreKeep1);
        Assert.True(gate.GetComponent<AudioSource>().isPlaying);
        Host.Run(2.2f);
        Assert.True(gate.GetComponent<fadeAudio>().enabled);
        Assert.Equal(20f, gate.transform.position.z, 3);
        // Unity's overloaded == reports a destroyed object as null.
        Assert.True(socket == null);
        // 1.1 s later the fade has finished: the sound has stopped and fadeAudio has switched
        // itself off.
        Host.Run(1.1f);
        Assert.False(gate.GetComponent<AudioSource>().isPlaying || gate.GetComponent<fadeAudio>().enabled);
        AssertCut(gate, false);
    }

    [Fact]
    public void TurningSocketWaitsForItsChargerWhileTheFatherWalksThrough()
    {
        var gate = Cut();
        // rotate turns the gate to y 90 over time 1 instead of moving it.
        var socket = Place<energyTrigger>(At("socket", new Vector3(0, 1, 0)), e => { e.movingObject = gate; e.rotate = true; e.movingy = 90; e.movingz = 0; e.time = 1; e.setCam = false; }).gameObject;
        Host.Step(1);
        // The father entering must neither move the gate nor use up the socket.
        Send(socket, "OnTriggerEnter", dad);
        Host.Step(1);
        Assert.NotNull(GameObject.Find("socket"));
        Send(socket, "OnTriggerEnter", Make("diamondCharger", typeof(BoxCollider), typeof(Rigidbody)));
        // 1.3 s covers the 1 s turn with some margin.
        Host.Run(1.3f);
        Assert.Equal(90f, gate.transform.eulerAngles.y, 2);
        Assert.Null(GameObject.Find("socket"));
    }

    [Fact]
    public void TurningDoorPlateForcedOffTurnsItsDoorShutInPlace()
    {
        Scene();
        var door = At("door", new Vector3(5, 0, 5));
        // Any of the three listed objects can press the plate; intime and outTime are 1 s each.
        var plate = Place<StandonButtonRotEnd>(At("plate", new Vector3(0, 1, 0)), s =>
        {
            s.movingObject = door; s.intime = s.outTime = 1; s.triggerName = "";
            s.objectUsedAsTrigger = dad; s.objectUsedAsTrigger2 = boy; s.objectUsedAsTrigger3 = crate;
        });
        Host.Step(1);
        Send(plate.gameObject, "OnTriggerEnter", dad);
        Assert.True(plate.isON);
        Host.Run(1.3f);
        // Forced off mid-way, the door is expected at the same 78° closed angle the rotating-door
        // test starts from, and it turns in place, keeping (5,0,5).
        plate.ForceOffButton();
        Host.Run(1.3f);
        Assert.False(plate.isON);
        Assert.Equal(78f, door.transform.eulerAngles.y, 2);
        Assert.Equal(new Vector3(5, 0, 5), door.transform.position);
    }

    [Fact]
    public void OneShotPlateSinksOnceAndMovesTheWall()
    {
        Scene();
        foreach (var who in new[] { dad, boy }) Place<ignorecollison>(who, i => i.enabled = false);
        Make("AudioObj", typeof(AudioSource));
        var wall = At("wall", new Vector3(0, 0, 10));
        var plate = Place<StandonButtonONeShot>(At("plate", new Vector3(3, 1, 6)), s =>
        {
            // The wall should rise by 5 in 1 s, and the plate's sound is counted on "AudioObj".
            s.movingObject = wall; s.movingWally = 5; s.intime = 1; s.triggerName = ""; s.PUAudio = AudioClip.Create("plate", 44100, 1, 44100, false);
            s.objectUsedAsTrigger = s.objectUsedAsTrigger2 = s.objectUsedAsTrigger3 = crate;
        });
        Host.Step(1);
        Send(plate.gameObject, "OnTriggerEnter", crate);
        Host.Run(1.2f);
        // The plate sinks by 0.01 in local y, from 1 to 0.99.
        Assert.Equal(new Vector3(3, .99f, 6), plate.transform.localPosition);
        Assert.Equal(new Vector3(0, 5, 10), wall.transform.position);
        // A second press moves nothing and plays no second sound, so oneShotCount stays at 1.
        Send(plate.gameObject, "OnTriggerEnter", crate);
        Host.Run(1.2f);
        Assert.Equal(new Vector3(0, 5, 10), wall.transform.position);
        Assert.Equal(1, GameObject.Find("AudioObj").GetComponent<AudioSource>().oneShotCount);
    }

    [Fact]
    public void DiamondsOpenTheGateOnlyWhenBothCharactersHaveEnough()
    {
        var gate = Cut();
        Place<ignorecollison>(dad, i => i.enabled = false); Place<ignorecollison>(boy, i => i.enabled = false);
        // Every diamond sits at the origin and opens the same gate; dadDiamonds and boyDiamonds of
        // 1 mean one pickup by each character is needed.
        GameObject Diamond(string name, GameObject forWho) => Place<TriggerScriptsNumbered>(At(name, Vector3.zero), t =>
        {
            t.movingObject = gate; t.dadOrBoyObject = forWho; t.dadDiamonds = t.boyDiamonds = 1;
            t.PUAudio = AudioClip.Create("pickup", 44100, 1, 44100, false);
        }).gameObject;
        GameObject boys = Diamond("boyDiamond", boy), dads = Diamond("dadDiamond", dad);
        dads.AddComponent<MeshRenderer>();
        Host.Step(1);

        // A diamond is taken only by its own character; below the father's count the gate stays shut.
        Send(boys, "OnTriggerEnter", dad);
        Send(boys, "OnTriggerEnter", boy);
        Host.Step(1);
        Assert.Null(GameObject.Find("boyDiamond"));
        Assert.Equal(1, GameObject.Find("AudioObj").GetComponent<AudioSource>().oneShotCount);
        Assert.Equal(Vector3.zero, gate.transform.position);

        // The second pickup completes both counts, and the cut starts at once without any time
        // passing.
        Send(dads, "OnTriggerEnter", dad);
        AssertCut(gate, true);
        // The cut is over within 6.1 s, while the gate keeps moving until z = 20 about 9 s later.
        Host.Run(6.1f);
        AssertCut(gate, false);
        Assert.Null(GameObject.Find("dadDiamond"));
        Host.Run(9f);
        Assert.Equal(20f, gate.transform.position.z, 3);
    }

    [Fact]
    public void SteppingInRaisesTheGroundOnceCarriesTheFatherAndBringsTheCubesInTwoWaves()
    {
        // Reseeding with 9 replaces the seed 1 from GameTest, so the random rise heights repeat on
        // every run; the asserts only require whole numbers from 3 to 9.
        Random.InitState(9);
        Scene();
        // Both components are expected to be switched off while riding and back on after leaving.
        dad.AddComponent<CharacterMotor>(); dad.AddComponent<CharacterController>();
        Place<reverseBehavior>(dad, r => r.enabled = false);
        GameObject p1 = At("ground1", Vector3.zero), p2 = At("ground2", new Vector3(5, 0, 0));
        Place<enterTriggerParent>(p1);
        var zone = Place<movingGround>(At("riseZone", new Vector3(0, 0, -5)), m => { m.moving1 = p1; m.moving2 = p2; }).gameObject;
        var cubes = new GameObject[4];
        // Four cubes start hidden: go1 and go16 form the first wave, go6 and go11 the second.
        for (int i = 0; i < 4; i++) { cubes[i] = Make("cube" + i); cubes[i].SetActive(false); }
        var cubeZone = Place<turnOnMovingCubes>(At("cubeZone", Vector3.zero), t => { t.go1 = cubes[0]; t.go16 = cubes[1]; t.go6 = cubes[2]; t.go11 = cubes[3]; }).gameObject;
        Host.Step(1);

        // One unit above ground1, so riding it should keep the father exactly 1 above the piece.
        dad.transform.position = new Vector3(0, 1, 0);
        Send(p1, "OnTriggerEnter", dad);
        Send(zone, "OnTriggerEnter", dad);
        Send(cubeZone, "OnTriggerEnter", boy);
        Host.Step(1);
        // After a single frame only the first wave shows.
        Assert.True(cubes[0].activeSelf && cubes[1].activeSelf);
        Assert.False(cubes[2].activeSelf || cubes[3].activeSelf);
        Host.Run(5.1f);
        // Each piece rises a whole 3 to 9 units within 5 s; the father rides the first.
        foreach (var p in new[] { p1, p2 }) { float y = p.transform.position.y; Assert.InRange(y, 3f, 9f); Assert.Equal(Mathf.Round(y), y, 3); }
        Assert.Equal(p1.transform.position.y + 1, dad.transform.position.y, 3);
        Assert.False(dad.GetComponent<CharacterMotor>().enabled);
        Vector3 top = p1.transform.position;
        // Entering again must not raise the ground a second time; by now the second wave has
        // appeared.
        Send(zone, "OnTriggerEnter", dad);
        Host.Run(5.1f);
        Assert.Equal(top, p1.transform.position);
        Assert.True(cubes[2].activeSelf && cubes[3].activeSelf);

        // Leaving ground1 should unparent the father and restore his motor and controller within
        // 0.2 s.
        Send(p1, "OnTriggerExit", dad);
        Host.Run(.2f);
        Assert.Null(dad.transform.parent);
        Assert.True(dad.GetComponent<CharacterMotor>().enabled && dad.GetComponent<CharacterController>().enabled);
    }

    [Fact]
    public void SwitchZonesShowLampsWhileTheFatherIsInsideAndStartTheBridgeAndLight()
    {
        Scene();
        var lamps = new GameObject[3];
        for (int i = 0; i < 3; i++) { lamps[i] = Make("lamp" + i); lamps[i].SetActive(false); }
        var show = Place<enableGOTrigger>(At("showZone", Vector3.zero), e => { e.go1 = lamps[0]; e.go2 = lamps[1]; e.go3 = lamps[2]; }).gameObject;
        var bridge = Make("bridge");
        // The tween starts disabled; activateScript is expected to start it, moving the bridge up
        // 5 in 1 s with no loop.
        Place<tweenQ>(bridge, q => { q.enabled = false; q.tweeny = 5; q.time = 1; q.loopType = "none"; });
        var light = Make("light", typeof(Light)); light.GetComponent<Light>().enabled = false;
        var act = Place<activateScript>(At("activate", Vector3.zero), a => { a.scriptObject1 = bridge; a.tween1 = true; a.scriptObject2 = light; a.light2 = true; }).gameObject;
        Host.Step(1);

        // Lamps show while the father is inside (the boy does nothing).
        Send(show, "OnTriggerEnter", boy);
        Assert.False(lamps[0].activeSelf);
        Send(show, "OnTriggerEnter", dad);
        Assert.True(lamps[0].activeSelf && lamps[1].activeSelf && lamps[2].activeSelf);
        Send(show, "OnTriggerExit", dad);
        // After the father leaves, lamps 0 and 2 are hidden again.
        Assert.False(lamps[0].activeSelf || lamps[2].activeSelf);

        // The bridge moves and the light fades in to 2.5 (0.01 every 0.05 s after 1 s), then the zone goes.
        Send(act, "OnTriggerEnter", boy);
        Host.Run(1.1f);
        Assert.Equal(5f, bridge.transform.position.y, 3);
        Assert.True(light.GetComponent<Light>().enabled);
        Assert.InRange(light.GetComponent<Light>().intensity, 0f, .1f);
        // At 0.01 every 0.05 s, reaching 2.5 takes 250 steps, 12.5 s, plus the 1 s delay: 13.5 s,
        // inside the 14.1 s run so far.
        Host.Run(13f);
        Assert.InRange(light.GetComponent<Light>().intensity, 2.49f, 2.52f);
        Assert.Null(GameObject.Find("activate"));
    }

    [Fact]
    public void PlateMovesTheWallWhileTheCrateStandsOnItAndReturnsIt()
    {
        Scene();
        var wall = At("wall", new Vector3(0, 0, 10));
        var plate = Place<StandonButton>(At("plate", Vector3.zero), s => { s.movingObject = wall; s.movingWally = 5; s.objectUsedAsTrigger = crate; s.triggerName = ""; });
        Host.Step(1);
        // An object that is not the trigger leaves the plate off and its count at 0.
        Send(plate.gameObject, "OnTriggerEnter", At("rock", Vector3.zero));
        Assert.False(plate.isON);
        Assert.Equal(0f, plate.insideTrig);

        Send(plate.gameObject, "OnTriggerEnter", crate);
        Assert.True(plate.isON);
        // After 15.2 s the wall is up 5, the crate rests at (0,1,0) on the plate, and the plate
        // has sunk to -0.15.
        Host.Run(15.2f);
        Assert.Equal(new Vector3(0, 5, 10), wall.transform.position);
        Assert.Equal(new Vector3(0, 1, 0), crate.transform.position);
        Assert.Equal(-.15f, plate.transform.position.y, 4);

        Send(plate.gameObject, "OnTriggerExit", crate);
        Host.Step(1);
        Assert.False(plate.isON);
        // Halfway through the return the wall sits between 1 and 4; another 7.6 s brings it and
        // the plate fully back.
        Host.Run(7.6f);
        Assert.InRange(wall.transform.position.y, 1f, 4f);
        Host.Run(7.6f);
        Assert.Equal(new Vector3(0, 0, 10), wall.transform.position);
        Assert.Equal(0f, plate.transform.position.y, 4);
    }

    [Fact]
    public void DelayPlateKeepsTheWallMovingWhenASecondCrateStepsOn()
    {
        Scene();
        var wall = At("wall", new Vector3(0, 0, 10));
        var crate2 = At("crate2", new Vector3(-4, 0, 0));
        var plate = Place<StandonButtonDelay>(At("plate", Vector3.zero), s => { s.movingObject = wall; s.movingWally = 5; s.objectUsedAsTrigger = crate; s.objectUsedAsTrigger2 = crate2; s.triggerName = ""; });
        Host.Step(1);
        Send(plate.gameObject, "OnTriggerEnter", crate);
        Host.Run(5f);
        // A second crate steps on while the wall is still moving; the count reaches 2 and the move
        // carries on to the end.
        Send(plate.gameObject, "OnTriggerEnter", crate2);
        Assert.Equal(2f, plate.insideTrig);
        Host.Run(15f);
        Assert.Equal(new Vector3(0, 5, 10), wall.transform.position);
        Assert.Equal(-.15f, plate.transform.position.y, 4);
    }

    [Fact]
    public void GateOpensOnlyWhenAllTenWaypointsAreSteppedWithoutAMiss()
    {
        Scene();
        // Shadows the field with the same object, found by its name.
        var dad = GameObject.Find("DadWalk3");
        var gate = Make("gate");
        var map = Place<waypointsScore>(Make("Map1"), w => w.movingObject = gate);
        // Tagged "lightcube" at local y 2; a clean run should lift it to 27, while a spoiled run
        // leaves it at 2.
        var cube = Make("cube"); cube.tag = "lightcube"; cube.transform.localPosition = new Vector3(0, 2, 0);
        var steps = new GameObject[11];
        for (int i = 0; i <= 10; i++)
        {
            var z = steps[i] = At("step" + i, new Vector3(i, 0, 0));
            // Place runs this delegate at once, so i still holds this step's value; step 0 gets no
            // flag, and steps 1 to 10 set the public field score1 to score10 by reflection.
            Place<StepTrigger>(z, s => { s.movingObject = z; if (i > 0) typeof(StepTrigger).GetField("score" + i).SetValue(s, true); });
        }
        var area = Place<StepAreaTrigger>(At("area", Vector3.zero)).gameObject;
        Host.Step(1);

        // A step outside the ten (no flag) spoils the run: the cubes stay down, the gate shut, and every flag is cleared.
        foreach (var z in steps) Send(z, "OnTriggerEnter", dad);
        Assert.True(map.score10 && map.badscore);
        // Leaving the area judges the run and clears every flag, badscore included.
        Send(area, "OnTriggerExit", dad);
        Assert.False(map.score1 || map.badscore);
        Host.Run(3.2f);
        Assert.Equal(2f, cube.transform.localPosition.y, 4);
        Assert.Equal(Vector3.zero, gate.transform.position);

        // Only the ten flagged steps this time, so leaving the area should raise the cube and then
        // the gate to z = 20.
        for (int i = 1; i <= 10; i++) Send(steps[i], "OnTriggerEnter", dad);
        Send(area, "OnTriggerExit", dad);
        Host.Run(3.2f);
        Assert.Equal(27f, cube.transform.localPosition.y, 4);
        Host.Run(12f);
        Assert.Equal(new Vector3(0, 0, 20), gate.transform.position);
    }

    [Fact]
    public void RotatingDoorPlateOpensAgainOnceItHasClosed()
    {
        Scene();
        var door = Make("door");
        // Starts at 78°, the closed angle, so a press should turn it to 0.
        door.transform.eulerAngles = new Vector3(0, 78, 0);
        var plate = Place<StandonButtonRotEnd>(At("plate", Vector3.zero), s =>
        {
            s.movingObject = door; s.objectUsedAsTrigger = s.objectUsedAsTrigger2 = s.objectUsedAsTrigger3 = crate; s.intime = s.outTime = 1;
        });
        Host.Step(1);
        // Two rounds show that the plate works again after a full close.
        for (int n = 0; n < 2; n++)
        {
            Send(plate.gameObject, "OnTriggerEnter", crate);
            Host.Run(1.2f);
            Assert.Equal(0f, door.transform.eulerAngles.y, 3);
            Send(plate.gameObject, "OnTriggerExit", crate);
            Host.Run(1.2f);
            Assert.Equal(78f, door.transform.eulerAngles.y, 3);
            Assert.False(plate.isON);
        }
    }
}
