/*
 * Xunit tests drive the camera and tilt scripts by hand: they set fields, call Start, then feed
 * readings through accelChange, Update and LateUpdate and compare the results. The constructor
 * fixes Time.deltaTime at 1/60, and every expected number below is derived from it.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    public ScriptTests() { Time.deltaTime = 1f / 60; }

    static lookAtCam Camera(bool smooth)
    {
        var cam = new lookAtCam { target = new Transform(), smooth = smooth, y = 1 };
        cam.transform.position = new Vector3(2, 1, -5);
        cam.Start();
        return cam;
    }

    [Fact]
    public void SmoothCameraTurnsPartWayTowardTargetAndKeepsRotationWithoutOne()
    {
        var cam = Camera(true);
        cam.LateUpdate();
        var look = Quaternion.LookRotation(cam.target.position - cam.transform.position);
        // One frame turns a tenth of the way (1/60 × 6) from identity toward facing the target.
        var turned = Quaternion.Slerp(Quaternion.identity, look, Time.deltaTime * 6);
        Assert.Equal(turned, cam.transform.rotation);
        // Once the target is null, the rotation should keep the value from the last frame.
        cam.target = null;
        cam.LateUpdate();
        Assert.Equal(turned, cam.transform.rotation);
    }

    [Fact]
    public void InstantCameraFacesTarget()
    {
        var cam = Camera(false);
        cam.LateUpdate();
        Assert.Equal(Quaternion.LookRotation(cam.target.position - cam.transform.position), cam.transform.rotation);
    }

    [Fact]
    public void StartFreezesGivenRigidbody()
    {
        var cam = Camera(true);
        cam.rigidbody = new Rigidbody();
        // Start runs again because Camera already called it before the Rigidbody existed.
        cam.Start();
        Assert.True(cam.rigidbody.freezeRotation);
    }

    static PseudoRotate_mult_gyro Tilted(bool gyro)
    {
        var tilted = new PseudoRotate_mult_gyro { gyroEnabled = gyro };
        tilted.Start();
        return tilted;
    }

    static Vector3 Frame(PseudoRotate_mult_gyro tilted, float x, float y)
    {
        tilted.accelChange(new Vector3(x, y, 0));
        tilted.Update();
        return tilted.transform.localPosition;
    }

    [Fact]
    public void AccelerationShiftsInvertedVerticalWithinBounds()
    {
        var tilted = Tilted(false);
        var position = Frame(tilted, 0.3f, 0.6f);
        // 0.3 / 60 × 0.2 = 0.001, and y uses the same formula with its sign flipped.
        Assert.Equal(0.3f / 60 * 0.2f, position.x, 6);
        Assert.Equal(-0.6f / 60 * 0.2f, position.y, 6);
        tilted.sensAccH = tilted.sensAccV = 100;
        position = Frame(tilted, 0.3f, 0.6f);
        // At sensitivity 100, both axes are expected to stop at the ±0.35 bound.
        Assert.Equal(0.35f, position.x);
        Assert.Equal(-0.35f, position.y);
    }

    [Fact]
    public void LateUpdateEasesBackToStartPosition()
    {
        var tilted = new PseudoRotate_mult_gyro();
        tilted.transform.localPosition = new Vector3(0.1f, 0, 0);
        tilted.Start();
        tilted.transform.localPosition = new Vector3(0.3f, 0, 0);
        tilted.LateUpdate();
        // Start records x = 0.1 as the rest position, so one LateUpdate from 0.3 closes 1/300 of
        // the 0.2 gap.
        Assert.Equal(0.3f - 0.2f / 300, tilted.transform.localPosition.x, 6);
    }

    [Fact]
    public void GyroShiftsBySmoothedChangeWithinBounds()
    {
        var tilted = Tilted(true);
        var position = Frame(tilted, 0.1f, 0.2f);
        // The gyro path expects a sixth of each reading, with no sign flip.
        Assert.Equal(0.1f / 6, position.x, 6);
        Assert.Equal(0.2f / 6, position.y, 6);
        tilted.sensH = tilted.sensV = 100;
        position = Frame(tilted, 0.1f, 0.2f);
        Assert.Equal((0.35f, 0.35f), (position.x, position.y));
    }

    [Fact]
    public void ResetAxesMakesCurrentReadingNeutral()
    {
        var tilted = Tilted(false);
        tilted.accelChange(new Vector3(0.3f, 0.6f, 0));
        tilted.ResetAxes();
        // The reset reading now gives no shift, and a zero reading then moves x negative.
        Assert.Equal(0, Frame(tilted, 0.3f, 0.6f).x);
        Assert.True(Frame(tilted, 0, 0).x < 0);
    }
}
