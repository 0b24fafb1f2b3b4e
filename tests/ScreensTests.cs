/*
 * Moves between the control, settings and task-editor screens, then walks the settings and
 * task-editor panels. Task clicks a RenWuBianJiScript handler, on RenWuRoot unless another widget
 * is given, and Settings clicks a SheZhiScript handler on SheZhiRoot. Most tests click one handler
 * and then use Shown to say which panels that step must open and which it must close. The later
 * tests loop over numbered buttons, checking that each opens its own panel or prints its own line.
 */
using UnityEngine;
using Xunit;

/// <summary>Moving between the screens, the settings screen and the task editor.</summary>
public class ScreensTests : ScreenTest
{
    static void Task(string handler, string widget = "RenWuRoot") { Run("click " + widget + " RenWuBianJiScript." + handler); }

    static void Settings(string handler) { Run("click SheZhiRoot SheZhiScript." + handler); }

    [Fact]
    public void SettingsAndTaskEditorKeepTheRobotsPlaceAndComeBack()
    {
        // The robot is driven away from its start first, so coming back to that place shows it was
        // restored, not reset.
        Run("key W 30");
        Vector3 place = Obj("robot").transform.position;
        MainButton("OnclickShezhi");
        // On the settings screen there is no robot, and the serial panel is up.
        Assert.Null(GameObject.Find("robot"));
        Assert.NotNull(GameObject.Find("Serial Object"));
        Settings("OnclickBackButton");
        Near(place, Obj("robot").transform.position);

        // A second drive, along x this time, gives the task-editor round trip a new place to
        // restore.
        Run("key D 30");
        place = Obj("robot").transform.position;
        MainButton("OnclickRenWuBianji");
        Assert.NotNull(GameObject.Find("Tast list Object"));
        // The same click Task("BackButton") would make, written out in full.
        Run("click RenWuRoot RenWuBianJiScript.BackButton");
        Near(place, Obj("robot").transform.position);
    }

