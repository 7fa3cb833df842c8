/*
 * Checks how key taps, zone trigger messages and the right stick set the follow camera's height,
 * distance and target rotation, and the initial camera values stored on each character's
 * ignorecollison component. Each test builds the HUD scene and runs it for half a second. It then
 * mixes inputs or trigger messages with timed runs and asserts through the Stored and Follows
 * helpers. Those helpers take their three values in different orders.
 */
using InControl;
using UnityEngine;
using Xunit;

public class J10CameraTests : GameTest
{
    /// <summary>
    /// Asserts the three initial camera values kept on a character's ignorecollison component, in
    /// the order angle, height, distance, unlike Follows.
    /// </summary>
    static void Stored(GameObject who, float angle, float height, float dist)
    {
        var ic = who.GetComponent<ignorecollison>();
        Assert.Equal((angle, height, dist), (ic.InitialcameraAngle, ic.InitialcameraHeight, ic.InitialcameraDist));
    }
    /// <summary>
    /// Asserts the follow camera's current height, distance and target rotation, in that order.
    /// </summary>
    static void Follows(Hud s, float height, float dist, float angle)
    {
        Assert.Equal((height, dist, angle), (s.Follow.height, s.Follow.distance, s.Follow.targetRotation));
    }

    [Fact]
    public void ZoomBirdsEyeAndTurnKeysSetTheFollowCamera()
    {
        var s = HudScene.Build();
        // After half a second the defaults are height 5, distance 10 and rotation 0, and the same
        // values are stored on the father.
        Host.Run(0.5f);
        Follows(s, 5, 10, 0);
        Stored(s.Dad, 0, 5, 10);
        // The first LeftShift from the default view gives height 10 and distance 20, stores them
        // on the father and leaves zoomvar false.
        Hud.Tap(KeyCode.LeftShift);
        Follows(s, 10, 20, 0);
        Stored(s.Dad, 0, 10, 20);
        Assert.False(s.Dad.GetComponent<ignorecollison>().zoomvar);
        Host.Run(10f);
        // With angle 0 the camera settles 10 up and 20 back along -z, and its forward vector
        // points at the father.
        Hud.Near(new Vector3(0, 10, -20), s.Cam.transform.position);
        Hud.Near((s.Dad.transform.position - s.Cam.transform.position).normalized, s.Cam.transform.forward);

        // A second LeftShift zooms in to height 5 and distance 8 and sets zoomvar.
        Hud.Tap(KeyCode.LeftShift);
        Follows(s, 5, 8, 0);
        Assert.True(s.Dad.GetComponent<ignorecollison>().zoomvar);
        // C toggles the bird's-eye view: turning it on gives height 12 and distance 5, and turning
        // it off returns to the zoomed 5 and 8.
        Hud.Tap(KeyCode.C);
        Assert.True(s.H.BirdeyeVar);
        Follows(s, 12, 5, 0);
        Hud.Tap(KeyCode.C);
        Assert.False(s.H.BirdeyeVar);
        Follows(s, 5, 8, 0);

        // Turns step by 45; 0 and 360 are the same view for either key.
        foreach (var (key, angle) in new[] { (KeyCode.B, 315f), (KeyCode.V, 0f), (KeyCode.V, 45f), (KeyCode.B, 360f), (KeyCode.V, 45f) })
        {
            // Traced from rotation 0: B gives 315, then V gives 0, V gives 45, B gives 360 and V
            // gives 45 again. Each tap moves 45; at the wrap, V lands on 0 and B lands on 360.
            Hud.Tap(key);
            Assert.Equal(angle, s.Follow.targetRotation);
        }
    }

