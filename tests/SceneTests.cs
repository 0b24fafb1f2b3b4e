/*
 * Clicks ChangJingBianJiScript handlers on UIRoot to check the scene panels, the previews, the
 * robot's height and the camera's field of view, and the return to the main view. The last two
 * tests drive the robot into a wall and a box on the control screen. Shown asserts that each named
 * object is active or inactive in the hierarchy, and its message names the first one that is
 * wrong.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Scene editing, the wall cameras and the bump box of the control screen.</summary>
public class SceneTests : ScreenTest
{
    [Fact]
    public void ScenePanelsBrowseUpdateCancelAndDelete()
    {
        Scene("OnclickBrowseScenebutton");
        Shown(true, "Scene Update Button Object", "Mask Background");
        Shown(false, "LayoutPage", "ZiguangYulan", "HuitangYulan");
        Scene("OnclickButtonObjectCancelButton");
        Shown(false, "Scene Update Button Object", "Mask Background");
        Scene("OnclickBrowseScenebutton");
        Scene("OnclickSceneUpdateButton");
        Shown(true, "Updete Scene");
        Shown(false, "Scene Update Button Object");
        // While the update panel is open, both JihuoButton buttons are disabled; cancelling
        // enables them again.
        Assert.False(Get<UIButton>("JihuoButton0").isEnabled || Get<UIButton>("JihuoButton1").isEnabled);
        Scene("OnclickUpdateScenceCancelButton");
        Shown(false, "Updete Scene", "Mask Background");
        Assert.True(Get<UIButton>("JihuoButton0").isEnabled && Get<UIButton>("JihuoButton1").isEnabled);

        Scene("OnclickDeleteScenebutton");
        Shown(true, "Delete Scene", "Mask Background");
        Scene("OnclickDeleteCancelButton");
        Shown(false, "Delete Scene", "Mask Background");
        Scene("OnclickDeleteScenebutton");
        Scene("OnclickQueDingButton");
        // Confirming the delete also hides BorwerObject.
        Shown(false, "Delete Scene", "Mask Background", "BorwerObject");
    }

    [Fact]
    public void PreviewsSwitchAndTheShownOneIsDeletedWithItsLabel()
    {
        Shown(true, "ZiguangYulan");
        Shown(false, "HuitangYulan");
        Scene("Onclick_HuitangYulan");
        Shown(true, "HuitangYulan", "LayoutPage");
        Shown(false, "ZiguangYulan");
        Scene("Onclick_ZiguangYulan");
        Shown(true, "ZiguangYulan");
        Shown(false, "HuitangYulan");

        GameObject shown = Obj("ZiguangYulan");
        Scene("Onclick_DeleteChangjing");
        // Unity's == reports the destroyed preview as null.
        Assert.True(shown == null);
        Assert.Null(GameObject.Find("ZiguangYulan"));
        // Only the deleted preview's label is emptied; the other label keeps its text.
        Assert.Equal("", Get<UILabel>("ChangjingItem0/Label").text);
        Assert.Equal("灰堂", Get<UILabel>("ChangjingItem1/Label").text);
        Scene("Onclick_HuitangYulan");
        Scene("Onclick_DeleteChangjing");
        Assert.Equal("", Get<UILabel>("ChangjingItem1/Label").text);
        // Deleting the second preview too must not print any exception.
        Assert.DoesNotContain("Exception", Printed());
    }

    [Fact]
    public void RobotHeightAndFieldOfViewStepWithinTheirBounds()
    {
        Scene("Onclick_YincreaseButton");
        // Each click raises the robot by 0.1.
        Near(0.1f, Obj("robot").transform.position.y);
        for (int i = 0; i < 15; i++) Scene("Onclick_YincreaseButton");
        // Sixteen clicks would reach 1.6, and the height stops between 1 and 1.1.
        Assert.InRange(Obj("robot").transform.position.y, 1f, 1.1f);
        for (int i = 0; i < 15; i++) Scene("Onclick_YreduceButton");
        // Fifteen steps down from there would go below -0.4, and the height stops between -0.1 and
        // 0.
        Assert.InRange(Obj("robot").transform.position.y, -0.1f, 0f);

        Camera camera = Get<Camera>("robot/Main Camera");
        Scene("Onclick_ZincreaseButton");
        // From the starting 60, each Zincrease click takes 10 off.
        Assert.Equal(50, camera.fieldOfView);
        for (int i = 0; i < 8; i++) Scene("Onclick_ZincreaseButton");
        // Nine clicks would reach -30, and the value stops at 10.
        Assert.Equal(10, camera.fieldOfView);
        for (int i = 0; i < 14; i++) Scene("Onclick_ZreduceButton");
        // Fourteen Zreduce clicks from 10 would reach 150, and the value stops at 120.
        Assert.Equal(120, camera.fieldOfView);
    }

    [Fact]
    public void RobotControlModeReturnsAndBackRestoresTheMainView()
    {
        MainButton("OnclickChangjingbianji");
        Scene("Onclick_HuitangYulan");
        Scene("Onclick_BorwerObject");
        Shown(true, "BorwerObject");
        Shown(false, "PreviewImages", "SceneButtons", "LayoutPage");
        // With the HuitangYulan preview shown, robot control puts the robot at local z 20, not at
        // the 5.5 seen otherwise.
        Near(new Vector3(-2.5f, 0, 20), Local("robot"));
        Assert.True(ChangJingBianJiScript.GangtiQuxiao);
        // Entering control sets GangtiQuxiao and clears c_yidong, and Onclick_ReturnChangjing
        // undoes both.
        Assert.False(MainButtonScript.c_yidong);
        Scene("Onclick_ReturnChangjing");
        Shown(true, "CommonObject", "SceneList", "ScenebottombuttonObject");
        Shown(false, "BorwerObject");
        Assert.False(ChangJingBianJiScript.GangtiQuxiao);
        Assert.True(MainButtonScript.c_yidong);
        Scene("Onclick_BorwerObject");
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));

        Scene("Onclick_ZreduceButton");
        // The camera is moved and its field of view changed, so the back button has something to
        // restore.
        Obj("robot/Main Camera").transform.localPosition = Vector3.zero;
        Scene("OnclickBackButton");
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));
        Near(new Vector3(0, 4, -6), Local("robot/Main Camera"));
        Assert.Equal(60, Get<Camera>("robot/Main Camera").fieldOfView);
        Shown(true, "Zhuchangjing", "HuanyingButton", "ThredCamera", "CameraButtons");
        Shown(false, "CommonObject", "SceneList", "BorwerObject", "FirstCamera");
        Rigidbody body = Obj("robot").rigidbody;
        // Back to the main view the robot has a drag of 1e27 and can neither rise nor turn through
        // physics.
        Assert.Equal(1e27f, body.drag);
        Assert.Equal(RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation, body.constraints);
    }

    [Fact]
    public void AWallSwitchesToCameraOneAndPushesTheMainCameraForward()
    {
        // Two clicks from level 3 give level 5.
        for (int i = 0; i < 2; i++) MainButton("OnClickSpeedUpButton");
        Run("key D 90");
        Assert.True(Obj("robot").transform.position.x > 4.5f);
        Assert.True(Active("WallCamera"));
        Assert.False(Active("SceneCamera"));
        // Past x 4.5 the wall camera takes over, and the main camera moves in from local z -6 to
        // -2.5.
        Near(new Vector3(0, 4, -2.5f), Local("robot/Main Camera"));
        Transform wall = Obj("WallCamera").transform;
        Vector3 toRobot = Obj("robot").transform.position - wall.position;
        Vector3 f = wall.forward;
        // The dot product of the wall camera's forward with the direction to the robot, divided by
        // that distance. A value near 1 means the wall camera is aimed at the robot.
        float cosine = (f.x * toRobot.x + f.y * toRobot.y + f.z * toRobot.z) / (float)System.Math.Sqrt(toRobot.x * toRobot.x + toRobot.y * toRobot.y + toRobot.z * toRobot.z);
        Near(1, cosine);

        Run("key A 80");
        Assert.True(Obj("robot").transform.position.x < 4.5f);
        Run("frames 100");
        // Back below 4.5, the main camera is at -6 again within 100 frames.
        Near(new Vector3(0, 4, -6), Local("robot/Main Camera"));
        Run("frames 250");
        Assert.True(Active("SceneCamera"));
        // The scene camera returns only after the further 250 frames.
        Assert.False(Active("WallCamera"));
    }

    [Fact]
    public void BumpingTheBoxSendsItsFunctionToTheNamedObject()
    {
        Run("key W 60");
        Assert.True(Local("robot").z > 8);
        // Only whole lines that print a Vector3 at (-2.5, 0, 8.0 or 8.1) count. Exactly one must
        // appear, so the bump sends its message once.
        string[] bumps = Printed().Split('\n').Where(l => Regex.IsMatch(l.Trim(), @"^\(-2\.5, 0\.0, 8\.[01]\)$")).ToArray();
        Assert.Single(bumps);
    }
}