    [Fact]
    public void TheSceneSwitchButtonMovesTheRobotToTheSceneStartAndShowsTheSceneList()
    {
        Run("key W 30");
        MainButton("OnclickChangjingbianji");
        // Switching to scene editing puts the robot back at its start after the W drive.
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));
        // The robot also loses its rigidbody in scene editing.
        Assert.Null(Obj("robot").rigidbody);
        Shown(true, "SceneList", "CommonObject", "ScenebottombuttonObject");
        Shown(false, "Zhuchangjing", "HuanyingButton", "MapTexturePlane");
    }

    [Fact]
    public void SettingsShowOneLinkPanelAtATime()
    {
        Restart("SheZhi");
        Shown(true, "Serial Object");
        Shown(false, "Wifi Object", "Bluetooth Object", "Star Button", "child BackGround");
        // Each link button shows its own panel and hides the other two.
        Settings("OnclickWifiButton2");
        Shown(true, "Wifi Object");
        Shown(false, "Serial Object", "Bluetooth Object");
        Settings("OnclickLanYaButton3");
        Shown(true, "Bluetooth Object");
        Shown(false, "Serial Object", "Wifi Object");
        Settings("OnclickChuanKouButton");
        Shown(true, "Serial Object");
        Shown(false, "Wifi Object", "Bluetooth Object");
        // OnclickLink opens the start button and its backdrop, and OnclickChild_Back closes both.
        Settings("OnclickLink");
        Shown(true, "Star Button", "child BackGround");
        Settings("OnclickChild_Back");
        Shown(false, "Star Button", "child BackGround");
    }

    [Fact]
    public void TaskEditorStepsThroughItsPanels()
    {
        Restart("RenWuBianJi");
        string[] editor = { "titleObject", "Input behavior name Object", "mask Background", "Modify taskObject", "Star Behavior Object",
            "Behavior object", "Behavior class object", "Save task Object", "Back Button", "ConObject0", "Xingweiguanli0" };
        // On entry every editor panel is hidden and only the task list is shown.
        Shown(false, editor);
        Shown(true, "Tast list Object");
        Task("OnclickInputbehaviornameObject");
        // The first step opens the title, the back button and the mask over the list.
        Shown(true, "titleObject", "Back Button", "Input behavior name Object", "mask Background", "name Active");
        Shown(false, "Tast list Object", "name");
        Task("OnclickModifytaskObject");
        Shown(true, "Modify taskObject", "trigger condition Active", "name");
        Shown(false, "Input behavior name Object");
        Task("OnclickConditionsObject");
        Shown(true, "ConObject0", "ConObject1");
        Shown(false, "Modify taskObject");
        // Onclick_Shibie swaps the two condition panels for ConObject2.
        Task("Onclick_Shibie");
        Shown(true, "ConObject2");
        Shown(false, "ConObject0", "ConObject1");
        Task("OnclickConditions_Back");
        Shown(true, "Modify taskObject");
        Shown(false, "ConObject2");
        Task("OnclickStarBehaviorObject");
        Shown(true, "Star Behavior Object", "Robot Behavior Background", "behavior Active");
        // This step is not checked by itself; it only leads on to the class panel.
        Task("OnclickBehaviorObject");
        Task("OnclickBehaviorCalssObject");
        Shown(true, "Behavior class object");
        Shown(false, "Behavior object");
        Task("OnclickBehaviorAttributeoObject");
        Shown(true, "Behavior attribute object");
        Task("OnclickBehaviorattribute_Back");
        Shown(true, "Behavior class object");
        Shown(false, "Behavior attribute object");
        Task("OnclickBehaviorNameObject");
        // The name panel is checked for showing here; the later name-back step is checked only by
        // the class panel it returns to.
        Shown(true, "Behavior name object");
        Task("OnclickBehaviorname_Back");
        Shown(true, "Behavior class object");
        Task("OnclickBehaviorclass_Back");
        Shown(true, "Behavior object");
        Task("OnclickBehaviorNameObject");
        Task("OnclickEndBehaviorAcitonObject");
        Shown(true, "End Behavior action Object");
        Shown(false, "Star Behavior Object", "Behavior name object");
        Task("OnclickEndBehavioraction_Back");
        Shown(true, "Star Behavior Object");
        Task("OnclickEndBehaviorAcitonObject");
        Task("OnclickEndBehaviorAttributeObject");
        Shown(true, "End Behavior attribute Object", "end Active");
        Task("OnclickEndBehaviorattribute_Back");
        Shown(true, "End Behavior action Object");
        Task("OnclickEndBehaviorAttributeObject");
        // Reaching save goes through the end-attribute panel opened just before.
        Task("OnclickSavetaskObject");
        Shown(true, "Save task Object");
        Task("OnclickSavetask_Next");
        Shown(true, "Tast list Object");
        // Saving closes the whole chain back to the task list.
        Shown(false, "titleObject", "Save task Object", "End Behavior attribute Object", "mask Background", "Back Button");

        // From here each back button is checked on its own panel.
        Task("OnclickInputbehaviornameObject");
        // OnclickBackZhucaidan closes even the first panel, with its title and back button.
        Task("OnclickBackZhucaidan");
        Shown(false, "titleObject", "Input behavior name Object", "Back Button");
        Task("OnclickModifytaskObject");
        Task("OnclickInputbehaviornameBack");
        Shown(true, "Input behavior name Object");
        Shown(false, "Modify taskObject");
        Task("OnclickStarBehaviorObject");
        Task("OnclickRobotBehavior_Back");
        Shown(true, "Modify taskObject");
        Shown(false, "Star Behavior Object", "Robot Behavior Background");
        Task("OnclickConditionsObject");
        // From the conditions panel, Onclick_BackButton closes every panel and the mask, back to
        // the task list.
        Task("Onclick_BackButton");
        Shown(false, "Input behavior name Object", "Modify taskObject", "ConObject0", "ConObject1", "Robot Behavior Background",
            "Back Button", "titleObject", "Robot BehaviorBackground Object", "mask Background");
        Shown(true, "Tast list Object");

        Task("BackButton");
        // BackButton leaves the editor for the control screen, where the robot exists again.
        Assert.NotNull(GameObject.Find("robot"));
    }

    [Fact]
    public void TaskEditorHighlightsATaskAndClearsItsLabel()
    {
        Restart("RenWuBianJi");
        Task("OnClick_GaoLiangDisable", "Task1");
        // The zhezhang highlight is moved onto the clicked task's world position.
        Assert.Equal(Obj("Task1").transform.position, Obj("zhezhang").transform.position);
        Task("Onclick_DeleteButton");
        // Deleting empties only Task1's label; its neighbours keep theirs.
        Assert.Equal("", Get<UILabel>("Task1/Label").text);
        Assert.Equal("任务1", Get<UILabel>("Task0/Label").text);
        Assert.Equal("任务3", Get<UILabel>("Task2/Label").text);
    }

    [Fact]
    public void EachBehaviourManagementButtonOpensItsOwnPanel()
    {
        Restart("RenWuBianJi");
        for (int n = 0; n <= 10; n++)
        {
            // Each of the eleven Onclick_fanhuizhi buttons must show only the Xingweiguanli panel
            // of the same number. The failure message names the button and the panel that was
            // wrong.
            Task("Onclick_fanhuizhi" + n);
            for (int i = 0; i <= 10; i++) Assert.True(Active("Xingweiguanli" + i) == (i == n), "button " + n + ", panel " + i);
            Shown(false, "Behavior class object");
            // Closing hides that panel and shows the class panel again.
            Task("Onclick_CloseXingweiguanli");
            Shown(false, "Xingweiguanli" + n);
            Shown(true, "Behavior class object");
        }
    }

    [Fact]
    public void ConditionButtonsShowTheirPanelAndCloseTheList()
    {
        Restart("RenWuBianJi");
        for (int n = 0; n <= 6; n++)
        {
            // Condition7 and both lists are shown again before every click, so each click's hiding
            // is checked afresh.
            Obj("Condition7").SetActive(true);
            foreach (string list in new[] { "ConditionList0", "ConditionList1" }) Obj(list).SetActive(true);
            Run("click RenWuRoot Modifytask_Script.Return_shuzi_Object" + n);
            // Return_shuzi_Object n shows Condition n.
            Shown(true, "Condition" + n);
            Shown(false, "Condition7", "ConditionList0", "ConditionList1");
        }
    }

    [Fact]
    public void LogOnlyButtonsPrintTheirNames()
    {
        Restart("RenWuBianJi");
        // Each entry is the widget, the Script.Handler to click and the exact line it prints.
        // dianlian_Onclick prints dianliang and kaiqiDitu_Onclick prints kaiqiditu.
        string[] buttons = {
            "BehaviorButtons Behavior_Script.Behavior_daiji Behavior_daiji",
            "BehaviorButtons Behavior_Script.Behavior_zhidingdian Behavior_zhidingdian",
            "ConditionButtons Conditions_Script.renlianshibie_Onclick renlianshibie",
            "ConditionButtons Conditions_Script.chumoquyu_Onclick chumoquyu",
            "ConditionButtons Conditions_Script.dianlian_Onclick dianliang",
            "ConditionButtons Conditions_Script.guangxian_Onclick guangxian",
            "XingweiguanliButtons Xingweiguanli_Script.left_Onclick left",
            "XingweiguanliButtons Xingweiguanli_Script.Right_Onclick Right",
            "XingweiguanliButtons Xingweiguanli_Script.dongfang_Onclick dongfang",
            "XingweiguanliButtons Xingweiguanli_Script.xifang_Onclick xifang",
            "XingweiguanliButtons Xingweiguanli_Script.nanfang_Onclick nanfang",
            "XingweiguanliButtons Xingweiguanli_Script.beifang_Onclick beifang",
            "XingweiguanliButtons Xingweiguanli_Script.star_Onclick star",
            "XingweiguanliButtons Xingweiguanli_Script.close_Onclick close",
            "XingweiguanliButtons Xingweiguanli_Script.star_2_Onclick star_2",
            "XingweiguanliButtons Xingweiguanli_Script.close_2_Onclick close_2",
            "XingweiguanliButtons Xingweiguanli_Script.kaiqiDitu_Onclick kaiqiditu",
            "XingweiguanliButtons Xingweiguanli_Script.zairuyinpin_Onclick zairuyinpin",
            "XingweiguanliButtons Xingweiguanli_Script.zairudongzuo_Onclick zairudongzuo" };
        foreach (string b in buttons)
        {
            // The entries are split on spaces, so no part may contain one.
            string[] w = b.Split(' ');
            // Earlier output is discarded before each click.
            Printed();
            Run("click " + w[0] + " " + w[1]);
            // Trim drops the line break, and the equality means the click prints nothing else.
            Assert.Equal(w[2], Printed().Trim());
        }
    }
}
