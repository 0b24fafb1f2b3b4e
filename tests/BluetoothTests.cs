/*
 * Runs the control screen through the ScreenTest helpers and checks the Bluetooth traffic in both
 * directions. Run takes host commands: "frames N" steps the loop N times, and "send Object Method
 * arg" delivers a message to a screen object. Printed returns the console text, so a test calls it
 * just before the step under test and then compares only that step's output. Received hex frames
 * are checked through the TestLabel text and the robot's transform. Sent frames are checked as the
 * hex strings that SendBtBytes printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The frames that the control screen sends to the robot and reads from it.</summary>
public class BluetoothTests : ScreenTest
{
    /// <summary>
    /// Keeps only the lines that SendBtBytes printed and takes the third space-separated word of
    /// each, the hex payload. Trimming first removes a trailing carriage return that would
    /// otherwise stay on that word.
    /// </summary>
    static string[] Sent(string printed)
    {
        return printed.Split('\n').Where(l => l.StartsWith("[android] SendBtBytes")).Select(l => l.Trim().Split(' ')[2]).ToArray();
    }

    [Fact]
    public void EachPressOrReleaseSendsTheMoveCodeOfTheButtonsHeld()
    {
        Run("frames 1");
        // Throws away the first frame's output, which holds the base-data poll, so that only the
        // frames sent by the button presses are compared.
        Printed();
        MainButton("OnPressUpButton");
        MainButton("OnPressLeftButton");
        MainButton("OnReleaseUpButton");
        MainButton("OnPressDownButton");
        MainButton("OnReleaseLeftButton");
        MainButton("OnPressRightButton");
        MainButton("OnReleaseDownButton");
        MainButton("OnReleaseRightButton");
        // The last frame matches the one sent by releasing the last move button, so pressing the
        // rotate button sends the same move code.
        MainButton("OnPressRightRotateButton");
        // Length 4, then command 3, the code, speed 20 as two bytes, and the byte sum.
        Assert.Equal(new[] { "040301140018", "04030514001C", "04030314001A", "04030714001E", "040302140019",
            "04030814001F", "04030414001B", "040300140017", "040300140017" }, Sent(Printed()));
    }

    [Fact]
    public void APositionNoticeMovesAndTurnsTheRobot()
    {
        // x 2000, y 2500 and a 45° rotation as a little-endian float.
        Run("send BlueTooth OnRecvBtData 42542D0D34D0070000C4090000000034420A");
        Assert.Equal("x = 2 && y = 2.5&&  rotation=45", Get<UILabel>("TestLabel").text);
        // One frame runs before the robot is read, so its new local position and heading are
        // measured after the loop has applied the notice.
        Run("frames 1");
        Near(new Vector3(-0.9f, 0, 7.6f), Local("robot"));
        Near(45, Obj("robot").transform.rotation.eulerAngles.y);
        Assert.Same(Obj("robot").transform, Obj("Map Camera").transform.parent);
    }

    [Fact]
    public void TheBaseDataPollRepeatsEveryTwoSecondsUntilAResponseArrives()
    {
        Run("frames 1");
        Assert.Equal("[android] ShowNoticeMsg 正在获取机器人的基本信息\n[android] SendBtBytes 05010000000001\n", Printed().Replace("\r", ""));
        // At 0.02 s a frame, 100 frames are the two seconds after which an unanswered poll is sent
        // again with a retry notice.
        Run("frames 100");
        Assert.Equal("[android] ShowNoticeMsg 获取失败，再次获取机器人的基本信息\n[android] SendBtBytes 05010000000001\n", Printed().Replace("\r", ""));
        Run("send BlueTooth OnRecvBtData 42542D01020A", "frames 100");
        Assert.Equal("[android] ShowNoticeMsg 成功获取机器人的基本信息\n", Printed().Replace("\r", ""));
        // After the response, 300 more frames (six seconds) print nothing, so the poll has
        // stopped.
        Run("frames 300");
        Assert.Equal("", Printed());
    }

    [Fact]
    public void ABadHeaderOrTailOnlyWritesTheTestLabel()
    {
        Run("frames 1");
        Run("send BlueTooth OnRecvBtData 41542D01020A");
        Assert.Equal("bh1=65head1=66bh2=84head2=84bh3=45head3=45", Get<UILabel>("TestLabel").text);
        Run("send BlueTooth OnRecvBtData 42542D0D34D0070000C4090000000034420B");
        Assert.Equal("byTail=11tail=10", Get<UILabel>("TestLabel").text);
        // Going past the two-second mark makes the failed poll repeat. The rejected position frame
        // has not moved the robot to where the valid frame in the earlier test puts it.
        Run("frames 101");
        Near(new Vector3(-2.5f, 0, 5.5f), Local("robot"));
        Assert.Contains("获取失败", Printed());
    }

    [Fact]
    public void SpacesInTheReceivedHexAreIgnored()
    {
        Run("frames 1", "send BlueTooth OnRecvBtData 42 54 2D 01 02 0A");
        Assert.Equal("byProtocol=2", Get<UILabel>("TestLabel").text);
        Printed();
        Run("frames 100");
        Assert.Contains("成功获取", Printed());
    }
}
