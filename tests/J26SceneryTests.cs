/*
 * Checks scenery scripts by their visible effects: lightning flashing the fog and the sun, a
 * turning prop that stops while off screen, fog that clears at the start and takes a zone's
 * colour, UI placed over a world object, props removed after set times, props swaying to added
 * angles and back, and a path block leaving a steam puff. Each test creates only the objects a
 * script needs, places the script with its fields set, then runs time and reads back render
 * settings, transforms or whether objects still exist. Random.InitState(1) fixes the random
 * timings so the ranges hold.
 */
using UnityEngine;
using Xunit;

public class J26SceneryTests : GameTest
{
    static readonly Color Grey = new Color(.5f, .5f, .5f, 1);

    [Fact]
    public void LightningFlashesTheFogAndTheSun()
    {
        // With the seed fixed, the random gap between flashes repeats from run to run.
        Random.InitState(1);
        RenderSettings.fogColor = Grey;
        var sun = Make("directionalSun", typeof(Light)).GetComponent<Light>();
        sun.intensity = .8f;
        Place<lightningQ>(Make("sky"), l => l.OtherColor = Color.white);
        // No flash comes in the first 4.95 s, so the fog is still grey.
        Host.Run(4.95f);
        Assert.Equal(Grey, RenderSettings.fogColor);
        while (sun.intensity != 1.5f) Host.Step(1);
        // The flash lands between 5 and 5.05 s, lifting the sun to 1.5 and turning the fog white.
        Assert.InRange(Time.time, 5f, 5.05f);
        Assert.Equal(Color.white, RenderSettings.fogColor);
        // 0.7 s later the fog and the sun are back at grey and 0.8.
        Host.Run(.7f);
        Assert.Equal(Grey, RenderSettings.fogColor);
        Assert.Equal(.8f, sun.intensity);
        float end = Time.time;
        while (sun.intensity != 1.5f && Time.time < end + 21) Host.Step(1);
        // The next flash comes 4.2 to 20.1 s later; the loop above gives up after 21 s, so a
        // missing flash fails this range.
        Assert.InRange(Time.time - end, 4.2f, 20.1f);
    }

    // A prop turning 360 degrees every 8 s, its renderer seen or not.
    static GameObject Prop(bool visible)
    {
        var p = Make("prop", typeof(MeshRenderer));
        p.GetComponent<Renderer>().isVisible = visible;
        Place<RotateSample1>(p);
        Place<turnoffInvisible>(p, t => { t.tween = true; t.notRoot = true; });
        return p;
    }

    [Fact]
    public void OffScreenPropStopsTurning()
    {
        var prop = Prop(false);
        Host.Run(1.1f);
        float y = prop.transform.eulerAngles.y;
        // At 45 degrees a second, 1.1 s would give 49.5; a reading of 44 to 47 shows the unseen
        // prop stops after roughly its first second.
        Assert.InRange(y, 44, 47);
        Host.Run(1f);
        Assert.Equal(y, prop.transform.eulerAngles.y);
        // Once visible it turns 45 degrees in a second, then stops again on the next invisible
        // message.
        prop.SendMessage("OnBecameVisible");
        Host.Run(1f);
        Assert.Equal(y + 45, prop.transform.eulerAngles.y, 0);
        prop.SendMessage("OnBecameInvisible");
        y = prop.transform.eulerAngles.y;
        Host.Run(1f);
        Assert.Equal(y, prop.transform.eulerAngles.y);

        Host.Reset();
        prop = Prop(true);
        Host.Run(2f);
        // A prop seen from the start keeps turning: two seconds give about 90 degrees.
        Assert.InRange(prop.transform.eulerAngles.y, 85, 92);
    }

    [Fact]
    public void FogClearsAtTheStartAndTakesTheFathersZoneColour()
    {
        RenderSettings.fogMode = FogMode.Exponential;
        RenderSettings.fogColor = Grey;
        var cam = Make("MainCam");
        Place<fadeSceneIn>(Make("fade"), f => f.vigCAm = cam);
        Host.Step(1);
        // After one frame the fade has lifted the camera to y 100 and set thick fog near 0.3,
        // which thins to about 0.04 by 4.5 s.
        Assert.Equal(100f, cam.transform.position.y);
        Assert.InRange(RenderSettings.fogDensity, .29f, .3f);
        Host.Run(4.5f);
        Assert.InRange(RenderSettings.fogDensity, .039f, .04f);

        var zone = Place<fadefogandColor>(Make("zone"), f => { f.fadethecolor = true; f.OtherColor = Color.white; });
        Host.Step(1);
        // A crate entering the zone leaves the fog grey; only the father's collider starts the
        // colour change.
        zone.SendMessage("OnTriggerEnter", Make("crate", typeof(BoxCollider)).GetComponent<Collider>());
        Host.Run(5f);
        Assert.Equal(Grey, RenderSettings.fogColor);
        zone.SendMessage("OnTriggerEnter", Make("DadWalk3", typeof(BoxCollider)).GetComponent<Collider>());
        Host.Run(10f);
        // The red channel climbs from grey's 0.5 toward white's 1: about 0.8 after 10 s, about
        // 0.96 after 26 s, then holds.
        Assert.InRange(RenderSettings.fogColor.r, .8f, .83f);
        Host.Run(16f);
        float r = RenderSettings.fogColor.r;
        Assert.InRange(r, .95f, .97f);
        Host.Run(5f);
        Assert.Equal(r, RenderSettings.fogColor.r, 2);
    }

