/*
 * Tests the hostile machines against the father. Turrets rise, aim and fire arrows, and a cannon
 * fires a grenade. A mech's health bar drops per hit. A drone traps the father in a glass sphere,
 * and a tripod is stunned by an arrow and then sent at the father and the boy. A grenade that
 * catches the father late still frees him. Shared scenes come from TurretScene and the helpers
 * DeathHud, StayingDog and Touch. Each test steps the host clock and reads transforms, tags and
 * flags, with death read through Dead on the HUD button's hudBtns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static J16CreaturesTests;

public class J17MachinesTests : GameTest
{
    /// <summary>
    /// True once the HUD has marked the father dead.
    /// </summary>
    static bool Dead => Get<hudBtns>("Button").dead;

    // The father (tagged Player), a turret at the origin with its beam, and the arrow template it fires.
    static GameObject TurretScene(Vector3 dadAt, out GameObject dad, out GameObject turret, out LineRenderer beam)
    {
        dad = DeathHud(dadAt); dad.tag = "Player";
        Make("sfxObj", typeof(soundManager), typeof(AudioSource));
        Make("tent").AddComponent<boyrest>().enabled = false;
        var tpl = Make("arrow", typeof(BoxCollider), typeof(turretArrow), typeof(TrailRenderer));
        // The template's collider, script and trail are switched off so it stays inert. The fired
        // copy is checked to have its turretArrow enabled.
        tpl.GetComponent<BoxCollider>().enabled = tpl.GetComponent<turretArrow>().enabled = tpl.GetComponent<TrailRenderer>().enabled = false;
        turret = Make("turret", typeof(BoxCollider));
        turret.GetComponent<BoxCollider>().size = new Vector3(20, 4, 20);
        // The beam is a child of the turret, so it is the turret's own LineRenderer the tests
        // watch switch on and off.
        beam = Make("beam", typeof(LineRenderer)).GetComponent<LineRenderer>(); beam.transform.SetParent(turret.transform);
        return tpl;
    }

    [Fact]
    public void TurretRisesAimsAndItsArrowKillsFather()
    {
        var tpl = TurretScene(new Vector3(0, 0, 10), out var dad, out var turret, out var beam);
        Place<turrentAttack>(turret, t => t.arrowGO = tpl);
        // One step runs start-up, and with nobody touched yet the beam is still off.
        Host.Step(1);
        Assert.False(beam.enabled);

        Touch(turret.transform, dad);
        // After 1.05 s the turret has risen to y = 1. With the father straight ahead at z = 10, it
        // faces +z exactly.
        Host.Run(1.05f);
        Assert.Equal(1f, turret.transform.position.y, 3);
        Assert.True(beam.enabled);
        Assert.Equal(0f, Vector3.Angle(turret.transform.forward, Vector3.forward), 0);
        // The fired copy is found by the name turretArrows and must carry the seeker tag.
        var shot = GameObject.Find("turretArrows");
        Assert.True(shot.CompareTag("seeker") && shot.GetComponent<turretArrow>().enabled);
        Host.Step(1);
        Touch(shot.transform, dad);
        // A hit parents the arrow to the father and swaps the HUD canvas for the death canvas.
        Assert.Same(dad.transform, shot.transform.parent);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.True(Get<Canvas>("deathCanvas").enabled && Dead);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && dad.GetComponent<Animation>().IsPlaying("death"));

        // The next arrows fly past the dead father.
        Host.Run(1f);
        // The last seeker found is taken and checked not to be the arrow that already hit. On the
        // dead father it stays unparented and keeps its trigger on.
        var next = GameObject.FindGameObjectsWithTag("seeker")[^1];
        Assert.NotSame(shot, next);
        Touch(next.transform, dad);
        Assert.Null(next.transform.parent);
        Assert.True(next.GetComponent<turretArrow>().triggerON);
    }

    [Fact]
    public void MechLosesHealthPerHitIgnoresDoubleHitsAndDiesOnSixth()
    {
        // The father, the boy and piggySpot sit about 1000 away along x, away from the mech.
        DeathHud(new Vector3(1000, 0, 0));
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(1000, 0, 5);
        Make("piggySpot").transform.position = new Vector3(1000, 0, 0);
        Make("dog_01", typeof(BoxCollider));
        // The health canvas starts disabled and unparented. The first hit moves it under the mech.
        var bar = Place<childNoRotate>(Make("healthCanvas"), c => c.mainCam = Get<Camera>("MainCam"));
        var img = Make("healthImage", typeof(Image)).GetComponent<Image>(); img.transform.SetParent(bar.transform);
        bar.enabled = false;
        // The explosion starts inactive as a child of the mech and is switched on by the killing
        // hit.
        var boom = Make("explosion"); boom.SetActive(false);
        var mech = Make("mech", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation), typeof(UnityEngine.AI.NavMeshAgent));
        boom.transform.SetParent(mech.transform);
        var m = Place<MechMove>(mech, x => x.explosionGO = boom);
        Host.Step(1);
        var arrow = Make("arrows", typeof(BoxCollider)); arrow.tag = "projectile";

        // Fill after each of the first five hits. The first hit leaves the bar full and each later
        // hit takes 0.2, so the sixth below brings it to 0.
        float[] fill = { 1f, .8f, .6f, .4f, .2f };
        for (int i = 0; i < 5; i++)
        {
            Touch(mech.transform, arrow);
            Assert.Equal(fill[i], img.fillAmount, 3);
            Assert.Same(mech.transform, bar.transform.parent);
            Host.Step(1);
            Touch(mech.transform, arrow); // the same arrow again within 0.3 s counts once
            Assert.Equal(fill[i], img.fillAmount, 3);
            // After the first hit the mech rises to between 10 and 15 within 1.2 s, then 4 more
            // seconds pass before the next hit. The other gaps of 0.4 s lie just past the 0.3 s
            // window for repeated hits.
            if (i == 0) { Host.Run(1.2f); Assert.InRange(mech.transform.position.y, 10f, 15f); Host.Run(4f); }
            else Host.Run(0.4f);
        }
        Touch(mech.transform, arrow);
        Assert.Equal(0f, img.fillAmount);
        Assert.True(boom.activeSelf);
        Assert.False(mech.GetComponent<Rigidbody>().isKinematic);
        // Destroy takes effect at the end of a frame, so the removed components are checked after
        // one more step.
        Host.Step(1);
        Assert.Null(mech.GetComponent<MechMove>());
        Assert.Null(mech.GetComponent<UnityEngine.AI.NavMeshAgent>());
        Assert.Null(mech.GetComponent<Animation>());
    }

    [Fact]
    public void CannonGrenadeKillsFatherAndMarksHimDead()
    {
        var dad = DeathHud(new Vector3(0, 0, 10)); dad.tag = "Player";
        Make("BoyWalk3");
        var tpl = Make("bomb", typeof(SphereCollider), typeof(MeshRenderer), typeof(Rigidbody));
        // Each part is a MeshRenderer child of the bomb template, so every fired copy has its own
        // set of parts.
        GameObject Part(string n) { var p = Make(n, typeof(MeshRenderer)); p.transform.SetParent(tpl.transform); return p; }
        Place<granadeCannon>(tpl, g => { g.explosion = Part("explosion"); g.explosion2 = Part("explosion2"); g.subSphere = Part("sub"); });
        // The explosion is hidden on the template, so the hit must turn it on in the fired copy.
        tpl.GetComponent<granadeCannon>().explosion.SetActive(false);
        var cannon = Make("cannon", typeof(SphereCollider));
        Make("muzzle", typeof(LineRenderer)).transform.SetParent(cannon.transform);
        Place<turretCannon>(cannon, c => c.arrowGO = tpl);
        Host.Step(1);
        Touch(cannon.transform, dad);
        // After 1.05 s the cannon has fired a copy named grenadeBomb.
        Host.Run(1.05f);
        var bomb = GameObject.Find("grenadeBomb");
        // One step lets the fired copy start before it touches the father.
        Host.Step(1);
        Touch(bomb.transform, dad);
        Assert.True(bomb.GetComponent<granadeCannon>().explosion.activeSelf);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.True(Get<Canvas>("deathCanvas").enabled && Dead);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated);
    }

    [Fact]
    public void TurretSinksAndStopsFiringWhenFatherLeaves()
    {
        var tpl = TurretScene(new Vector3(10, 0, 10), out var dad, out var turret, out var beam);
        Place<turretRotate>(turret, t => t.arrowGO = tpl);
        Host.Step(1);
        Touch(turret.transform, dad);
        Assert.True(beam.enabled);
        Host.Run(1.05f);
        Assert.Equal(1f, turret.transform.position.y, 3);
        Assert.Equal(45f, turret.transform.eulerAngles.y, 0);
        Assert.Single(GameObject.FindGameObjectsWithTag("seeker"));

        turret.SendMessage("OnTriggerExit", dad.GetComponent<Collider>());
        Assert.False(beam.enabled);
        Host.Run(1.3f);
        Assert.Equal(0f, turret.transform.position.y, 3);
        Assert.Equal(0f, Mathf.DeltaAngle(0f, turret.transform.eulerAngles.y), 0);
        Host.Run(2f);
        Assert.Single(GameObject.FindGameObjectsWithTag("seeker"));
    }

    [Fact]
    public void DroneTrapsFatherInGlassSphereAndFreesHimAfterSevenSeconds()
    {
        // A fixed seed makes the random choices in the scene repeat from run to run.
        Random.InitState(8);
        var dad = DeathHud(new Vector3(0, 0, 10)); dad.AddComponent<CharacterMotor>();
        var dadCtl = dad.GetComponent<ThidPersonExampleController>();
        var boy = Make("BoyWalk3", typeof(CharacterMotor), typeof(ThidPersonExampleController));
        boy.GetComponent<ThidPersonExampleController>().enabled = false; boy.transform.position = new Vector3(50, 0, 0);
        // The staying dog's target is read to see it turn from the drone to the father.
        var dog = StayingDog();
        var pred = Make("predator", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        pred.transform.position = new Vector3(0, 0, -200);
        var hunter = Place<predatorMove>(pred, m => m.anim = pred.GetComponent<Animation>());
        // This top-level Fireworks and the one under the glass sphere share a name. Fireworks2 is
        // the emitter the trap turns on.
        Make("Fireworks", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>().emit = false;
        var fireworks = Make("Fireworks2", typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>(); fireworks.emit = false;
        var glass = Place<glassSphereDestroy>(Make("glassSphere"));
        Make("Fireworks", typeof(EllipsoidParticleEmitter)).transform.SetParent(glass.transform);
        var drone = Make("drone", typeof(Rigidbody), typeof(BoxCollider));
        var body = Make("body").transform; body.SetParent(drone.transform);
        Make("mesh", typeof(MeshRenderer)).transform.SetParent(body);
        var d = drone.AddComponent<droneMove>();
        Host.Step(1);
        Assert.True(d.followDad);
        Assert.Same(drone.transform, dog.target);
        Host.Run(0.6f);
        Assert.InRange(drone.transform.position.z, 8.5f, 9.5f); // 15 u/s at the father

        // The first touch traps the father. One sphereGlass is created under him, his controller
        // is deactivated, and the predator is sent after him.
        Touch(drone.transform, dad);
        Touch(drone.transform, dad); // a trapped father is not trapped again
        var sphere = Assert.Single(GameObject.FindGameObjectsWithTag("sphereGlass"));
        Assert.Same(dad.transform, sphere.transform.parent);
        Assert.True(dadCtl.deactivated && fireworks.emit);
        Assert.True(hunter.followDAd && !hunter.roaming);
        Assert.Same(dad.transform, dog.target);
        // At 6.8 s the father is lifted to y = 1 and still held. By 7.1 s the sphere is gone and
        // he is free, so the release falls between the two.
        Host.Run(6.8f);
        Assert.Equal(1f, dad.transform.position.y, 2); // lifted into the sphere
        Assert.True(dadCtl.deactivated);
        Host.Run(0.3f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("sphereGlass"));
        Assert.False(dadCtl.deactivated || fireworks.emit);
        Assert.True(hunter.roaming && !hunter.followDAd);
    }

    [Fact]
    public void ArrowStunsTripodThenItChargesAndTheZoneSendsItAfterTheBoy()
    {
        // Same seed as the drone test, for repeatable random choices.
        Random.InitState(8);
        // Father and boy stand 30 out on different axes, so the closing distance to each shows
        // which one the tripod heads for.
        var dad = DeathHud(new Vector3(0, 0, 30)); dad.AddComponent<ignorecollison>().enabled = false;
        var boy = Make("BoyWalk3", typeof(CharacterController)); boy.transform.position = new Vector3(30, 0, 0);
        boy.AddComponent<ignorecollison>().enabled = false;
        var glow = Make("particleGlowMasterBoy", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
        var tri = Make("tripod", typeof(UnityEngine.AI.NavMeshAgent), typeof(Animation), typeof(BoxCollider)); tri.tag = "tripod";
        foreach (var c in new[] { "tripodWalk", "tripodIdle" }) tri.GetComponent<Animation>().AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Loop }, c);
        var t = tri.AddComponent<tripodMove>();
        var zone = Place<tripodAttack>(Make("zone", typeof(BoxCollider)), z => z.tripodNumber = 1);
        Host.Step(1);
        var arrow = Make("arrows", typeof(BoxCollider));
        // An armed arrow that touches the tripod is reparented two levels below it and stops the
        // tripod on its idle clip.
        Place<bowMove>(arrow, b => b.triggerON = true);
        Touch(arrow.transform, tri);
        Assert.Same(tri.transform, arrow.transform.parent.parent);
        Assert.True(tri.GetComponent<Animation>().IsPlaying("tripodIdle"));
        var at = tri.transform.position;
        // The tripod stays put for 1.1 s and has turned on the father by 1.7 s. The next 0.5 s
        // then bring it about 5 units closer.
        Host.Run(1.1f);
        Assert.Equal(at, tri.transform.position);
        Host.Run(0.6f);
        Assert.True(t.attackDad);
        float toDad = Vector3.Distance(dad.transform.position, tri.transform.position);
        Host.Run(0.5f);
        Assert.InRange(toDad - Vector3.Distance(dad.transform.position, tri.transform.position), 4.5f, 5.1f); // 10 u/s

        // The father touching the zone turns the attack onto the boy and starts the boy's glow.
        Touch(zone, dad);
        Assert.True(t.attackKid && glow.enableEmission);
        float toBoy = Vector3.Distance(boy.transform.position, tri.transform.position);
        Host.Run(0.5f);
        Assert.InRange(toBoy - Vector3.Distance(boy.transform.position, tri.transform.position), 4.5f, 5.1f);
        Host.Run(10f); // the boy never came in: the attack is called off
        Assert.False(t.attackKid || t.attackDad || zone.attackKid || glow.enableEmission);
    }

    [Fact]
    public void GrenadeSphereCatchingTheFatherLateStillFreesHim()
    {
        var dad = DeathHud(new Vector3(0, 0, 10)); dad.AddComponent<BoxCollider>();
        var dadCtl = dad.GetComponent<ThidPersonExampleController>();
        Make("BoyWalk3", typeof(ThidPersonExampleController)).GetComponent<ThidPersonExampleController>().enabled = false;
        Make("predator");
        StayingDog();
        foreach (var n in new[] { "Fireworks", "Fireworks2" }) Make(n, typeof(EllipsoidParticleEmitter)).GetComponent<EllipsoidParticleEmitter>().emit = false;
        var glass = Place<glassSphereDestroy>(Make("glassSphere"));
        Make("Fireworks", typeof(EllipsoidParticleEmitter)).transform.SetParent(glass.transform);
        var nade = Make("grenade", typeof(SphereCollider), typeof(MeshRenderer), typeof(Rigidbody));
        GameObject Part(string n) { var p = Make(n, typeof(MeshRenderer)); p.transform.SetParent(nade.transform); p.SetActive(false); return p; }
        var g = Place<grenadeTrigger>(nade, t => { t.explosion = Part("explosion"); t.explosion2 = Part("explosion2"); t.subSphere = Part("sub"); });
        Host.Step(1);
        // Arming starts the grenade's self-destruct countdown, and the catch comes 10 s into it.
        g.startdestroy();
        Host.Run(10f);
        Touch(nade.transform, dad); // caught 10 s after arming, past the 13 s self-destruct minus the 7 s hold
        Assert.True(dadCtl.deactivated);
        // 7.2 s after the catch, 17.2 s after arming, the father is free and the grenade object is
        // gone.
        Host.Run(7.2f);
        Assert.False(dadCtl.deactivated);
        Assert.Null(GameObject.Find("grenade"));
    }
}
