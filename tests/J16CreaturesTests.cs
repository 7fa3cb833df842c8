/*
 * Drives predators, fawns, a pack attack, the enemy that carries the boy off and charging animals
 * through trigger messages and timed runs. It asserts kills, death screens, health gauges,
 * respawns, pushes and chase distances. Scenes are assembled from named objects and configured
 * through Place. Touch delivers OnTriggerEnter by SendMessage instead of a physics contact, so
 * each test decides exactly when a contact happens. Random.InitState pins the random choices in
 * the tests whose outcome depends on them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J16CreaturesTests : GameTest
{
    GameObject dad;
    /// <summary>
    /// Calls OnTriggerEnter on every script of who's object with by's collider; DontRequireReceiver
    /// lets the message go unhandled without an error.
    /// </summary>
    public static void Touch(Component who, GameObject by) { who.SendMessage("OnTriggerEnter", by.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }
    /// <summary>
    /// GameObject.Find only matches active objects by name, so the named object must exist and be
    /// active.
    /// </summary>
    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    // The death screen a kill turns on, and the father (also for J17).
    public static GameObject DeathHud(Vector3 dadAt)
    {
        Make("Canvas", typeof(Canvas)); Make("AudioObj", typeof(AudioSource));
        // Starts disabled so the tests can see a kill turn it on.
        var death = Make("deathCanvas", typeof(Canvas)); death.GetComponent<Canvas>().enabled = false;
        var q = Make("SetupObj").AddComponent<qualitySetup>(); q.enabled = false; q.deathCanvas = death;
        // False, as its Start (not run here) leaves it with no terrain; the overlay's Awake reads it.
        typeof(qualitySetup).GetField("hasTerrain", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(q, false);
        Make("directionalSun", typeof(Light)); Make("MainCam", typeof(Camera));
        Make("Button").AddComponent<hudBtns>().enabled = false;
        // The father's controller is disabled so it gets no updates, yet its deactivated field is
        // still asserted; the added death clip lets IsPlaying("death") be checked.
        var dad = Make("DadWalk3", typeof(Animation), typeof(ThidPersonExampleController));
        dad.GetComponent<ThidPersonExampleController>().enabled = false;
        dad.transform.position = dadAt;
        dad.GetComponent<Animation>().AddClip(new AnimationClip(), "death");
        Make("deathOverlay", typeof(Image), typeof(deathCanvas));
        return dad;
    }

    // The dog told to stay, and the HUD icons of its orders (a charging animal sends it after itself).
    public static dogMove StayingDog()
    {
        foreach (var n in new[] { "dogFireImg", "dogDeerImg", "dogTentImg" }) Make(n, typeof(Image));
        var dog = Make("dog_01", typeof(Animation), typeof(BoxCollider));
        return Place<dogMove>(dog, d => { d.anim = dog.GetComponent<Animation>(); d.stay = true; });
    }

    // The dog and one predator at the origin facing +z.
    predatorMove Scene(Vector3 dadAt)
    {
        dad = DeathHud(dadAt);
        Make("dog_01", typeof(BoxCollider));
        var p = Make("pred", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        return Place<predatorMove>(p, m => m.anim = p.GetComponent<Animation>());
    }

    [Fact]
    public void PackMemberRunsDownAndKillsFatherThenAttackStops()
    {
        // The father stands 10 ahead of the predator at the origin.
        var pred = Scene(new Vector3(0, 0, 10));
        var pack = Place<GroupAttack>(Make("groupAttack"), g => g.pred1 = pred.gameObject);
        var zone = Place<groupTrigger>(Make("zone", typeof(BoxCollider)));
        Host.Step(1);
        // The dog entering the pack's zone does not start the attack; the father's entry does, and
        // marks this predator as the attacking member.
        Touch(zone, GameObject.Find("dog_01"));
        Assert.False(pack.attacking);
        Touch(zone, dad);
        Assert.True(pack.attacking && pred.groupAttackThisObj);
        // After 0.6 s the predator is striking from roughly 2 short of the father at z 10.
        Host.Run(0.6f);
        Assert.True(pred.attack);
        Assert.InRange(pred.transform.position.z, 7.5f, 8.5f);

        // The predator's contact with the father is the kill. The main canvas goes off, the death
        // canvas and hudBtns.dead come on, and the father is deactivated and plays death. The pack
        // attack also ends and the predator is marked dead.
        Touch(pred, dad);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.True(Get<Canvas>("deathCanvas").enabled && Get<hudBtns>("Button").dead);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && dad.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(pack.attacking || pred.groupAttack);
        Assert.True(pred.dead);
        // 3.1 s later the overlay's CanvasRenderer alpha has faded up to 1, within two decimals.
        Host.Run(3.1f);
        Assert.Equal(1f, Get<CanvasRenderer>("deathOverlay").GetAlpha(), 2);
        // By 6.1 s after the kill, the predator's attack flag and its dead flag have both been
        // cleared.
        Host.Run(3f);
        Assert.False(pred.groupAttackThisObj || pred.dead);
    }

    /// <summary>
    /// Builds an arrow tagged projectile, where live sets triggerON and fire sets fireArrow; its
    /// sparks start inactive so activeSelf shows whether a hit lit them.
    /// </summary>
    GameObject Arrow(bool live, bool fire)
    {
        var sparks = Make("sparks"); sparks.SetActive(false);
        var a = Make("arrows", typeof(BoxCollider)); a.tag = "projectile";
        Place<bowMove>(a, b => { b.triggerON = live; b.fireArrow = fire; b.sparks = sparks; });
        return a;
    }

    [Fact]
    public void ArrowProvokesThenFireArrowMakesItFleeButSpentArrowDoesNothing()
    {
        var pred = Scene(new Vector3(0, 0, 30));
        // Hips sits under Root under the predator, and a hit arrow is expected to end up parented
        // to it.
        var hips = Make("Hips").transform; hips.SetParent(Make("Root").transform); hips.parent.SetParent(pred.transform);
        // The health bar gets a camera and its fill image as a child, then is disabled so a hit
        // can be seen switching it on.
        var bar = Place<childNoRotate>(Make("healthCanvas"), c => c.mainCam = Make("cam", typeof(Camera)).GetComponent<Camera>());
        var img = Make("healthImage", typeof(Image)).GetComponent<Image>(); img.transform.SetParent(bar.transform);
        bar.enabled = false;
        Host.Run(1f);
        var spent = Arrow(false, false);
        // An arrow with triggerON false lights no sparks and leaves the bar off.
        Touch(pred, spent);
        Assert.False(spent.GetComponent<bowMove>().sparks.activeSelf || bar.enabled);

        var a1 = Arrow(true, false);
        // A live arrow lights the sparks and turns the bar on, sticks to the hips and moves the
        // bar under the predator, leaving the fill full at 1.
        Touch(pred, a1);
        Assert.True(a1.GetComponent<bowMove>().sparks.activeSelf && bar.enabled);
        Assert.Same(hips, a1.transform.parent);
        Assert.Same(pred.transform, bar.transform.parent);
        Assert.Equal(1f, img.fillAmount);
        var at = pred.transform.position;
        Host.Run(1.5f);
        Assert.True(pred.followDAd);
        // Worked: of the 1.5 s run only the last 0.5 s moves, and 0.5 × 15 = 7.5 falls inside 6 to
        // 8.
        Assert.InRange(Vector3.Distance(at, pred.transform.position), 6f, 8f); // 15 u/s from 1 s on

        Touch(pred, Arrow(true, true));
        // A fire arrow takes the fill from 1 to 0.8 and makes the predator flee: it is dead and
        // running, no longer following, and its target x lies within 30 either side.
        Assert.Equal(0.8f, img.fillAmount, 3);
        Assert.True(pred.dead && pred.running && !pred.followDAd);
        Assert.InRange(pred.targetPosition.x, -30f, 30f);
        // 2.3 s later the bar is off and its image has faded to alpha 0; by 20.1 s after the fire
        // arrow, dead is cleared.
        Host.Run(2.3f);
        Assert.False(bar.enabled);
        Assert.Equal(0f, img.canvasRenderer.GetAlpha(), 2);
        Host.Run(17.8f);
        Assert.False(pred.dead);
    }

    [Fact]
    public void PredatorAndNavAgentPredatorKillFawns()
    {
        var pred = Scene(new Vector3(0, 0, 50));
        // A NavMeshAgent predator beside the plain one; the respawn point at x 20 is where a new
        // fawn is expected.
        var ag = Make("agent", typeof(CharacterController), typeof(UnityEngine.AI.NavMeshAgent), typeof(Rigidbody), typeof(Animation));
        Place<predatorMoveAgent>(ag, m => m.anim = ag.GetComponent<Animation>());
        Make("animalRespawn").transform.position = new Vector3(20, 0, 0);
        var f = Make("fawn", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        f.GetComponent<Animation>().AddClip(new AnimationClip(), "death");
        // The fawn gets a death clip and a Fawn_2K child carrying turnoffInvisible.
        Make("Fawn_2K", typeof(turnoffInvisible)).transform.SetParent(f.transform);
        Place<fawnMove>(f, m => m.anim = f.GetComponent<Animation>());
        Host.Step(1);
        GameObject.Find("dog_01").SetActive(false); // away: a kill would call it to the carcass

        // The predator touching the fawn kills it and takes it as its followed target.
        Touch(f.transform, pred.gameObject);
        Assert.True(f.GetComponent<Animation>().IsPlaying("death") && pred.followDeer);
        Assert.Same(f.transform, pred.target);
        Host.Step(1);
        // One step later the killed fawn's script is gone and another fawnMove exists at x 20, the
        // respawn point; the agent predator then kills that one the same way.
        Assert.Null(f.GetComponent<fawnMove>());
        var f2 = Object.FindObjectOfType<fawnMove>().gameObject;
        Assert.Equal(20f, f2.transform.position.x, 3);
        Touch(f2.transform, ag);
        Assert.True(f2.GetComponent<Animation>().IsPlaying("death"));
        Host.Step(1);
        Assert.Null(f2.GetComponent<fawnMove>());
    }

    // The enemy that grabs the boy, with its carry spot, the fire it walks him to and its gauges.
    GameObject EvilScene(out GameObject boy, out CanvasRenderer gauge)
    {
        Make("MainCam", typeof(Camera));
        Make("Button").AddComponent<hudBtns>().enabled = false;
        // The father carries a CharacterMotor, whose movement velocity holds the push asserted in
        // the last evil-dad test.
        dad = Make("DadWalk3", typeof(CharacterController), typeof(CharacterMotor));
        boy = Make("BoyWalk3", typeof(CharacterMotor), typeof(ThidPersonExampleController));
        boy.GetComponent<ThidPersonExampleController>().enabled = false;
        // Only the first gauge's CanvasRenderer is handed back, so tests read the fade from its
        // alpha.
        gauge = Make("evilDadGauge", typeof(Image)).GetComponent<CanvasRenderer>(); Make("evilDadGauge2", typeof(Image)); Make("evilDadBar", typeof(Image));
        var evil = Make("evilDad", typeof(BoxCollider), typeof(UnityEngine.AI.NavMeshAgent), typeof(navFollowEnd), typeof(Animation));
        // The carry spot is a child of the enemy, so it moves and turns with it.
        var spot = Make("carrySpot").transform; spot.SetParent(evil.transform);
        var fire = Make("fire");
        // The out parameters are copied to locals because a C# lambda cannot use out parameters.
        var (b, g) = (boy, gauge);
        Place<evilCatchKid>(evil, e => { e.carrySpot = spot.gameObject; e.deathCapsule = fire; e.boyObj = b; e.evilGauge = g.gameObject; });
        return evil;
    }

    [Fact]
    public void EvilDadGrabsBoyAndIsBeatenByFather()
    {
        var evil = EvilScene(out var boy, out var gauge);
        var boyCtl = boy.GetComponent<ThidPersonExampleController>();
        var spot = evil.transform.Find("carrySpot");
        var fire = GameObject.Find("fire");
        Host.Step(1);

        // The boy's contact gets him grabbed: he is parented to the carry spot and deactivated,
        // and the enemy's navFollowEnd is aimed at the fire.
        Touch(evil.transform, boy);
        Assert.Same(spot, boy.transform.parent);
        Assert.True(boyCtl.deactivated);
        Assert.Same(fire.transform, evil.GetComponent<navFollowEnd>().target);
        Host.Run(2f);
        // Two seconds on, the gauge has faded up to alpha 1.
        Assert.Equal(1f, gauge.GetAlpha(), 2);

        // With attack set on hudBtns, the father's contact beats the enemy: the boy is released
        // and reactivated, and 2.5 s later evilCatchKid is gone and the gauge has faded to 0.
        Get<hudBtns>("Button").attack = true;
        Touch(evil.transform, dad);
        Assert.Null(boy.transform.parent);
        Assert.False(boyCtl.deactivated);
        Host.Run(2.5f);
        Assert.Null(evil.GetComponent<evilCatchKid>());
        Assert.Equal(0f, gauge.GetAlpha(), 2);
    }

    [Fact]
    public void SilverbackChargesAndKillsTheBoyNotTheFather()
    {
        // Seed 8 fixes the random sequence, so the outcome repeats between runs.
        Random.InitState(8);
        dad = DeathHud(new Vector3(0, 0, 9));
        var boy = Make("BoyWalk3", typeof(Animation), typeof(ThidPersonExampleController));
        boy.GetComponent<ThidPersonExampleController>().enabled = false;
        boy.GetComponent<Animation>().AddClip(new AnimationClip { length = 3 }, "death");
        // The boy stands at z 6 and the father at z 9, both ahead of the silverback at the origin.
        boy.transform.position = new Vector3(0, 0, 6);
        var dog = StayingDog();
        var ape = Make("silverback", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation)).AddComponent<silverbackMove>();
        Host.Step(1);
        // On its first step the silverback starts its charge, and the staying dog takes it as its
        // target.
        Assert.True(ape.followDAd);
        Assert.Same(ape.transform, dog.target);
        Touch(ape, boy); // the boy is within its reach before it swipes
        Host.Run(0.5f);
        Assert.True(ape.attack);
        // Half a second on it has struck: the boy is deactivated and dying and the father
        // untouched. The overlay's col is the boy, and the death canvas has replaced the main one.
        Assert.True(boy.GetComponent<ThidPersonExampleController>().deactivated && boy.GetComponent<Animation>().IsPlaying("death"));
        Assert.False(dad.GetComponent<ThidPersonExampleController>().deactivated);
        Assert.Same(boy, Get<deathCanvas>("deathOverlay").col);
        Assert.True(Get<Canvas>("deathCanvas").enabled && !Get<Canvas>("Canvas").enabled);
    }

    [Fact]
    public void NavPredatorThatMissedChasesTheFatherAgain()
    {
        Make("dog_01", typeof(BoxCollider)); Make("BoyWalk3", typeof(BoxCollider)); Make("SetupObj");
        var dad = Make("DadWalk3", typeof(BoxCollider), typeof(Animation));
        var p = Make("predator", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation), typeof(UnityEngine.AI.NavMeshAgent));
        var pm = Place<predatorMoveAgent>(p, m => m.anim = p.GetComponent<Animation>());
        dad.transform.position = new Vector3(0, 0, 1.5f);
        Host.Step(1);
        pm.followDAd = true;                               // chasing, the dad within strike range, no trigger contact
        Host.Step(2);
        Assert.True(pm.attack && !pm.move);                // it struck (no kill: dadIn false)
        dad.transform.position = new Vector3(0, 0, 3f);    // stays close past a NewHeadingRoutine tick
        Host.Run(7f);
        dad.transform.position = new Vector3(0, 0, 20f);   // walks away
        // A z above 5 shows it covered more than 5 toward the father at z 20 within the last 3 s.
        Host.Run(3f);
        Assert.True(p.transform.position.z > 5);           // frozen on Idle before the mend
    }

    [Fact]
    public void TurnedEvilDadHoldsArrowsAtItsCarrySpotAndPushesTheFatherAlongTheLineBetweenThem()
    {
        var evil = EvilScene(out _, out _);
        // Turned 90 about y, the enemy's local +z points along world +x, so the carry spot at
        // local (0, 1, 0.5) lies at world (10.5, 1, 0).
        evil.transform.position = new Vector3(10, 0, 0);
        evil.transform.rotation = Quaternion.Euler(0, 90, 0);
        evil.transform.Find("carrySpot").localPosition = new Vector3(0, 1, 0.5f);
        Host.Step(1);
        var arrow = Make("arrows", typeof(BoxCollider)); arrow.tag = "projectile";
        Place<bowMove>(arrow, b => b.sparks = Make("sparks"));
        // A projectile touching the enemy is expected to be held at the carry spot's world
        // position.
        Touch(evil.transform, arrow);
        Hud.Near(evil.transform.Find("carrySpot").position, arrow.transform.position);

        // The father is now 2 along +x from the enemy.
        dad.transform.position = new Vector3(12, 0, 0);
        evil.SendMessage("OnTriggerStay", dad.GetComponent<Collider>());
        var push = dad.GetComponent<CharacterMotor>().movement.velocity;
        Assert.Equal(0f, push.z, 3);
        // The push lies along the line between them, so its z is 0, and its size is 20 times their
        // distance: 20 × 2 = 40.
        Assert.Equal(20 * Vector3.Distance(dad.transform.position, evil.transform.position), push.magnitude, 3);
    }

    [Fact]
    public void BigCatAndLionGoBackToRoamingOnceTheyReachTheDeerTheyFollow()
    {
        // Father, boy and dog are placed 50 away, so only the deer are near the hunters.
        Make("DadWalk3", typeof(BoxCollider)).transform.position = new Vector3(0, 0, -50);
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(0, 0, -50);
        Make("dog_01", typeof(BoxCollider)).transform.position = new Vector3(0, 0, -50);
        // Each hunter stands at its x, and its deer is placed 0.5 ahead along z.
        GameObject Hunter(string name, float x) { var g = Make(name, typeof(BoxCollider), typeof(CharacterController), typeof(Animation), typeof(Rigidbody)); g.transform.position = new Vector3(x, 0, 0); return g; }
        Transform Deer(float x) { var d = Make("deer").transform; d.position = new Vector3(x, 0, 0.5f); return d; }
        var c = Hunter("cat", 0);
        var cat = Place<bigcatMove>(c, m => { m.anim = c.GetComponent<Animation>(); m.target = Deer(0); m.followDeer = true; m.roaming = false; });
        var l = Hunter("lion", 20);
        var lion = Place<lionMove>(l, m => { m.anim = l.GetComponent<Animation>(); m.target = Deer(20); m.followDeer = true; m.roaming = false; });
        // After two steps both have reached their deer, stopped following it and gone back to
        // roaming, and the cat has stopped moving.
        Host.Step(2);
        Assert.True(cat.roaming && !cat.move && !cat.followDeer);      // bit the deer
        Assert.True(lion.roaming && !lion.followDeer);
        Host.Run(1f);
        // The lion moves on from x 20 within a second; the cat is only asserted to move again
        // after five more.
        Assert.True(Vector3.Distance(new Vector3(20, 0, 0), l.transform.position) > 0.5f); // walks on
        Host.Run(5f);                                                  // past the cat's next heading
        Assert.True(cat.move && !cat.followDeer);
        Assert.True(Vector3.Distance(Vector3.zero, c.transform.position) > 1);
    }

    [Fact]
    public void FawnThatEatsBaitNoOneCarriesDoesNotFollowTheFather()
    {
        dad = Make("DadWalk3", typeof(BoxCollider));
        dad.transform.position = new Vector3(0, 0, -40);
        var f = Make("fawn", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
        var fawn = Place<fawnMove>(f, m => { m.anim = f.GetComponent<Animation>(); m.target = dad.transform; }); // left from following him earlier
        var bait = Make("hay"); bait.transform.position = new Vector3(0, 0, 0.5f);
        // worldPositionStays false keeps the trigger at the hay's position, 0.5 ahead of the fawn.
        var trig = Make("haystackTrig", typeof(BoxCollider)); trig.transform.SetParent(bait.transform, false);
        Host.Step(1);
        // After touching the bait trigger the fawn targets and eats the bait, and followDAd stays
        // false although its leftover target is the father.
        Touch(f.transform, trig);
        Host.Step(3);
        Assert.True(fawn.eattarget && fawn.eating);
        Assert.False(fawn.followDAd);
    }

    [Fact]
    public void CagedPackEndsItsAttackWhenItsLastMemberDies()
    {
        var pred = Scene(new Vector3(0, 0, 10));
        var pack = Place<GroupAttack>(Make("groupAttack"), g => { g.pred1 = pred.gameObject; g.cagedStop = true; });
        var zone = Place<groupTrigger>(Make("zone", typeof(BoxCollider)));
        Host.Step(1);
        Touch(zone, dad);
        Assert.True(pack.attacking);
        // Calling groupAttackCaged with the pack's only member ends the attack, while the zone
        // keeps hasgrouped set.
        pack.groupAttackCaged(pred.gameObject);
        Assert.False(pack.attacking);
        Assert.True(zone.hasgrouped);
    }

    [Fact]
    public void ChargingAnimalsRunAtTheCharacterTheyPicked()
    {
        Random.InitState(8);
        dad = DeathHud(new Vector3(-94, 0, 0));
        var boy = Make("BoyWalk3", typeof(CharacterController), typeof(Animation), typeof(ThidPersonExampleController));
        boy.GetComponent<ThidPersonExampleController>().enabled = false;
        // The father is at x -94 and the boy at x 106, 200 apart, so each animal has one character
        // near it.
        boy.transform.position = new Vector3(106, 0, 0);
        StayingDog();
        T Animal<T>(string name, float x, float z = 0) where T : Component
        {
            var g = Make(name, typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation));
            g.transform.position = new Vector3(x, 0, z);
            return g.AddComponent<T>();
        }
        // Each silverback starts 6 from its character; the smoke for the boy starts 10 off and the
        // one for the father √(6² + 10²) ≈ 11.7 off.
        var apeForBoy = Animal<silverbackMove>("silverback", 100);     // the father is far off
        var apeForDad = Animal<silverbackMove>("silverback", -100);    // the boy is far off
        var smokeForBoy = Animal<smokeMove>("smoke", 106, 10);
        var smokeForDad = Animal<smokeMove>("smoke", -100, 10);
        apeForBoy.turnSpeed = apeForDad.turnSpeed = smokeForBoy.turnSpeed = smokeForDad.turnSpeed = 50;
        Host.Run(1f);
        Assert.True(apeForBoy.followDAd && apeForDad.followDAd && smokeForBoy.followDAd && smokeForDad.followDAd);
        Assert.True(apeForBoy.attack && apeForDad.attack && smokeForBoy.attack && smokeForDad.attack);
        // After one second every animal is following and striking, and stands 1 to 2 from the
        // character it picked.
        foreach (var (who, animal) in new (GameObject, Component)[] { (boy, apeForBoy), (dad, apeForDad), (boy, smokeForBoy), (dad, smokeForDad) })
            Assert.InRange(Vector3.Distance(who.transform.position, animal.transform.position), 1f, 2f);
    }
}
