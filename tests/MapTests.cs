/*
 * Exercises the map editor through MainButtonScript handlers and the drag, type and tap commands,
 * checking both the scene objects and SpotsManager.s_listSpots. Specs address a grid cell as
 * bordercs(Clone)@x,y, and a point dropped there is found by SpotAt at the same x and y with z 0.
 * Points are saved to the FunctionSpots preference. Restart clears the list but keeps that
 * preference, so a test can restart to see points come back. Tapping a cell in view mode prints a
 * SendBtBytes line and turns on the robot's AIPath.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The map editor, its named points, and going to a tapped point.</summary>
public class MapTests : ScreenTest
{
    /// <summary>
    /// The cell at 0,-80, used as the default drop target.
    /// </summary>
    const string Cell = "bordercs(Clone)@0,-80";

    /// <summary>
    /// As ProbeTests shows, Find matches a point 0.009 away but not one 0.02 away.
    /// </summary>
    static FunctionSpot SpotAt(float x, float y) { return SpotsManager.Find(new Vector3(x, y, 0)); }

    static void EditMode()
    {
        MainButton("OnClickDituBianji");
        // One frame runs after opening the editor, before a test inspects the grid or drags into
        // it.
        Run("frames 1");
    }

    [Fact]
    public void EditorShowsTheGridStopsWasdAndGoesBack()
    {
        // The point is added before Restart. Restart empties the list, so the member marker
        // checked below must come from the saved copy.
        SpotsManager.AddSpot(new FunctionSpot { fx = 0, fy = -80, fz = 0, spotType = 3, spotName = "member" });
        Restart();
        EditMode();
        // The editor ignores WASD, so the robot stays at its start.
        Run("key W 5");
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));
        Assert.False(Active("ButtonObject"));
        Assert.True(Active("BackButton1"));
        Assert.False(Active("BackButton2"));
        Transform plane = Obj("bianjiPoint").transform;
        // 36 columns would fit x from -80 to 620 in steps of 20, and 15 rows would fit y from -40
        // to -320; both corner cells are checked next.
        Assert.Equal(36 * 15, Enumerable.Range(0, plane.childCount).Count(i => plane.GetChild(i).name == "bordercs(Clone)"));
        // The start point is at -80,-40, where SpotsManager.FindStartSpot puts it.
        Assert.True(Active("bordercs(Clone)@-80,-40/StartPointSpot"));
        Assert.True(Active("bordercs(Clone)@620,-320"));
        Assert.True(Active(Cell + "/MemberSpot(Clone)"));

        MainButton("OnClickDituChaKan");
        // View mode sets the static c_SpotDragBool, which Restart clears again.
        Assert.True(MainButtonScript.c_SpotDragBool);
        Assert.True(Active("MapChakan") && Active("tishi") && Active("BackButton2"));
        MainButton("OnClicBackButton");
        Assert.False(Active("bianjiPoint") || Active("MapChakan") || Active("MapSprite"));
        Assert.True(Active("ButtonObject") && Active("MapTexturePlane"));
        Run("key W 5");
        // After going back, W moves the robot again.
        Assert.True(Local("robot").z > 5.5f);
    }

    [Fact]
    public void PointsAreAddedMovedRenamedDeletedAndComeBackAfterARestart()
    {
        EditMode();
        // A point dragged out of the tray is added as type 2 under its default name, and the tray
        // must still hold exactly one marker afterwards.
        Run("drag MapSpotTray/MapSpot(Clone) " + Cell);
        FunctionSpot added = SpotAt(0, -80);
        Assert.Equal(2, added.spotType);
        Assert.Equal("新建点", added.spotName);
        Assert.Equal(1, Obj("MapSpotTray").transform.childCount);
        Run("drag MemberSpotTray/MemberSpot(Clone) bordercs(Clone)@20,-80");
        Assert.Equal(3, SpotAt(20, -80).spotType);

        // Moving a marker to another cell removes the point at the old cell and adds one at the
        // new cell.
        Run("drag " + Cell + "/MapSpot(Clone) bordercs(Clone)@40,-80");
        Assert.Null(SpotAt(0, -80));
        Assert.Equal(2, SpotAt(40, -80).spotType);
        Assert.True(Active("bordercs(Clone)@40,-80/MapSpot(Clone)"));
        Run("drag bordercs(Clone)@40,-80/MapSpot(Clone) MapSprite");
        // A drop on MapSprite, which is not a cell, puts the marker back at local zero in the cell
        // it came from.
        Near(Vector3.zero, Local("bordercs(Clone)@40,-80/MapSpot(Clone)"));

        // The marker is passed as the clicked widget, so OnclickCurrent selects that point for the
        // edit buttons.
        MainButton("OnclickCurrent", "bordercs(Clone)@40,-80/MapSpot(Clone)");
        MainButton("OnclickEditorPoint");
        Assert.True(Active("NameEditor") && Active("DeletePoint"));
        Assert.Equal("新建点", Get<UILabel>("chongmingming/Label").text);
        MainButton("OnclickRenamePoint");
        MainButton("OnclickRenameCancel");
        // Cancel closes the rename box without changing the name; the later check of the new name
        // confirms that.
        Assert.False(Active("RenameObject"));
        MainButton("OnclickRenamePoint");
        Run("type RenameObject/RenameLabel 厨房");
        MainButton("OnclickRenameQueDingButton");
        Assert.False(Active("RenameObject"));
        Assert.Equal("厨房", SpotAt(40, -80).spotName);

        // Restart drops the list and the markers, so both points must come back from the saved
        // preference.
        Restart();
        Assert.Equal("厨房", SpotAt(40, -80).spotName);
        Assert.Equal(3, SpotAt(20, -80).spotType);
        EditMode();
        Assert.True(Active("bordercs(Clone)@40,-80/MapSpot(Clone)"));
        GameObject marker = Obj("bordercs(Clone)@20,-80/MemberSpot(Clone)");
        MainButton("OnclickCurrent", "bordercs(Clone)@20,-80/MemberSpot(Clone)");
        MainButton("OnclickDeletePoint");
        // Unity's == treats a destroyed object as null, which Assert.Null would not see.
        Assert.True(marker == null);
        Assert.Null(SpotAt(20, -80));
        Assert.False(Active("NameEditor"));

        // Onclick_delete removes every point, the start point included.
        MainButton("Onclick_delete");
        Assert.Empty(SpotsManager.s_listSpots);
    }

    [Fact]
    public void RenamingToTheSameNameChangesNothing()
    {
        EditMode();
        Run("drag MapSpotTray/MapSpot(Clone) " + Cell);
        // Snapshots of the list and of the saved string before renaming.
        FunctionSpot[] before = SpotsManager.s_listSpots.ToArray();
        string saved = PlayerPrefs.GetString("FunctionSpots");
        MainButton("OnclickCurrent", Cell + "/MapSpot(Clone)");
        MainButton("OnclickRenamePoint");
        Run("type RenameObject/RenameLabel 新建点");
        MainButton("OnclickRenameQueDingButton");
        // The list must hold the same points in the same order, and the saved text must not change
        // at all.
        Assert.Equal(before, SpotsManager.s_listSpots);
        Assert.Equal(saved, PlayerPrefs.GetString("FunctionSpots"));
    }

    [Fact]
    public void NoPointIsDraggedInViewMode()
    {
        EditMode();
        Run("drag MapSpotTray/MapSpot(Clone) " + Cell);
        MainButton("OnClickDituChaKan");
        // Neither moving a placed marker nor taking a new one from the tray may change anything
        // while view mode is on.
        Run("drag " + Cell + "/MapSpot(Clone) bordercs(Clone)@40,-80", "drag MemberSpotTray/MemberSpot(Clone) bordercs(Clone)@20,-80");
        Assert.NotNull(SpotAt(0, -80));
        Assert.Null(SpotAt(40, -80));
        Assert.Null(SpotAt(20, -80));
        Assert.True(Active(Cell + "/MapSpot(Clone)"));
    }

    [Fact]
    public void ATappedCellInViewModeSendsTheRobotThereAndTheTriggerStopsIt()
    {
        MainButton("OnClickDituChaKan");
        // Discards earlier output, so the next check sees only what this tap prints.
        Printed();
        MainButton("OnClickFunctionSpot", Cell);
        // xingdongdian is moved under the tapped cell, and the arrow SanJiaoJian goes onto the
        // cell at 0,-80.
        Near(new Vector3(-3.8f, 0, 4.4f), Local("xingdongdian"));
        Near(new Vector3(0, -80, 0), Local("bianjiPoint/SanJiaoJian"));
        Assert.True(Get<AIPath>("robot").enabled);
        // x 1200 and z 2400 thousandths at speed 20; the checksum 0x38 is the byte sum 312 modulo 256.
        Assert.Contains("[android] SendBtBytes 0B07B004000060090000140038", Printed());
        Run("frames 490");
        Assert.True(Get<AIPath>("robot").enabled);
        Run("frames 20");
        // AIPath is still on after 490 frames and off by 510, so the robot has reached the trigger
        // in between.
        Assert.False(Get<AIPath>("robot").enabled);

        MainButton("OnClickFunctionSpot", Cell);
        // Sixty frames of S interrupt the trip, turning off both AIPath and the static AIpath
        // flag.
        Run("key S 60");
        Assert.False(Get<AIPath>("robot").enabled);
        Assert.False(MainButtonScript.AIpath);
        // A new tap starts the trip again after the interruption.
        MainButton("OnClickFunctionSpot", Cell);
        Run("frames 490");
        Assert.True(Get<AIPath>("robot").enabled);
    }

    [Fact]
    public void ATappedCellOnTheTableShowsTheHelloPanelAndOutsideViewModeNothingHappens()
    {
        EditMode();
        Printed();
        // In edit mode a tap sends nothing and leaves xingdongdian where it was.
        MainButton("OnClickFunctionSpot", "bordercs(Clone)@520,-280");
        Assert.DoesNotContain("SendBtBytes", Printed());
        Near(Vector3.zero, Local("xingdongdian"));

        MainButton("OnClickDituChaKan");
        MainButton("OnClickFunctionSpot", "bordercs(Clone)@520,-280");
        Assert.True(Active("XiaoyouHello"));
        // This cell shows XiaoyouHello without starting AIPath or moving xingdongdian, though a
        // SendBtBytes line is still printed.
        Assert.False(Get<AIPath>("robot").enabled);
        Near(Vector3.zero, Local("xingdongdian"));
        Assert.Contains("[android] SendBtBytes 0B07201C0000504600001400ED", Printed());
        MainButton("_xiaoyou_Onclick");
        // _xiaoyou_Onclick closes the panel.
        Assert.False(Active("XiaoyouHello"));
    }
}