    [Fact]
    public void UiStaysOverItsObjectAndTimedPropsGo()
    {
        var cam = Make("cam", typeof(Camera));
        cam.tag = "MainCamera";
        var canvas = Make("canvas", typeof(Canvas), typeof(RectTransform));
        // A 1920×1080 canvas matches the screen, whose centre the marker reports as (960, 540).
        canvas.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1080);
        var label = Make("label", typeof(RectTransform)).GetComponent<RectTransform>();
        var thing = Make("thing"); thing.transform.position = new Vector3(0, 0, 10);
        Place<canvasAboveObject>(Make("above"), c => { c.WorldObject = thing; c.Cam = cam.GetComponent<Camera>(); c.Canvass = canvas.GetComponent<Canvas>(); c.UI_Element = label; });
        var marker = Make("marker");
        Place<uiOverGameobject>(marker, u => u.target = thing.transform);
        Place<bendGrass>(thing);
        Host.Step(2);
        Assert.Equal(Vector2.zero, label.anchoredPosition);
        Assert.Equal(new Vector3(960, 540, 0), marker.transform.position);
        // Raising the object by 10·tan 30° at depth 10 puts it on the top edge of a camera with a
        // 60-degree vertical view: label y 540 from the centre, marker y 1080.
        thing.transform.position = new Vector3(0, 10 * Mathf.Tan(30 * Mathf.Deg2Rad), 10);
        Host.Step(2);
        Assert.Equal(540f, label.anchoredPosition.y, 2);
        Assert.Equal(1080f, marker.transform.position.y, 2);
        Assert.Equal(10f, Shader.GetGlobalFloat("_obsy"));

        var smoke = Make("smoke", typeof(ParticleSystem));
        var ps = Place<destroyParticleSys>(smoke);
        var rock = Place<DestroyIntime>(Make("rock"), d => d.destryTime = 2);
        Host.Step(1);
        // destroyandInst starts the two-second count: the rock is still there at 1.9 s and gone by
        // 2.1 s.
        rock.destroyandInst();
        Host.Run(1.9f);
        Assert.True(rock && smoke);
        Host.Run(.2f);
        Assert.False(rock);
        // After noLoop the smoke's object is gone within 5.1 s.
        ps.noLoop();
        Host.Run(5.1f);
        Assert.False(smoke);
    }

    // Degrees between a prop's rotation and its rest rotation turned by the added angles.
    static float Off(GameObject go, Quaternion rest, Vector3 added) { return Quaternion.Angle(Quaternion.Normalize(go.transform.rotation), rest * Quaternion.Euler(added)); }

    [Fact]
    public void PropsSwayToTheirAddedAnglesAndBack()
    {
        Random.InitState(1);
        var rest = Quaternion.Euler(0, 90, 0);
        var boat = Make("boat"); boat.transform.rotation = rest;
        Place<boatWaves>(boat);
        var tree = Make("tree"); tree.transform.rotation = rest;
        Place<RandomRotateVariation1>(tree);
        var leaf = Make("leaf");
        Place<RandomRotateVariation>(leaf);
        float most = 0, least = 9;
        for (int i = 0; i < 60; i++)
        {
            Host.Step(1);
            float z = leaf.transform.eulerAngles.z;
            most = Mathf.Max(most, z); least = Mathf.Min(least, z);
        }
        // Over 60 frames the leaf's z angle swings across the full 0 to 5 degrees.
        Assert.Equal(5f, most, 3);
        Assert.Equal(0f, least, 3);
        Host.Run(2.05f);
        // The boat reaches its added (3, 3, 0) by about 2 s and is back at rest three seconds
        // later.
        Assert.InRange(Off(boat, rest, new Vector3(3, 3, 0)), 0, .1f);
        Host.Run(3f);
        Assert.InRange(Off(boat, rest, Vector3.zero), 0, .1f);
        Host.Run(1.1f);
        Assert.InRange(Off(tree, rest, new Vector3(6, 2, 10)), 0, .6f); // small turns on three axes add up to about, not exactly, the sum
        Host.Run(7.1f);
        Assert.InRange(Off(tree, rest, Vector3.zero), 0, .1f);
    }

    [Fact]
    public void PathBlockGoesAfterFiveSecondsInAPuffOfSteam()
    {
        var steam = Make("FX_Steam", typeof(EllipsoidParticleEmitter));
        steam.transform.rotation = Quaternion.Euler(-90, 0, 0);
        steam.GetComponent<EllipsoidParticleEmitter>().emit = false;
        // The block's clone name and the FX_Steam template are what the script works with; the
        // template's emitter is off.
        var block = Place<DestroyAfterTime>(Make("CreationCube(Clone)"));
        block.transform.position = new Vector3(4, 1, 2);
        Host.Step(1);
        block.destroyandInst();
        Host.Run(4.9f);
        Assert.True(block);
        Host.Run(.2f);
        Assert.False(block);
        var puff = GameObject.Find("FX_Steam(Clone)");
        // The puff appears at the block's position with the template's rotation and its emitter
        // on, while the template stays off.
        Assert.Equal((new Vector3(4, 1, 2), steam.transform.rotation, true), (puff.transform.position, puff.transform.rotation, puff.GetComponent<EllipsoidParticleEmitter>().emit));
        Assert.False(steam.GetComponent<EllipsoidParticleEmitter>().emit);
        Host.Run(1f);
        // The puff is gone a second later while the template remains.
        Assert.False(puff);
        Assert.True(steam);
    }
}
