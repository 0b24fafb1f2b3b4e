/*
 * Drives the control screen through MainButtonScript handlers and simulated keys, then reads back
 * the robot's rigidbody, transform, animator, the cooldown sprites, the menu panels and the
 * cameras. Every test starts from the fresh control screen that ScreenTest loads, so the speed
 * level, the heading and the panels begin at their starting values. Force turns the velocity left
 * by one frame from rest back into the size of the push. For that reason the push tests zero the
 * velocity before each timed key, so that Force reads only the new push.
 */
using UnityEngine;
using Xunit;

/// <summary>The control screen's drive pad, WASD, rotation, speed, animations, menu and cameras.</summary>
public class DriveTests : ScreenTest
{
    // The force of the frame along x or z, from the velocity that one physics step leaves from rest:
    // v = F·dt / (1 + drag·dt).
    static float Force(Rigidbody body)
    {
        // Summing the absolute x and z parts is only exact for a push along one axis. For W or A
        // one part is zero, so the sum is just the other part. A diagonal push would read as the
        // sum of its components, not its length.
        return (Mathf.Abs(body.velocity.x) + Mathf.Abs(body.velocity.z)) * (1 + body.drag * Time.deltaTime) / Time.deltaTime;
    }

    /// <summary>
    /// Across the tests the push is the square of the drag, and the drag is the speed level: 3
    /// gives 9, 5 gives 25 and 1 gives 1.
    /// </summary>
    [Fact]
    public void PadAndKeysPushTheRobotWithDragEqualToSpeedAndTheMapCameraFollows()
    {
        Rigidbody body = Get<Rigidbody>("robot");
        Vector3 camera = Obj("Map Camera").transform.position;
        MainButton("OnPressUpButton");
        Near(3, body.drag);
        Near(9, Force(body));
        Run("frames 20");
        MainButton("OnReleaseUpButton");
        // The robot starts at local z 5.5, so moved is how far twenty frames of the held pad
        // carried it along z.
        float moved = Obj("robot").transform.position.z - 5.5f;
        Assert.True(moved > 0.5f);
        // Only z may change: the map camera must keep its x and y and shift by exactly the robot's
        // z travel.
        Near(camera + new Vector3(0, 0, moved), Obj("Map Camera").transform.position);

        // The velocity left over from the pad is cleared, so Force measures only the single frame
        // of the A key, from rest.
        body.velocity = Vector3.zero;
        Run("key A 1");
        Near(9, Force(body));
        Assert.True(body.velocity.x < 0);
    }

    /// <summary>
    /// The starting level is 3, as the drag in the first test shows.
    /// </summary>
    [Fact]
    public void SpeedStaysWithinOneToFive()
    {
        Rigidbody body = Get<Rigidbody>("robot");
        // Four clicks from 3 would reach 7, and the level stops at 5.
        for (int i = 0; i < 4; i++) MainButton("OnClickSpeedUpButton");
        Run("key W 1");
        Near(5, body.drag);
        Near(25, Force(body));
        // Six clicks from 5 would reach -1, and the level stops at 1.
        for (int i = 0; i < 6; i++) MainButton("OnClickSpeedDownButton");
        body.velocity = Vector3.zero;
        Run("key W 1");
        Near(1, body.drag);
        Near(1, Force(body));
    }

