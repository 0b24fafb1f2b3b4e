/*
 * Loads the Probe screen to check Hashscripts, UICameraAdapt, the Viewport camera and the
 * per-frame collider print. It also calls SpotsManager and the robot's Robot component directly on
 * the control screen. Shown reads whether GO0 to GO4 are active in the hierarchy, in that order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using U05NameSpace;
using Xunit;

/// <summary>The helpers of the probe screen, the saved map points and the robot's settings.</summary>
public class ProbeTests : ScreenTest
{
    static bool[] Shown() { return Enumerable.Range(0, 5).Select(i => Active("GO" + i)).ToArray(); }

    [Fact]
    public void KeysAAndBShowTheirGameObjects()
    {
        Restart("Probe");
        Run("key A 1");
        // Key A must show GO1, GO2 and GO4 only.
        Assert.Equal(new[] { false, true, true, false, true }, Shown());
        Run("key B 1");
        // B then shows GO0 as well and leaves the others as A set them.
        Assert.Equal(new[] { true, true, true, false, true }, Shown());
    }

    [Fact]
    public void AnIndexPastTheGameObjectsSkipsTheRestOfTheList()
    {
        Restart("Probe");
        // Only GO3 ends up shown: the 9 is past GO4, so the 1 after it is never applied.
        Get<Hashscripts>("ProbeRoot").ChangeGOs(new[] { 3, 9, 1 });
        Assert.Equal(new[] { false, false, false, true, false }, Shown());
    }

    [Fact]
    public void CameraAdaptAndViewportFollowTheirCameras()
    {
        Restart("Probe");
        // At start the corner sits at (800/480, 1, 0), about (1.667, 1, 0).
        Near(new Vector3(800 / 480f, 1, 0), Obj("Corner").transform.position);
        UICameraAdapt adapt = Get<UICameraAdapt>("Corner");
        adapt.enabled = false;
        adapt.ScreenV2 = new Vector2(0.5f, 0.5f);
        // ScreenV2 is changed while the component is off; on re-enable the corner moves to the
        // origin at once, without a frame.
        adapt.enabled = true;
        Near(Vector3.zero, Obj("Corner").transform.position);

        // The viewport's rect is checked only after a frame has run.
        Run("frames 1");
        Camera viewport = Get<Camera>("Viewport");
        Rect rect = viewport.rect;
        Near(0.38f, rect.x);
        Near(0.4f, rect.y);
        Near(0.24f, rect.width);
        // The rect is centred: 0.38 + 0.24/2 = 0.5 across and 0.4 + 0.2/2 = 0.5 up.
        Near(0.2f, rect.height);
        Near(0.2f, viewport.orthographicSize);
    }

    [Fact]
    public void ColliderNamePrintsTheRobotsColliderEachFrame()
    {
        Restart("Probe");
        Printed();
        Run("frames 3");
        // Exactly one matching line per frame must appear, three for three frames.
        Assert.Equal(3, Printed().Split('\n').Count(l => l.Trim() == "collider.name robot"));
    }

    [Fact]
    public void SpotsManagerSavesFindsAndRestores()
    {
        // The constructor deleted the saved preferences, yet a start point at (-80, -40, 0) is
        // still found.
        FunctionSpot start = SpotsManager.FindStartSpot();
        Assert.Equal(new Vector3(-80, -40, 0), new Vector3(start.fx, start.fy, start.fz));
        FunctionSpot kitchen = new FunctionSpot { fx = 100, fy = -60, fz = 0, spotType = 2, spotName = "厨房" };
        SpotsManager.AddSpot(kitchen);
        Assert.Same(kitchen, SpotsManager.Find(new Vector3(100.009f, -60, 0)));
        // Find allows 0.009 of error but not 0.02, and it returns the very object that was added.
        Assert.Null(SpotsManager.Find(new Vector3(100.02f, -60, 0)));

        SpotsManager.s_listSpots.Clear();
        // Clearing the list and restoring reads the saved copy that AddSpot wrote, in which the
        // start point has type 1.
        SpotsManager.RestoreSpots();
        FunctionSpot restored = SpotsManager.Find(new Vector3(100, -60, 0));
        Assert.Equal("厨房", restored.spotName);
        Assert.Equal(2, restored.spotType);
        Assert.Equal(1, SpotsManager.FindStartSpot().spotType);

        // The removal is saved too, so the next restore no longer finds the point.
        SpotsManager.RemoveSpot(restored);
        SpotsManager.s_listSpots.Clear();
        SpotsManager.RestoreSpots();
        Assert.Null(SpotsManager.Find(new Vector3(100, -60, 0)));

        System.IO.File.Delete("playerprefs.json");
        SpotsManager.s_listSpots.Clear();
        // With the file gone, restoring leaves the list empty, without even a start point.
        SpotsManager.RestoreSpots();
        Assert.Empty(SpotsManager.s_listSpots);
    }

    [Fact]
    public void RobotSettingsKeepTheirFloors()
    {
        Robot robot = Get<Robot>("robot");
        Assert.Equal(RobotState.Waiting, robot._RobotState);
        robot.StandByTime = 2;
        // A stand-by time below 5 is raised to 5.
        Assert.Equal(5, robot.StandByTime);
        robot.StandByTime = 8;
        Assert.Equal(8, robot.StandByTime);
        robot.Speed = -3;
        // A negative speed is raised to 0.
        Assert.Equal(0, robot.Speed);
        robot.Speed = 2;
        Assert.Equal(2, robot.Speed);
    }
}
