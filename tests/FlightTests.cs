using UnityEngine;
using Xunit;
using static Play;

public class FlightTests
{
    [Fact]
    public void Fly_ClimbStickRaisesClimbRateAndMoveStickBanksAndYaws()
    {
        Run("touch alt 0 80", "frames 50");
        Assert.Equal(10, Plane.fallSpeed, 3);
        Assert.Equal(60, Plane.flySpeed);
        Assert.Equal(10, Plane.rigidbody.velocity.y, 3);
        Assert.Equal(60, Plane.rigidbody.velocity.z, 3);
        Assert.True(Plane.transform.position.y > 54);

        More("release alt", "touch move 80 0", "frames 5");
        Assert.Equal(-72, Plane.dirVector.y);
        float bank = Plane.transform.localEulerAngles.z;
        Assert.InRange(bank, 288, 359);
        Assert.True(Plane.rigidbody.angularVelocity.y > 0);
        Assert.Equal(Plane.magnitude / 2, Get<Rotate>("propeller").SpeedZ);
        Assert.Equal(Plane.magnitude / 60, Plane.flySound.pitch);
    }

    [Fact]
    public void Fly_Rules_KeysSteerOnlyWithoutStickAndClimbRateDecaysAndPitchTurnsNose()
    {
        Run("key 1 0", "frames 1");
        Assert.Equal(-90, Plane.dirVector.y);
        More("touch move 0 80", "frames 2");
        Assert.Equal((-40f, 0f), (Plane.dirVector.x, Plane.dirVector.y));
        Assert.True(Plane.rigidbody.angularVelocity.x < 0);

        Run("touch alt 0 -80", "frames 20", "release alt", "frames 30");
        Assert.InRange(Plane.fallSpeed, -0.2f, 0.2f);
    }

    [Fact]
    public void Fog_ClimbingPast100ShowsEffectAndBringsFogCloser()
    {
        Run("set GamePlane Transform position 0 120 0", "frames 1");
        Assert.True(Get<ParticleSystem>("FlyEffect").isPlaying);
        Assert.InRange(RenderSettings.fogStartDistance, 1600, 1617);
        More("frames 150");
        Assert.Equal(1137, RenderSettings.fogStartDistance);

        More("set GamePlane Transform position 0 60 0", "frames 151");
        Assert.False(Get<ParticleSystem>("FlyEffect").isPlaying);
        Assert.Equal(1617, RenderSettings.fogStartDistance);
    }

    [Fact]
    public void Taxi_DrivesSteersLiftsOffOnlyAtLiftOffSpeedAndRetractsWheels()
    {
        Run("set fw1 WheelCollider isGrounded true", "touch alt 0 80", "frames 1");
        var (fw1, fw2) = (Get<WheelCollider>("fw1"), Get<WheelCollider>("fw2"));
        Assert.Equal(PlaneState.Grounded, Plane.state);
        Assert.Equal((15f, 15f, 0f), (fw1.motorTorque, fw2.motorTorque, fw1.brakeTorque));
        More("touch alt 0 -80", "frames 1");
        Assert.Equal(-10, fw2.motorTorque);
        More("release alt", "touch move 80 0", "frames 100");
        Assert.Equal((0f, 10f), (fw1.motorTorque, fw2.brakeTorque));
        Assert.Equal(-2, fw2.steerAngle, 2);
        More("release move", "frames 1000");
        Assert.Equal(0, fw1.steerAngle, 1);
        More("key 1 0", "frames 100");
        Assert.Equal(-2, fw2.steerAngle, 1);

        Run("set fw1 WheelCollider isGrounded true", "frames 1", "set fw1 WheelCollider isGrounded false",
            "set GamePlane Rigidbody velocity 0 0 69", "touch alt 0 80", "frames 1");
        Assert.Equal(PlaneState.Grounded, Plane.state);
        More("set GamePlane Rigidbody velocity 0 0 75", "frames 1");
        Assert.Equal((PlaneState.Flying, 75f, 10f), (Plane.state, Plane.flySpeed, Plane.fallSpeed));

        More("frames 15");
        Assert.Equal(0, GameObject.Find("wheels").transform.localScale.y);
        More("set GamePlane Transform position 0 20 0", "frames 15");
        Assert.Equal(1, GameObject.Find("wheels").transform.localScale.y);
    }

    [Fact]
    public void Crash_HitBoxHitBurnsThenExplodesOnceAndResetRestores()
    {
        Run("send GUI ChangeView", "send HitBox OnTriggerEnter Ground", "frames 1");
        Assert.Equal(PlaneState.Crashed, Plane.state);
        Assert.True(Get<GUICtrl>("GUI").CrashOverlay.activeSelf);
        Assert.Equal(Plane.transform, GameObject.Find("frieingEffect").transform.parent);
        Assert.NotEqual(Vector3.zero.ToString(), GameObject.Find("GUI").transform.position.ToString());
        Assert.NotEqual(Vector3.zero.ToString(), GameObject.Find("ControlUI").transform.position.ToString());
        Assert.Contains("PlayOneShot ps_hit", Output);
        Assert.False(Plane.ThirdCamera.GetComponent<ThirdCameraCtrl>().isfrist);

        More("frames 50");
        Assert.Equal(PlaneState.Destroyed, Plane.state);
        Assert.Null(GameObject.Find("frieingEffect"));
        Assert.True(Plane.planeExpEffect.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(0, Plane.transform.localScale.x);
        Assert.True(Plane.rigidbody.isKinematic);
        Assert.False(Plane.flySound.isPlaying);

        More("frames 200");
        Assert.Equal(PlaneState.Destroyed, Plane.state);
        Assert.Equal(1, Count("ps_Explo"));
        Assert.Equal(1, Count("ps_hit"));

        More("send GamePlane Reset");
        Assert.Equal((PlaneState.Flying, 50f, 1f), (Plane.state, Plane.transform.position.y, Plane.transform.localScale.x));
        Assert.False(Get<HitDetect>("HitBox").ishit);
        Assert.Null(GameObject.Find("frieingEffect"));
        More("frames 1");
        Assert.Equal(PlaneState.Flying, Plane.state);
    }

    [Fact]
    public void Crash_WaterCountsOnlyBelowItsSurface()
    {
        Run("set GamePlane Transform position 0 1 0", "send GamePlane OnTriggerEnter Water");
        Assert.Equal(PlaneState.Flying, Plane.state);
        More("set GamePlane Transform position 5 -1 0", "send GamePlane OnTriggerEnter Water");
        Assert.Equal(PlaneState.Crashed, Plane.state);
        Assert.Equal(new Vector3(5, 0, 0).ToString(), GameObject.Find("waterEffect(Clone)").transform.position.ToString());
        Assert.Contains("PlayOneShot ps_Water", Output);
        Assert.False(Plane.flySound.isPlaying);
    }

    [Fact]
    public void SwitchView_TogglesFirstPersonAndChaseCamera()
    {
        Run("send GUI ChangeView", "frames 1");
        Transform camera = Plane.ThirdCamera.transform;
        Assert.True(camera.GetComponent<ThirdCameraCtrl>().isfrist);
        Assert.Equal(Plane.transform.position.ToString(), camera.position.ToString());
        More("send GUI ChangeView", "frames 10");
        Assert.Equal(Plane.transform.position.z - 15, camera.position.z, 3);
        Assert.Equal(Plane.transform.position.y + 5, camera.position.y, 3);
    }
}
