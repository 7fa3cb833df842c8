using UnityEngine;
using Xunit;

public class J19PuzzlesTests : GameTest
{
    GameObject crate;
    static void Send(GameObject zone, string msg, GameObject who) { zone.SendMessage(msg, who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    static GameObject At(string name, Vector3 at) { var g = Make(name, typeof(BoxCollider)); g.transform.position = at; return g; }
    void Scene()
    {
        Make("MainCam");
        Place<hudBtns>(Make("Button"), h => h.enabled = false);
        At("DadWalk3", new Vector3(0, 0, -20)); At("BoyWalk3", new Vector3(3, 0, -20));
        crate = At("crate", new Vector3(4, 0, 0));
    }

    [Fact]
    public void PlateMovesTheWallWhileTheCrateStandsOnItAndReturnsIt()
    {
        Scene();
        var wall = At("wall", new Vector3(0, 0, 10));
        var plate = Place<StandonButton>(At("plate", Vector3.zero), s => { s.movingObject = wall; s.movingWally = 5; s.objectUsedAsTrigger = crate; s.triggerName = ""; });
        Host.Step(1);
        Send(plate.gameObject, "OnTriggerEnter", At("rock", Vector3.zero));
        Assert.False(plate.isON);
        Assert.Equal(0f, plate.insideTrig);

        Send(plate.gameObject, "OnTriggerEnter", crate);
        Assert.True(plate.isON);
        Host.Run(15.2f);
        Assert.Equal(new Vector3(0, 5, 10), wall.transform.position);
        Assert.Equal(new Vector3(0, 1, 0), crate.transform.position);
        Assert.Equal(-.15f, plate.transform.position.y, 4);

        Send(plate.gameObject, "OnTriggerExit", crate);
        Host.Step(1);
        Assert.False(plate.isON);
        Host.Run(7.6f);
        Assert.InRange(wall.transform.position.y, 1f, 4f);
        Host.Run(7.6f);
        Assert.Equal(new Vector3(0, 0, 10), wall.transform.position);
        Assert.Equal(0f, plate.transform.position.y, 4);
    }

    [Fact]
    public void GateOpensOnlyWhenAllTenWaypointsAreSteppedWithoutAMiss()
    {
        Scene();
        var dad = GameObject.Find("DadWalk3");
        var gate = Make("gate");
        var map = Place<waypointsScore>(Make("Map1"), w => w.movingObject = gate);
        var cube = Make("cube"); cube.tag = "lightcube"; cube.transform.localPosition = new Vector3(0, 2, 0);
        var steps = new GameObject[11];
        for (int i = 0; i <= 10; i++)
        {
            var z = steps[i] = At("step" + i, new Vector3(i, 0, 0));
            Place<StepTrigger>(z, s => { s.movingObject = z; if (i > 0) typeof(StepTrigger).GetField("score" + i).SetValue(s, true); });
        }
        var area = Place<StepAreaTrigger>(At("area", Vector3.zero)).gameObject;
        Host.Step(1);

        // A step outside the ten (no flag) spoils the run: the cubes stay down, the gate shut, and every flag is cleared.
        foreach (var z in steps) Send(z, "OnTriggerEnter", dad);
        Assert.True(map.score10 && map.badscore);
        Send(area, "OnTriggerExit", dad);
        Assert.False(map.score1 || map.badscore);
        Host.Run(3.2f);
        Assert.Equal(2f, cube.transform.localPosition.y, 4);
        Assert.Equal(Vector3.zero, gate.transform.position);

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
        door.transform.eulerAngles = new Vector3(0, 78, 0);
        var plate = Place<StandonButtonRotEnd>(At("plate", Vector3.zero), s =>
        {
            s.movingObject = door; s.objectUsedAsTrigger = s.objectUsedAsTrigger2 = s.objectUsedAsTrigger3 = crate; s.intime = s.outTime = 1;
        });
        Host.Step(1);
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