    [Fact]
    public void TheBoyZoomsOutToTheFathersHeight()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        // After Alpha2 the zoom steps run the other way round: the first LeftShift zooms in to 5
        // and 8, the second zooms out to 10 and 20, and those values are stored on the boy.
        Hud.Tap(KeyCode.Alpha2);
        Hud.Tap(KeyCode.LeftShift);
        Follows(s, 5, 8, 0);
        Hud.Tap(KeyCode.LeftShift);
        Follows(s, 10, 20, 0);
        Stored(s.Boy, 0, 10, 20);
    }

    [Fact]
    public void ZoneSetsTheCameraWhileTheFatherIsInsideButNotWhileTheStickTurnsIt()
    {
        var s = HudScene.Build();
        // A zone whose box collider is 10 on a side and which asks for height 15, distance 12 and
        // angle 90.
        var zone = HudScene.Make("camZone", go =>
        {
            go.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
            var t = go.AddComponent<CamAreaTrigger>();
            t.cameraHeight = 15; t.cameraDist = 12; t.cameraAngle = 90;
        });
        // A collider on neither character, used to show that its entry changes neither the camera
        // nor the stored values.
        var rock = new GameObject("rock", typeof(BoxCollider));
        Host.Run(0.5f);
        // Delivers trigger messages straight to the zone with the given object's collider;
        // DontRequireReceiver keeps an unhandled message from raising an error.
        void Send(string m, GameObject who) { zone.SendMessage(m, who.GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver); }

        Send("OnTriggerEnter", rock);
        Host.Run(0.2f);
        Stored(s.Dad, 0, 5, 10);
        Follows(s, 5, 10, 0);

        // The father's entry stores the zone's values on him at once, while the follow camera only
        // reaches them after the short run below.
        Send("OnTriggerEnter", s.Dad);
        Stored(s.Dad, 90, 15, 12);
        Assert.Equal(RenderSettings.fogDensity, s.H.fogdensity);
        Host.Run(0.12f);
        Follows(s, 15, 12, 90);
        Host.Run(10f);
        // Angle 90 puts the settled camera 12 along -x at height 15, the zone's distance and
        // height.
        Hud.Near(new Vector3(-12, 15, 0), s.Cam.transform.position);
        // Leaving restores height 5, distance 10 and angle 0, both on the camera and in the
        // father's stored values.
        Send("OnTriggerExit", s.Dad);
        Follows(s, 5, 10, 0);
        Stored(s.Dad, 0, 5, 10);
        Host.Run(3f);

        // Full right stick X for one second sets movingCam, raises rotationDamping to 10 and turns
        // the rotation by about 50.
        InputManager.ActiveDevice.SetValue(InputControlType.RightStickX, 1);
        Host.Run(1f);
        Assert.True(s.Cam.GetComponent<CameraJoystick>().movingCam);
        Assert.Equal(10f, s.Follow.rotationDamping);
        Assert.InRange(s.Follow.targetRotation, 49f, 51f);
        // While the stick is turning, entering the zone changes neither the stored height nor the
        // camera, which stays at 5 and 10.
        Send("OnTriggerEnter", s.Dad);
        Host.Run(0.2f);
        Assert.Equal((5f, 5f), (s.Dad.GetComponent<ignorecollison>().InitialcameraHeight, s.Follow.height));
        Assert.Equal(10f, s.Follow.distance);
        InputManager.ActiveDevice.SetValue(InputControlType.RightStickX, 0);
        Host.Step(2);
        // Two steps after the stick is released, rotationDamping is back to 3.
        Assert.Equal(3f, s.Follow.rotationDamping);
    }

    [Fact]
    public void LeavingAHeightZoneSoonAfterEnteringKeepsTheFollowCamera()
    {
        var s = HudScene.Build();
        var zone = HudScene.Make("heightZone", go =>
        {
            go.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
            var t = go.AddComponent<CamAreaTriggerHeightCam>();
            t.cameraHeight = 15; t.cameraDist = 12; t.cameraAngle = 90;
        });
        Host.Run(0.5f);
        // The sequence is enter, one second inside, exit, then three seconds; afterwards the
        // third-person joystick control is enabled and the first-person one disabled.
        zone.SendMessage("OnTriggerEnter", s.Dad.GetComponent<Collider>());
        Host.Run(1f);
        zone.SendMessage("OnTriggerExit", s.Dad.GetComponent<Collider>());
        Host.Run(3f);
        Assert.True(s.Cam.GetComponent<CameraJoystick>().enabled);
        Assert.False(s.Cam.GetComponent<CameraJoystickFirstPerson>().enabled);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TheSonEnteringAZoneAfterTheFatherLeavesTheCameraToComeBackTo(bool heightZone)
    {
        var s = HudScene.Build();
        var zone = HudScene.Make("camZone", go =>
        {
            go.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
            // The angle is left unset in both variants, and the boy's stored angle asserted below
            // is 0.
            if (heightZone) { var t = go.AddComponent<CamAreaTriggerHeightCam>(); t.cameraHeight = 15; t.cameraDist = 12; }
            else { var t = go.AddComponent<CamAreaTrigger>(); t.cameraHeight = 15; t.cameraDist = 12; }
        });
        Host.Run(0.5f);
        zone.SendMessage("OnTriggerEnter", s.Dad.GetComponent<Collider>());
        Host.Run(0.2f);
        Assert.Equal((15f, 12f), (s.Follow.height, s.Follow.distance));
        zone.SendMessage("OnTriggerEnter", s.Boy.GetComponent<Collider>());
        Host.Run(0.2f);
        // The boy enters while the father is still inside. When the father leaves, the camera
        // returns to 5 and 10 and the zone's 15 and 12 are stored on the boy.
        zone.SendMessage("OnTriggerExit", s.Dad.GetComponent<Collider>());
        Assert.Equal((5f, 10f), (s.Follow.height, s.Follow.distance));
        Stored(s.Boy, 0, 15, 12);
    }

    [Fact]
    public void SmoothFollowerEasesTowardItsMarkerFromTheFirstFrame()
    {
        var end = new GameObject("endMarker").transform;
        end.position = new Vector3(0, 0, 10);
        var follower = new GameObject("follower");
        // Deactivating before AddComponent lets endMarker and speed be set before the component's
        // Awake and OnEnable, which Unity defers on an inactive object until it is activated.
        follower.SetActive(false);
        var f = follower.AddComponent<followObjectSmooth>(); f.endMarker = end; f.speed = 10;
        follower.SetActive(true);
        Host.Step(3);
        // After three steps it has covered part of the 10, between 0.5 and 9, so it eases rather
        // than jumps; two more seconds bring it within 0.1 of the marker.
        Assert.InRange(follower.transform.position.z, 0.5f, 9f);
        Host.Run(2f);
        Hud.Near(end.position, follower.transform.position, 0.1f);
    }

    [Fact]
    public void AimingCameraTurnsWithTheRightStick()
    {
        var s = HudScene.Build();
        Host.Run(0.5f);
        // With the first-person joystick enabled, full right stick X for a second turns the
        // rotation by about 50, sets damping to 1000 and distance to 10.5.
        s.Cam.GetComponent<CameraJoystickFirstPerson>().enabled = true;
        Host.SetAxis("Right Stick X Axis", 1);
        Host.Run(1f);
        Assert.InRange(s.Follow.targetRotation, 49f, 51f);
        Assert.Equal(1000f, s.Follow.rotationDamping);
        Assert.Equal(10.5f, s.Follow.distance);
    }
}