    [Fact]
    public void KinematicModeStepsFourHundredthsAFrameWithinItsBounds()
    {
        // In the scene editor's robot-control mode the robot moves by fixed steps instead of by
        // force, so the W key must leave it where it is.
        Scene("Onclick_BorwerObject");
        Run("key W 10");
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));
        MainButton("OnPressUpButton");
        Run("frames 9");
        // From 5.5 to 5.9 is ten steps of 0.04 for the press and nine frames together.
        Near(5.9f, Local("robot").z);
        // 600 frames would add 24 and carry z to about 29.5, but it stops near 23. The 0.05-wide
        // ranges here leave room for one 0.04 step past each bound.
        Run("frames 600");
        MainButton("OnReleaseUpButton");
        Assert.InRange(Local("robot").z, 23f, 23.05f);
        MainButton("OnPressRightButton");
        // 300 steps from -2.5 would reach 9.5, and x stops near 3.5.
        Run("frames 300");
        MainButton("OnReleaseRightButton");
        Assert.InRange(Local("robot").x, 3.5f, 3.55f);
        MainButton("OnPressLeftButton");
        // 300 steps back from 3.5 would reach -8.5, and x stops near -6.5.
        Run("frames 300");
        MainButton("OnReleaseLeftButton");
        Assert.InRange(Local("robot").x, -6.55f, -6.5f);
        MainButton("OnPressDownButton");
        // 600 steps down from 23 would reach -1, and z stops near 1.5.
        Run("frames 600");
        MainButton("OnReleaseDownButton");
        Assert.InRange(Local("robot").z, 1.45f, 1.5f);
    }

    [Fact]
    public void RotateClicksTurnFiveDegreesAndHeldButtonsFiveAFrame()
    {
        Transform robot = Obj("robot").transform;
        MainButton("OnClickLeftRotateButton");
        // One left click turns -5 from 0, which wraps to 355.
        Near(355, robot.rotation.eulerAngles.y);
        MainButton("OnClickRightRotateButton");
        MainButton("OnClickRightRotateButton");
        // Two right clicks from 355 add 10, which wraps past 360 to 5.
        Near(5, robot.rotation.eulerAngles.y);
        MainButton("OnPressRightRotateButton");
        Run("frames 2");
        MainButton("OnReleaseRightRotateButton");
        // Two held frames take the heading from 5 to 15.
        Near(15, robot.rotation.eulerAngles.y);
        MainButton("OnPressLeftRotateButton");
        MainButton("OnReleaseLeftRotateButton");
        // A press released with no frame between still turns 5, from 15 back to 10.
        Near(10, robot.rotation.eulerAngles.y);
    }

    [Fact]
    public void AnimationButtonsPlayTheirStateAndRunTheirCooldown()
    {
        // Each row gives the handler, the state the shared robot/huanying animator must play, and
        // the sprite whose fill shows that button's cooldown.
        string[][] buttons = { new[] { "OnClickHuanYingButton", "HuanYing", "CDSprite1" },
            new[] { "OnClickJingLiButton", "JingLi", "CDSprite2" }, new[] { "OnClickWoShouButton", "Woshou", "CDSprite3" } };
        foreach (string[] b in buttons)
        {
            MainButton(b[0]);
            Assert.Equal(b[1], Get<Animator>("robot/huanying").stateName);
            // The fill drops 0.02 a frame: 0.98 just after the click, and 20 frames later 0.98 -
            // 0.4 = 0.58.
            Near(0.98f, Get<UISprite>(b[2]).fillAmount);
            Run("frames 20");
            Near(0.58f, Get<UISprite>(b[2]).fillAmount);
            Run("frames 30");
            // Thirty more frames would go 0.02 below zero, and the fill must rest at exactly 0.
            // The next row then starts from a finished cooldown.
            Assert.Equal(0, Get<UISprite>(b[2]).fillAmount);
        }
    }

    [Fact]
    public void MenuTogglesAndATapOnNoWidgetHidesItAndThePointPopups()
    {
        Assert.False(Active("MenuPanel"));
        MainButton("OnMenuButtonClick");
        Assert.True(Active("MenuPanel"));
        MainButton("OnMenuButtonClick");
        Assert.False(Active("MenuPanel"));
        MainButton("OnMenuButtonClick");
        // OnHideMenu only hides the panel; it does not toggle it.
        MainButton("OnHideMenu");
        Assert.False(Active("MenuPanel"));

        MainButton("OnMenuButtonClick");
        // A tap on the panel itself must leave it open.
        Run("tap MenuPanel");
        Assert.True(Active("MenuPanel"));
        foreach (string popup in new[] { "NameEditor", "DeletePoint", "chongmingming" }) Obj(popup).SetActive(true);
        // A tap that names no widget closes the menu together with the three popups opened just
        // before.
        Run("tap");
        foreach (string panel in new[] { "MenuPanel", "NameEditor", "DeletePoint", "chongmingming" }) Assert.False(Active(panel));
    }

    [Fact]
    public void CamerasSwitchPersonResetAndZoomTheMapWithinBounds()
    {
        MainButton("OnClickFirstPersonButton");
        // First person puts the camera at local (0, 4, -1) and swaps which person button is shown.
        Near(new Vector3(0, 4, -1), Local("robot/Main Camera"));
        Assert.False(Active("First PersonButton"));
        Assert.True(Active("Thred PersonButton"));
        MainButton("OnClickThredPersonButton");
        Near(new Vector3(0, 3, -6), Local("robot/Main Camera"));
        Assert.True(Active("First PersonButton"));

        Transform camera = Obj("robot/Main Camera").transform;
        // Turning the camera to 90 degrees gives the reset a heading to bring back.
        camera.rotation = Quaternion.Euler(0, 90, 0);
        MainButton("OnClickResetCameraButton");
        Near(new Vector3(0, 4, -6), camera.localPosition);
        // After one call the heading is between 60 and 80, so OnClickResetCameraButton snaps the
        // position but turns gradually.
        Assert.InRange(camera.rotation.eulerAngles.y, 60, 80);
        camera.localPosition = Vector3.zero;
        MainButton("Onclick_ResetCamera");
        Near(new Vector3(0, 4, -6), camera.localPosition);
        Run("frames 30");
        // Onclick_ResetCamera snaps the position at once and brings the heading to about 0 within
        // 30 frames.
        Assert.InRange(camera.rotation.eulerAngles.y, 0, 1);
        Assert.Same(Obj("robot").transform, Obj("Map Camera").transform.parent);

        Camera map = Get<Camera>("Map Camera");
        for (int i = 0; i < 3; i++) MainButton("OnClickKuoDaMapButton");
        Assert.Equal(85, map.fieldOfView);
        // The quad's scale is 3·tan(fov/2), so 85 degrees gives 3·tan 42.5° ≈ 2.75.
        Near(3 * Mathf.Tan(42.5f * Mathf.Deg2Rad), Obj("MapQuad").transform.localScale.x);
        for (int i = 0; i < 5; i++) MainButton("OnClickJianXiaoMapButton");
        Assert.Equal(115, map.fieldOfView);
        // With 115 degrees it is 3·tan 57.5° ≈ 4.71. The five clicks must end at 115, not go past
        // it.
        Near(3 * Mathf.Tan(57.5f * Mathf.Deg2Rad), Obj("MapQuad").transform.localScale.y);
    }
}
