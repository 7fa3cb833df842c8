using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static J16CreaturesTests;

public class J17MachinesTests : GameTest
{
    static bool Dead => Get<hudBtns>("Button").dead;

    [Fact]
    public void TurretRisesAimsAndItsArrowKillsFather()
    {
        var dad = DeathHud(new Vector3(0, 0, 10)); dad.tag = "Player";
        Make("sfxObj", typeof(soundManager), typeof(AudioSource));
        Make("tent").AddComponent<boyrest>().enabled = false;
        var tpl = Make("arrow", typeof(BoxCollider), typeof(turretArrow), typeof(TrailRenderer));
        tpl.GetComponent<BoxCollider>().enabled = tpl.GetComponent<turretArrow>().enabled = tpl.GetComponent<TrailRenderer>().enabled = false;
        var turret = Make("turret", typeof(BoxCollider));
        turret.GetComponent<BoxCollider>().size = new Vector3(20, 4, 20);
        var beam = Make("beam", typeof(LineRenderer)).GetComponent<LineRenderer>(); beam.transform.SetParent(turret.transform);
        Place<turrentAttack>(turret, t => t.arrowGO = tpl);
        Host.Step(1);
        Assert.False(beam.enabled);

        Touch(turret.transform, dad);
        Host.Run(1.05f);
        Assert.Equal(1f, turret.transform.position.y, 3);
        Assert.True(beam.enabled);
        Assert.Equal(0f, Vector3.Angle(turret.transform.forward, Vector3.forward), 0);
        var shot = GameObject.Find("turretArrows");
        Assert.True(shot.CompareTag("seeker") && shot.GetComponent<turretArrow>().enabled);
        Host.Step(1);
        Touch(shot.transform, dad);
        Assert.Same(dad.transform, shot.transform.parent);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.True(Get<Canvas>("deathCanvas").enabled && Dead);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated && dad.GetComponent<Animation>().IsPlaying("death"));

        // The next arrows fly past the dead father.
        Host.Run(1f);
        var next = GameObject.FindGameObjectsWithTag("seeker")[^1];
        Assert.NotSame(shot, next);
        Touch(next.transform, dad);
        Assert.Null(next.transform.parent);
        Assert.True(next.GetComponent<turretArrow>().triggerON);
    }

    [Fact]
    public void MechLosesHealthPerHitIgnoresDoubleHitsAndDiesOnSixth()
    {
        DeathHud(new Vector3(1000, 0, 0));
        Make("BoyWalk3", typeof(CharacterController)).transform.position = new Vector3(1000, 0, 5);
        Make("piggySpot").transform.position = new Vector3(1000, 0, 0);
        Make("dog_01", typeof(BoxCollider));
        var bar = Place<childNoRotate>(Make("healthCanvas"), c => c.mainCam = Get<Camera>("MainCam"));
        var img = Make("healthImage", typeof(Image)).GetComponent<Image>(); img.transform.SetParent(bar.transform);
        bar.enabled = false;
        var boom = Make("explosion"); boom.SetActive(false);
        var mech = Make("mech", typeof(CharacterController), typeof(BoxCollider), typeof(Rigidbody), typeof(Animation), typeof(UnityEngine.AI.NavMeshAgent));
        boom.transform.SetParent(mech.transform);
        var m = Place<MechMove>(mech, x => x.explosionGO = boom);
        Host.Step(1);
        var arrow = Make("arrows", typeof(BoxCollider)); arrow.tag = "projectile";

        float[] fill = { 1f, .8f, .6f, .4f, .2f };
        for (int i = 0; i < 5; i++)
        {
            Touch(mech.transform, arrow);
            Assert.Equal(fill[i], img.fillAmount, 3);
            Assert.Same(mech.transform, bar.transform.parent);
            Host.Step(1);
            Touch(mech.transform, arrow); // the same arrow again within 0.3 s counts once
            Assert.Equal(fill[i], img.fillAmount, 3);
            if (i == 0) { Host.Run(1.2f); Assert.InRange(mech.transform.position.y, 10f, 15f); Host.Run(4f); }
            else Host.Run(0.4f);
        }
        Touch(mech.transform, arrow);
        Assert.Equal(0f, img.fillAmount);
        Assert.True(boom.activeSelf);
        Assert.False(mech.GetComponent<Rigidbody>().isKinematic);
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
        GameObject Part(string n) { var p = Make(n, typeof(MeshRenderer)); p.transform.SetParent(tpl.transform); return p; }
        Place<granadeCannon>(tpl, g => { g.explosion = Part("explosion"); g.explosion2 = Part("explosion2"); g.subSphere = Part("sub"); });
        tpl.GetComponent<granadeCannon>().explosion.SetActive(false);
        var cannon = Make("cannon", typeof(SphereCollider));
        Make("muzzle", typeof(LineRenderer)).transform.SetParent(cannon.transform);
        Place<turretCannon>(cannon, c => c.arrowGO = tpl);
        Host.Step(1);
        Touch(cannon.transform, dad);
        Host.Run(1.05f);
        var bomb = GameObject.Find("grenadeBomb");
        Host.Step(1);
        Touch(bomb.transform, dad);
        Assert.True(bomb.GetComponent<granadeCannon>().explosion.activeSelf);
        Assert.False(Get<Canvas>("Canvas").enabled);
        Assert.True(Get<Canvas>("deathCanvas").enabled && Dead);
        Assert.True(dad.GetComponent<ThidPersonExampleController>().deactivated);
    }
}
